// Stand-in for the engine's vector, colour and maths types: plain values in memory.
namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public Vector2(float _x, float _y) { x = _x; y = _y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float _r, float _g, float _b, float _a = 1) { r = _r; g = _g; b = _b; a = _a; }
        public static Color operator +(Color c, Color d) { return new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a); }
        public static Color operator -(Color c, Color d) { return new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a); }
    }

    public static class Mathf {
        public const float PI = (float)System.Math.PI;
        public static float Sin(float f) { return (float)System.Math.Sin(f); }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
    }

    public static class Random {
        /// <summary>
        /// The lock lets any thread draw numbers here, while Unity's Random may be called only from
        /// the main thread.
        /// </summary>
        static readonly System.Random random = new System.Random();
        /// Integer in [min, max); the game's async word loading calls it from one thread only.
        public static int Range(int min, int max) { lock (random) return random.Next(min, max); }
    }
}
