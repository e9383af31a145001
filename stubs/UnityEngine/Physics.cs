// Stand-in for the Unity engine's physics: colliders are axis-aligned boxes around their object,
// rigidbodies fall under gravity with mass 1, and rays hit the nearest box on the asked layers.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector3 Size() => Vector3.one;

        internal bool Overlaps(Collider other)
        {
            var d = transform.position - other.transform.position;
            var s = (Size() + other.Size()) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 Size() => size;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;

        internal override Vector3 Size() => new Vector3(2 * radius, height, 2 * radius);
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Force mode scales by Time.deltaTime and changes velocity at once, where Unity divides by
        /// mass and applies it over the next fixed physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;

        internal void Move()
        {
            velocity += Physics.gravity * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // A box that holds the origin is not hit, as in the engine.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var d = direction.normalized;
            float nearest = maxDistance;
            foreach (var c in Engine.Live<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                var min = c.transform.position - c.Size() / 2;
                var max = c.transform.position + c.Size() / 2;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) exit = float.NegativeInfinity;
                        continue;
                    }
                    float a = (min[i] - origin[i]) / d[i], b = (max[i] - origin[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (enter >= 0 && enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.transform = c.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
