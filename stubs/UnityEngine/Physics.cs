// Stand-in for the Unity engine (the host program, not rebuilt): colliders whose overlaps are
// tested by distance each physics step, so OnTriggerEnter / Stay / Exit reach the scripts, and
// ray and sphere casts answered from the same colliders. No forces, no gravity, no contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    public class Collider : Component
    {
        [SerializeField] bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isTrigger;
        public Vector3 center;
        public Material material, sharedMaterial;
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
        /// <summary>The collider's shape in the world: a sphere (radius > 0) or else an axis-aligned box.</summary>
        internal virtual float Radius { get { return 0; } }
        internal virtual Vector3 Size { get { return Vector3.one; } }
        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
        public Bounds bounds
        {
            get
            {
                if (Radius > 0) return new Bounds(WorldCenter, Vector3.one * (2 * WorldRadius));
                Vector3 s = Vector3.Scale(transform.lossyScale, Size) * 0.5f;
                Quaternion q = transform.rotation;
                Vector3 e = Abs(q * new Vector3(s.x, 0, 0)) + Abs(q * new Vector3(0, s.y, 0)) + Abs(q * new Vector3(0, 0, s.z));
                return new Bounds(WorldCenter, e * 2);
            }
        }
        static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
        public Vector3 ClosestPoint(Vector3 p)
        {
            if (Radius > 0) { Vector3 d = p - WorldCenter; return d.magnitude <= WorldRadius ? p : WorldCenter + d.normalized * WorldRadius; }
            Bounds b = bounds;
            return Vector3.Max(b.min, Vector3.Min(b.max, p));
        }
        internal bool Overlaps(Collider o)
        {
            if (Radius > 0 && o.Radius > 0) return Vector3.Distance(WorldCenter, o.WorldCenter) <= WorldRadius + o.WorldRadius;
            if (Radius > 0) return Vector3.Distance(o.ClosestPoint(WorldCenter), WorldCenter) <= WorldRadius;
            if (o.Radius > 0) return o.Overlaps(this);
            Bounds a = bounds, b = o.bounds;
            return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
        }
        /// <summary>Distance along the ray to where a sphere of the given radius first touches this collider.</summary>
        internal float? Cast(Ray ray, float radius, float max)
        {
            Vector3 c = WorldCenter;
            float r = (Radius > 0 ? WorldRadius : bounds.extents.magnitude) + radius;
            if (Radius <= 0)
            {
                Bounds b = bounds;
                b.size += Vector3.one * (2 * radius);
                return Slab(ray, b, max);
            }
            Vector3 oc = ray.origin - c;
            float bq = Vector3.Dot(oc, ray.direction), cq = oc.sqrMagnitude - r * r, disc = bq * bq - cq;
            if (disc < 0) return null;
            float t = -bq - Mathf.Sqrt(disc);
            if (t < 0) t = cq <= 0 ? 0 : -1;
            return t >= 0 && t <= max ? t : (float?)null;
        }
        static float? Slab(Ray ray, Bounds b, float max)
        {
            float tmin = 0, tmax = max;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) return null; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                tmin = Mathf.Max(tmin, t1);
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return null;
            }
            return tmin;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size { get { return size; } }
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        public int direction = 1;
        /// <summary>
        /// The capsule is treated as an upright box of this size: direction is ignored and no
        /// rounded ends are tested, unlike Unity's capsule.
        /// </summary>
        internal override Vector3 Size { get { return new Vector3(2 * radius, Mathf.Max(height, 2 * radius), 2 * radius); } }
    }
    /// <summary>
    /// MeshCollider adds no shape, so it acts as a unit box and ignores sharedMesh and convex,
    /// unlike Unity.
    /// </summary>
    public class MeshCollider : Collider
    {
        public bool convex;
        public Mesh sharedMesh;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
        public float mass = 1, drag, angularDrag;
        public RigidbodyConstraints constraints;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        /// <summary>
        /// The body moves at once, unlike Unity, which applies MovePosition during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion q) { transform.rotation = q; }
        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        /// <summary>
        /// Every mode is divided by mass here, while Unity ignores mass for Acceleration and
        /// VelocityChange.
        /// </summary>
        public void AddForce(Vector3 f, ForceMode mode) { velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Impulse ? f / mass : f * Time.fixedDeltaTime / mass; }
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static void Reset() { touching.Clear(); }
        internal static void Forget(Collider c) { touching.RemoveWhere(p => p.Item1 == (object)c || p.Item2 == (object)c); }

        /// <summary>Moves bodies by their velocity and sends the trigger messages of this step.</summary>
        internal static void Simulate()
        {
            List<Collider> all = Engine.Colliders().ToList();
            foreach (Rigidbody rb in all.Select(c => c.attachedRigidbody).Where(r => r != null && !r.isKinematic).Distinct())
                if (rb.velocity != Vector3.zero) rb.transform.position += rb.velocity * Time.fixedDeltaTime;
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Pairs need no Rigidbody here, whereas Unity sends trigger messages only when
                    // at least one side has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var pair in now) Send(pair, touching.Contains(pair) || touching.Contains((pair.Item2, pair.Item1)) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))).ToList())
                if (pair.Item1 && pair.Item2 && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Send(pair, "OnTriggerExit");
            touching = now;
        }
        static void Send((Collider a, Collider b) pair, string message)
        {
            Notify(pair.a, pair.b, message);
            if (pair.a && pair.b) Notify(pair.b, pair.a, message);
        }
        static void Notify(Collider self, Collider other, string message)
        {
            var targets = new List<GameObject> { self.gameObject };
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
            foreach (GameObject go in targets)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.isActiveAndEnabled && !mb.destroyed) Messages.Call(mb, message, other);
        }

        static IEnumerable<(Collider c, float d)> Hits(Ray ray, float radius, float max, int mask)
        {
            return Engine.Colliders().Where(c => ((1 << c.gameObject.layer) & mask) != 0)
                .Select(c => (c, c.Cast(ray, radius, max))).Where(x => x.Item2.HasValue)
                .Select(x => (x.c, x.Item2.Value)).OrderBy(x => x.Item2);
        }
        static bool First(Ray ray, float radius, float max, int mask, out RaycastHit hit)
        {
            hit = new RaycastHit();
            foreach (var (c, d) in Hits(ray, radius, max, mask))
            {
                // The normal is the reversed ray direction, not the surface normal that Unity
                // reports.
                hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
                return true;
            }
            return false;
        }
        /// <summary>
        /// Overloads without a mask use AllLayers here, while Unity defaults to
        /// DefaultRaycastLayers, which leaves out the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction) { return First(new Ray(origin, direction), 0, Mathf.Infinity, AllLayers, out _); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float max) { return First(new Ray(origin, direction), 0, max, AllLayers, out _); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return First(new Ray(origin, direction), 0, Mathf.Infinity, AllLayers, out hit); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float max) { return First(new Ray(origin, direction), 0, max, AllLayers, out hit); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float max, int mask) { return First(new Ray(origin, direction), 0, max, mask, out hit); }
        public static bool Raycast(Ray ray, out RaycastHit hit) { return First(ray, 0, Mathf.Infinity, AllLayers, out hit); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float max) { return First(ray, 0, max, AllLayers, out hit); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float max, int mask) { return First(ray, 0, max, mask, out hit); }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float max, int mask)
        {
            return First(new Ray(origin, direction), radius, max, mask, out hit);
        }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float max)
        {
            return First(new Ray(origin, direction), radius, max, AllLayers, out hit);
        }
        public static RaycastHit[] RaycastAll(Ray ray, float max, int mask)
        {
            // Hits come sorted by distance with a zero normal, whereas Unity fills in the normal
            // and promises no order.
            return Hits(ray, 0, max, mask).Select(x => new RaycastHit { collider = x.c, distance = x.d, point = ray.GetPoint(x.d) }).ToArray();
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int mask)
        {
            return Engine.Colliders().Where(c => ((1 << c.gameObject.layer) & mask) != 0 && Vector3.Distance(c.ClosestPoint(position), position) <= radius).ToArray();
        }
    }
}
