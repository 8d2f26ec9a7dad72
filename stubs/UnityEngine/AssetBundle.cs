// Stand-in for Unity's AssetBundle. A bundle file here is plain text, one asset a line: its path
// (e.g. assets/res/effect/fire.prefab) and, optionally, the component types its GameObject carries
// (assets/res/atlas/common.prefab UIAtlas). Loading an asset gives a new blank GameObject with those
// components: the art itself is missing, so it is a placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly List<KeyValuePair<string, string[]>> assets = new List<KeyValuePair<string, string[]>>();
        readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public bool unloaded { get; private set; }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            var bundle = new AssetBundle { name = Path.GetFileName(path) };
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                bundle.assets.Add(new KeyValuePair<string, string[]>(parts[0].ToLowerInvariant(), parts.Skip(1).ToArray()));
            }
            return bundle;
        }

        public string[] GetAllAssetNames() { return assets.Select(a => a.Key).ToArray(); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            if (unloaded) return null;
            string key = name.ToLowerInvariant();
            var entry = assets.FirstOrDefault(a => a.Key == key || Path.GetFileNameWithoutExtension(a.Key) == key);
            if (entry.Key == null) return null;
            if (!loaded.TryGetValue(entry.Key, out GameObject go))
            {
                go = new GameObject(Path.GetFileNameWithoutExtension(entry.Key), false);
                foreach (string typeName in entry.Value) go.AddComponent(FindType(typeName));
                loaded[entry.Key] = go;
            }
            if (type.IsInstanceOfType(go)) return go;
            return go.GetComponent(type);
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var request = new AssetBundleRequest();
            PlayerLoop.Schedule(Time.time, () =>
            {
                request.asset = LoadAsset(name, type);
                request.isDone = true;
            });
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            unloaded = true;
            if (unloadAllLoadedObjects)
            {
                foreach (GameObject go in loaded.Values)
                {
                    go.destroyed = true;
                    foreach (Component c in go.components) c.destroyed = true;
                }
                loaded.Clear();
            }
        }

        static Type FindType(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                Type t = types.FirstOrDefault(x => (x.FullName == name || x.Name == name) && typeof(Component).IsAssignableFrom(x));
                if (t != null) return t;
            }
            throw new InvalidOperationException("no component type " + name);
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
