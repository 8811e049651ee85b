// A stand-in for the Unity engine, not the real thing: the value types and static helpers
// that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 one => new Vector2(1, 1);

        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);

        // Both conversions stand here, as in Unity: one on each struct would be ambiguous
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator *(float f, Vector3 v) => v * f;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 rest = target - current;
            float distance = MathF.Sqrt(rest.sqrMagnitude);
            return distance <= maxDistanceDelta ? target : current + rest * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        internal Vector3 euler;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do
                    v = new Vector3(random.NextSingle() * 2 - 1, random.NextSingle() * 2 - 1, random.NextSingle() * 2 - 1);
                while (v.sqrMagnitude > 1);
                return v;
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => Engine.deltaTime;
        /// <summary>
        /// This is the same as deltaTime in this stub, whereas in Unity unscaledDeltaTime is
        /// unaffected by Time.timeScale.
        /// </summary>
        public static float unscaledDeltaTime => Engine.deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is a fixed 1080 by 1920 here, whereas Unity gives the actual screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Input
    {
        // The keys that the host holds down
        public static readonly HashSet<string> heldKeys = new HashSet<string>();

        public static bool GetKey(string name) => heldKeys.Contains(name);
    }

    public enum TouchPhase
    {
        Began,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing in this stub, whereas Unity vibrates the device.
        /// </summary>
        public static void Vibrate()
        {
        }
    }
}
