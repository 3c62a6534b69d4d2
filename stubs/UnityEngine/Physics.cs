// Stand-in for UnityEngine's physics, plain: rigidbodies under gravity that stop dead at a static solid collider, axis-aligned box colliders, trigger messages, raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        /// <summary>
        /// With no mass or ForceMode, every force acts like Unity's ForceMode.Force on a body of
        /// mass 1, adding force times deltaTime to velocity.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
    }

    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;
        public bool enabled = true;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !ReferenceEquals(t, null); t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb && rb) return rb;
                return null;
            }
        }

        /// <summary>
        /// The box ignores the transform's rotation and scale and has no center offset, while
        /// Unity's box colliders rotate and scale with their transform.
        /// </summary>
        internal Vector3 Min { get { return transform.position - size / 2f; } }
        internal Vector3 Max { get { return transform.position + size / 2f; } }

        internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy && !gameObject.isPrefab; } }
    }

    public class BoxCollider : Collider
    {
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.Live).ToList();
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Collider> all = Colliders();
            List<Collider> solids = all.Where(c => !c.isTrigger && !c.attachedRigidbody).ToList();
            foreach (Rigidbody rb in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (rb.isKinematic || rb.destroyed) continue;
                Vector3 before = rb.transform.position;
                rb.velocity += gravity * dt;
                rb.transform.position += rb.velocity * dt;
                Collider[] own = rb.gameObject.GetComponents<Collider>();
                if (own.Any(c => c.Live && solids.Any(s => Overlap(c, s)))) { rb.transform.position = before; rb.velocity = Vector3.zero; }
            }
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in all.Where(c => c.attachedRigidbody))
                foreach (Collider b in all)
                {
                    if (ReferenceEquals(a, b) || a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (b.attachedRigidbody && now.Contains((b, a))) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    if (a.Live && b.Live) Engine.Send(a.gameObject, message, b, true);
                    if (a.Live && b.Live) Engine.Send(b.gameObject, message, a, true);
                }
            touching = now;
        }

        internal static void Reset() { touching.Clear(); }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // An origin inside a box gives distance 0 and counts as a hit in this stub, while
                // Unity's raycasts do not detect colliders that contain the origin.
                float t = Enter(origin, d, c.Min, c.Max);
                if (t >= 0 && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return best != float.MaxValue;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), ~(1 << 2));
        }

        static float Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float t0 = 0, t1 = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                if (a > b) { float s = a; a = b; b = s; }
                t0 = Math.Max(t0, a);
                t1 = Math.Min(t1, b);
                if (t0 > t1) return -1;
            }
            return t0;
        }
    }
}
