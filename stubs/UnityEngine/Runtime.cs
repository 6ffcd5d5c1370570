// Plain stand-in for Unity's runtime services (time, input, screen, application, log, random), not
// Unity itself: the host sets the input, the screen is 1920 by 1080 pixels, the frame loop advances
// the time.
using System;

namespace UnityEngine {
    public static class Time {
        internal static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
    }

    public static class Input {
        static bool held;
        static bool down;

        public static Vector3 mousePosition { get; set; }
        public static bool anyKey { get; set; }

        public static bool GetMouseButton(int button) {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && down;
        }

        /// <summary>
        /// The host holds or releases the left button; it counts as down on the first frame held.
        /// </summary>
        public static void SetMouseButton(bool pressed) {
            down = pressed && !held;
            held = pressed;
        }

        internal static void EndFrame() {
            down = false;
            anyKey = false;
        }

        internal static void Reset() {
            EndFrame();
            held = false;
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    public static class Screen {
        public static int width { get; } = 1920;
        public static int height { get; } = 1080;
    }

    public static class Application {
        public static int targetFrameRate = 60;

        public static void OpenURL(string url) {
            Console.WriteLine("opens: " + url);
        }
    }

    public static class Cursor {
        public static bool visible { get; set; }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Mathf {
        public const float Infinity = float.PositiveInfinity;

        public static int RoundToInt(float f) {
            return (int)Math.Round(f);
        }
    }
}
