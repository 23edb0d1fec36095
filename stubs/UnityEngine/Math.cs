// Stands in for Unity's maths and time types (Vector3, Quaternion, Mathf, Random, Time, Ray): a plain
// stand-in that hands the vector and rotation maths on to System.Numerics (see README.md).
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public void Set(float newX, float newY, float newZ) => this = new Vector3(newX, newY, newZ);

        internal float magnitude => Numerics.Length();

        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : default;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        internal N.Vector3 Numerics => new N.Vector3(x, y, z);

        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        // Turns +z toward the direction, keeping +y up; a zero direction gives the identity.
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            if (length < 1e-5f) return identity;
            return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.y / length), 0) };
        }

        internal static Quaternion Inverse(Quaternion rotation) => new Quaternion { q = N.Quaternion.Inverse(rotation.q) };

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.Numerics, rotation.q));
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        internal static System.Random rng;

        public static int Range(int minInclusive, int maxExclusive) => rng.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime => Engine.Step;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }
}
