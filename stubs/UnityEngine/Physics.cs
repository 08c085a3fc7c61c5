// Stand-in for the Unity engine: plain physics. Colliders are axis-aligned boxes; rigidbodies fall, are
// pushed by AddForce, stop on what they hit (OnCollisionEnter on both sides when contact begins) and
// triggers send OnTriggerStay while a rigidbody overlaps them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) / 2f;
        }

        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        protected abstract Vector3 LocalCenter { get; }
        protected abstract Vector3 LocalSize { get; }

        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(scale, LocalCenter), Vector3.Scale(scale, LocalSize));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        protected override Vector3 LocalCenter => center;
        protected override Vector3 LocalSize => size;
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2f;
        public float radius = 0.5f;

        protected override Vector3 LocalCenter => center;
        /// <summary>
        /// The controller's shape is a box as wide as the diameter and as tall as height, whereas
        /// Unity's CharacterController is a capsule.
        /// </summary>
        protected override Vector3 LocalSize => new Vector3(radius * 2f, height, radius * 2f);

        public float stepOffset = 0.3f;

        /// <summary>
        /// Moves by motion. A collider taller than the step offset blocks the sideways part; one whose top
        /// the move passes through on the way down, or that is low enough to step on, is stood on.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            transform.position = start + new Vector3(motion.x, 0f, motion.z);
            List<Collider> solids = Physics.Solids(transform).ToList();
            Bounds self = bounds;
            if (solids.Any(c => Physics.OverlapXZ(self, c.bounds) && c.bounds.max.y > self.min.y + stepOffset && c.bounds.min.y < self.max.y))
                transform.position = start;
            float floor = bounds.min.y + stepOffset;
            transform.position += new Vector3(0f, motion.y, 0f);
            self = bounds;
            float? ground = null;
            foreach (Collider other in solids)
            {
                float top = other.bounds.max.y;
                if (Physics.OverlapXZ(self, other.bounds) && top > self.min.y && top <= floor && (ground == null || top > ground))
                    ground = top;
            }
            if (ground.HasValue) transform.position += new Vector3(0f, ground.Value - self.min.y, 0f);
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        internal Collider touching;

        /// <summary>A force applied over one physics step, as the default force mode does.</summary>
        public void AddForce(Vector3 force) { velocity += force / mass * Physics.StepTime; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The cursor is locked at the screen's centre, so the ray runs along the camera's view.</summary>
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position, transform.forward); }
    }

    public static class Physics
    {
        internal const float StepTime = 0.02f;
        const float Skin = 1e-4f;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float nearest = maxDistance;
            // Triggers are never hit here, whereas Unity's Raycast and CheckSphere by default also
            // report trigger colliders.
            foreach (Collider c in Solids(null))
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                if (Sweep(ray.origin, ray.direction, b.min, b.max, out float enter) && enter >= 0f && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = c, distance = enter, point = ray.origin + ray.direction * enter };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            foreach (Collider c in Solids(null))
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                Vector3 closest = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
                if ((closest - position).sqrMagnitude <= radius * radius) return true;
            }
            return false;
        }

        internal static List<Collider> Colliders()
        {
            return Engine.All<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
        }

        /// <summary>Enabled non-trigger colliders outside the given object's own hierarchy.</summary>
        internal static IEnumerable<Collider> Solids(Transform except, List<Collider> colliders = null)
        {
            return (colliders ?? Colliders()).Where(c => !c.isTrigger && (except == null || !c.transform.IsWithin(except)));
        }

        internal static bool OverlapXZ(Bounds a, Bounds b)
        {
            return a.min.x < b.max.x && a.max.x > b.min.x && a.min.z < b.max.z && a.max.z > b.min.z;
        }

        /// <summary>Where a point moving along direction first enters the open box; false when it never does.</summary>
        static bool Sweep(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float enter)
        {
            enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-9f)
                {
                    if (origin[i] <= min[i] || origin[i] >= max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter < exit && exit > 0f;
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = Colliders();
            foreach (Rigidbody body in Engine.All<Rigidbody>())
            {
                if (body.isKinematic || body.constraints == RigidbodyConstraints.FreezeAll || !body.gameObject.activeInHierarchy)
                {
                    body.touching = null;
                    continue;
                }
                if (Resting(body)) continue;
                if (body.useGravity) body.velocity += new Vector3(0f, -9.81f * dt, 0f);
                Move(body, body.velocity * dt, colliders);
            }
            colliders = Colliders();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider other in colliders)
                {
                    // Only a collider whose own object has a Rigidbody counts, whereas Unity also
                    // fires trigger events when the trigger's side carries the Rigidbody.
                    if (other.GetComponent<Rigidbody>() == null || other.transform.IsWithin(trigger.transform)) continue;
                    Bounds a = trigger.bounds, b = other.bounds;
                    // Only OnTriggerStay is sent, and only to the trigger's object, whereas Unity
                    // also sends OnTriggerEnter and OnTriggerExit and notifies the other
                    // collider's object.
                    if (OverlapXZ(a, b) && a.min.y <= b.max.y && a.max.y >= b.min.y)
                        foreach (MonoBehaviour m in trigger.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, "OnTriggerStay", other);
                }
            }
        }

        /// <summary>A body at rest on top of an enabled, active collider stays put until something moves it.</summary>
        static bool Resting(Rigidbody body)
        {
            Collider own = body.GetComponent<Collider>(), support = body.touching;
            return support != null && own != null && body.velocity.sqrMagnitude == 0f && support.enabled && support.gameObject.activeInHierarchy
                && Math.Abs(own.bounds.min.y - support.bounds.max.y) < 1e-3f;
        }

        static void Move(Rigidbody body, Vector3 move, List<Collider> colliders)
        {
            Collider own = body.GetComponent<Collider>();
            if (own == null || !own.enabled || move.sqrMagnitude == 0f)
            {
                body.transform.position += move;
                return;
            }
            Bounds self = own.bounds;
            float first = 1f;
            Collider hit = null;
            Vector3 grow = self.extents - new Vector3(Skin, Skin, Skin);
            foreach (Collider other in Solids(body.transform, colliders))
            {
                if (!other.enabled || !other.gameObject.activeInHierarchy) continue;
                Bounds b = other.bounds;
                if (Sweep(self.center, move, b.min - grow, b.max + grow, out float enter) && enter >= 0f && enter <= first)
                {
                    first = enter;
                    hit = other;
                }
            }
            if (hit == null)
            {
                body.transform.position += move;
                body.touching = null;
                return;
            }
            body.transform.position += move * Math.Max(0f, first - Skin / 10f / move.magnitude);
            Rigidbody otherBody = hit.GetComponent<Rigidbody>();
            Vector3 relative = body.velocity - (otherBody != null ? otherBody.velocity : Vector3.zero);
            // All velocity is dropped on contact, whereas Unity keeps the motion along the surface
            // and can bounce.
            body.velocity = Vector3.zero;
            if (body.touching == hit) return;
            body.touching = hit;
            GameObject self0 = body.gameObject, other0 = hit.gameObject;
            foreach (MonoBehaviour m in self0.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(m, "OnCollisionEnter", new Collision { gameObject = other0, relativeVelocity = relative });
            foreach (MonoBehaviour m in other0.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(m, "OnCollisionEnter", new Collision { gameObject = self0, relativeVelocity = relative });
        }
    }
}
