using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BepInEx;
using HarmonyLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace PeldaDex.Shared
{
    // Host object that hands its OnGUI and OnDestroy over to IconBar.
    internal sealed class IconBarHost : MonoBehaviour
    {
        private void OnGUI() { IconBar.HostGUI(gameObject); }
        private void OnDestroy() { IconBar.HostDestroyed(); }
    }

    // Screen-space overlay at sortingOrder 32767 with an invisible image over a given rect, so
    // clicks there are caught by the GraphicRaycaster instead of reaching the UI below.
    internal sealed class ClickBlocker
    {
        private readonly GameObject _root;
        private readonly RectTransform _area;

        public ClickBlocker(string name)
        {
            _root = new GameObject(name);
            // Kept across scene loads, so it lives until Destroy is called; the host has to call
            // it.
            UnityEngine.Object.DontDestroyOnLoad(_root);
            Canvas canvas = _root.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            // 32767 is the highest value sortingOrder accepts, so this canvas sorts above every
            // other overlay canvas.
            canvas.sortingOrder = 32767;
            _root.AddComponent<GraphicRaycaster>();
            GameObject area = new GameObject("Area", typeof(RectTransform), typeof(CanvasRenderer), typeof(Image));
            area.transform.SetParent(_root.transform, false);
            area.GetComponent<Image>().color = Color.clear;           // catches clicks, draws nothing
            _area = (RectTransform)area.transform;
            _area.anchorMin = Vector2.zero;
            _area.anchorMax = Vector2.zero;
            _area.pivot = Vector2.zero;
            // Starts hidden; the first Update with shown true turns it on.
            _root.SetActive(false);
        }

        // screenRect is IMGUI space, top-left origin; anchoredPosition wants bottom-left.
        public void Update(bool shown, Rect screenRect)
        {
            // True once Unity has destroyed the object, so Update after Destroy or scene teardown
            // does nothing.
            if (_root == null) return;
            if (shown)
            {
                // Flips the y axis: a rect at y 100, height 50 on a 1080-high screen gives a
                // bottom edge at 930.
                _area.anchoredPosition = new Vector2(screenRect.x, Screen.height - screenRect.yMax);
                _area.sizeDelta = screenRect.size;
            }
            // Only toggles on a change, so calling this every frame costs no activation churn.
            if (_root.activeSelf != shown) _root.SetActive(shown);
        }

        public void Destroy()
        {
            if (_root != null) UnityEngine.Object.Destroy(_root);
        }

        public static bool MouseIn(Rect screenRect)
        {
            Vector3 mouse = Input.mousePosition;
            // mousePosition has a bottom-left origin; flipping it lets the same IMGUI rect be
            // tested.
            return screenRect.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
        }
    }
}

namespace PeldaDex.Shared
{
    // The row of mod icons at the bottom-right of the screen. Each mod draws its icon every OnGUI
    // with Draw; one IconBarHost object lays the row out, in order, and hands back the clicks.
    internal static class IconBar
    {
        public enum State { Idle, On }

        public enum Click { None, Left }

        // One icon 16 pixels square, at twice its pixels on a 1080-line screen.
        private const int Pixels = 16, Margin = 8, Gap = 4;

        private sealed class Entry
        {
            public int Order, Frame;
            public State State;
            public string Tip;
            public Texture2D Texture;
            public Click Pending;
        }

        private static readonly Dictionary<string, Entry> Entries = new Dictionary<string, Entry>();
        private static GameObject _host;

        // Makes the host that draws the row, once.
        public static void Patch()
        {
            if (_host != null) return;
            _host = new GameObject("PeldaDex IconBar") { hideFlags = HideFlags.HideAndDontSave };
            UnityEngine.Object.DontDestroyOnLoad(_host);
            _host.AddComponent<IconBarHost>();
        }

