// Stand-in for Unity (see README.md): bodies, box-shaped colliders, contacts and line casts.
// No physics engine: gravity, forces, contacts and pushing bodies out of solid colliders only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1, gravityScale = 1;
        public bool isKinematic, freezeRotation;

        public void AddForce(Vector2 force)
        {
            if (!isKinematic) velocity += force / mass * Time.deltaTime;
        }
        public void AddTorque(float torque)
        {
            if (!isKinematic) angularVelocity += torque / mass * Time.deltaTime;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal abstract Vector2 Size { get; }

        internal (Vector2 min, Vector2 max) Box()
        {
            // The box ignores the transform's rotation and scale, unlike Unity's BoxCollider2D,
            // which turns and scales with it.
            Vector2 center = (Vector2)transform.position + offset, half = Size / 2;
            return (center - half, center + half);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public bool usedByEffector;
        internal override Vector2 Size => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// A circle is treated as its bounding square, so corners that Unity's round collider would
        /// miss still touch here.
        /// </summary>
        internal override Vector2 Size => new Vector2(2 * radius, 2 * radius);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider is not null;
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { ["Default"] = 0 };
        public static int NameToLayer(string layerName)
        {
            // An unknown name gets a new number and keeps it from then on, unlike Unity, which
            // returns -1 for a layer that is not defined.
            if (!layers.TryGetValue(layerName, out var layer)) layers[layerName] = layer = 7 + layers.Count;
            return layer;
        }
    }

    public class WheelJoint2D : Behaviour { public bool useMotor; }
    public class HingeJoint2D : Behaviour { public bool useMotor; }
    public class FixedJoint2D : Behaviour { public Rigidbody2D connectedBody; }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        static List<T> Live<T>() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        // The first enabled collider on a layer of the mask that the segment crosses.
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hits = Live<Collider2D>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0)
                .Select(c => (c, t: Crossing(c.Box(), start, end - start))).Where(h => h.t <= 1);
            return new RaycastHit2D { collider = hits.OrderBy(h => h.t).Select(h => h.c).FirstOrDefault() };
        }

        // Where along start + t * d (t in 0..1) the segment enters the box; above 1 when it misses.
        static float Crossing((Vector2 min, Vector2 max) box, Vector2 start, Vector2 d)
        {
            float enter = 0, leave = 1;
            foreach (var (s, dd, lo, hi) in new[] { (start.x, d.x, box.min.x, box.max.x), (start.y, d.y, box.min.y, box.max.y) })
            {
                if (dd == 0)
                {
                    if (s < lo || s > hi) return 2;
                    continue;
                }
                float a = (lo - s) / dd, b = (hi - s) / dd;
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
            }
            return enter <= leave ? enter : 2;
        }

        internal static void Step(float dt)
        {
            foreach (var body in Live<Rigidbody2D>().Where(b => !b.isKinematic))
            {
                body.velocity += gravity * body.gravityScale * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra is null && rb is null || ReferenceEquals(ra, rb) || !Touching(a.Box(), b.Box())) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger)
                    {
                        PushOut(a, ra, b, rb);
                        PushOut(b, rb, a, ra);
                    }
                    now[(a, b)] = trigger;
                }
            var before = contacts;
            contacts = now;
            foreach (var (pair, trigger) in now) Tell(pair, trigger, before.ContainsKey(pair) ? "Stay" : "Enter");
            foreach (var (pair, trigger) in before) if (!now.ContainsKey(pair)) Tell(pair, trigger, "Exit");
        }

        internal static void Reset() => contacts.Clear();

        static bool Touching((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b) =>
            a.min.x <= b.max.x + 1e-4f && b.min.x <= a.max.x + 1e-4f && a.min.y <= b.max.y + 1e-4f && b.min.y <= a.max.y + 1e-4f;

        // A moving body is pushed out of a collider with no body or a kinematic one, along the axis of least overlap.
        static void PushOut(Collider2D a, Rigidbody2D body, Collider2D b, Rigidbody2D other)
        {
            // Two moving bodies that overlap are not pushed apart; only a dynamic body against a
            // static or kinematic collider is, whereas Unity's solver also separates dynamic
            // bodies from each other.
            if (body is null || body.isKinematic || other is not null && !other.isKinematic) return;
            var (amin, amax) = a.Box();
            var (bmin, bmax) = b.Box();
            float overlapX = Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x), overlapY = Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y);
            if (overlapX < 0 || overlapY < 0) return;
            Vector3 position = body.transform.position;
            if (overlapX < overlapY)
            {
                float side = amin.x + amax.x < bmin.x + bmax.x ? -1 : 1;
                position.x += side * overlapX;
                if (body.velocity.x * side < 0) body.velocity.x = 0;
            }
            else
            {
                float side = amin.y + amax.y < bmin.y + bmax.y ? -1 : 1;
                position.y += side * overlapY;
                if (body.velocity.y * side < 0) body.velocity.y = 0;
            }
            body.transform.position = position;
        }

        static void Tell((Collider2D a, Collider2D b) pair, bool trigger, string phase)
        {
            Tell(pair.a, pair.b, trigger, phase);
            Tell(pair.b, pair.a, trigger, phase);
        }

        static void Tell(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            var target = Side(self);
            if (target.destroyed || !target.activeInHierarchy) return;
            object argument = trigger ? other : new Collision2D { gameObject = Side(other) };
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(script, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", argument);
        }

        // A side's messages go to the object of its attached body, else of its collider.
        static GameObject Side(Collider2D c) => c.attachedRigidbody?.gameObject ?? c.gameObject;
    }
}
