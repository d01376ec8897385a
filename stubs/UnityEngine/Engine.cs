// Not part of Unity: the stand-in's own player loop, which plays the engine's part. Each Frame moves
// the clock on, runs every live behaviour's Update, then its OnGUI for a Layout pass, for each input
// event and for a Repaint pass, and writes down what the Repaint pass drew.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>One thing a Repaint pass drew: a label, box, button or texture.</summary>
        public sealed class Drawing
        {
            public string Kind;
            public Rect Rect;
            public GUIContent Content;
            public bool Enabled;
            public Color Color;
            public string By;

            public override string ToString() =>
                $"{Kind} {Rect}" + (Content.image is Texture image ? $" {image.width}x{image.height}" : "") +
                (Content.text != "" ? $" \"{Content.text}\"" : "") + (Content.tooltip != "" ? $" tip \"{Content.tooltip}\"" : "") + (Enabled ? "" : " (off)");
        }

        public static float FrameTime = 0.05f;

        /// <summary>What the last Repaint pass drew, in order.</summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();

        private static string _drawing;

        public static Vector2 Mouse { get; private set; }

        /// <summary>Puts the cursor at a point in GUI space (top-left origin).</summary>
        public static void MoveMouse(Vector2 at)
        {
            Mouse = at;
            Input.mousePosition = new Vector3(at.x, Screen.height - at.y, 0f);
        }

        /// <summary>The key that counts as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.pressed = key;

        /// <summary>Runs one frame; the events are handed to OnGUI in order, between Layout and Repaint.</summary>
        public static void Frame(params Event[] events)
        {
            Time.frameCount++;
            Time.unscaledTime += FrameTime;
            // As in Unity, Update already sees where the mouse is and whether it went down this frame.
            if (events.Length > 0)
            {
                MoveMouse(events[0].mousePosition);
                Input.held |= events[0].type == EventType.MouseDown;
            }
            foreach (MonoBehaviour behaviour in Live()) behaviour.Send("Update");
            Input.pressed = KeyCode.None;
            OnGUI(new Event { type = EventType.Layout });
            foreach (Event e in events)
            {
                if (e.type == EventType.MouseDown) Input.held = true;
                if (e.type == EventType.MouseUp) Input.held = false;
                MoveMouse(e.mousePosition);
                OnGUI(new Event { type = EventType.Layout });
                OnGUI(e);
            }
            Drawn.Clear();
            OnGUI(new Event { type = EventType.Repaint });
        }

        /// <summary>Closing the game: every behaviour hears OnApplicationQuit, then every object goes.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Live()) behaviour.Send("OnApplicationQuit");
            foreach (GameObject gameObject in GameObject.All.ToList()) Object.Destroy(gameObject);
            Input.held = false;
            GUIUtility.hotControl = 0;
        }

        internal static void Draw(string kind, Rect rect, GUIContent content)
        {
            if (Event.current?.type == EventType.Repaint)
                Drawn.Add(new Drawing { Kind = kind, Rect = rect, Content = content, Enabled = GUI.enabled, Color = GUI.color, By = _drawing });
        }

        private static List<MonoBehaviour> Live() =>
            GameObject.All.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        private static void OnGUI(Event e)
        {
            int index = 0;
            foreach (MonoBehaviour behaviour in Live())
            {
                index++;
                if (behaviour.destroyed || !behaviour.Has("OnGUI")) continue;
                e.mousePosition = e.type == EventType.Layout || e.type == EventType.Repaint ? Mouse : e.mousePosition;
                Event.current = e;
                GUI.matrix = Matrix4x4.identity;
                GUI.color = Color.white;
                GUI.enabled = true;
                GUIUtility.nextControlID = index * 1000;
                _drawing = behaviour.GetType().Name;
                behaviour.Send("OnGUI");
            }
            Event.current = null;
        }
    }
}