        // Puts the icon in the row for this frame and returns the click it had since the last call.
        public static Click Draw(string id, int order, string[] pixels, State state, string tooltip, KeyCode key)
        {
            Patch();
            if (!Entries.TryGetValue(id, out Entry entry)) Entries[id] = entry = new Entry { Texture = Picture(pixels) };
            entry.Order = order;
            entry.State = state;
            entry.Tip = key == KeyCode.None ? tooltip : $"{tooltip} ({key})";
            entry.Frame = Time.frameCount;
            Click click = entry.Pending;
            entry.Pending = Click.None;
            return click;
        }

        public static void HostGUI(GameObject host)
        {
            int scale = Math.Max(1, Mathf.RoundToInt(2f * Screen.height / 1080f)), size = Pixels * scale + 2 * scale;
            float x = Screen.width - Margin, y = Screen.height - Margin - size;
            // Only icons drawn this frame or the last count, so a mod that stops drawing leaves the row.
            foreach (Entry entry in Entries.Values.Where(e => Time.frameCount - e.Frame <= 1).OrderBy(e => e.Order).Reverse())
            {
                x -= size;
                Rect rect = new Rect(x, y, size, size);
                if (entry.State == State.On) GUI.Box(rect, GUIContent.none, GUI.skin.box);
                GUI.DrawTexture(new Rect(x + scale, y + scale, Pixels * scale, Pixels * scale), entry.Texture);
                if (GUI.Button(rect, new GUIContent(entry.Texture, entry.Tip), GUIStyle.none) && Event.current.button == 0)
                    entry.Pending = Click.Left;
                if (rect.Contains(Event.current.mousePosition))
                    GUI.Label(new Rect(x + size - 300f, y - 28f, 300f, 24f), entry.Tip, new GUIStyle(GUI.skin.label) { alignment = TextAnchor.MiddleLeft });
                x -= Gap;
            }
        }

        public static void HostDestroyed() => _host = null;

        // K the ink, V the visor, S its shade, p the cheeks and Y the eyes; anything else is clear.
        private static Texture2D Picture(string[] rows)
        {
            Texture2D texture = new Texture2D(Pixels, Pixels, TextureFormat.RGBA32, false) { filterMode = FilterMode.Point, hideFlags = HideFlags.HideAndDontSave };
            Color32[] colours = new Color32[Pixels * Pixels];
            for (int y = 0; y < rows.Length && y < Pixels; y++)
                for (int x = 0; x < rows[y].Length && x < Pixels; x++)
                    colours[(Pixels - 1 - y) * Pixels + x] = rows[y][x] switch
                    {
                        'K' => new Color32(0x54, 0x38, 0x5C, 255),
                        'V' => new Color32(0xD6, 0xC4, 0xF7, 255),
                        'S' => new Color32(0xB0, 0x98, 0xE4, 255),
                        'p' => new Color32(0xF4, 0x96, 0xBA, 255),
                        'Y' => new Color32(0xFF, 0xE8, 0xA0, 255),
                        _ => default,
                    };
            texture.SetPixels32(colours);
            texture.Apply(false, false);
            return texture;
        }
    }

    // Where mod panels sit when they have not been dragged anywhere: stacked down the right of the
    // screen in order, in units of a 1080-line screen.
    internal static class PanelStack
    {
        private const float Edge = 20f, Gap = 10f;

        private static readonly Dictionary<string, (int Order, Vector2 Size, int Frame)> Panels = new Dictionary<string, (int, Vector2, int)>();

        // True while the stack is hidden; nothing in this plug-in hides it.
        public static bool Hidden { get; private set; }

        public static Rect Place(string id, int order, Vector2 size)
        {
            Panels[id] = (order, size, Time.frameCount);
            float width = Screen.width * 1080f / Screen.height, y = Edge;
            // Panels drawn this frame or the last stand above it when they come first.
            foreach (var (other, panel) in Panels.Select(p => (p.Key, p.Value)))
                if (other != id && Time.frameCount - panel.Frame <= 1 && (panel.Order < order || panel.Order == order && string.CompareOrdinal(other, id) < 0))
                    y += panel.Size.y + Gap;
            return new Rect(width - Edge - size.x, y, size.x, size.y);
        }
    }
}
