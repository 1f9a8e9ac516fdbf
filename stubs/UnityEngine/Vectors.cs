// Stand-in for the Unity engine: vectors and the math that the scripts use.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public static readonly Vector2 zero = new Vector2(0, 0);
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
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

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public static class Mathf {
        public static float Pow(float f, float p) {
            return (float)Math.Pow(f, p);
        }
    }
}
