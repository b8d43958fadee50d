// Stand-in for Unity's 2D physics, plain: bodies move by their velocity under gravity each fixed
// step; box and circle colliders are axis-aligned boxes; overlaps give trigger messages, or
// collision messages with a push-out that stops the body along the push. A message needs a
// Rigidbody2D on one side, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        internal Vector2? moveTarget;

        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }

        /// <summary>Moves the body there in the next physics step.</summary>
        public void MovePosition(Vector2 position) => moveTarget = position;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        internal virtual Vector2 HalfSize => Vector2.zero;

        internal Rect Bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 half = new Vector2(Math.Abs(HalfSize.x * s.x), Math.Abs(HalfSize.y * s.y));
                Vector2 c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
                return new Rect(c.x - half.x, c.y - half.y, half.x * 2, half.y * 2);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>A box added to a UI object takes the object's size.</summary>
        internal override void OnAdded() => size = ((RectTransform)transform).sizeDelta;
        internal override Vector2 HalfSize => size / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override void OnAdded() => radius = ((RectTransform)transform).sizeDelta.x / 2;
        internal override Vector2 HalfSize => new Vector2(radius, radius);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody => collider ? collider.attachedRigidbody : null;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    /// <summary>Unity's 3D collision type; nothing here raises it.</summary>
    public class Collision
    {
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        internal static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        private static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in World.AllObjects())
                if (go.activeInHierarchy)
                    list.AddRange(go.GetComponents<Collider2D>().Where(c => c.enabled));
            return list;
        }

        private static bool Overlaps(Rect a, Rect b) => a.xMin <= b.xMax && b.xMin <= a.xMax && a.yMin <= b.yMax && b.yMin <= a.yMax;

        /// <summary>
        /// The angle argument is ignored here and the box stays axis-aligned, unlike Unity, which
        /// rotates the box by that many degrees.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle)
        {
            var box = new Rect(point.x - Math.Abs(size.x) / 2, point.y - Math.Abs(size.y) / 2, Math.Abs(size.x), Math.Abs(size.y));
            return Colliders().Where(c => Overlaps(c.Bounds, box)).ToArray();
        }

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB)
        {
            var box = new Rect(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y), Math.Abs(pointA.x - pointB.x), Math.Abs(pointA.y - pointB.y));
            return Colliders().Where(c => Overlaps(c.Bounds, box)).ToArray();
        }

        internal static void Step(float dt)
        {
            foreach (GameObject go in World.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Rigidbody2D rb in go.GetComponents<Rigidbody2D>())
                {
                    if (rb.moveTarget.HasValue)
                    {
                        rb.position = rb.moveTarget.Value;
                        rb.moveTarget = null;
                        continue;
                    }
                    // There is no mass, drag, sleeping or body type here: every body moves under
                    // gravity, where Unity also has kinematic and static bodies that gravity does
                    // not move.
                    rb.velocity += gravity * rb.gravityScale * dt;
                    rb.position += rb.velocity * dt;
                }
            }

            List<Collider2D> colliders = Colliders();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || (ra != null && ra == rb)) continue;
                    if (!Overlaps(a.Bounds, b.Bounds)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger) PushApart(a, ra, b, rb);
                    now[(a, b)] = trigger;
                }

            foreach (KeyValuePair<(Collider2D, Collider2D), bool> old in contacts.ToArray())
                if (!now.ContainsKey(old.Key)) Send(old.Key.Item1, old.Key.Item2, old.Value, "Exit");
            foreach (KeyValuePair<(Collider2D, Collider2D), bool> c in now)
                Send(c.Key.Item1, c.Key.Item2, c.Value, contacts.ContainsKey(c.Key) ? "Stay" : "Enter");
            contacts.Clear();
            foreach (KeyValuePair<(Collider2D, Collider2D), bool> c in now) contacts[c.Key] = c.Value;
        }

        /// <summary>Moves the bodies out along the shallower axis and stops them along it.</summary>
        private static void PushApart(Collider2D a, Rigidbody2D ra, Collider2D b, Rigidbody2D rb)
        {
            bool moveA = ra != null, moveB = rb != null;
            Rect ba = a.Bounds, bb = b.Bounds;
            float ox = Math.Min(ba.xMax, bb.xMax) - Math.Max(ba.xMin, bb.xMin);
            float oy = Math.Min(ba.yMax, bb.yMax) - Math.Max(ba.yMin, bb.yMin);
            Vector2 normal = ox < oy
                ? new Vector2(ba.center.x < bb.center.x ? -1 : 1, 0)
                : new Vector2(0, ba.center.y < bb.center.y ? -1 : 1);
            float depth = Math.Min(ox, oy);
            // With a Rigidbody2D on both sides, each body moves by half the overlap, with no mass
            // involved, where Unity's solver shares the push by mass.
            float shareA = moveA && moveB ? 0.5f : moveA ? 1 : 0;
            if (moveA) Push(ra, normal, depth * shareA);
            if (moveB) Push(rb, -normal, depth * (1 - shareA));
        }

        private static void Push(Rigidbody2D body, Vector2 normal, float depth)
        {
            body.position += normal * depth;
            float into = body.velocity.x * normal.x + body.velocity.y * normal.y;
            if (into < 0) body.velocity -= normal * into;
        }

        private static void Send(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            if (trigger)
            {
                Tell(a, "OnTrigger" + phase + "2D", b);
                Tell(b, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                Tell(a, "OnCollision" + phase + "2D", new Collision2D { collider = b });
                Tell(b, "OnCollision" + phase + "2D", new Collision2D { collider = a });
            }
        }

        private static void Tell(Collider2D self, string message, object arg)
        {
            if (!self || (arg is Collider2D other && !other) || (arg is Collision2D c && !c.collider)) return;
            World.SendMessage(self.gameObject, message, arg);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) World.SendMessage(body.gameObject, message, arg);
        }
    }
}
