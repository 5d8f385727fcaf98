// Stand-in for the Unity engine, not the engine itself: sphere colliders, rays and the camera's
// projection, as plain as the scripts need.

namespace UnityEngine
{
    /// <summary>Every collider here is a sphere around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
        internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest collider on the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Engine.Live<Collider>())
            {
                var to = c.transform.position - ray.origin;
                float along = Vector3.Dot(to, ray.direction);
                if (along < 0 || along >= best || (to - ray.direction * along).magnitude > c.radius) continue;
                best = along;
                hitInfo.collider = c;
            }
            return hitInfo.collider is object;
        }
    }

    /// <summary>A plain projection: one screen unit is one world unit across the camera's view, centred on it.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + transform.rotation * new Vector3(pos.x, pos.y, 0), transform.rotation * Vector3.forward);

        public Vector3 WorldToScreenPoint(Vector3 position) => Quaternion.Inverse(transform.rotation) * (position - transform.position);
    }
}
