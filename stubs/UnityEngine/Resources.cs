// Stand-in for the Unity engine (not part of the game): Resources.Load of files under the output's Resources/
// (TextAsset, Shader and blank prefab placeholders), TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] data) { this.data = data; }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public byte[] bytes => (byte[])data.Clone();
        public override string ToString() => text;
    }

    public class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
        internal static void Reset() => cache.Clear();

        // What the game asks for and is absent (textures, models, fonts, sounds, or missing files) is null, as in Unity.
        public static T Load<T>(string path) where T : Object
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (cache.TryGetValue((path, typeof(T)), out var hit) && hit) return (T)hit;
            Object found = null;
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in new[] { ".json", ".txt", ".bytes" })
                {
                    string file = Path.Combine(Root, path + ext);
                    if (File.Exists(file)) { found = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) }; break; }
                }
            if (found == null && typeof(T).IsAssignableFrom(typeof(Shader)))
            {
                string file = Path.Combine(Root, path + ".shader");
                if (File.Exists(file)) found = new Shader(ShaderName(file, path));
            }
            // A .prefab file is a blank placeholder model: an empty object, as art that is absent.
            if (found == null && typeof(T).IsAssignableFrom(typeof(GameObject)) && File.Exists(Path.Combine(Root, path + ".prefab")))
                found = new GameObject(Path.GetFileName(path), false);
            if (found == null) return null;
            cache[(path, typeof(T))] = found;
            return (T)found;
        }

        // `Shader "Name" {` on the first line gives the name; otherwise the line itself, or the path.
        static string ShaderName(string file, string path)
        {
            string first = "";
            using (var reader = new StreamReader(file)) first = (reader.ReadLine() ?? "").Trim();
            int a = first.IndexOf('"'), b = a >= 0 ? first.IndexOf('"', a + 1) : -1;
            if (b > a + 1) return first.Substring(a + 1, b - a - 1);
            if (first.Length > 0 && !first.StartsWith("//")) return first;
            return path;
        }

        public static void UnloadAsset(Object assetToUnload) { }
    }
}
