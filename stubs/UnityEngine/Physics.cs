// Stands in for Unity's physics: a plain stand-in with velocity, gravity, trigger messages for spheres
// and axis-aligned boxes, and raycasts (see README.md), not a physics engine.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;

        // Every collider is a box (half size) grown by a radius: a sphere is a point grown by its radius.
        internal N.Vector3 Centre => (transform.position + center).Numerics;
        internal virtual N.Vector3 Half => N.Vector3.Zero;
        internal virtual float Radius => 0;

        internal bool Touches(Collider other)
        {
            // Rotation and scale of the transform are ignored here, whereas Unity turns box
            // colliders and scales all colliders with their transform.
            var gap = N.Vector3.Max(N.Vector3.Zero, N.Vector3.Abs(Centre - other.Centre) - Half - other.Half);
            return gap.Length() <= Radius + other.Radius;
        }

        // How far along the ray it is hit, or -1.
        internal float Hit(Ray ray)
        {
            N.Vector3 o = ray.origin.Numerics - Centre, d = ray.direction.Numerics;
            if (Radius > 0)
            {
                float b = N.Vector3.Dot(o, d), disc = b * b - o.LengthSquared() + Radius * Radius;
                return disc < 0 || -b + MathF.Sqrt(disc) < 0 ? -1 : MathF.Max(-b - MathF.Sqrt(disc), 0);
            }
            N.Vector3 t1 = (-Half - o) / d, t2 = (Half - o) / d, lo = N.Vector3.Min(t1, t2), hi = N.Vector3.Max(t1, t2);
            float near = MathF.Max(lo.X, MathF.Max(lo.Y, lo.Z)), far = MathF.Min(hi.X, MathF.Min(hi.Y, hi.Z));
            return near <= far && far >= 0 ? MathF.Max(near, 0) : -1;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float Radius => radius;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override N.Vector3 Half => size.Numerics / 2;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        internal float mass = 1;
        internal Vector3 velocity;

        /// <summary>
        /// The stub sets the position at once, whereas Unity moves the body there during the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;

        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        public void AddForce(Vector3 force) => velocity += force / mass * Engine.Step;
    }

    public static class LayerMask
    {
        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(n => Array.IndexOf(Engine.Layers, n)).Where(i => i >= 0).Sum(i => 1 << i);
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (var c in Engine.All<Collider>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0))
            {
                float t = c.Hit(ray);
                if (t >= 0 && t <= maxDistance && t < nearest) nearest = t;
            }
            if (nearest > maxDistance) return false;
            // Only the point is set here, whereas Unity also reports the collider, distance and
            // normal of the hit.
            hitInfo.point = ray.origin + ray.direction * nearest;
            return true;
        }

        // The physics step: bodies move by their velocity, then triggers that start or stop overlapping
        // tell both objects.
        internal static void Simulate()
        {
            foreach (var body in Engine.All<Rigidbody>().Where(b => !b.isKinematic))
            {
                if (body.useGravity) body.velocity.y -= 9.81f * Engine.Step;
                body.transform.position += body.velocity * Engine.Step;
            }
            var colliders = Engine.All<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Only pairs with a trigger are kept, so solid colliders pass through each
                    // other with no collision messages, unlike Unity.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Touches(b)) now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
            {
                Engine.Send(a.gameObject, "OnTriggerEnter", b);
                Engine.Send(b.gameObject, "OnTriggerEnter", a);
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            {
                Engine.Send(a.gameObject, "OnTriggerExit", b);
                Engine.Send(b.gameObject, "OnTriggerExit", a);
            }
            touching = now;
        }
    }
}
