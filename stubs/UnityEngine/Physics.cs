// Stand-in for the Unity engine's physics (Collider, Collision, Rigidbody, Physics.Raycast, Terrain,
// ParticleSystem): plain spheres and point bodies, only what the game's scripts call. Not the
// engine's physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary> A sphere of radius around its object's position.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    /// <summary> A body of mass 1 that moves by its velocity each frame, falling when useGravity.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public float drag, angularDrag;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary> Flat ground at the terrain object's height.
    /// </summary>
    public class Terrain : Component
    {
        public static Terrain activeTerrain => (Terrain)Object.FindObjectOfType(typeof(Terrain));

        public float SampleHeight(Vector3 worldPosition)
        {
            return transform.position.y;
        }
    }

    /// <summary> Its object gets OnParticleCollision(other) when it comes to touch another collider.
    /// </summary>
    public class ParticleSystem : Component
    {
    }

    public static class Physics
    {
        /// <summary> The pairs that touched in the last step: two colliders, or a particle system and a
        /// collider.
        /// </summary>
        internal static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

        /// <summary> The nearest collider the ray passes through within maxDistance, skipping the
        /// colliders that hold the origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (Collider collider in Engine.Active<Collider>().ToArray())
            {
                Vector3 toCentre = collider.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float across = Vector3.Dot(toCentre, toCentre) - along * along;
                float r2 = collider.radius * collider.radius;
                if (toCentre.magnitude <= collider.radius || along < 0 || across > r2) continue;
                float distance = along - (float)Math.Sqrt(r2 - across);
                if (distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }

        /// <summary> Moves the bodies, then sends the trigger, collision and particle messages of the
        /// pairs that overlap.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Engine.Active<Rigidbody>().ToArray())
            {
                if (body.constraints == RigidbodyConstraints.FreezeAll) continue;
                if (body.useGravity) body.velocity.y -= 9.81f * deltaTime;
                body.velocity *= Math.Max(0, 1 - body.drag * deltaTime);
                body.transform.position += body.velocity * deltaTime;
            }

            Collider[] colliders = Engine.Active<Collider>().ToArray();
            HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    bool before = touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.Message(before ? "OnTriggerStay" : "OnTriggerEnter", b);
                        b.gameObject.Message(before ? "OnTriggerStay" : "OnTriggerEnter", a);
                    }
                    else if (!before)
                    {
                        a.gameObject.Message("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        b.gameObject.Message("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            foreach (ParticleSystem particles in Engine.Active<ParticleSystem>().ToArray())
            {
                foreach (Collider collider in colliders.Where(c => c.gameObject != particles.gameObject))
                {
                    if (Vector3.Distance(particles.transform.position, collider.transform.position) >= collider.radius) continue;
                    now.Add((particles, collider));
                    if (!touching.Contains((particles, collider))) particles.gameObject.Message("OnParticleCollision", collider.gameObject);
                }
            }
            foreach ((Component a, Component b) in touching.Where(p => !now.Contains(p) && p.Item1 is Collider))
            {
                Collider first = (Collider)a, second = (Collider)b;
                if (!first.isTrigger && !second.isTrigger || !first.gameObject.activeSelf || !second.gameObject.activeSelf) continue;
                first.gameObject.Message("OnTriggerExit", second);
                second.gameObject.Message("OnTriggerExit", first);
            }
            touching = now;
        }
    }
}
