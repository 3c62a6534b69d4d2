// Stand-in for UnityEngine's Input and Screen: the host feeds mouse, touch and keys frame by frame; the screen is 1080 x 1920.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only three phases exist in this stub, while Unity's TouchPhase also has Stationary and
    /// Canceled.
    /// </summary>
    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<int> down = new HashSet<int>(), up = new HashSet<int>();
        static readonly HashSet<string> keys = new HashSet<string>();
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButtonDown(int button) { return down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(button); }
        public static bool GetKeyDown(string name) { return keys.Contains(name); }

        /// <summary>The host's feed for the next frame: pointer at (x, y), button 0 and one touch in that phase.</summary>
        public static void Pointer(float x, float y, TouchPhase phase)
        {
            mousePosition = new Vector3(x, y, 0);
            if (phase == TouchPhase.Began) down.Add(0);
            if (phase == TouchPhase.Ended) up.Add(0);
            touches.Clear();
            touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
        }

        public static void Key(string name) { keys.Add(name); }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            keys.Clear();
            touches.Clear();
        }
    }

    public enum ScreenOrientation { Unknown, Portrait }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed at 1080 and 1920 in this stub, while Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
    }
}
