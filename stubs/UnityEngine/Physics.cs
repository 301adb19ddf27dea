// Plain stand-in of the Unity engine (not Unity): axis-aligned box colliders, triggers, raycasts and
// an orthographic camera. No real physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A box of size around the object's position, whatever the object's rotation.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal Vector3 min => transform.position - size / 2;
        internal Vector3 max => transform.position + size / 2;
    }

    // Moves without a collision response.
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) => transform.position += motion;
    }

    /// <summary>
    /// This only marks the object for trigger events and never falls or moves, whereas a Unity
    /// Rigidbody applies gravity and velocity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<Collider> Colliders() => Engine.objects.Where(g => g.live).SelectMany(g => g.components.OfType<Collider>());

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default;
            hitInfo.distance = maxDistance;
            foreach (Collider c in Colliders())
            {
                float enter = Enter(ray, c.min, c.max);
                if (enter >= 0 && enter <= hitInfo.distance)
                    hitInfo = new RaycastHit { distance = enter, collider = c };
            }
            return hitInfo.collider != null;
        }

        // Where the ray enters the box, or -1 when it misses it or starts inside it.
        static float Enter(Ray ray, Vector3 min, Vector3 max)
        {
            double near = double.NegativeInfinity, far = double.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                        return -1;
                    continue;
                }
                double a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far && near >= 0 ? (float)near : -1;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        static bool HasBody(Collider c) => c.GetComponent<Rigidbody>() || c.GetComponent<CharacterController>();

        // Pairs where one is a trigger and one has a body send Enter, Stay and Exit to both objects.
        internal static void TriggerStep()
        {
            List<Collider> all = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && (HasBody(a) || HasBody(b)) && Overlap(a, b))
                        now.Add((a, b));
                }
            foreach ((Collider a, Collider b) in now)
                Touch(a, b, overlaps.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach ((Collider a, Collider b) in overlaps)
                if (!now.Contains((a, b)) && a && b)
                    Touch(a, b, "OnTriggerExit");
            overlaps = now;
        }

        static void Touch(Collider a, Collider b, string message)
        {
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }

        internal static void Reset() => overlaps.Clear();
    }

    public static class Screen
    {
        /// <summary>
        /// These stay at 800 by 600 unless assigned, whereas Unity's are read-only and follow the
        /// window.
        /// </summary>
        public static int width = 800, height = 600;
    }

    // Orthographic: a screen point maps to a point on the camera's plane, the ray runs along forward.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Every Camera here projects orthographically, whereas a Unity Camera is perspective by
        /// default and ignores orthographicSize until orthographic is set.
        /// </summary>
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
        public static Camera mainCamera => main;

        float unitsPerPixel => orthographicSize * 2 / Screen.height;

        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion turn = transform.rotation;
            Vector3 origin = transform.position
                + turn * Vector3.right * ((position.x - Screen.width / 2f) * unitsPerPixel)
                + turn * Vector3.up * ((position.y - Screen.height / 2f) * unitsPerPixel);
            return new Ray(origin, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            return new Vector3(Screen.width / 2f + local.x / unitsPerPixel, Screen.height / 2f + local.y / unitsPerPixel, local.z);
        }
    }
}
