// Stand-in for the Unity engine's services: log, clock, screen, random numbers, the phone's
// accelerometer and the application. The host sets the clock and the acceleration each frame.
// A permission request is answered on a later frame, as the phone asks the user.
using System;

namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine("log: " + message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("warning: " + message);
        }
    }

    public static class Time {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public static class Screen {
        public static int sleepTimeout;
    }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
    }

    public static class Random {
        static System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Input {
        public static Vector3 acceleration;
    }

    public enum UserAuthorization {
        WebCam = 1,
    }

    public class AsyncOperation {
        readonly float startedAt = Time.time;

        /// <summary>
        /// Done on a later frame: the host moves the clock on each frame.
        /// </summary>
        public bool isDone { get { return Time.time > startedAt; } }
    }

    public static class Application {
        static UserAuthorization asked;
        static AsyncOperation request;

        public static void LoadLevel(string name) {
            Console.WriteLine("scene loaded: " + name);
        }

        public static void OpenURL(string url) {
            Console.WriteLine("URL opened: " + url);
        }

        /// <summary>
        /// The user answers on a later frame, and allows what is asked.
        /// </summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) {
            asked |= mode;
            request = new AsyncOperation();
            return request;
        }

        public static bool HasUserAuthorization(UserAuthorization mode) {
            return request != null && request.isDone && (asked & mode) == mode;
        }
    }
}
