/*
 * Drives startup. After a delayed Init, it asks a server for the update base URL. It then compares
 * the remote files.txt list of path|hash lines against the local or packaged list, and downloads
 * changed files through the thread manager; OnThreadCompleted records each finished path in
 * downloadFiles, which the update coroutine polls every frame. It then starts the Lua managers and
 * caches the bundles Lua lists, while the static percent and word fields carry progress. When the
 * effect bundle arrives, effects and models preload one at a time through chained callbacks, and
 * the static initialize flag stops the hint rotation and enables the Android back-key exit.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.UI;



namespace LuaFramework {
    public class GameManager : Manager {
        /// <summary>
        /// Becomes true only when every non-blank bundle from GetInitCache has finished caching;
        /// being static, it is shared by all instances.
        /// </summary>
        protected static bool initialize;
        /// <summary>
        /// Mostly in the 0..1 range, but set to 100f once at the end of the update before being
        /// reset to 1f.
        /// </summary>
        public static float percent = 0;
        public static string word = string.Empty;
        /// <summary>
        /// A float copy of maxTotal, so currentIndex / mSTotal is float division: 3 / 4f gives
        /// 0.75, where int division would give 0.
        /// </summary>
        public static float mSTotal = 0;
        public static int maxTotal = 0;
        public static int currentIndex = 0;
        /// <summary>
        /// Set when the "effect/alleffect" bundle is cached, and read by the effect preloading
        /// chain.
        /// </summary>
        protected AssetBundle mBundle;
        protected int curEffectIndex = 0;
        protected int maxEffectCount;
        /// <summary>
        /// Effect asset names from mBundle plus one extra name, consumed in order by AsynLoadEffect
        /// through curEffectIndex.
        /// </summary>
        protected object[] effectObjList;
        protected int curModelIndex = 0;
        protected int maxModelCount;
        protected object[] modelObjList;

        /// <summary>
        /// The loading hints that RandomShowSBStr picks from while startup is running.
        /// </summary>
        string[] sbStrs = new string[] { "游戏第一次安装,需要解压美术资源,请耐心等待...", "游戏加载中,不消耗流量..." };
        public static string sbStr = string.Empty;

        /// <summary>
        /// Relative path to hash, from the local or packaged files.txt; compared with
        /// m_remoteFilesDic to choose downloads and deletions, and set to null by
        /// clearUnnecessaryFiles.
        /// </summary>
        Dictionary<string, string> m_localFilesDic;
        Dictionary<string, string> m_remoteFilesDic;

        /// <summary>
        /// Local paths whose thread downloads have completed; the update coroutine waits on
        /// membership here.
        /// </summary>
        List<string> downloadFiles = new List<string>();

        void Awake() {
            // Init runs 0.5 s later and schedules CheckExtractResource another 0.5 s after that,
            // so the dictionaries below exist well before the update coroutine uses them.
            Invoke("Init", 0.5f);
            m_localFilesDic = new Dictionary<string, string>();
            m_remoteFilesDic = new Dictionary<string, string>();
        }

        /// <summary>
        /// 初始化管理器
        /// </summary>
        void Init() {
            Invoke("CheckExtractResource", 0.5f);
            StartCoroutine(RandomShowSBStr());
            // Keeps the screen awake and caps rendering at 30 frames per second during and after
            // loading.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Application.targetFrameRate = 30;
        }


        IEnumerator RandomShowSBStr() {
            while (!initialize) {
                // Random.Range with int bounds excludes the maximum, so the index is 0 or 1.
                sbStr = sbStrs[UnityEngine.Random.Range(0, sbStrs.Length)];

                yield return new WaitForSeconds(3f);
            }
            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// 启动更新下载
        /// </summary>
        public void CheckExtractResource() {
            HttpRequeryWebUrl();
        }

        void getFilesDicFromApk(WWW www, string dataPath, ref Dictionary<string, string> dic) {
            if (www.error == null) {
                string[] lines = www.text.Split('\n');
                for (int i = 0; i < lines.Length; i++) {
                    if (string.IsNullOrEmpty(lines[i])) continue;
                    string[] keyValue = lines[i].Split('|');
                    string localFile = (dataPath + keyValue[0]).Trim();
                    if (!IsInsideDataPath(dataPath, localFile)) continue;
                    if (!dic.ContainsKey(keyValue[0])) {
                        dic.Add(keyValue[0], keyValue[1].Trim());
                        Debug.Log("a3w text:" + keyValue[0] + " v:" + keyValue[1]);
                    }
                    string path = Path.GetDirectoryName(localFile);
                    if (!Directory.Exists(path)) {
                        Directory.CreateDirectory(path);
                    }
                }
            }

        }

        /// <summary>
        /// Same parsing as getFilesDicFromApk, but it reads files.txt from disk and is skipped when
        /// the file is absent.
        /// </summary>
        void getFilesDic(string file, string dataPath, ref Dictionary<string, string> dic) {
            if (File.Exists(file)) {
                string data = Util.readFile(file);
                string[] lines = data.Split('\n');
                for (int i = 0; i < lines.Length; i++) {
                    if (string.IsNullOrEmpty(lines[i])) continue;
                    string[] keyValue = lines[i].Split('|');
                    string localFile = (dataPath + keyValue[0]).Trim();
                    if (!IsInsideDataPath(dataPath, localFile)) continue;
                    if (!dic.ContainsKey(keyValue[0])) {
                        dic.Add(keyValue[0], keyValue[1].Trim());
                    }
                    string path = Path.GetDirectoryName(localFile);
                    if (!Directory.Exists(path)) {
                        Directory.CreateDirectory(path);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes local files whose paths are missing from the remote list, and only when both
        /// lists are non-empty. An empty local list means nothing was known locally, and an empty
        /// remote list would otherwise delete everything. Afterwards both dictionary fields are
        /// null.
        /// </summary>
        void clearUnnecessaryFiles() {
            if (m_localFilesDic.Count > 0 && m_remoteFilesDic.Count > 0) {
                List<string> arr = new List<string>();
                foreach (KeyValuePair<string, string> item in m_localFilesDic) {
                    if (!m_remoteFilesDic.ContainsKey(item.Key)) {
                        arr.Add(item.Key);
                    }
                }
                for (int i = 0; i < arr.Count; i++) {
                    // Repeats the containment check so a listed path cannot resolve to a file
                    // outside the data folder.
                    if (!IsInsideDataPath(Util.DataPath, Util.DataPath + arr[i])) continue;
                    if (File.Exists(Util.DataPath + arr[i])) {
                        File.Delete(Util.DataPath + arr[i]);
                    }
                }
                arr.Clear();
                arr = null;
                m_localFilesDic.Clear();
                m_localFilesDic = null;
                m_remoteFilesDic.Clear();
                m_remoteFilesDic = null;
            }
        }

        /// <summary>
        /// 按新规则更新单个文件
        /// </summary>
        IEnumerator OnNewUpdateResource() {
            downloadFiles.Clear();
            // With update mode off, no network is touched and resources initialise straight away.
            if (!AppConst.UpdateMode) {
                ResManager.initialize(OnResourceInited);
                yield break;
            }
            string url = AppConst.WebUrl;
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                url += "ios/";
            } else {
                url += "android/";
            }
            // Appended as the v query on every request in this run, so each run asks for a
            // distinct URL.
            string random = DateTime.Now.ToString("yyyymmddhhmmss");
            string listUrl = url + "files.txt?v=" + random;
            // progress is read right after the request is constructed, before the yield, so it is
            // normally 0 here.
            WWW www = new WWW(listUrl); word = "更新檢測    " + (www.progress * 100).ToString() + "%";
            percent = www.progress;
            yield return www;
            if (www.error != null) {
                // Only reports the failure; resources are not initialised afterwards, so startup
                // goes no further.
                OnUpdateFailed(string.Empty);
                yield break;
            }

            string localDataPath = Util.DataPath;
            string apkDataPath = Util.AppContentPath();
            string remoteFilesText = www.text;
            string localFilesText = localDataPath + "files.txt";
            if (!Directory.Exists(localDataPath)) {
                Directory.CreateDirectory(localDataPath);
            }
            // No local files.txt counts as a first run, so the local dictionary is seeded from the
            // packaged list. On Android that list sits inside the APK and must be read through a
            // jar:file WWW URL rather than File.
            if (!File.Exists(localFilesText)) {
                if (Application.platform == RuntimePlatform.Android) {
                    apkDataPath = "jar:file://" + Application.dataPath + "!/assets/";
                    WWW a3w = new WWW(apkDataPath + "files.txt");
                    yield return a3w;
                    if (a3w.isDone) {
                        getFilesDicFromApk(a3w, localDataPath, ref m_localFilesDic);
                    }
                    // Waits one extra frame before continuing.
                    yield return 0;
                } else if (File.Exists(apkDataPath + "files.txt")) {
                    getFilesDic(apkDataPath + "files.txt", localDataPath, ref m_localFilesDic);
                }

            } else {
                getFilesDic(localFilesText, localDataPath, ref m_localFilesDic);
            }

            string[] remoteFiles = remoteFilesText.Split('\n');
            bool isCheckVer = false;
            string message = string.Empty;
            string remoteVerUrl = string.Empty;
            string localVerFile = string.Empty;
            bool isCanUpdateVerFile = false;
            for (int i = 0; i < remoteFiles.Length; i++) {
                if (string.IsNullOrEmpty(remoteFiles[i])) continue;
                string[] keyValue = remoteFiles[i].Split('|');
                string f = keyValue[0];
                string remoteFileMd5 = keyValue[1].Trim();
                string localFile = (localDataPath + f).Trim();
                // Entries that resolve outside the data folder are skipped entirely, so they are
                // not added to m_remoteFilesDic either.
                if (!IsInsideDataPath(localDataPath, localFile)) continue;
                string path = Path.GetDirectoryName(localFile);
                if (!Directory.Exists(path)) {
                    Directory.CreateDirectory(path);
                }
                string fileUrl = url + f + "?v=" + random;
                bool canUpdate = false;
                bool isVerFile = f.Equals("version.txt");

                string sValue = string.Empty;
                // A file is fetched when its local hash differs or it has no local entry at all.
                if (m_localFilesDic.TryGetValue(f, out sValue)) {
                    if (!sValue.Equals(remoteFileMd5)) canUpdate = true;
                } else {
                    canUpdate = true;
                }
                // Only the first version.txt entry counts. If its hash is unchanged, the update
                // ends at once. Entries listed before it may already have downloaded, and later
                // ones are not checked; for a list [a changed, version.txt same, b changed], a is
                // downloaded and b is not.
                if (!isCheckVer && isVerFile) {
                    isCheckVer = isVerFile;
                    remoteVerUrl = fileUrl;
                    localVerFile = localFile;
                    isCanUpdateVerFile = canUpdate;
                    if (isCheckVer && !canUpdate) {
                        //没资源更新就可以进游戏了
                        message = "更新檢測完畢"; Debug.Log(message); word = message; percent = 1f;
                        facade.SendMessageCommand("UpdateMessage", message);
                        ResManager.initialize(OnResourceInited);
                        yield break;
                    }
                }
                // version.txt is never downloaded in this loop, so it is written only after every
                // other changed file.
                if (canUpdate && !isVerFile) {
                    message = "downloading>>" + fileUrl; Debug.Log(fileUrl);
                    facade.SendMessageCommand("UpdateMessage", message);
                    BeginDownload(fileUrl, localFile);
                    while (!(IsDownOK(localFile))) {
                        // Progress counts list lines, including empty ones: at i = 5 of 20 lines,
                        // percent is 0.25 and the text shows 25%.
                        percent = (float)i / remoteFiles.Length;
                        word = "更新遊戲    " + i.ToString() + "/" + remoteFiles.Length.ToString() + "   " + Math.Ceiling((percent * 100)) + "%";
                        yield return new WaitForEndOfFrame();
                    }
                }

                if (!m_remoteFilesDic.ContainsKey(f)) {
                    m_remoteFilesDic.Add(f, remoteFileMd5);
                }
            }
            // Runs only when version.txt changed. Its download completes the update, the remote
            // list becomes the new local files.txt, and obsolete files are removed. A list with no
            // version.txt entry leaves files.txt unchanged.
            if (isCanUpdateVerFile) {
                BeginDownload(remoteVerUrl, localVerFile);
                while (!(IsDownOK(localVerFile))) {
                    yield return new WaitForEndOfFrame();
                }
                File.WriteAllBytes(localDataPath + "files.txt", www.bytes);
                clearUnnecessaryFiles();
            }
            percent = 100f;
            word = "更新遊戲    " + remoteFiles.Length.ToString() + "/" + remoteFiles.Length.ToString() + "   100%";
            yield return new WaitForEndOfFrame();
            message = "更新完成"; Debug.Log(message); word = message; percent = 1f;
            facade.SendMessageCommand("UpdateMessage", message);
            ResManager.initialize(OnResourceInited);
        }

        /// <summary>
        /// True once OnThreadCompleted has recorded this exact local path.
        /// </summary>
        bool IsDownOK(string file) {
            return downloadFiles.Contains(file);
        }

        /// <summary>
        /// Both paths are normalised to absolute form and compared by ordinal prefix, which rejects
        /// entries that climb out with "..". An empty dataPath falls back to the current directory,
        /// and any path exception counts as outside.
        /// </summary>
        private static bool IsInsideDataPath(string dataPath, string localFile) {
            try {
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(dataPath) ? "." : dataPath);
                string fullPath = Path.GetFullPath(localFile);
                return fullPath.StartsWith(basePath, StringComparison.Ordinal);
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Queues a thread event carrying url and local file; completion comes back through
        /// OnThreadCompleted.
        /// </summary>
        void BeginDownload(string url, string file) {
            object[] param = new object[] { url, file };

            ThreadEvent ev = new ThreadEvent();
            ev.Key = "UpdateDownload";
            ev.evParams.AddRange(param);

            ThreadManager.AddEvent(ev, OnThreadCompleted);  //线程下载            
        }

        /// <summary>
        /// 线程完成
        /// </summary>
        void OnThreadCompleted(NotiData data) {
            switch (data.evName) {
                case "UpdateExtract":  //解压一个完成
                                                break;

                case "UpdateDownload": //下载完一个
                    // The event parameter's string must equal the local path given to
                    // BeginDownload, or the waiting loop in OnNewUpdateResource never ends.
                    downloadFiles.Add(data.evParam.ToString());
                    break;
            }
        }

        /// <summary>
        /// 更新失败!
        /// </summary>
        void OnUpdateFailed(string file) {
            string message = "更新失敗!>" + file;
            Debug.Log(message);
            facade.SendMessageCommand("UpdateMessage", message);
        }

        /// <summary>
        /// 资源初始化结束
        /// </summary>
        public void OnResourceInited() {
            // The Lua state starts and the manager scripts load before the network managers'
            // OnInit runs, and before GameMgr is called for its cache list.
            LuaManager.InitStart();
            LuaManager.DoFile("Manager/GameMgr");
            LuaManager.DoFile("Manager/NetworkMgr");
            LuaManager.DoFile("Manager/RealtimePvpMgr");
            NetManager.OnInit();
            RTNetManager.OnInit();
            object[] objs = Util.CallMethod("GameMgr", "GetInitCache");
            // Counts only non-blank entries, matching the ones skipped in the loop below, so
            // currentIndex can reach maxTotal exactly.
            maxTotal = Array.FindAll(objs, o => !string.IsNullOrEmpty(o.ToString().Trim())).Length;
            percent = 0;
            GameManager.word = "請稍等，伺服器連接中...0%";
            currentIndex = 0;
            mSTotal = maxTotal;
            percent = currentIndex / mSTotal;

            for (int i = 0; i < objs.Length; i++) {
                object obj = objs[i];
                // Declared inside the loop, so each callback captures its own path.
                string path = obj.ToString().Trim();
                if (string.IsNullOrEmpty(path)) continue;
                ResManager.CacheBundle(path, delegate (AssetBundle bundle) {
                    if (path.CompareTo("effect/alleffect") == 0) {
                        mBundle = bundle;
                        // On iOS, model and effect preloading is not started.
                        if (!AppConst.isIOS) {
                            AsynInitModel();
                            AsynInitEffect();
                        }
                    }

                    currentIndex++;
                    percent = currentIndex / mSTotal;
                    GameManager.word = "請稍等，伺服器連接中……" + Math.Floor((percent * 100)) + "%";
                    // The last callback to finish notifies Lua, sets initialize, and switches the
                    // UI camera to depth-only clearing.
                    if (currentIndex == maxTotal) {
                        Util.CallMethod("GameMgr", "OnInitOK");

                        initialize = true;
                        Camera ca = GameObject.Find("UICamera").GetComponent<Camera>();
                        if (ca != null) {
                            ca.clearFlags = CameraClearFlags.Depth;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Loads one effect per call and starts the next from the completion callback, so loads run
        /// strictly in sequence. After the last one, the bundle is unloaded with false, which keeps
        /// the assets already loaded.
        /// </summary>
        void AsynLoadEffect() {
            if (curEffectIndex < effectObjList.Length) {
                object obj = effectObjList[curEffectIndex];
                string path = obj.ToString().Trim();
                StartCoroutine(ResManager.IAsynLoadAsset(mBundle, path, delegate (string sPath) {
                    curEffectIndex++;
                    AsynLoadEffect();
                }));
            } else {
                ResManager.UnLoadBundle("effect/alleffect", false);
                effectObjList = null;
            }
        }


        void AsynInitEffect() {
            if (mBundle != null) {
                string[] effectNames = mBundle.GetAllAssetNames();
                int index = 0;
                // One extra slot for the name appended after the loop.
                effectObjList = new object[effectNames.Length + 1];
                foreach (string name in effectNames) {
                    int start = name.LastIndexOf('/');
                    int end = name.LastIndexOf('.');
                    // Keeps the text between the last '/' and the last '.':
                    // "assets/fx/fire.prefab" becomes "fire".
                    string path = name.Substring(start + 1, end - start - 1);
                    effectObjList[index] = path;
                    index++;
                }
                effectObjList[index] = "ui_booslaixi";//特殊旋转边框
                maxEffectCount = effectObjList.Length;
                curEffectIndex = 0;
                AsynLoadEffect();
            }
        }

        /// <summary>
        /// Each entry is either "bundle;model" or a single name used as both. Each bundle is
        /// cached, its model loaded, and the bundle unloaded before the next entry begins; entries
        /// with an empty bundle name are skipped.
        /// </summary>
        void AsynLoadModel() {
            if (curModelIndex < maxModelCount) {
                object obj = modelObjList[curModelIndex];
                string temp = obj.ToString().Trim();
                string strBundleName = temp;
                string strModelName = temp;
                string[] strModelNames = temp.Split(';');

                if (strModelNames.Length > 1) {
                    strBundleName = strModelNames[0];
                    strModelName = strModelNames[1];
                }
                string strModelPath = Util.TrimPath(strModelName);
                if (string.IsNullOrEmpty(strBundleName)) {
                    curModelIndex++;
                    AsynLoadModel();
                    return;
                }
                ResManager.CacheBundle(strBundleName, delegate (AssetBundle bundle) {
                    StartCoroutine(ResManager.IAsynLoadModelAsset(bundle, strModelName, strModelPath, delegate (string sPath) {
                        curModelIndex++;
                        ResManager.UnLoadBundle(strBundleName, false);
                        AsynLoadModel();
                    }));
                });
            } else {
                modelObjList = null;
            }
        }

        void AsynInitModel() {
            // Lua supplies the model list; maxModelCount bounds the chain in AsynLoadModel.
            modelObjList = Util.CallMethod("GameMgr", "GetModelPrefab");
            maxModelCount = modelObjList.Length;
            curModelIndex = 0;

            AsynLoadModel();
        }

        /// <summary>
        /// On error, it retries the URL query after 5 s. On success, the response body becomes
        /// AppConst.WebUrl, the base that the update coroutine appends "ios/" or "android/" to.
        /// </summary>
        IEnumerator SendGet(string _url) {
            WWW getData = new WWW(_url);
            yield return getData;
            if (getData.error != null) {
                Debug.Log(getData.error);
                Invoke("HttpRequeryWebUrl", 5f);
            } else {
                Debug.Log(getData.text);
                AppConst.WebUrl = getData.text;
                StartCoroutine(OnNewUpdateResource());
            }
        }

        private void HttpRequeryWebUrl() {
            // The query carries the version type and the app's version string.
            string url = AppConst.requeryWebUrl + AppConst.versionType + "&Version=" + Application.version;
            StartCoroutine(SendGet(url));
        }

        void Update() {
            if (Application.platform == RuntimePlatform.Android) {
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    // The back key triggers the SDK exit only after startup finished and when an
                    // SDK manager exists.
                    if (initialize&&SdkManager!=null) {
                        SdkManager.U2Q_Exit();
                    }
                }
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        void OnDestroy() {
            // Network managers unload before the Lua state closes.
            if (RTNetManager != null) RTNetManager.Unload();
            if (NetManager != null) NetManager.Unload();
            if (LuaManager != null) LuaManager.Close();

            Debug.Log("~GameManager was destroyed.");
        }
    }
}
