// Stand-in for Unity's engine: immediate-mode GUI. It keeps what the last OnGUI pass drew so the
// host can print the screen; a button answers when this frame's touch falls inside it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public record Control(string kind, Rect rect, string text, string texture);

        public static readonly List<Control> drawn = new List<Control>();

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add(new Control("Button", position, text, style?.normal.background?.name));
            var touch = Input.mousePosition;
            return Input.GetMouseButton(0) && position.Contains(new Vector3(touch.x, Screen.height - touch.y, 0));
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            drawn.Add(new Control("TextField", position, text, style?.normal.background?.name));
            return text;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
    }

    // The art is blank: a texture is only its name.
    public class Texture2D : Object { }
}
