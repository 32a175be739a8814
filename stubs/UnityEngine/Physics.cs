// Stand-in for the Unity engine (UnityEngine): colliders and the one ray test the touch input needs.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A box of size around the object's world position, scaled by its world scale.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            LayerMask mask = new LayerMask();
            mask.value = value;
            return mask;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest enabled box collider of an active object in the layer mask, for a ray
        /// along +z (the only kind the orthographic cameras cast).
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0)
                {
                    continue;
                }
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled)
                    {
                        continue;
                    }
                    Vector3 centre = go.transform.position;
                    Vector3 scale = go.transform.lossyScale;
                    float halfX = Math.Abs(box.size.x * scale.x) / 2f;
                    float halfY = Math.Abs(box.size.y * scale.y) / 2f;
                    float halfZ = Math.Abs(box.size.z * scale.z) / 2f;
                    if (Math.Abs(ray.origin.x - centre.x) > halfX || Math.Abs(ray.origin.y - centre.y) > halfY
                        || centre.z + halfZ < ray.origin.z)
                    {
                        continue;
                    }
                    float along = Math.Max(0f, centre.z - halfZ - ray.origin.z);
                    if (along <= distance && (!hit || along < hitInfo.distance))
                    {
                        hit = true;
                        hitInfo.collider = box;
                        hitInfo.distance = along;
                    }
                }
            }
            return hit;
        }
    }
}
