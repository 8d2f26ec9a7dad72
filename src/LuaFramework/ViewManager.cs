using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// 界面层级: each layer is a band of 100 UIPanel depths, in this order.
    /// </summary>
    public enum LayerType {
        Scene,
        Panel,
        Tips,
        Top,
    }

    /// <summary>
    /// Opens, closes and orders the views (panels and tips under UIRoot, scenes under TDRoot), which
    /// are prefabs in the bundles panel/&lt;name&gt;; sets sprites from the atlases in atlas/&lt;name&gt;.
    /// </summary>
    public class ViewManager : Manager {
        public const int LayerDepth = 100;
        public const string TipsPanelName = "TipsPanel";

        /// <summary>
        /// One step of the order queue: oper runs it (one of the Order* methods, or any action that
        /// calls ActionNextOper when it is done) on the view name, callback and param.
        /// </summary>
        public class OperOrder {
            public Action oper;
            public string name;
            public LuaFunction func;
            public string param;

            public OperOrder(Action oper, string name, LuaFunction func, string param) {
                this.oper = oper;
                this.name = name;
                this.func = func;
                this.param = param;
            }

            public void Call(GameObject go) {
                if (func != null) func.Call(go, param);
            }
        }

        public GameObject UIRoot;
        public GameObject TDRoot;
        public GameObject mainCamera;
        public Dictionary<string, UIAtlas> atlases = new Dictionary<string, UIAtlas>();

        private HashSet<string> freeAtlases = new HashSet<string>();
        private Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
        private Dictionary<string, GameObject> scenes = new Dictionary<string, GameObject>();
        private Dictionary<string, GameObject> tips = new Dictionary<string, GameObject>();
        private Queue<OperOrder> operOrders = new Queue<OperOrder>();
        private OperOrder curOper;
        private bool operRunning;

        void Awake() {
            UIRoot = GameObject.Find("UIRoot");
            TDRoot = GameObject.Find("TDRoot");
            mainCamera = GameObject.Find("MainCamera");
        }

        //---------------------------------- 层级 ----------------------------------

        /// <summary>
        /// The depth a view put into the layer now gets: one above the highest UIPanel in its band.
        /// </summary>
        public int GetSorting(LayerType layer) {
            return NextDepth(layer, null);
        }

        int NextDepth(LayerType layer, GameObject except) {
            int low = (int)layer * LayerDepth;
            int next = low;
            HashSet<UIPanel> own = new HashSet<UIPanel>();
            if (except != null) own.UnionWith(except.GetComponentsInChildren<UIPanel>(true));
            foreach (GameObject root in new GameObject[] { UIRoot, TDRoot }) {
                if (root == null) continue;
                foreach (UIPanel p in root.GetComponentsInChildren<UIPanel>(true)) {
                    if (own.Contains(p)) continue;
                    if (p.depth >= low && p.depth < low + LayerDepth) next = Math.Max(next, p.depth + 1);
                }
            }
            return Math.Min(next, low + LayerDepth - 1);
        }

        /// <summary>
        /// Puts the view's UIPanels on top of the layer's band, keeping their order among themselves.
        /// </summary>
        public void SetLayer(GameObject go, LayerType layer) {
            if (go == null) return;
            UIPanel[] ps = go.GetComponentsInChildren<UIPanel>(true);
            if (ps.Length == 0) return;
            int min = int.MaxValue;
            foreach (UIPanel p in ps) min = Math.Min(min, p.depth);
            int low = NextDepth(layer, go);
            int high = (int)layer * LayerDepth + LayerDepth - 1;
            foreach (UIPanel p in ps) p.depth = Math.Min(low + p.depth - min, high);
        }

        /// <summary>
        /// Moves the view's UIPanels by add depths, each staying inside its band.
        /// </summary>
        public void AdjustLayer(GameObject go, int add) {
            if (go == null) return;
            foreach (UIPanel p in go.GetComponentsInChildren<UIPanel>(true)) {
                int low = p.depth / LayerDepth * LayerDepth;
                p.depth = Mathf.Clamp(p.depth + add, low, low + LayerDepth - 1);
            }
        }

        public void SetTipPanelOnTop(GameObject go) {
            SetLayer(go, LayerType.Top);
        }

        //---------------------------------- 界面 ----------------------------------

        /// <summary>
        /// Loads the view's prefab from panel/name and instantiates it under parent; null if missing.
        /// </summary>
        GameObject CreateView(string name, GameObject parent, LayerType layer) {
            GameObject go = null;
            ResManager.CacheBundle("panel/" + name.ToLower(), bundle => {
                GameObject prefab = bundle == null ? null : bundle.LoadAsset(name) as GameObject;
                if (prefab == null) {
                    Debug.LogError("no view prefab " + name);
                    return;
                }
                go = Instantiate(prefab, parent == null ? null : parent.transform);
                go.name = name;
            });
            if (go != null) SetLayer(go, layer);
            return go;
        }

        // Opens the view (or takes the open one) in views and calls back with it.
        void Open(Dictionary<string, GameObject> views, string name, GameObject parent, LayerType layer, Action<GameObject> done) {
            GameObject go;
            if (views.TryGetValue(name, out go) && go != null) {
                SetLayer(go, layer);
            } else {
                go = CreateView(name, parent, layer);
                if (go == null) return;
                views[name] = go;
            }
            if (done != null) done(go);
        }

        // Calls back a function handed in by Lua for this call only, then frees it.
        static void CallBack(LuaFunction func, params object[] args) {
            if (func == null) return;
            try {
                func.Call(args);
            } finally {
                func.Dispose();
            }
        }

        static void Close(Dictionary<string, GameObject> views, string name) {
            GameObject go;
            if (!views.TryGetValue(name, out go)) return;
            views.Remove(name);
            if (go != null) Destroy(go);
        }

        static void CloseAll(Dictionary<string, GameObject> views, string except) {
            foreach (string name in new List<string>(views.Keys)) {
                if (name != except) Close(views, name);
            }
        }

        static bool IsOpen(Dictionary<string, GameObject> views, string name) {
            GameObject go;
            return views.TryGetValue(name, out go) && go != null;
        }

        public void OpenTipsPanel(string name, LuaFunction func, string param) {
            Open(tips, name, UIRoot, LayerType.Tips, go => CallBack(func, go, param));
        }

        public void CloseTipsPanel(string name) {
            Close(tips, name);
        }

        public bool IsOpenView(string name) {
            return IsOpen(panels, name) || IsOpen(scenes, name) || IsOpen(tips, name);
        }

        public int GetOpenPanelCount() {
            int count = 0;
            foreach (GameObject go in panels.Values) {
                if (go != null) count++;
            }
            return count;
        }

        public void OpenPanel(string name, LuaFunction func, string param) {
            Open(panels, name, UIRoot, LayerType.Panel, go => CallBack(func, go, param));
        }

        /// <summary>
        /// closeOther: the other panels are closed first.
        /// </summary>
        public void OpenPanel(string name, LuaFunction func, bool closeOther, string param) {
            if (closeOther) CloseAllPanelWithoutSpecial(name);
            OpenPanel(name, func, param);
        }

        /// <summary>
        /// Opens the panel after delay seconds.
        /// </summary>
        public void OpenPanel(string name, LuaFunction func, float delay, string param) {
            StartCoroutine(DelayOpenPanel(name, func, delay, param));
        }

        IEnumerator DelayOpenPanel(string name, LuaFunction func, float delay, string param) {
            yield return new WaitForSeconds(delay);
            OpenPanel(name, func, param);
        }

        public void ClosePanel(string name) {
            Close(panels, name);
        }

        public void CloseAllPanel() {
            CloseAll(panels, null);
        }

        public void CloseAllPanelWithoutSpecial(string name) {
            CloseAll(panels, name);
        }

        public void OpenScene(string name, LuaFunction func, string param) {
            Open(scenes, name, TDRoot, LayerType.Scene, go => CallBack(func, go, param));
        }

        public void OpenScene(string name, LuaFunction func, string param1, string param2) {
            Open(scenes, name, TDRoot, LayerType.Scene, go => CallBack(func, go, param1, param2));
        }

        public void ReopenNewScene(string name, LuaFunction func, string param) {
            CloseAllScene();
            OpenScene(name, func, param);
        }

        public void ReopenNewScene(string name, LuaFunction func, string param1, string param2) {
            CloseAllScene();
            OpenScene(name, func, param1, param2);
        }

        public void CloseScene(string name) {
            Close(scenes, name);
        }

        public void CloseAllScene() {
            CloseAll(scenes, null);
        }

        public void CloseAll() {
            CloseAll(panels, null);
            CloseAll(tips, null);
            CloseAll(scenes, null);
        }

        /// <summary>
        /// The tips panel TipsPanel with its UILabel showing text.
        /// </summary>
        public void ShowTips(string text) {
            Open(tips, TipsPanelName, UIRoot, LayerType.Tips, go => {
                UILabel label = go.GetComponentInChildren<UILabel>();
                if (label != null) label.text = text;
            });
        }

        //---------------------------------- 顺序操作 ----------------------------------

        public void AddOperOrder(OperOrder order) {
            if (order != null) operOrders.Enqueue(order);
        }

        /// <summary>
        /// Starts running the queued steps, one after another.
        /// </summary>
        public void RunOperOrder() {
            if (operRunning) return;
            operRunning = true;
            ActionNextOper();
        }

        public void ActionNextOper() {
            if (!operRunning) return;
            if (operOrders.Count == 0) {
                EndOperOrder();
                return;
            }
            curOper = operOrders.Dequeue();
            if (curOper.oper != null) curOper.oper();
            else ActionNextOper();
        }

        public void EndOperOrder() {
            operOrders.Clear();
            curOper = null;
            operRunning = false;
        }

        // Runs the current step's view operation and its callback (a closed view's gets nil for the
        // gameObject), then the next step.
        void RunOrder(Action<OperOrder> step) {
            OperOrder order = curOper;
            if (order == null) return;
            step(order);
            if (order == curOper) ActionNextOper();
        }

        // The order's callback belongs to the order (its maker frees it), so it is only called.
        public void OrderOpenPanel() {
            RunOrder(o => Open(panels, o.name, UIRoot, LayerType.Panel, go => o.Call(go)));
        }

        public void OrderClosePanel() {
            RunOrder(o => { ClosePanel(o.name); o.Call(null); });
        }

        public void OrderOpenScene() {
            RunOrder(o => Open(scenes, o.name, TDRoot, LayerType.Scene, go => o.Call(go)));
        }

        public void OrderCloseScene() {
            RunOrder(o => { CloseScene(o.name); o.Call(null); });
        }

        //---------------------------------- 图片 ----------------------------------

        UIAtlas GetAtlas(string atlasName, bool free) {
            UIAtlas atlas;
            if (atlases.TryGetValue(atlasName, out atlas) && atlas != null) {
                if (!free) freeAtlases.Remove(atlasName);
                return atlas;
            }
            ResManager.CacheBundle("atlas/" + atlasName.ToLower(), bundle => {
                if (bundle != null) atlas = bundle.LoadAsset<UIAtlas>(atlasName);
            });
            if (atlas == null) {
                Debug.LogError("no atlas " + atlasName);
                return null;
            }
            atlases[atlasName] = atlas;
            if (free) freeAtlases.Add(atlasName);
            return atlas;
        }

        public void SetItemImg(string atlasName, UISprite sprite, string spriteName) {
            SetImg(atlasName, sprite, spriteName, false);
        }

        /// <summary>
        /// As SetItemImg, with an atlas DestroyUnuseAtlas may drop once no sprite uses it.
        /// </summary>
        public void SetFreeItemImg(string atlasName, UISprite sprite, string spriteName) {
            SetImg(atlasName, sprite, spriteName, true);
        }

        void SetImg(string atlasName, UISprite sprite, string spriteName, bool free) {
            if (sprite == null) return;
            UIAtlas atlas = GetAtlas(atlasName, free);
            if (atlas == null) return;
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
        }

        public void DestroyUnuseAtlas() {
            HashSet<UIAtlas> used = new HashSet<UIAtlas>();
            foreach (UISprite s in FindObjectsOfType<UISprite>()) {
                if (s.atlas != null) used.Add(s.atlas);
            }
            foreach (string name in new List<string>(freeAtlases)) {
                UIAtlas atlas;
                atlases.TryGetValue(name, out atlas);
                if (atlas != null && used.Contains(atlas)) continue;
                freeAtlases.Remove(name);
                atlases.Remove(name);
                ResManager.UnLoadBundle("atlas/" + name.ToLower(), true);
            }
        }

        public void SetPictureGray(UISprite sprite, bool gray) {
            if (sprite == null) return;
            Color c = gray ? Color.gray : Color.white;
            c.a = sprite.color.a;
            sprite.color = c;
        }

        //---------------------------------- 其它 ----------------------------------

        /// <summary>
        /// Moves go to center's position, scaled up (1.2) or back to normal.
        /// </summary>
        public void CenterScaleBigNomal(GameObject go, bool big, GameObject center) {
            if (go == null) return;
            if (center != null) go.transform.position = center.transform.position;
            float s = big ? 1.2f : 1f;
            go.transform.localScale = new Vector3(s, s, s);
        }

        public GameObject Find(GameObject go, string path) {
            if (go == null) return null;
            Transform t = go.transform.Find(path);
            return t == null ? null : t.gameObject;
        }

        public AstarPath FindPath(GameObject go) {
            return go == null ? null : go.GetComponentInChildren<AstarPath>();
        }

        /// <summary>
        /// The nearest walkable node's position to pos.
        /// </summary>
        public Vector3 GetAstarPos(AstarPath astar, Vector3 pos) {
            if (astar == null) astar = AstarPath.active;
            if (astar == null) return pos;
            return astar.GetNearest(pos).position;
        }

        public Component[] GetChildParticleSystem(GameObject go) {
            if (go == null) return new Component[0];
            return go.GetComponentsInChildren<ParticleSystem>(true);
        }

        public void FreeMemory() {
            DestroyUnuseAtlas();
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        /// <summary>
        /// Turns on the heat blur on the main camera; an existing one restarts its fade.
        /// </summary>
        public void EanbleScreenEffect() {
            if (mainCamera == null) return;
            CameraHeatBlur blur = mainCamera.GetComponent<CameraHeatBlur>();
            if (blur == null) {
                mainCamera.AddComponent<CameraHeatBlur>();
                return;
            }
            blur.enabled = false;
            blur.enabled = true;
        }
    }
}
