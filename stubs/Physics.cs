// Stand-in of Unity's 2D and 3D physics, of rays and of colliding particle systems: bodies move in
// fixed steps, trigger overlaps and particle hits are sent as the engine's messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }
    public enum ForceMode { Acceleration }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force;
        }

        internal void Step(float dt)
        {
            velocity = velocity + new Vector2(0, -9.81f * gravityScale * dt);
            transform.position = transform.position + (Vector3)(velocity * dt);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float maxAngularVelocity = 7;
        public bool useGravity = true;
        Vector3 torque;

        /// <summary>
        /// The mode is ignored. There is no angular drag here, unlike Unity's default of 0.05, so a
        /// spin keeps its speed.
        /// </summary>
        public void AddRelativeTorque(Vector3 t, ForceMode mode)
        {
            torque = torque + transform.rotation * t;
        }

        internal void Step(float dt)
        {
            if (useGravity)
            {
                velocity = velocity + new Vector3(0, -9.81f * dt, 0);
            }
            angularVelocity = angularVelocity + torque * dt;
            torque = Vector3.zero;
            if (angularVelocity.magnitude > maxAngularVelocity)
            {
                angularVelocity = angularVelocity.normalized * maxAngularVelocity;
            }
            transform.position = transform.position + velocity * dt;
            Vector3 turn = angularVelocity * (float)(dt * 180 / Math.PI);
            transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * transform.rotation;
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>
        /// Any 2D collider is tested as a circle around its object's position, unlike Unity, which
        /// uses its real shape and offset.
        /// </summary>
        internal virtual float WorldRadius { get { return 0.5f * Math.Max(transform.lossyScale.x, transform.lossyScale.y); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float WorldRadius { get { return radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y)); } }
    }

    /// <summary>
    /// Particles drawn as nothing; with a collision radius they hit every 2D collider within it,
    /// from the physics step after the system was made, as its particles need time to leave it.
    /// </summary>
    public class ParticleSystem : Component
    {
        public float collisionRadius;
        internal int madeInStep = Physics.steps;

        internal override void OnCloned()
        {
            madeInStep = Physics.steps;
        }
    }

    public class Collision
    {
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        /// <summary>
        /// Unlike Unity, the direction is not normalized, so hit distances count lengths of it.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        static readonly HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
        internal static int steps;

        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            // Only boxes are tested, aligned to the world axes. A ray starting inside one hits it
            // at distance 0, where Unity reports no hit.
            foreach (BoxCollider box in Engine.Components<BoxCollider>())
            {
                Vector3 s = box.transform.lossyScale;
                Vector3 c = box.transform.position + new Vector3(box.center.x * s.x, box.center.y * s.y, box.center.z * s.z);
                Vector3 half = new Vector3(Math.Abs(box.size.x * s.x), Math.Abs(box.size.y * s.y), Math.Abs(box.size.z * s.z)) / 2;
                float near = 0;
                float far = float.MaxValue;
                float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
                float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] h = { half.x, half.y, half.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-7f)
                    {
                        if (Math.Abs(o[i]) > h[i])
                        {
                            far = -1;
                        }
                        continue;
                    }
                    float t1 = (-h[i] - o[i]) / d[i];
                    float t2 = (h[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hit.collider = box;
                    hit.distance = near;
                }
            }
            return hit.collider != null;
        }

        internal static void Step(float dt)
        {
            steps++;
            foreach (Rigidbody2D rb in Engine.Components<Rigidbody2D>())
            {
                rb.Step(dt);
            }
            foreach (Rigidbody rb in Engine.Components<Rigidbody>())
            {
                rb.Step(dt);
            }
            List<Collider2D> colliders = Engine.Components<Collider2D>();
            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    // Unlike Unity, no Rigidbody2D is needed, and only OnTriggerEnter2D is sent,
                    // never stay or exit.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b.transform.position, b.WorldRadius))
                    {
                        KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                        now.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            Engine.SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                            Engine.SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
            foreach (ParticleSystem ps in Engine.Components<ParticleSystem>())
            {
                if (ps.collisionRadius > 0 && ps.madeInStep < steps)
                {
                    foreach (Collider2D col in colliders)
                    {
                        if (Overlap(col, ps.transform.position, ps.collisionRadius))
                        {
                            // Unity also sends this message to the particle system's own object.
                            Engine.SendMessage(col.gameObject, "OnParticleCollision", ps.gameObject);
                        }
                    }
                }
            }
        }

        static bool Overlap(Collider2D a, Vector3 p, float r)
        {
            Vector2 d = (Vector2)(a.transform.position - p);
            return d.magnitude <= a.WorldRadius + r;
        }
    }
}
