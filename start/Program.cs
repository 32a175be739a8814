// The host that plays the engine's part: it builds what the scene files would (see LoaderLevel, MainLevel,
// and the prefabs RaterPrefab, CarResourcesPrefab and RecordingsPrefab), loads the first level and turns
// typed commands into frames, touches and the Back key.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Reads commands from standard input, one a line, until the input ends or the game quits:
    /// tap NAME, drag NAME X, back, wait S, net on|off, sensors on|off, show. Each command is
    /// echoed as "> command" and runs at least one frame.
    /// </summary>
    public static class Program
    {
        private static void Main()
        {
            RegisterScenes();
            Host.LoadFirstLevel("Loader");

            string line;
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                Run(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            }
            // As Unity does when the game quits.
            PlayerPrefs.Save();
            Console.WriteLine(Host.QuitRequested ? "Host: quit" : "Host: input ended");
        }

        /// <summary>
        /// Gives the engine the levels and Resources prefabs that the scene files would hold; the
        /// in-process tests start the game through it too.
        /// </summary>
        public static void RegisterScenes()
        {
            Host.RegisterLevel("Loader", LoaderLevel.Make);
            Host.RegisterLevel("Main", MainLevel.Make);
            Host.RegisterPrefab("GameRater", Host.Prefab(RaterPrefab.Make));
            Host.RegisterPrefab("Cars/Prefabs/CarResourceManager", Host.Prefab(CarResourcesPrefab.Make));
            Host.RegisterPrefab("Recordings/RecordingManager", Host.Prefab(RecordingsPrefab.Make));
        }

        private static void Run(string[] words)
        {
            string command = words[0];
            if (command == "tap" && words.Length == 2)
            {
                Tap(words[1]);
            }
            else if (command == "drag" && words.Length == 3 && IsNumber(words[2]))
            {
                Drag(words[1], Number(words[2]));
            }
            else if (command == "back" && words.Length == 1)
            {
                Host.PressBack();
                Host.Frame();
            }
            else if (command == "wait" && words.Length == 2 && IsNumber(words[1]))
            {
                Host.Run(Number(words[1]));
            }
            else if (command == "net" && words.Length == 2 && IsOnOff(words[1]))
            {
                Host.Online = words[1] == "on";
                Host.Frame();
            }
            else if (command == "sensors" && words.Length == 2 && IsOnOff(words[1]))
            {
                Host.Sensors = words[1] == "on";
                Host.Frame();
            }
            else if (command == "show" && words.Length == 1)
            {
                Host.Frame();
                Show();
            }
            else
            {
                Console.WriteLine("Unknown command: " + string.Join(" ", words));
                Host.Frame();
            }
        }

        /// <summary>
        /// Touches the named object where it is on screen, and lifts the finger on the next frame.
        /// </summary>
        private static void Tap(string name)
        {
            GameObject target;
            Vector2 point;
            if (!TouchPoint(name, out target, out point))
            {
                Host.Frame();
                return;
            }
            Host.Touch(0, point, TouchPhase.Began);
            Host.Frame();
            Host.Touch(0, point, TouchPhase.Ended);
            Host.Frame();
        }

        /// <summary>
        /// Touches the named object, moves the finger to world x (at the object's height), lifts.
        /// </summary>
        private static void Drag(string name, float x)
        {
            GameObject target;
            Vector2 point;
            if (!TouchPoint(name, out target, out point))
            {
                Host.Frame();
                return;
            }
            Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(x, target.transform.position.y, target.transform.position.z));
            Host.Touch(0, point, TouchPhase.Began);
            Host.Frame();
            Host.Touch(0, new Vector2(to.x, to.y), TouchPhase.Moved);
            Host.Frame();
            Host.Touch(0, new Vector2(to.x, to.y), TouchPhase.Ended);
            Host.Frame();
        }

        /// <summary>
        /// The named active object and its screen point; false (with a line saying why) when there
        /// is no such object, no camera, or the object lies off screen, where no finger can reach.
        /// </summary>
        private static bool TouchPoint(string name, out GameObject target, out Vector2 point)
        {
            point = Vector2.zero;
            target = Find(name);
            if (target == null)
            {
                Console.WriteLine("No active object named " + name);
                return false;
            }
            Camera cam = Camera.main;
            if (cam == null)
            {
                Console.WriteLine("No camera to touch " + name + " through");
                return false;
            }
            Vector3 screen = cam.WorldToScreenPoint(target.transform.position);
            if (screen.x < 0f || screen.x > Screen.width || screen.y < 0f || screen.y > Screen.height)
            {
                Console.WriteLine(name + " is off screen");
                return false;
            }
            point = new Vector2(screen.x, screen.y);
            return true;
        }

        /// <summary>
        /// The first active object (in hierarchy) of that name, roots in creation order, depth first.
        /// </summary>
        private static GameObject Find(string name)
        {
            foreach (GameObject root in Host.Roots)
            {
                GameObject found = Find(root.transform, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject Find(Transform tf, string name)
        {
            if (tf == null || !tf.gameObject.activeInHierarchy)
            {
                return null;
            }
            if (tf.gameObject.name == name)
            {
                return tf.gameObject;
            }
            for (int i = 0; i < tf.childCount; i++)
            {
                GameObject found = Find(tf.GetChild(i), name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Prints every active object, indented by depth: its name and world position, texts, and for
        /// an enabled renderer its material and texture; then what differs from the plain state
        /// (material colour), a camera's event mask, an audio source's volume, and scale, rotation and
        /// a mesh's width.
        /// </summary>
        private static void Show()
        {
            foreach (GameObject root in Host.Roots)
            {
                Show(root.transform, 0);
            }
        }

        private static void Show(Transform tf, int depth)
        {
            GameObject go = tf.gameObject;
            if (!go.activeInHierarchy)
            {
                return;
            }
            StringBuilder line = new StringBuilder();
            line.Append(' ', depth * 2).Append(go.name);
            Vector3 position = tf.position;
            line.Append(" at=(").Append(F(position.x)).Append(',').Append(F(position.y)).Append(')');

            TextMesh mesh = go.GetComponent<TextMesh>();
            if (mesh != null)
            {
                line.Append(" text=\"").Append(Escape(mesh.text)).Append('"');
            }
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                line.Append(" text=\"").Append(Escape(text.text)).Append('"');
            }

            Renderer renderer = go.GetComponent<Renderer>();
            if (renderer != null && renderer.enabled)
            {
                // sharedMaterial: reading material would give the renderer its own copy.
                Material mat = renderer.sharedMaterial;
                line.Append(" material=").Append(mat == null ? "none" : mat.name);
                if (mat != null && mat.mainTexture != null)
                {
                    line.Append(" texture=").Append(mat.mainTexture.name);
                }
                if (mat != null && !Near(mat.color, Color.white))
                {
                    Color c = mat.color;
                    line.Append(" color=(").Append(F(c.r)).Append(',').Append(F(c.g)).Append(',')
                        .Append(F(c.b)).Append(',').Append(F(c.a)).Append(')');
                }
            }

            Camera camera = go.GetComponent<Camera>();
            if (camera != null)
            {
                line.Append(" eventMask=").Append(camera.eventMask);
            }
            AudioSource source = go.GetComponent<AudioSource>();
            if (source != null)
            {
                line.Append(" volume=").Append(F(source.volume)).Append(source.isPlaying ? " playing" : "");
            }

            Vector3 scale = tf.localScale;
            if (!Near(scale, Vector3.one))
            {
                line.Append(" scale=").Append(V(scale));
            }
            Vector3 angles = tf.localEulerAngles;
            if (!Near(angles, Vector3.zero))
            {
                line.Append(" rot=").Append(V(angles));
            }

            MeshFilter filter = go.GetComponent<MeshFilter>();
            if (filter != null && filter.mesh != null)
            {
                Vector3[] vertices = filter.mesh.vertices;
                if (vertices.Length > 0)
                {
                    float min = vertices[0].x, max = vertices[0].x;
                    foreach (Vector3 v in vertices)
                    {
                        min = Math.Min(min, v.x);
                        max = Math.Max(max, v.x);
                    }
                    line.Append(" width=").Append(F(max - min));
                }
            }

            Console.WriteLine(line.ToString());
            for (int i = 0; i < tf.childCount; i++)
            {
                Show(tf.GetChild(i), depth + 1);
            }
        }

        private static string Escape(string s)
        {
            return s == null ? "" : s.Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static bool Near(Color a, Color b)
        {
            return Math.Abs(a.r - b.r) < 0.005f && Math.Abs(a.g - b.g) < 0.005f && Math.Abs(a.b - b.b) < 0.005f
                && Math.Abs(a.a - b.a) < 0.005f;
        }

        private static bool Near(Vector3 a, Vector3 b)
        {
            return Math.Abs(a.x - b.x) < 0.005f && Math.Abs(a.y - b.y) < 0.005f && Math.Abs(a.z - b.z) < 0.005f;
        }

        private static string V(Vector3 v)
        {
            return "(" + F(v.x) + "," + F(v.y) + "," + F(v.z) + ")";
        }

        private static string F(float f)
        {
            string s = f.ToString("0.##", CultureInfo.InvariantCulture);
            return s == "-0" ? "0" : s;
        }

        private static bool IsNumber(string s)
        {
            float f;
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
        }

        private static float Number(string s)
        {
            return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static bool IsOnOff(string s)
        {
            return s == "on" || s == "off";
        }
    }
}
