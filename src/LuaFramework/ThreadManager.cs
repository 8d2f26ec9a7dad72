/*
 * Runs a single worker thread that takes events from a locked queue, waiting on the monitor when
 * the queue is empty. Each result goes, with its callback, into a second queue that Update empties
 * on the main thread. An event with an unknown key, or one that fails, gives no result, so its
 * callback is never called. OnDestroy stops the worker once the event it is running, if any, has
 * finished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace LuaFramework {
    /// <summary>
    /// Key chooses the job, and evParams are its arguments in order.
    /// </summary>
    public class ThreadEvent {
        public string Key;
        public List<object> evParams = new List<object>();
    }

    /// <summary>
    /// The result handed to the callback: the job's name and its value.
    /// </summary>
    public class NotiData {
        public string evName;
        public object evParam;

        public NotiData(string name, object param) {
            evName = name;
            evParam = param;
        }
    }

    /// <summary>
    /// Runs events on a background thread ("UpdateDownload": url, local file); each finished event's
    /// callback runs on the main thread, in Update.
    /// </summary>
    public class ThreadManager : Manager {
        /// <summary>
        /// Shared by all instances; a download that takes longer than 60 seconds fails and is
        /// logged.
        /// </summary>
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        private Thread thread;
        private readonly object m_lockObj = new object();
        private readonly Queue<KeyValuePair<ThreadEvent, Action<NotiData>>> events = new Queue<KeyValuePair<ThreadEvent, Action<NotiData>>>();
        private readonly Queue<KeyValuePair<Action<NotiData>, NotiData>> finished = new Queue<KeyValuePair<Action<NotiData>, NotiData>>();
        /// <summary>
        /// volatile lets the worker see the false written by OnDestroy on the main thread.
        /// </summary>
        private volatile bool running = true;

        void Awake() {
            thread = new Thread(OnUpdate) { IsBackground = true, Name = "ThreadManager" };
            thread.Start();
        }

        public void AddEvent(ThreadEvent ev, Action<NotiData> func) {
            lock (m_lockObj) {
                events.Enqueue(new KeyValuePair<ThreadEvent, Action<NotiData>>(ev, func));
                // Wakes the worker if it is waiting for an event.
                Monitor.Pulse(m_lockObj);
            }
        }

        void OnUpdate() {
            while (running) {
                KeyValuePair<ThreadEvent, Action<NotiData>> item;
                lock (m_lockObj) {
                    while (events.Count == 0 && running) Monitor.Wait(m_lockObj);
                    // Stops even when events are still queued; those events are never run.
                    if (!running) return;
                    item = events.Dequeue();
                }
                NotiData result = null;
                try {
                    switch (item.Key.Key) {
                        case "UpdateDownload":
                            result = OnDownloadFile(item.Key.evParams);
                            break;
                    }
                } catch (Exception e) {
                    Debug.LogError(item.Key.Key + " failed: " + e.Message);
                }
                if (result != null && item.Value != null) {
                    // finished has its own lock, so Update never waits on m_lockObj.
                    lock (finished) finished.Enqueue(new KeyValuePair<Action<NotiData>, NotiData>(item.Value, result));
                }
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        NotiData OnDownloadFile(List<object> evParams) {
            string url = evParams[0].ToString();
            string file = evParams[1].ToString();
            // Blocks the worker until the whole file has been received.
            byte[] data = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
            string dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            // Overwrites any file already at that path.
            File.WriteAllBytes(file, data);
            return new NotiData("UpdateDownload", file);
        }

        void Update() {
            while (true) {
                KeyValuePair<Action<NotiData>, NotiData> done;
                lock (finished) {
                    if (finished.Count == 0) return;
                    done = finished.Dequeue();
                }
                // The callback runs outside the lock, and Update keeps going until the queue is
                // empty, so every result finished before this frame is delivered in it.
                done.Key(done.Value);
            }
        }

        void OnDestroy() {
            running = false;
            // The pulse wakes a waiting worker so it can see running is false and return.
            lock (m_lockObj) Monitor.Pulse(m_lockObj);
        }
    }
}
