// Does the game loader's part on the stand-in Unity: points BepInEx's config folder somewhere,
// puts the game in its world scene, creates the plug-in (which runs its Awake) and drives frames,
// feeding the clicks and keys given as arguments. After each step it prints what the last frame drew.
//
//   dotnet run --project example -- [--config DIR] STEP...
//   STEP: icon | key KEY | button LABEL | card N (the Nth texture printed) | drag DX DY (by the title)
//         | reset (double-click the title) | typing on|off | scene N | hold X Y | wait SECONDS
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BepInEx;
using HarmonyLib;
using KittyTarot;
using UnityEngine;
using UnityEngine.SceneManagement;

int at = 0;
Paths.ConfigPath = args.Length > 1 && args[0] == "--config" ? args[(at = 2) - 1] : "example-config";
Screen.SetResolution(1920, 1080, true);
SceneManager.LoadScene(2);
GameObject game = new GameObject("Game");
InputManager input = game.AddComponent<InputManager>();
QuadPainterGPU painter = game.AddComponent<QuadPainterGPU>();
painter.IsActive = true;
TaskManager tasks = game.AddComponent<TaskManager>();
GameObject manager = new GameObject("BepInEx_Manager");
// The game's managers and the loader's object live through scene changes.
UnityEngine.Object.DontDestroyOnLoad(game);
UnityEngine.Object.DontDestroyOnLoad(manager);
manager.AddComponent<Plugin>();
Settle(0.1f);
Print("started");

for (; at < args.Length; at++)
{
    string step = args[at];
    string Next() => ++at < args.Length ? args[at] : throw new ArgumentException($"{step} needs a value");
    float Number() => float.Parse(Next(), CultureInfo.InvariantCulture);
    switch (step)
    {
        case "icon": Click(Find(d => d.Kind == "button" && d.Content.image != null)); break;
        case "key": Engine.PressKey(Enum.Parse<KeyCode>(Next(), true)); break;
        case "button": string label = Next(); Click(Find(d => d.Kind == "button" && d.Content.text == label)); break;
        case "card": int n = (int)Number(); Click(Textures().ElementAt(n - 1), left: true); break;
        case "drag":
            Vector2 from = Title().center, to = from + new Vector2(Number(), Number());
            Engine.Frame(Mouse(EventType.MouseDown, from), Mouse(EventType.MouseDrag, to), Mouse(EventType.MouseUp, to));
            break;
        case "reset": Engine.Frame(Mouse(EventType.MouseDown, Title().center, 2), Mouse(EventType.MouseUp, Title().center)); break;
        case "typing": tasks.IsWriting = Next() == "on"; break;
        case "scene": SceneManager.LoadScene((int)Number()); break;
        case "hold":
            Vector2 point = new Vector2(Number(), Number());
            Engine.Frame(Mouse(EventType.MouseDown, point));
            Engine.Frame();
            Vector2 uv = AccessTools.FieldRefAccess<QuadPainterGPU, Vector2>("previousUV")(painter);
            Console.WriteLine($"holding the left button at {point}: the game sees it {(input.IsMouseButton0Down ? "down" : "up")}, the painter's last point is {uv}");
            RectTransform blocker = GameObject.Find("Area")?.GetComponent<RectTransform>();
            Console.WriteLine(blocker == null ? "the click blocker is hidden" : $"the click blocker covers {blocker.anchoredPosition} size {blocker.sizeDelta} (bottom-left origin)");
            Engine.Frame(Mouse(EventType.MouseUp, point));
            break;
        case "wait": Settle(Number()); break;
        default: throw new ArgumentException("unknown step " + step);
    }
    Settle(3f);
    Print(step);
}
Engine.Quit();

// Long enough for the cards to land and the table to be saved.
static void Settle(float seconds)
{
    for (float t = 0f; t < seconds; t += Engine.FrameTime) Engine.Frame();
}

static Event Mouse(EventType type, Vector2 at, int clicks = 1) => new Event { type = type, mousePosition = at, button = 0, clickCount = clicks };

static void Click(Engine.Drawing drawing, bool left = false)
{
    Vector2 at = left ? new Vector2(drawing.Rect.x + 2f, drawing.Rect.center.y) : drawing.Rect.center;
    Engine.Frame(Mouse(EventType.MouseDown, at), Mouse(EventType.MouseUp, at));
}

static Engine.Drawing Find(Func<Engine.Drawing, bool> match) =>
    Engine.Drawn.LastOrDefault(d => match(d) && d.Enabled) ?? throw new ArgumentException("nothing like that is drawn");

static IEnumerable<Engine.Drawing> Textures() => Engine.Drawn.Where(d => d.Kind == "texture" && d.By == "TarotWindow");

static Rect Title() => Find(d => d.Kind == "label" && d.Content.text == "<b>KITTY TAROT</b>").Rect;

static void Print(string step)
{
    Console.WriteLine($"== after {step}: frame {Time.frameCount}, {Time.unscaledTime:0.00} s");
    int texture = 0;
    foreach (Engine.Drawing d in Engine.Drawn)
    {
        string number = d.Kind == "texture" && d.By == "TarotWindow" ? $"#{++texture} " : "";
        string pixels = d.Content.image is Texture2D image ? " pixels " + Hash(image) : "";
        Console.WriteLine($"  {number}{d}{pixels}");
    }
    Engine.Drawing status = Engine.Drawn.Where(d => d.Kind == "label" && d.By == "TarotWindow").OrderBy(d => d.Rect.y).LastOrDefault();
    Console.WriteLine("  status: " + (status?.Content.text ?? "(window closed)"));
}

// A short fingerprint of a texture's pixels, so pictures can be told apart; 0 for a blank one.
static string Hash(Texture2D image)
{
    uint hash = 0;
    foreach (Color32 c in image.GetPixels32())
        if (c.a != 0) hash = (hash ^ (uint)(c.r | c.g << 8 | c.b << 16 | c.a << 24)) * 16777619u + 1;
    return hash.ToString("X8");
}
