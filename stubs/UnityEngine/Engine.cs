// Stand-in for the Unity engine's player loop and services (Time, Application, SceneManager,
// Handheld, PlayerPrefs, Debug): plain C#. Engine is the stand-in's own face to the host program
// that does the engine's part: it registers the scenes, runs the frames and clicks or presses keys.
// Not the engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary> The objects of the loaded scene, in the order they were made.
        /// </summary>
        public static List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        static List<(string name, Action build)> scenes;
        static List<(float due, Action act)> timers;
        static int next;
        static bool building;
        static string lastLine;
        static int repeats;

        /// <summary> Starts the engine afresh with that screen and the PlayerPrefs kept in that file.
        /// </summary>
        public static void Begin(int width, int height, string prefsFile)
        {
            Screen.width = width;
            Screen.height = height;
            objects = new List<GameObject>();
            scenes = new List<(string, Action)>();
            timers = new List<(float, Action)>();
            Physics.touching = new HashSet<(Component, Component)>();
            GUI.screen = new List<Drawn>();
            Social.Begin();
            Random.generator = new System.Random(1);
            PlayerPrefs.Load(prefsFile);
            next = -1;
        }

        /// <summary> Registers the next scene (0 first) with the method that builds its objects.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary> Keeps an object out of the scene: it is not found or updated, and Instantiate
        /// copies it in.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            return gameObject;
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary> Removes the scene's objects (OnDestroy to each), builds the scene of that index
        /// and wakes it.
        /// </summary>
        public static void Load(int index)
        {
            objects.ToList().ForEach(o => o.Remove());
            objects.Clear();
            timers.Clear();
            Physics.touching.Clear();
            Application.loadedLevel = index;
            building = true;
            scenes[index].build();
            building = false;
            objects.ToList().ForEach(Awaken);
        }

        internal static void LoadNext(int index)
        {
            if (index >= 0 && index < scenes.Count) next = index;
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.name == name);
        }

        internal static string SceneName(int index)
        {
            return scenes[index].name;
        }

        /// <summary> Calls Awake once on each behaviour of an active object, once its scene is built.
        /// </summary>
        internal static void Awaken(GameObject gameObject)
        {
            if (building || !gameObject.activeSelf) return;
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
        }

        internal static void After(float delay, Action act)
        {
            timers.Add((Time.time + delay, act));
        }

        public static void Click(float x, float y)
        {
            GUI.clickX = x;
            GUI.clickY = y;
            GUI.clicked = true;
        }

        public static void Press(KeyCode key)
        {
            Input.pressed = key;
        }

        /// <summary> One frame of 1/60 s of game time times timeScale: due Invokes and Destroys, the
        /// physics step, Start, Update, LateUpdate, OnGUI with this frame's input, then a scene load
        /// asked for during the frame.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            List<(float due, Action act)> due = timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList();
            timers.RemoveAll(t => t.due <= Time.time);
            due.ForEach(t => t.act());
            if (Time.deltaTime > 0) Physics.Step(Time.deltaTime);
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(b => !b.started).ToArray())
            {
                if (!behaviour.enabled || !behaviour.gameObject.activeSelf) continue;
                behaviour.started = true;
                behaviour.Send("Start");
            }
            Each("Update");
            Each("LateUpdate");
            GUI.screen = new List<Drawn>();
            Each("OnGUI");
            GUI.clicked = false;
            Input.pressed = KeyCode.None;
            if (next >= 0) Load(next);
            next = -1;
        }

        /// <summary> The components of that type on the scene's active objects.
        /// </summary>
        internal static IEnumerable<T> Active<T>()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(b => b.started).ToArray())
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf) behaviour.Send(message);
            }
        }

        /// <summary> Prints a line; a run of identical lines in a row shows once, with its count.
        /// </summary>
        public static void Print(string line)
        {
            if (line == lastLine)
            {
                repeats++;
                return;
            }
            Flush();
            lastLine = line;
            repeats = 1;
        }

        public static void Flush()
        {
            if (lastLine != null) Console.WriteLine(repeats > 1 ? lastLine + " (x" + repeats + ")" : lastLine);
            lastLine = null;
        }
    }

    public static class Time
    {
        public static float time, deltaTime, smoothDeltaTime;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.SceneName(loadedLevel);

        /// <summary> Loads that scene at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.LoadNext(index);
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadNext(Engine.SceneIndex(name));
        }

        public static void OpenURL(string url)
        {
            Engine.Print("Open URL: " + url);
        }

        public static void Quit()
        {
            Engine.Print("Application.Quit");
            Engine.quit = true;
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        DontShow = -1,
        Large = 0,
        InversedLarge = 1,
        Small = 2,
        InversedSmall = 3
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Engine.Print("Activity indicator style: " + style);
        }

        public static void StartActivityIndicator()
        {
            Engine.Print("Activity indicator started");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message == null ? "Null" : message.ToString());
        }
    }

    /// <summary> Values by key, kept in a plain text file (one "type key value" a line) that Save
    /// writes and the start reads.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values = new Dictionary<string, object>();
            if (!File.Exists(path)) return;
            foreach (string[] part in File.ReadAllLines(path).Select(l => l.Split(' ', 3)).Where(p => p.Length == 3))
            {
                values[part[1]] = part[0] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture)
                    : part[0] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
            }
        }

        /// <summary> The lines of the file, sorted by key.
        /// </summary>
        public static IEnumerable<string> Lines()
        {
            return values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
                (p.Value is int ? "int " : p.Value is float ? "float " : "string ") + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, Lines());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary> Loads that scene at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Application.LoadLevel(sceneBuildIndex);
        }
    }
}
