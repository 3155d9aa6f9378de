// Stand-in for Unity's physics: no solver, only boxes. Rigidbodies fall and move by their velocity,
// and where two colliders, one with a Rigidbody, start or stop overlapping, the collision and
// trigger messages are sent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        /// <summary>
        /// The box's size and centre in the object's own space, set by the host.
        /// </summary>
        public Vector3 size = Vector3.one;
        public Vector3 center = Vector3.zero;
        public bool isTrigger;
        public bool enabled = true;

        internal Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 middle = transform.position + transform.rotation * Vector3.Scale(scale, center);
            // The half extents are scaled but never rotated, so a turned object keeps an
            // axis-aligned box of its unrotated size, which OverlapSphere and Step both rely on;
            // Unity's collider bounds instead grow to enclose the rotated box.
            Vector3 half = Vector3.Scale(scale, size) * 0.5f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = middle - half;
            max = middle + half;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force);
        }

        /// <summary>
        /// Pushes the body away from the point, weaker with distance and nothing past the radius.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 from = explosionPosition - new Vector3(0f, upwardsModifier, 0f);
            Vector3 away = transform.position - from;
            float distance = away.magnitude;
            if (explosionRadius > 0f && distance > explosionRadius)
            {
                return;
            }
            float strength = explosionRadius > 0f ? explosionForce * (1f - distance / explosionRadius) : explosionForce;
            Vector3 direction = distance > 1e-5f ? away / distance : Vector3.up;
            // Mass is not modelled, so Force acts like Acceleration and Impulse like
            // VelocityChange; in Unity, Force and Impulse are divided by the body's mass.
            bool instant = mode == ForceMode.Impulse || mode == ForceMode.VelocityChange;
            velocity = velocity + direction * strength * (instant ? 1f : Time.fixedDeltaTime);
        }
    }

    public class Collision
    {
        private readonly GameObject other;

        internal Collision(GameObject other) { this.other = other; }

        public GameObject gameObject { get { return other; } }
        public Transform transform { get { return other.transform; } }
    }

    public static class Physics
    {
        /// <summary>
        /// This is fixed here, whereas Unity lets scripts assign Physics.gravity.
        /// </summary>
        public static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        private static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        internal static void Forget() { touching.Clear(); }

        private static List<Collider> ActiveColliders()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    Collider collider = c as Collider;
                    if (collider != null && collider.enabled)
                    {
                        colliders.Add(collider);
                    }
                }
            }
            return colliders;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider collider in ActiveColliders())
            {
                Vector3 min;
                Vector3 max;
                collider.Bounds(out min, out max);
                Vector3 nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                if (Vector3.Distance(nearest, position) <= radius)
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// One fixed step: bodies move, then overlaps that began or ended send their messages.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider> colliders = ActiveColliders();
            HashSet<Rigidbody> moved = new HashSet<Rigidbody>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic || !go.activeInHierarchy || !moved.Add(body))
                {
                    continue;
                }
                if (body.useGravity)
                {
                    body.velocity = body.velocity + gravity * dt;
                }
                body.transform.position = body.transform.position + body.velocity * dt;
                // There is no drag, so the spin keeps the angularVelocity it was given; Unity's
                // default angular drag slows it over time.
                if (body.angularVelocity != Vector3.zero)
                {
                    body.transform.Rotate(body.angularVelocity * Mathf.Rad2Deg * dt, Space.World);
                }
            }

            // Sweep along x: only boxes whose x ranges meet are compared.
            int count = colliders.Count;
            Vector3[] mins = new Vector3[count];
            Vector3[] maxs = new Vector3[count];
            Rigidbody[] bodies = new Rigidbody[count];
            int[] order = new int[count];
            for (int i = 0; i < count; i++)
            {
                colliders[i].Bounds(out mins[i], out maxs[i]);
                bodies[i] = colliders[i].attachedRigidbody;
                order[i] = i;
            }
            Array.Sort(order, (a, b) => mins[a].x.CompareTo(mins[b].x));
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int oi = 0; oi < count; oi++)
            {
                int i = order[oi];
                for (int oj = oi + 1; oj < count && mins[order[oj]].x <= maxs[i].x; oj++)
                {
                    int j = order[oj];
                    if (bodies[i] == null && bodies[j] == null)
                    {
                        continue;
                    }
                    if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))
                    {
                        continue;
                    }
                    if (mins[i].y > maxs[j].y || mins[j].y > maxs[i].y || mins[i].z > maxs[j].z || mins[j].z > maxs[i].z)
                    {
                        continue;
                    }
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    if (a.GetHashCode() > b.GetHashCode())
                    {
                        Collider swap = a;
                        a = b;
                        b = swap;
                    }
                    now.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in now)
            {
                if (!touching.Contains(pair))
                {
                    Contact(pair.Key, pair.Value, true);
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in touching)
            {
                if (!now.Contains(pair))
                {
                    Contact(pair.Key, pair.Value, false);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        /// <summary>
        /// Solid contacts only send OnCollisionEnter, and there are no Stay messages of either
        /// kind; Unity also sends OnCollisionExit, OnCollisionStay and OnTriggerStay.
        /// </summary>
        private static void Contact(Collider a, Collider b, bool began)
        {
            if (a.isTrigger || b.isTrigger)
            {
                string message = began ? "OnTriggerEnter" : "OnTriggerExit";
                Tell(a, message, b);
                Tell(b, message, a);
            }
            else if (began)
            {
                Tell(a, "OnCollisionEnter", new Collision(Owner(b)));
                Tell(b, "OnCollisionEnter", new Collision(Owner(a)));
            }
        }

        private static GameObject Owner(Collider collider)
        {
            Rigidbody body = collider.attachedRigidbody;
            return body != null ? body.gameObject : collider.gameObject;
        }

        /// <summary>
        /// The collider's object hears it, and so does its Rigidbody's object where that is another.
        /// </summary>
        private static void Tell(Collider collider, string message, object argument)
        {
            // As in Unity, an object that was switched off hears no exit, and a disabled script
            // still hears these messages.
            if (collider.destroyed || !collider.gameObject.activeInHierarchy)
            {
                return;
            }
            List<GameObject> listeners = new List<GameObject>();
            listeners.Add(collider.gameObject);
            Rigidbody body = collider.attachedRigidbody;
            if (body != null && !ReferenceEquals(body.gameObject, collider.gameObject))
            {
                listeners.Add(body.gameObject);
            }
            foreach (GameObject go in listeners)
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour script = c as MonoBehaviour;
                    if (script != null && script.awoken)
                    {
                        script.SendMessageByName(message, argument);
                    }
                }
            }
        }
    }
}
