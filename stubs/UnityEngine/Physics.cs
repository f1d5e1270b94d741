// Stands in for Unity's physics: colliders with world bounds from their transform, rigidbodies that keep their
// values, and Physics queries answered by a plain ray-against-bounds test of active, enabled colliders by layer mask;
// trigger colliders send OnTriggerEnter when their bounds start to overlap a rigidbody's collider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        // As in Unity: the hit collider's rigidbody's transform when it has one, else the collider's.
        public Transform transform { get { return collider == null ? null : collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform; } }
    }

    public class Collision
    {
        public Collider collider;

        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        // The collider's box in its own space.
        internal abstract Bounds LocalBounds { get; }

        // Axis-aligned box around the local box's corners placed by the transform.
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBounds;
                Vector3 mn = local.min, mx = local.max;
                Bounds b = new Bounds(transform.TransformPoint(mn), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) != 0 ? mx.x : mn.x, (i & 2) != 0 ? mx.y : mn.y, (i & 4) != 0 ? mx.z : mn.z)));
                }
                return b;
            }
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            return Physics.HitTest(this, ray, distance, out hitInfo);
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Bounds LocalBounds { get { return new Bounds(center, size); } }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        // The push acts over one physics step, falling off linearly to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 d = transform.position - explosionPosition;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius)
            {
                return;
            }
            float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            velocity += (dist > 0f ? d / dist : Vector3.up) * (explosionForce * scale / mass * Time.fixedDeltaTime);
        }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        // Trigger events as Unity sends them, once a frame: when a trigger collider and a collider under another
        // rigidbody start to overlap, OnTriggerEnter(other) goes to the trigger's object and to that rigidbody's.
        internal static void Triggers()
        {
            List<Collider> all = Candidates(~0);
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (Collider t in all)
            {
                foreach (Collider o in all)
                {
                    Rigidbody body = o.attachedRigidbody;
                    if (!t.isTrigger || o == t || body == null || body == t.attachedRigidbody)
                    {
                        continue;
                    }
                    Bounds a = t.bounds, b = o.bounds;
                    Vector3 lo = Vector3.Max(a.min, b.min), hi = Vector3.Min(a.max, b.max);
                    if (lo.x > hi.x || lo.y > hi.y || lo.z > hi.z)
                    {
                        continue;
                    }
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(t, o);
                    now.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        t.gameObject.SendMessage("OnTriggerEnter", o, SendMessageOptions.DontRequireReceiver);
                        if (o && t)
                        {
                            body.gameObject.SendMessage("OnTriggerEnter", t, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
            touching = now;
        }

        static List<Collider> Candidates(int layerMask)
        {
            List<Collider> list = new List<Collider>();
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                {
                    list.Add(c);
                }
            }
            return list;
        }

        internal static bool HitTest(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Bounds b = c.bounds;
            float d;
            // as in Unity, a collider holding the ray's origin is not hit
            if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance)
            {
                return false;
            }
            hit.collider = c;
            hit.distance = d;
            hit.point = ray.GetPoint(d);
            return true;
        }

        static RaycastHit[] RaycastAll(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Candidates(layerMask))
            {
                RaycastHit h;
                if (HitTest(c, ray, distance, out h))
                {
                    hits.Add(h);
                }
            }
            return hits.ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            bool any = false;
            foreach (RaycastHit h in RaycastAll(ray, distance, layerMask))
            {
                if (!any || h.distance < hitInfo.distance)
                {
                    hitInfo = h;
                    any = true;
                }
            }
            return any;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
        }

        // Colliders whose bounds come within radius of the position.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Candidates(layerMask))
            {
                Bounds b = c.bounds;
                Vector3 closest = Vector3.Max(b.min, Vector3.Min(b.max, position));
                if ((closest - position).sqrMagnitude <= radius * radius)
                {
                    list.Add(c);
                }
            }
            return list.ToArray();
        }
    }
}
