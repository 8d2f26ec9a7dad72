using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace LuaFramework {
    /// <summary>
    /// Loads asset bundles (downloaded ones first, else those shipped with the app), once per path,
    /// and keeps the assets loaded from them.
    /// </summary>
    public class ResourceManager : Manager {
        private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
        private Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

        public void initialize(Action func) {
            if (func != null) func();
        }

        /// <summary>
        /// Loads the bundle (path without extension) and calls back with it; null if there is none.
        /// </summary>
        public void CacheBundle(string path, Action<AssetBundle> callback) {
            string key = path.ToLower();
            AssetBundle bundle;
            if (!bundles.TryGetValue(key, out bundle)) {
                string file = Util.DataPath + key + AppConst.ExtName;
                if (!File.Exists(file)) file = Util.AppContentPath() + key + AppConst.ExtName;
                bundle = AssetBundle.LoadFromFile(file);
                if (bundle == null) Debug.LogWarning("no bundle " + file);
                else bundles[key] = bundle;
            }
            if (callback != null) callback(bundle);
        }

        /// <summary>
        /// Loads the asset asynchronously and keeps it under its name.
        /// </summary>
        public IEnumerator IAsynLoadAsset(AssetBundle bundle, string name, Action<string> callback) {
            if (bundle != null) {
                AssetBundleRequest request = bundle.LoadAssetAsync(name);
                yield return request;
                if (request.asset != null) assets[name] = request.asset;
            }
            if (callback != null) callback(name);
        }

        /// <summary>
        /// Loads the model asynchronously and keeps it under its path.
        /// </summary>
        public IEnumerator IAsynLoadModelAsset(AssetBundle bundle, string modelName, string modelPath, Action<string> callback) {
            if (bundle != null) {
                AssetBundleRequest request = bundle.LoadAssetAsync(modelName);
                yield return request;
                if (request.asset != null) assets[modelPath] = request.asset;
            }
            if (callback != null) callback(modelPath);
        }

        public void UnLoadBundle(string path, bool all) {
            string key = path.ToLower();
            AssetBundle bundle;
            if (bundles.TryGetValue(key, out bundle)) {
                bundle.Unload(all);
                bundles.Remove(key);
            }
        }
    }
}
