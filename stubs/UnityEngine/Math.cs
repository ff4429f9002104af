// Stand-in for the Unity engine (not Unity itself): Vector3, Quaternion, Mathf and Color, with
// System.Numerics doing the arithmetic. Rotations follow Unity's conventions (Euler angles applied
// Z, then X, then Y; LookRotation with world up).
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(sqrMagnitude);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        // Unity's equality is approximate.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Euler(float x, float y, float z) =>
            N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Mathf.Deg2Rad);
        public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);

        /// <summary>
        /// A zero forward, or one straight up or down, leaves the cross product zero and gives NaN
        /// components here; Unity returns the identity for a zero forward.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 z = N.Vector3.Normalize(forward);
            N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
            N.Vector3 y = N.Vector3.Cross(z, x);
            return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp(a, b, Mathf.Clamp01(t));

        // Angles in degrees from 0 to 360, the inverse of Euler.
        public Vector3 eulerAngles
        {
            get
            {
                float ex = MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
                float ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                float ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Mathf.Repeat360(ex), Mathf.Repeat360(ey), Mathf.Repeat360(ez));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
        public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);

        public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
        public static implicit operator Quaternion(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;

        public static float Abs(float f) => Math.Abs(f);
        /// <summary>
        /// Math.Clamp throws ArgumentException when min is greater than max; Unity's Mathf.Clamp
        /// does not throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        internal static float Repeat360(float radians) => (radians / Deg2Rad % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color white => new Color(1, 1, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }
}
