// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUIContent, GUISkin, GUIUtility, Event):
// not Unity's code. Nothing is rendered: what a Repaint pass draws is written down in Engine.Drawn,
// and a button answers a left press inside its rect (Unity answers the release).
using System;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, Repaint = 7, Layout = 8, Ignore = 11, Used = 12 }

    public enum FocusType { Passive = 2 }

    public enum TextAnchor { UpperLeft = 0, MiddleLeft = 3, MiddleCenter = 4 }

    public enum TextClipping { Overflow = 0, Clip = 1 }

    public sealed class ExitGUIException : Exception { }

    public sealed class Event
    {
        public static Event current { get; internal set; }

        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
        public int button { get; set; }
        public int clickCount { get; set; }

        public void Use() => type = EventType.Used;

        // While a control holds the mouse, the others don't see its presses, drags and releases.
        public EventType GetTypeForControl(int controlID) =>
            GUIUtility.hotControl != 0 && GUIUtility.hotControl != controlID && type <= EventType.MouseDrag ? EventType.Ignore : type;
    }

    public sealed class GUIContent
    {
        /// <summary>
        /// Each read gives a new instance, whereas Unity's GUIContent.none is one shared instance.
        /// </summary>
        public static GUIContent none => new GUIContent();

        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }

        public string text { get; set; } = "";
        public Texture image { get; set; }
        public string tooltip { get; set; } = "";
    }

    public sealed class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public sealed class GUIStyle
    {
        public static GUIStyle none => new GUIStyle();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            richText = other.richText;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            clipping = other.clipping;
            normal.textColor = other.normal.textColor;
        }

        public int fontSize { get; set; }
        public bool richText { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public TextClipping clipping { get; set; }
        public GUIStyleState normal { get; } = new GUIStyleState();

        // No fonts here: a character is taken as half the font size wide and a line as its height
        // and a half.
        private float Size => fontSize > 0 ? fontSize : 13;

        public Vector2 CalcSize(GUIContent content) => new Vector2(Plain(content).Length * Size / 2f + 8f, Size * 1.5f);

        public float CalcHeight(GUIContent content, float width)
        {
            int perLine = Math.Max(1, (int)(width / (Size / 2f)));
            int lines = 0;
            foreach (string line in Plain(content).Split('\n')) lines += Math.Max(1, (line.Length + perLine - 1) / perLine);
            return lines * Size * 1.5f;
        }

        private static string Plain(GUIContent content) => Regex.Replace(content.text ?? "", "<[^>]*>", "");
    }

    public sealed class GUISkin
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle { alignment = TextAnchor.MiddleCenter };
    }

    public static class GUIUtility
    {
        internal static int nextControlID;

        public static int hotControl { get; set; }

        /// <summary>
        /// The focus argument is ignored, and IDs just count up from the value Engine sets before
        /// each behaviour's OnGUI.
        /// </summary>
        public static int GetControlID(FocusType focus) => nextControlID++;

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            float radians = angle * Mathf.PI / 180f, cos = Mathf.Cos(radians), sin = Mathf.Sin(radians);
            Matrix4x4 turn = new Matrix4x4
            {
                m00 = cos, m01 = -sin, m03 = pivotPoint.x - cos * pivotPoint.x + sin * pivotPoint.y,
                m10 = sin, m11 = cos, m13 = pivotPoint.y - sin * pivotPoint.x - cos * pivotPoint.y,
            };
            GUI.matrix = turn * GUI.matrix;
        }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;

        public static void Label(Rect position, string text, GUIStyle style) => Label(position, new GUIContent(text), style);
        /// <summary>
        /// The style is ignored, and here and in Box and DrawTexture the rect is recorded as given,
        /// without GUI.matrix, whereas Unity renders with the style through the current matrix.
        /// </summary>
        public static void Label(Rect position, GUIContent content, GUIStyle style) => Engine.Draw("label", position, content);
        public static void Box(Rect position, GUIContent content, GUIStyle style) => Engine.Draw("box", position, content);
        public static void DrawTexture(Rect position, Texture image) => Engine.Draw("texture", position, new GUIContent { image = image });

        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, new GUIContent(text), style);

        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            Engine.Draw("button", position, content);
            Event e = Event.current;
            // The press is tested against the rect in untransformed coordinates, while Unity
            // reports mousePosition in the space set by GUI.matrix.
            if (!enabled || e == null || e.GetTypeForControl(GUIUtility.GetControlID(FocusType.Passive)) != EventType.MouseDown || !position.Contains(e.mousePosition)) return false;
            e.Use();
            return true;
        }
    }
}
