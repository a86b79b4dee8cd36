// Stand-in for the Unity engine (not part of the game): Time, Input as the host sets it, KeyCode, Touch.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Time
    {
        internal const float Step = 1f / 60f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Deltas stay fixed at 1/60 s and Advance sets time from a frame count, unlike Unity,
        /// which measures each real frame.
        /// </summary>
        public static float deltaTime { get; private set; } = Step;
        public static float unscaledDeltaTime { get; private set; } = Step;
        internal static void Reset() { time = unscaledTime = 0; deltaTime = unscaledDeltaTime = Step; }
        internal static void Advance(int frames) { time = unscaledTime = (float)(frames / 60.0); }
    }

    public class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly List<Vector2> clicks = new List<Vector2>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Touch[] currentTouches = Array.Empty<Touch>();
        internal static bool rightHeld;
        internal static Vector2 scroll;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Button 0 reads as held only from this frame's queued clicks or a live touch, not from
        /// the real button state as in Unity.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            if (button == 1) return rightHeld;
            if (button != 0) return false;
            if (clicks.Count > 0) return true;
            if (simulateMouseWithTouches)
                foreach (var t in currentTouches) if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) return true;
            return false;
        }
        /// <summary>
        /// An unknown axis gives 0 here, while Unity throws for an axis it does not define.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName != null && axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static Vector2 mouseScrollDelta => scroll;
        public static Touch[] touches => (Touch[])currentTouches.Clone();
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;

        internal static void Reset()
        {
            held.Clear(); down.Clear(); clicks.Clear(); axes.Clear();
            currentTouches = Array.Empty<Touch>();
            rightHeld = false;
            scroll = Vector2.zero;
            multiTouchEnabled = true;
            simulateMouseWithTouches = true;
        }
        // The wheel and the pointer's movement last one frame, as in Unity.
        internal static void EndFrame() { down.Clear(); clicks.Clear(); axes.Clear(); scroll = Vector2.zero; }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum KeyCode
    {
        Tab = 9, Return = 13, Escape = 27, Space = 32, Comma = 44, Period = 46,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        LeftBracket = 91, RightBracket = 93,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291,
        F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }
}
