// Stand-in for the Unity engine: the immediate-mode GUI. Each OnGUI pass adds what it draws to a
// list the host can print; a host click goes to the first Button whose screen rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public enum ScaleMode { StretchToFill, ScaleAndCrop }

    public class GUIStyle
    {
        public Font font;
        public static GUIStyle none { get { return new GUIStyle(); } }
        public static implicit operator GUIStyle(string styleName) { return new GUIStyle(); }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin currentSkin;
        static readonly Stack<Vector2> scrolls = new Stack<Vector2>();
        internal static List<Drawn> drawn = new List<Drawn>();
        static bool clicked;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static GUISkin skin { get { return currentSkin ?? defaultSkin; } set { currentSkin = value; } }

        internal static void BeginFrame()
        {
            drawn = new List<Drawn>();
            clicked = false;
        }

        /// <summary>Each script's OnGUI starts with the identity matrix, the default skin and no scroll view.</summary>
        internal static void BeginCall()
        {
            matrix = Matrix4x4.identity;
            currentSkin = null;
            scrolls.Clear();
        }

        static Rect ToScreen(Rect r)
        {
            Vector2 offset = scrolls.Count > 0 ? scrolls.Peek() : Vector2.zero;
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + offset.x, r.y + offset.y, 0));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + offset.x + r.width, r.y + offset.y + r.height, 0));
            return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
        }

        static Rect Draw(string kind, string content, Rect position)
        {
            Rect screen = ToScreen(position);
            drawn.Add(new Drawn { kind = kind, content = content, rect = screen });
            return screen;
        }

        static string Name(Texture t) { return t == null ? "(none)" : t.name; }

        public static bool Button(Rect position, string text) { return Pressed(Draw("Button", text, position)); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
        public static bool Button(Rect position, Texture image) { return Pressed(Draw("Button", Name(image), position)); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }

        static bool Pressed(Rect screen)
        {
            if (clicked || Host.click == null || !screen.Contains(Host.click.Value)) return false;
            clicked = true;
            return true;
        }

        public static void Label(Rect position, string text) { Draw("Label", text, position); }
        public static void Label(Rect position, Texture image) { Draw("Label", Name(image), position); }
        public static void Box(Rect position, string text) { Draw("Box", text, position); }
        public static void DrawTexture(Rect position, Texture image) { Draw("Texture", Name(image), position); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }

        public static string TextField(Rect position, string text)
        {
            if (Host.typed != null)
            {
                text = Host.typed;
                Host.typed = null;
            }
            Draw("TextField", text, position);
            return text;
        }

        /// <summary>What is drawn inside is moved by the view's position, less viewRect's corner and the scroll.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
        {
            scrolls.Push(new Vector2(position.x - viewRect.x - scrollPosition.x, position.y - viewRect.y - scrollPosition.y));
            return scrollPosition;
        }

        public static void EndScrollView() { scrolls.Pop(); }
    }
}
