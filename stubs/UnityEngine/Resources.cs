// Stand-in for the Unity engine (UnityEngine): resources, read from the prefabs the host registered
// and from text files in Resources/ beside the game's assembly.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string content;

        public TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            GameObject prefab;
            if (Engine.prefabs.TryGetValue(path, out prefab))
            {
                return prefab;
            }
            string file = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", path + ".txt");
            if (!File.Exists(file))
            {
                return null;
            }
            TextAsset asset = new TextAsset(File.ReadAllText(file));
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }
}
