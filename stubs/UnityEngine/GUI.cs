// Stand-in for the Unity engine (not part of the game): immediate-mode GUI that records what is drawn and answers clicks, styles, fonts.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;

        internal static List<Drawn> lastDrawn = new List<Drawn>();
        static List<Drawn> drawing;
        static readonly List<Vector2> points = new List<Vector2>();

        internal static void Reset()
        {
            lastDrawn = new List<Drawn>();
            drawing = null;
            points.Clear();
            BeginCall();
        }
        internal static void BeginCall() { matrix = Matrix4x4.identity; color = Color.white; enabled = true; }
        internal static void BeginFrame()
        {
            drawing = new List<Drawn>();
            points.Clear();
            points.AddRange(Input.clicks);
            if (Input.simulateMouseWithTouches)
                foreach (var t in Input.currentTouches)
                    if (t.phase == TouchPhase.Began) points.Add(new Vector2(t.position.x, Screen.height - t.position.y));
        }
        internal static void EndFrame()
        {
            lastDrawn = drawing ?? new List<Drawn>();
            drawing = null;
            points.Clear();
            BeginCall();
        }

        // The rect in screen pixels: GUI.matrix applied to the corners, then their bounding box.
        static Rect ToScreen(Rect r)
        {
            var m = matrix;
            float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
            foreach (var c in new[] { new Vector3(r.x, r.y, 0), new Vector3(r.x + r.width, r.y, 0), new Vector3(r.x, r.y + r.height, 0), new Vector3(r.x + r.width, r.y + r.height, 0) })
            {
                var p = m.MultiplyPoint3x4(c);
                x0 = Math.Min(x0, p.x); y0 = Math.Min(y0, p.y); x1 = Math.Max(x1, p.x); y1 = Math.Max(y1, p.y);
            }
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }

        static Rect Record(string kind, string text, Rect position)
        {
            var r = ToScreen(position);
            drawing?.Add(new Drawn { Kind = kind, Text = text ?? "", Rect = r, Enabled = enabled });
            return r;
        }

        // Takes the first pending click or new touch inside r, if the GUI is enabled.
        static bool Take(Rect r, out Vector2 point)
        {
            point = default;
            // Outside a frame's OnGUI pass this answers false and Record keeps nothing, whereas
            // Unity throws when a GUI control is called outside OnGUI.
            if (drawing == null || !enabled) return false;
            for (int i = 0; i < points.Count; i++)
                if (r.Contains(points[i])) { point = points[i]; points.RemoveAt(i); return true; }
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style) => Record("label", text, position);

        /// <summary>
        /// The button fires on the frame a pending click or new touch lands inside its screen rect,
        /// and that point is used up; Unity's button fires on mouse release after a press inside
        /// it. The style is ignored.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Take(Record("button", text, position), out _);

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            var r = Record("slider", value.ToString("0.###", CultureInfo.InvariantCulture), position);
            if (!Take(r, out var p) || r.width <= 0) return value;
            return leftValue + (rightValue - leftValue) * Mathf.Clamp01((p.x - r.x) / r.width);
        }

        /// <summary>
        /// The DrawTexture overloads draw and record nothing, so textures never show up in
        /// Host.Drawn.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect, Color color, float borderWidth, float borderRadius) { }
    }

    public class GUIContent
    {
        internal string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            alignment = other.alignment; clipping = other.clipping; font = other.font; fontSize = other.fontSize;
            fontStyle = other.fontStyle; wordWrap = other.wordWrap;
            normal = new GUIStyleState { textColor = other.normal.textColor };
            hover = new GUIStyleState { textColor = other.hover.textColor };
        }
        public TextAnchor alignment { get; set; }
        public TextClipping clipping { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();

        // A rough estimate: lines (wrapped at about half an em a character) × size × 1.3.
        public float CalcHeight(GUIContent content, float width)
        {
            float size = fontSize > 0 ? fontSize : 13;
            string text = content?.text ?? "";
            int perLine = Math.Max(1, (int)(width / (size * 0.5f)));
            int lines = 0;
            foreach (var line in text.Split('\n'))
                lines += wordWrap ? Math.Max(1, (line.Length + perLine - 1) / perLine) : 1;
            return lines * size * 1.3f;
        }
    }

    public class Font : Object { }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleCenter = 4 }
    public enum TextClipping { Overflow = 0, Clip = 1 }
    public enum FontStyle { Normal = 0, Bold = 1 }
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1 }
}
