// Stand-in for the Unity engine (UnityEngine): orthographic cameras, for turning touches into rays.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Half the screen height in world units.
        /// </summary>
        public float orthographicSize = 5f;

        public int eventMask = -1;

        /// <summary>
        /// The first active, enabled camera.
        /// </summary>
        public static Camera main
        {
            get
            {
                // Unlike Unity, the MainCamera tag is not checked: the first enabled camera of any
                // tag is returned.
                foreach (Object found in FindObjectsOfType(typeof(Camera)))
                {
                    if (((Camera)found).enabled)
                    {
                        return (Camera)found;
                    }
                }
                return null;
            }
        }

        private float UnitsPerPixel
        {
            get { return 2f * orthographicSize / Screen.height; }
        }

        /// <summary>
        /// Unlike Unity, every camera is treated as orthographic and unrotated.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            return new Vector3(cam.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
                               cam.y + (position.y - Screen.height / 2f) * UnitsPerPixel,
                               cam.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            return new Vector3((position.x - cam.x) / UnitsPerPixel + Screen.width / 2f,
                               (position.y - cam.y) / UnitsPerPixel + Screen.height / 2f,
                               position.z - cam.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
        }
    }
}
