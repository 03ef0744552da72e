// Stand-in for the game engine's physics (not a physics engine): bodies move by their velocity with
// no gravity and no collisions of their own; the host sends contacts and triggers, and rays are
// cast against box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }

    public struct WheelHit { }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public bool isKinematic;
        public float mass = 1;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        internal void Move(float dt)
        {
            if (isKinematic) return;
            transform.position = transform.position + velocity * dt;
            float turn = angularVelocity.magnitude;
            if (turn > 0) transform.rotation = Quaternion.AngleAxis(turn * dt * Mathf.Rad2Deg, angularVelocity / turn) * transform.rotation;
        }

        Vector3 Change(Vector3 v, ForceMode mode)
        {
            // Force and Impulse both divide by mass, and Acceleration acts like VelocityChange,
            // with no time step. In the engine, Force and Acceleration are spread over the physics
            // step, so here each call changes velocity by the whole amount.
            return mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration ? v : v / mass;
        }

        public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
        {
            Vector3 away = (position - explosionPosition).normalized;
            if (away == Vector3.zero) away = Vector3.up;
            if (radius > 0 && Vector3.Distance(position, explosionPosition) > radius) return;
            // upwardsModifier is ignored, and the full force applies anywhere inside the radius.
            // The engine weakens the force with distance and shifts the push point by the
            // modifier.
            velocity = velocity + Change(away * force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity = angularVelocity + Change(torque, mode);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                    if (t.rigidbody != null) return t.rigidbody;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one, center;
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f, suspensionDistance = 0.1f, motorTorque, brakeTorque, steerAngle;
        public bool isGrounded = true;
        // Turns as its body rolls along x while on the ground.
        public float rpm
        {
            get
            {
                Rigidbody body = attachedRigidbody;
                if (!isGrounded || body == null) return 0;
                return body.velocity.x / (2 * Mathf.PI * radius) * 60f;
            }
        }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public struct LayerMask
    {
        public static string[] Names = new string[32];
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(Names, layerName); }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        }

        // Against the world-aligned boxes of enabled box colliders on active objects in the mask.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            foreach (BoxCollider box in Engine.FindAll<BoxCollider>())
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 c = box.transform.TransformPoint(box.center), s = Vector3.Scale(box.transform.lossyScale, box.size);
                float near = 0, far = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] lo = { c.x - Math.Abs(s.x) / 2, c.y - Math.Abs(s.y) / 2, c.z - Math.Abs(s.z) / 2 };
                float[] hi = { c.x + Math.Abs(s.x) / 2, c.y + Math.Abs(s.y) / 2, c.z + Math.Abs(s.z) / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a box hits it at distance 0 here, while the engine's
                // raycasts do not report colliders the ray starts inside.
                if (near <= far && near < hit.distance)
                    hit = new RaycastHit { collider = box, distance = near, point = origin + direction * near };
            }
            return hit.collider != null;
        }

        // What the engine's contact solver would report: every script on both sides hears of it.
        public static void SendTrigger(Collider a, Collider b)
        {
            Tell(a, "OnTriggerEnter", b);
            Tell(b, "OnTriggerEnter", a);
        }

        public static void SendCollision(Collider a, Collider b, Vector3 point, Vector3 normal)
        {
            Tell(a, "OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = a, otherCollider = b } } });
            Tell(b, "OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { point = point, normal = -normal, thisCollider = b, otherCollider = a } } });
        }

        static void Tell(Collider c, string message, object argument)
        {
            Engine.SendToObject(c.gameObject, message, argument);
            Rigidbody body = c.attachedRigidbody;
            if (body != null && body.gameObject != c.gameObject) Engine.SendToObject(body.gameObject, message, argument);
        }
    }
}
