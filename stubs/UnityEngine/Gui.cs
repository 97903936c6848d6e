// Stand-in for the Unity engine's immediate GUI, input, screen, assets and audio (GUI, GUISkin,
// GUIStyle, Texture, Material, AnimationClip, AudioClip, Renderer, Animation, AudioSource,
// AudioListener, Input, KeyCode, Screen): plain C#. The GUI records what is drawn and where, and
// that list is the screen of the frame; assets are named blank placeholders. Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary> One thing drawn in a frame: a label (its text), a button (its texture or text) or a
    /// texture, with the name of its style, if any, and its place.
    /// </summary>
    public class Drawn
    {
        public string kind, text, style;
        public Rect rect;

        public override string ToString()
        {
            return kind + (kind == "label" ? " \"" + text + "\"" : text == "" ? "" : " " + text) + (style == null ? "" : " [" + style + "]") + " " + rect;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static int depth;
        public static List<Drawn> screen = new List<Drawn>();

        /// <summary> Where the host clicked for this frame; a button that takes the click uses it up.
        /// </summary>
        internal static float clickX, clickY;
        internal static bool clicked;

        static void Draw(string kind, string text, GUIStyle style, Rect position)
        {
            screen.Add(new Drawn { kind = kind, text = text, style = style?.name, rect = position });
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("label", text, style, position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("texture", image.name, null, position);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", text, style, position);
            return Take(position);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Draw("button", image.name, style, position);
            return Take(position);
        }

        public static bool Button(Rect position, Texture image)
        {
            return Button(position, image, null);
        }

        static bool Take(Rect r)
        {
            if (!clicked || clickX < r.x || clickX >= r.x + r.width || clickY < r.y || clickY >= r.y + r.height) return false;
            clicked = false;
            return true;
        }
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public float fixedWidth, fixedHeight;
    }

    public class GUISkin
    {
        public GUIStyle[] customStyles;
        public GUIStyle horizontalSliderThumb = new GUIStyle();
    }

    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class AnimationClip : Object
    {
        public AnimationClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Animation : Component
    {
        /// <summary> The clip last played.
        /// </summary>
        public string playing;

        public void Play(string animation)
        {
            playing = animation;
        }
    }

    public class AudioSource : Behaviour
    {
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    /// <summary> The key the host pressed for this frame: down and up in that frame.
    /// </summary>
    public static class Input
    {
        internal static KeyCode pressed;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == pressed;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return key == pressed;
        }
    }

    public static class Screen
    {
        public static int width, height;
        public static bool showCursor;
    }
}
