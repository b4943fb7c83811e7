// Stand-in for Unity's asset bundles: a bundle is a folder. A text file gives a TextAsset, a
// .prefab file a GameObject built from the plain description below, an empty .wav or
// .controller file a named AudioClip or RuntimeAnimatorController; art that the folder does not
// hold, asked for by type, is a named blank placeholder.
//
// Prefab description: one object a line, two spaces of indent per level of the tree:
//   Name [inactive] [tag=T] [layer=L] [: Component key=value key="a value" ; Component ...]
// A value is converted to the member's type: numbers, true/false, enum names, x,y[,z] vectors,
// a name for a Sprite, AudioClip or RuntimeAnimatorController placeholder, and @path/in/prefab
// for an object of this prefab (the component of the member's type on it, or the GameObject).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string folder;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".csv", ".bytes", ".json", "" };

        public static AssetBundle LoadFromFile(string path)
        {
            return Directory.Exists(path) ? new AssetBundle { folder = path, name = Path.GetFileName(path.TrimEnd('/')) } : null;
        }

        /// <summary>
        /// unloadAllLoadedObjects is ignored, so assets already handed out stay alive, where Unity
        /// destroys them when it is true; later loads also still work here and build new objects.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { loaded.Clear(); destroyed = true; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type)
        {
            // The cache is keyed by type as well as name, so one prefab asked for as Object and
            // then as GameObject is parsed twice into two separate objects, where Unity gives back
            // the same asset.
            string key = type.Name + "/" + name;
            if (loaded.TryGetValue(key, out Object asset)) return asset;
            string file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name || Path.GetFileName(f) == name);
            string ext = file == null ? null : Path.GetExtension(file).ToLowerInvariant();
            // Unity returns null for a name the bundle lacks, but here a request for any type
            // other than Object invents a named placeholder, and a .png always comes back as a
            // Sprite placeholder.
            if (ext == ".prefab") asset = Prefabs.Parse(name, File.ReadAllLines(file));
            else if (ext == ".wav") asset = new AudioClip { name = name };
            else if (ext == ".controller") asset = new RuntimeAnimatorController { name = name };
            else if (ext == ".png") asset = Prefabs.Placeholder(typeof(Sprite), name);
            else if (file != null && textExtensions.Contains(ext)) asset = new TextAsset { name = name, text = File.ReadAllText(file) };
            else if (type != typeof(Object)) asset = Prefabs.Placeholder(type, name);
            if (asset != null && !type.IsInstanceOfType(asset)) asset = null;
            if (asset != null) loaded[key] = asset;
            return asset;
        }
    }

    static class Prefabs
    {
        static readonly Regex line = new Regex(@"^(?<indent> *)(?<name>[^:\[\]]+?)(?<flags>( +(inactive|tag=\S+|layer=\S+))*)\s*(:(?<components>.*))?$");
        static readonly Regex pair = new Regex(@"(?<key>\w+)=(""(?<value>[^""]*)""|(?<value>\S+))");

        internal static Object Placeholder(Type type, string name)
        {
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        internal static GameObject Parse(string prefabName, string[] lines)
        {
            var stack = new List<GameObject>();
            var settings = new List<(Component, string, string)>();
            GameObject root = null;
            foreach (string raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                Match m = line.Match(raw.TrimEnd());
                if (!m.Success) throw new FormatException(prefabName + ": " + raw);
                int level = m.Groups["indent"].Value.Length / 2;
                var go = new GameObject(m.Groups["name"].Value.Trim(), false);
                foreach (string flag in m.Groups["flags"].Value.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    if (flag == "inactive") go.activeSelf_ = false;
                    else if (flag.StartsWith("tag=")) go.tag = flag.Substring(4);
                    else go.layer = LayerMask.NameToLayer(flag.Substring(6));
                }
                if (level == 0) root = go;
                else { go.transform.parent_ = stack[level - 1].transform; stack[level - 1].transform.children.Add(go.transform); }
                if (stack.Count > level) stack.RemoveRange(level, stack.Count - level);
                stack.Add(go);
                foreach (string part in m.Groups["components"].Value.Split(';'))
                {
                    string[] words = part.Trim().Split(new[] { ' ' }, 2);
                    if (words[0].Length == 0) continue;
                    Component c = words[0] == "Transform" ? go.transform : go.Attach(Host.Deserialized((Component)Activator.CreateInstance(FindType(words[0]), true)), false);
                    if (words.Length > 1)
                        foreach (Match p in pair.Matches(words[1])) settings.Add((c, p.Groups["key"].Value, p.Groups["value"].Value));
                }
            }
            foreach (var (c, key, value) in settings) Set(c, key, value, root);
            return root;
        }

        static Type FindType(string name)
        {
            var types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } });
            return types.FirstOrDefault(t => t.FullName == name && typeof(Component).IsAssignableFrom(t))
                ?? types.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        static void Set(Component c, string key, string value, GameObject root)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(key, all | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Convert(f.FieldType, value, root)); return; }
                var p = t.GetProperty(key, all | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(c, Convert(p.PropertyType, value, root)); return; }
            }
            throw new MissingMemberException(c.GetType().Name, key);
        }

        static object Convert(Type type, string value, GameObject root)
        {
            var inv = CultureInfo.InvariantCulture;
            if (value.StartsWith("@"))
            {
                Transform t = value.Length == 1 ? root.transform : root.transform.FindChild(value.Substring(1));
                if (type == typeof(GameObject)) return t.gameObject;
                return t.gameObject.components.First(type.IsInstanceOfType);
            }
            if (type == typeof(string)) return value;
            if (type == typeof(int)) return int.Parse(value, inv);
            if (type == typeof(float)) return float.Parse(value, inv);
            if (type == typeof(bool)) return bool.Parse(value);
            if (type.IsEnum) return Enum.Parse(type, value);
            if (typeof(Object).IsAssignableFrom(type)) return Placeholder(type, value);
            float[] n = value.Split(',').Select(s => float.Parse(s, inv)).ToArray();
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
            throw new FormatException(type.Name + " from " + value);
        }
    }
}
