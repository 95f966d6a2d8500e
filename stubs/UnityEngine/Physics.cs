// Stand-in for the Unity engine (4.x API), written for this project: 2D physics without a solver.
// Colliders are axis-aligned boxes around their transforms; awake bodies move by their velocities;
// pairs that begin to overlap get the trigger or collision message. No gravity, no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders()
        {
            return Engine.Components().OfType<Collider2D>().Where(c => c.enabled).ToList();
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Colliders().Find(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.DistanceTo(point) <= radius);
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask) { return OverlapCircle(point, 0, layerMask); }

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody2D body in Engine.Components().OfType<Rigidbody2D>())
            {
                if (body.IsSleeping()) continue;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
                body.transform.Rotate(new Vector3(0, 0, 1), body.angularVelocity * deltaTime);
            }

            List<Collider2D> colliders = Colliders();
            List<(Collider2D, Collider2D)> begun = new List<(Collider2D, Collider2D)>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || (a.rigidbody2D is null && b.rigidbody2D is null) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) begun.Add((a, b));
                }
            touching.Clear();
            touching.UnionWith(now);

            // Only the enter messages are sent, and a pair that separates is simply dropped from
            // the touching set; Unity also sends OnTriggerStay2D, OnTriggerExit2D,
            // OnCollisionStay2D and OnCollisionExit2D.
            foreach ((Collider2D a, Collider2D b) in begun)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.Message("OnTriggerEnter2D", b);
                    b.gameObject.Message("OnTriggerEnter2D", a);
                }
                else
                {
                    a.gameObject.Message("OnCollisionEnter2D", new Collision2D(b));
                    b.gameObject.Message("OnCollisionEnter2D", new Collision2D(a));
                }
            }
        }
    }

    /// <summary>An axis-aligned box of the given size centred on its transform.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        Rect Box()
        {
            Vector3 centre = transform.position;
            return new Rect(centre.x - size.x / 2, centre.y - size.y / 2, size.x, size.y);
        }

        internal float DistanceTo(Vector2 point)
        {
            Rect box = Box();
            float dx = Math.Max(Math.Max(box.xMin - point.x, point.x - box.xMax), 0);
            float dy = Math.Max(Math.Max(box.yMin - point.y, point.y - box.yMax), 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        internal bool Overlaps(Collider2D other)
        {
            Rect a = Box(), b = other.Box();
            return a.xMin <= b.xMax && b.xMin <= a.xMax && a.yMin <= b.yMax && b.yMin <= a.yMax;
        }
    }

    /// <summary>
    /// Holds only the other collider and its game object, unlike Unity's Collision2D, which also
    /// reports contact points, relative velocity, rigidbody and transform.
    /// </summary>
    public class Collision2D
    {
        internal Collision2D(Collider2D collider) { this.collider = collider; }

        public Collider2D collider { get; private set; }

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    /// <summary>A body that the physics step moves while it is awake; a non-zero velocity wakes it.</summary>
    public class Rigidbody2D : Component
    {
        Vector2 linearVelocity;
        float turnVelocity;
        bool sleeping;

        public float gravityScale = 1f;

        public Vector2 velocity
        {
            get { return linearVelocity; }
            set { linearVelocity = value; if (value.sqrMagnitude > 0) sleeping = false; }
        }

        public float angularVelocity
        {
            get { return turnVelocity; }
            set { turnVelocity = value; if (value != 0) sleeping = false; }
        }

        public void Sleep()
        {
            sleeping = true;
            linearVelocity = Vector2.zero;
            turnVelocity = 0;
        }

        public void WakeUp() { sleeping = false; }

        public bool IsSleeping() { return sleeping; }

        public bool IsAwake() { return !sleeping; }
    }
}
