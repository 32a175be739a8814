// The host that plays the engine's part: it builds what the scene files would. This file: small helpers for making objects.
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Makes the plain objects the level builders need: placed objects, blank materials and
    /// textures, renderers, texts, colliders and buttons. Positions are local to the parent;
    /// 1 world unit is 1 pixel, and a smaller z lies nearer the camera.
    /// </summary>
    internal static class Build
    {
        /// <summary>
        /// An empty object under parent (a root object when parent is null) at the local position.
        /// </summary>
        public static GameObject Obj(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f)
        {
            GameObject go = new GameObject(name);
            Place(go, parent, x, y, z);
            return go;
        }

        /// <summary>
        /// Puts go under parent (when not null) at the local position.
        /// </summary>
        public static void Place(GameObject go, Transform parent, float x, float y, float z)
        {
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            go.transform.localPosition = new Vector3(x, y, z);
        }

        /// <summary>
        /// A blank material named after what it shows.
        /// </summary>
        public static Material Mat(string name, Texture texture = null)
        {
            Material mat = new Material(Shader.Find("Unlit/Texture"));
            mat.name = name;
            if (texture != null)
            {
                mat.mainTexture = texture;
            }
            return mat;
        }

        /// <summary>
        /// A blank texture named after what it shows.
        /// </summary>
        public static Texture2D Tex(string name)
        {
            return new Texture2D(4, 4) { name = name };
        }

        /// <summary>
        /// Gives go a MeshRenderer that shows mat.
        /// </summary>
        public static MeshRenderer Look(GameObject go, Material mat)
        {
            MeshRenderer renderer = go.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = mat;
            return renderer;
        }

        /// <summary>
        /// A seen object: its material is named after it ("Name" + "Mat").
        /// </summary>
        public static GameObject Sprite(string name, Transform parent, float x, float y, float z = 0f)
        {
            GameObject go = Obj(name, parent, x, y, z);
            Look(go, Mat(name + "Mat"));
            return go;
        }

        /// <summary>
        /// A 3D text.
        /// </summary>
        public static TextMesh Label(string name, Transform parent, float x, float y, string text)
        {
            GameObject go = Obj(name, parent, x, y);
            TextMesh mesh = go.AddComponent<TextMesh>();
            mesh.text = text;
            return mesh;
        }

        public static BoxCollider Box(GameObject go, float width, float height)
        {
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = new Vector3(width, height, 1f);
            return box;
        }

        /// <summary>
        /// A full-screen collider behind a page's buttons, so touches don't reach what lies under
        /// the page.
        /// </summary>
        public static GameObject Blocker(string name, Transform parent)
        {
            GameObject go = Obj(name, parent, 0f, 0f, 0.5f);
            Box(go, 1400f, 800f);
            return go;
        }

        /// <summary>
        /// A touchable button of type T on a box collider that sends message to target.
        /// </summary>
        public static T Button<T>(string name, Transform parent, float x, float y, GameObject target, string message,
            float width = 160f, float height = 80f) where T : global::Button
        {
            GameObject go = Sprite(name, parent, x, y);
            Box(go, width, height);
            T button = go.AddComponent<T>();
            button.target = target;
            button.message = message;
            return button;
        }

        /// <summary>
        /// The usual button: with the button sound.
        /// </summary>
        public static ButtonWithSound SoundButton(string name, Transform parent, float x, float y, GameObject target,
            string message, float width = 160f, float height = 80f)
        {
            return Button<ButtonWithSound>(name, parent, x, y, target, message, width, height);
        }

        /// <summary>
        /// The level's camera: orthographic, 1 unit a pixel, centred, with the touch controller.
        /// </summary>
        public static Camera MakeCamera(string name)
        {
            GameObject go = Obj(name, null, 0f, 0f, -10f);
            Camera cam = go.AddComponent<Camera>();
            cam.orthographicSize = 360f;
            STouchSCamController touch = go.AddComponent<STouchSCamController>();
            touch.cam = cam;
            touch.layerMask = -1;
            return cam;
        }
    }
}
