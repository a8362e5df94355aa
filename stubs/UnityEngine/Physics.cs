// Engine stand-in (not Unity): plain physics. A collider is an axis-aligned box round its
// object; rigidbodies move their objects each frame; contacts send the collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// The box ignores the transform's rotation and scale, which a Unity BoxCollider follows.
        /// </summary>
        internal Vector3 Min => transform.position + center - size * 0.5f;
        internal Vector3 Max => transform.position + center + size * 0.5f;
        internal bool Live => !IsDead && enabled && gameObject.activeInHierarchy;
        internal Rigidbody Body => GetComponentInParent<Rigidbody>();
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 centerOfMass;
        Vector3 angularVelocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force / mass * (mode == ForceMode.Impulse ? 1 : 1 / 60f);
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
            angularVelocity += new Vector3(x, y, z) / mass * (mode == ForceMode.Impulse ? 1 : 1 / 60f);

        internal void Move(float dt)
        {
            if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
            transform.position += velocity * dt;
            float degrees = angularVelocity.magnitude * dt / Mathf.Deg2Rad;
            if (degrees > 0) transform.rotation = Quaternion.Euler(angularVelocity.normalized * degrees) * transform.rotation;
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider == null ? null : collider.transform;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Engine.Find<Collider>().Where(c => c.enabled).ToList();

        /// <summary>The nearest non-trigger collider along the ray; one the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                // Triggers are skipped here; Unity by default also hits them.
                if (c.isTrigger) continue;
                Vector3 min = c.Min, max = c.Max, normal = Vector3.zero;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                bool miss = false;
                for (int a = 0; a < 3 && !miss; a++)
                {
                    if (Mathf.Abs(d[a]) < 1e-8f) { miss = origin[a] < min[a] || origin[a] > max[a]; continue; }
                    float t1 = (min[a] - origin[a]) / d[a], t2 = (max[a] - origin[a]) / d[a];
                    if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                    if (t1 > near) { near = t1; normal = Vector3.zero; normal[a] = d[a] > 0 ? -1 : 1; }
                    if (t2 < far) far = t2;
                    miss = near > far;
                }
                if (miss || near < 0 || near > hitInfo.distance) continue;
                hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = c };
                found = true;
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c =>
            {
                Vector3 min = c.Min, max = c.Max, p = position;
                var closest = new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
                return Vector3.Distance(closest, p) <= radius;
            }).ToArray();

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        internal static void Clear() { ignored.Clear(); touching.Clear(); }

        // One physics step: rigidbodies move, then contact messages go to each collider's object
        // and to the object of the rigidbody it belongs to. A contact needs a rigidbody on one side.
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Find<Rigidbody>()) body.Move(Time.deltaTime);
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.Body, rb = b.Body;
                    if ((ra == null && rb == null) || ra == rb || ignored.Contains((a, b)) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    // Triggers get OnTriggerStay on every overlapping step and never get
                    // OnTriggerEnter, which Unity sends first.
                    if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerStay", b); Send(b, "OnTriggerStay", a); }
                    else if (!touching.Contains((a, b)))
                    {
                        Send(a, "OnCollisionEnter", new Collision { collider = b });
                        Send(b, "OnCollisionEnter", new Collision { collider = a });
                    }
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && a.Live && b.Live && (a.isTrigger || b.isTrigger))
                {
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            for (int i = 0; i < 3; i++) if (amax[i] < bmin[i] || bmax[i] < amin[i]) return false;
            return true;
        }

        static void Send(Collider to, string message, object other)
        {
            var targets = new List<GameObject> { to.gameObject };
            Rigidbody body = to.Body;
            if (body != null && body.gameObject != to.gameObject) targets.Add(body.gameObject);
            foreach (GameObject g in targets)
                foreach (Component c in g.components.ToList())
                    if (c is MonoBehaviour && !c.IsDead) Engine.Call(c, message, other);
        }
    }
}
