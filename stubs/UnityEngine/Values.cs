// Stand-in for the Unity engine's value types, time, randomness and input, as far as the scripts
// in src/ use them.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up {
            get { return new Vector2(0, 1); }
        }

        public static Vector2 down {
            get { return new Vector2(0, -1); }
        }

        public static Vector2 right {
            get { return new Vector2(1, 0); }
        }

        public static Vector2 operator -(Vector2 v) {
            return new Vector2(-v.x, -v.y);
        }

        public static Vector2 operator *(Vector2 v, float d) {
            return new Vector2(v.x * d, v.y * d);
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 v, float d) {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b) {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public static Color white {
            get { return new Color(1, 1, 1); }
        }

        /// <summary>
        /// Compares each channel exactly, where Unity's Color equality goes through Vector4 and
        /// also counts near-equal colors as equal.
        /// </summary>
        public static bool operator ==(Color lhs, Color rhs) {
            return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
        }

        public static bool operator !=(Color lhs, Color rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object other) {
            return other is Color color && this == color;
        }

        public override int GetHashCode() {
            return (r, g, b, a).GetHashCode();
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }

        public static Vector3 insideUnitSphere {
            get {
                Vector3 v;
                do {
                    v = new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
                } while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
                return v;
            }
        }
    }

    public static class Time {
        /// <summary>
        /// Frames are a fixed sixtieth of a second apart.
        /// </summary>
        public static float deltaTime {
            get { return 1 / 60f; }
        }
    }

    public enum KeyCode {
        Escape
    }

    public static class Input {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// Unity's GetKeyDown is true only in the frame the key went down; this one is true for as
        /// long as keysDown holds the key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) {
            return keysDown.Contains(key);
        }
    }
}
