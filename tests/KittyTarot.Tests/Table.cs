// Test helper: does the game loader's part on the stand-in Unity, as the example does, with a fresh
// config folder, and drives frames with clicks and keys.
using System;
using System.IO;
using System.Linq;
using BepInEx;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KittyTarot.Tests
{
    internal sealed class Table : IDisposable
    {
        public readonly InputManager Input;
        public readonly QuadPainterGPU Painter;
        public readonly TaskManager Tasks;
        public readonly string Config;

        public Table(string config = null)
        {
            Config = config ?? Path.Combine(Path.GetTempPath(), "kittytarot-" + Guid.NewGuid().ToString("N"));
            Paths.ConfigPath = Config;
            Screen.SetResolution(1920, 1080, true);
            SceneManager.LoadScene(2);
            GameObject game = new GameObject("Game");
            Input = game.AddComponent<InputManager>();
            Painter = game.AddComponent<QuadPainterGPU>();
            Painter.IsActive = true;
            Tasks = game.AddComponent<TaskManager>();
            GameObject manager = new GameObject("BepInEx_Manager");
            UnityEngine.Object.DontDestroyOnLoad(game);
            UnityEngine.Object.DontDestroyOnLoad(manager);
            manager.AddComponent<Plugin>();
            Wait(0.1f);
        }

        public void Wait(float seconds)
        {
            for (float t = 0f; t < seconds; t += Engine.FrameTime) Engine.Frame();
        }

        public static Event Mouse(EventType type, Vector2 at, int clicks = 1) => new Event { type = type, mousePosition = at, button = 0, clickCount = clicks };

        public void Click(Vector2 at)
        {
            Engine.Frame(Mouse(EventType.MouseDown, at), Mouse(EventType.MouseUp, at));
            Wait(3f);
        }

        /// <summary>Where the deck (0) and the three spread slots or cut piles (1-3) lie on screen, window in its own place at Medium.</summary>
        public static Vector2 Column(int column) => new Vector2(new[] { 1220f, 1400f, 1570f, 1740f }[column], 300f);

        /// <summary>Opens the window as a player who has seen the help already.</summary>
        public void OpenSkippingHelp()
        {
            Plugin.Settings.HelpSeen.Value = true;
            Icon();
        }

        public void Icon() => Click(Find(d => d.Kind == "button" && d.Content.image != null).Rect.center);

        public void Button(string label) => Click(Find(d => d.Kind == "button" && d.Content.text == label).Rect.center);

        public void Key(KeyCode key)
        {
            Engine.PressKey(key);
            Wait(1f);
        }

        /// <summary>Clicks the Nth texture the window draws, near its left edge so a fanned card is hit.</summary>
        public void Card(int n)
        {
            Rect rect = Textures()[n - 1].Rect;
            Click(new Vector2(rect.x + 2f, rect.center.y));
        }

        /// <summary>The pixels of the topmost texture drawn at that point.</summary>
        public Color32[] PixelsAt(Vector2 at) => ((Texture2D)Textures().Last(d => d.Rect.Contains(at)).Content.image).GetPixels32();

        public Engine.Drawing[] Textures() => Engine.Drawn.Where(d => d.Kind == "texture" && d.By == "TarotWindow").ToArray();

        /// <summary>Where the window's box is drawn.</summary>
        public static Rect Window => Find(d => d.Kind == "box" && d.By == "TarotWindow").Rect;

        public bool Open => Engine.Drawn.Any(d => d.By == "TarotWindow");

        public bool Shows(string text) => Engine.Drawn.Any(d => d.By == "TarotWindow" && d.Content.text.Contains(text));

        public string Status => Engine.Drawn.Where(d => d.Kind == "label" && d.By == "TarotWindow").OrderBy(d => d.Rect.y).Last().Content.text;

        public static Engine.Drawing Find(Func<Engine.Drawing, bool> match) =>
            Engine.Drawn.LastOrDefault(d => match(d) && d.Enabled) ?? throw new InvalidOperationException("nothing like that is drawn");

        /// <summary>Closes the game, as quitting would.</summary>
        public void Dispose() => Engine.Quit();
    }
}
