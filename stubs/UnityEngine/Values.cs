// A plain stand-in for the Unity engine, not Unity: its values, input, clock and small services.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        public Vector3 normalized
        {
            get
            {
                var length = System.MathF.Sqrt(x * x + y * y + z * z);
                return length > 0.00001f ? this * (1 / length) : new Vector3(0, 0, 0);
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => System.FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public enum KeyCode { W, A, S, D, E, LeftShift, Alpha1, Alpha2, Alpha3, Alpha4 }

    public static class Input
    {
        internal static HashSet<KeyCode> now = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => now.Contains(key);

        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !now.Contains(key);

        // Of the keys named by text, the scripts use only "1".."4": the keys Alpha1..Alpha4.
        public static bool GetKeyDown(string name) => GetKeyDown(System.Enum.Parse<KeyCode>("Alpha" + name));

        /// <summary>
        /// Unity smooths keyboard axes over time; here the axis jumps straight to -1, 0 or 1 from
        /// W/S or D/A.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);
        }

        private static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s every frame, while Unity's deltaTime varies with the frame rate.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log("log: " + message);
        }
    }

    public static class Random
    {
        private static readonly System.Random draw = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => draw.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Log("quit");
            Engine.Quit = true;
        }
    }

    public class SerializeField : System.Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        private float level;

        public float value
        {
            get => level;
            set => level = System.Math.Clamp(value, 0, 1);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}
