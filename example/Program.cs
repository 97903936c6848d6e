using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part on a console: an 800 x 480 screen, the scenes of Scenes.cs, and commands
/// read one a line from standard input, each followed by the screen.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Boot(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        PlayerPrefs.Save();
    }

    /// <summary> Starts the engine with the PlayerPrefs of that file and loads the menu.
    /// </summary>
    public static void Boot(string prefsFile)
    {
        Engine.Begin(800, 480, prefsFile);
        Scenes.Register();
        Engine.Load(0);
    }

    /// <summary> Runs one command: frames N, click X Y, key NAME, move NAME X Y Z, show NAME or
    /// prefs; then prints the screen.
    /// </summary>
    public static void Run(string command)
    {
        string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "frames":
                for (int i = 0; i < int.Parse(word[1]) && !Engine.quit; i++) Engine.Frame();
                break;
            case "click":
                Engine.Click(Number(word[1]), Number(word[2]));
                Engine.Frame();
                break;
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(word[1]));
                Engine.Frame();
                break;
            case "move":
                Engine.Find(word[1]).transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4]));
                break;
            case "show":
                Show(Engine.Find(word[1]));
                break;
            case "prefs":
                foreach (string line in PlayerPrefs.Lines()) Engine.Print(line);
                break;
            default:
                Engine.Print("commands: frames N, click X Y, key NAME, move NAME X Y Z, show NAME, prefs");
                break;
        }
        Engine.Print("== " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (Drawn drawn in GUI.screen) Engine.Print(drawn.ToString());
        Engine.Flush();
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Show(GameObject gameObject)
    {
        if (gameObject == null)
        {
            Engine.Print("no such object");
            return;
        }
        Engine.Print(gameObject.name + " at " + gameObject.transform.position + ", tag " + gameObject.tag + (gameObject.activeSelf ? ", active" : ", inactive"));
        foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>())
        {
            Engine.Print("  " + behaviour.GetType().Name + (behaviour.enabled ? " enabled" : " disabled"));
            foreach (var field in behaviour.GetType().GetFields().Where(f => !f.IsStatic && f.DeclaringType == behaviour.GetType()))
            {
                Engine.Print("    " + field.Name + " = " + Text(field.GetValue(behaviour)));
            }
        }
    }

    static string Text(object value)
    {
        if (value == null) return "null";
        if (value is UnityEngine.Object obj) return obj.name;
        if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
