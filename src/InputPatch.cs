using System;
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace KittyTarot
{
    /// <summary>
    /// Keeps a click over the window off the world: while the cursor is over the window, the game doesn't see the left mouse button held down.
    /// </summary>
    [HarmonyPatch(typeof(InputManager), "Update")]
    internal static class InputPatch
    {
        private static readonly Action<InputManager, bool> SetMouse0Down = Setter(nameof(InputManager.IsMouseButton0Down));

        private static Action<InputManager, bool> Setter(string property) => (Action<InputManager, bool>)Delegate.CreateDelegate(typeof(Action<InputManager, bool>), AccessTools.PropertySetter(typeof(InputManager), property));

        /// <summary>
        /// Hold nothing down when the cursor is over the window: a drag inside its panel is the window's.
        /// </summary>
        private static void Postfix(InputManager __instance)
        {
            if (TarotWindow.IsMouseOver) SetMouse0Down(__instance, false);
        }
    }

    /// <summary>
    /// Keeps the painter from painting while the cursor is over the window.
    /// </summary>
    [HarmonyPatch(typeof(QuadPainterGPU), "Update")]
    internal static class PaintPatch
    {
        private static readonly AccessTools.FieldRef<QuadPainterGPU, Vector2> PreviousUV = AccessTools.FieldRefAccess<QuadPainterGPU, Vector2>("previousUV");

        /// <summary>
        /// While an active painter has the cursor over the window, forget its last painted point and skip its update.
        /// </summary>
        private static bool Prefix(QuadPainterGPU __instance)
        {
            if (!__instance.IsActive || !TarotWindow.IsMouseOver) return true;
            PreviousUV(__instance).x = -1;
            return false;
        }
    }

    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    public class Plugin : BaseUnityPlugin
    {
        public const string PluginGuid = "cylatec.ontogether.kittytarot";
        public const string PluginName = "Kitty Tarot";
        public const string PluginVersion = "0.2.0";

        internal static BepInEx.Logging.ManualLogSource Log;
        internal static Settings Settings;
        private GameObject host;

        private void Awake()
        {
            Log = Logger;
            Settings = new Settings(Config);
            new Harmony(PluginGuid).PatchAll();
            PeldaDex.Shared.IconBar.Patch();

            host = new GameObject("KittyTarot") { hideFlags = HideFlags.HideAndDontSave };
            DontDestroyOnLoad(host);
            host.AddComponent<TarotWindow>();
            Log.LogInfo(PluginName + " " + PluginVersion + " loaded. Click the moon cat icon to read.");
        }

        private void OnDestroy()
        {
            if (host != null) Destroy(host);
        }
    }
}
