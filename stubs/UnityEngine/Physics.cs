// Stand-in for the Unity engine (UnityEngine): sphere colliders only. Each frame, pairs that start or
// stop overlapping get OnTriggerEnter/Exit (either one a trigger) or OnCollisionEnter; Raycast hits spheres.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        /// <summary>
        /// This world centre ignores the transform's scale, and radius is never scaled either,
        /// unlike Unity, where a sphere collider grows with the object's scale.
        /// </summary>
        internal Vector3 worldCenter { get { return transform.position + transform.rotation * center; } }
    }

    public class Rigidbody : Component { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<(SphereCollider, SphereCollider)> s_touching = new HashSet<(SphereCollider, SphereCollider)>();

        static List<SphereCollider> Colliders()
        {
            var list = new List<SphereCollider>();
            foreach (GameObject g in Scene.objects)
                if (!g.m_destroyed && g.activeInHierarchy)
                    foreach (Component c in g.m_components)
                        if (c is SphereCollider s && s.enabled && !c.m_destroyed) list.Add(s);
            return list;
        }

        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; !(t is null); t = t.parent) if (ReferenceEquals(t, b)) return true;
            for (Transform t = b; !(t is null); t = t.parent) if (ReferenceEquals(t, a)) return true;
            return false;
        }

        /// <summary>One physics step: enter and exit events for the pairs whose overlap changed.
        /// Colliders of one object, or of an object and its parents, don't meet.</summary>
        internal static void Step()
        {
            List<SphereCollider> all = Colliders();
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    SphereCollider a = all[i], b = all[j];
                    if (Related(a.transform, b.transform)) continue;
                    if (Vector3.Distance(a.worldCenter, b.worldCenter) < a.radius + b.radius) now.Add((a, b));
                }
            foreach (var pair in now)
                if (!s_touching.Contains(pair)) Notify(pair.Item1, pair.Item2, true);
            foreach (var pair in s_touching)
                if (!now.Contains(pair) && all.Contains(pair.Item1) && all.Contains(pair.Item2)) Notify(pair.Item1, pair.Item2, false);
            s_touching.Clear();
            s_touching.UnionWith(now);
        }

        /// <summary>
        /// Events go out with no Rigidbody on either object, unlike Unity, which needs one on at
        /// least one object; a solid pair that separates gets nothing, where Unity sends
        /// OnCollisionExit, and no Stay messages are ever sent.
        /// </summary>
        static void Notify(SphereCollider a, SphereCollider b, bool enter)
        {
            if (a.isTrigger || b.isTrigger)
            {
                string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
                Scene.Broadcast(a.gameObject, message, b);
                Scene.Broadcast(b.gameObject, message, a);
            }
            else if (enter)
            {
                Vector3 dir = (b.worldCenter - a.worldCenter).normalized;
                var point = new ContactPoint { point = a.worldCenter + dir * a.radius };
                Scene.Broadcast(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = new[] { point } });
                Scene.Broadcast(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = new[] { point } });
            }
        }

        internal static void Clear() { s_touching.Clear(); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        /// <summary>The nearest sphere on the ray within maxDistance; a sphere the ray starts in is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (SphereCollider s in Colliders())
            {
                if ((layerMask & (1 << s.gameObject.layer)) == 0) continue;
                Vector3 oc = origin - s.worldCenter;
                float c = oc.sqrMagnitude - s.radius * s.radius;
                if (c <= 0) continue;
                float b = Vector3.Dot(oc, d), disc = b * b - c;
                if (disc < 0) continue;
                float t = -b - (float)System.Math.Sqrt(disc);
                if (t < 0 || t > maxDistance || t >= hitInfo.distance) continue;
                hitInfo = new RaycastHit { distance = t, point = origin + d * t, collider = s };
            }
            return hitInfo.collider != null;
        }
    }
}
