using System;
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
