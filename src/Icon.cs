using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace KittyTarot
{
    /// <summary>
    /// The icon's picture, one letter per pixel: K the ink, V the visor, p the cheeks and Y the eyes.
    /// </summary>
    internal static class Icon
    {
        public static readonly string[] Pixels =
        {
            "................",
            "..K..........K..",
            "..KK........KK..",
            "..KSK......KSK..",
            ".KVSSKKKKKKSSVK.",
            ".KVVVVVYYVVVVVK.",
            ".KVVVVVYVVVVVVK.",
            ".KVVVVVYYVVVVVK.",
            ".KVVVVVVVVVVVVK.",
            ".KVVVKVVVVKVVVK.",
            ".KVVKVKVVKVKVVK.",
            ".KVppVVSSVVppVK.",
            ".KVVVVKVVKVVVVK.",
            "..KVVVVKKVVVVK..",
            "...KKVVVVVVKK...",
            ".....KKKKKK.....",
        };
    }
}
