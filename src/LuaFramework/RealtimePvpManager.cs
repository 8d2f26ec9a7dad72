/*
 * Bridges a realtime socket connection and Lua. Socket and HTTP clients are created on first use,
 * and lifecycle calls forward to Lua functions of RealtimePvpMgr. Messages passed to the static
 * AddEvent, possibly from other threads, are queued and then drained on the main thread in Update
 * as "DispatchMessage" commands.
 */
using UnityEngine;
using System;
using System.Collections;
using LuaInterface;
using System.Collections.Generic;

namespace LuaFramework {
    public class RealtimePvpManager : Manager {
        private RealtimeSocketClient socket; //Socket消息管理器
        private HttpClient http; //Http消息管理器

        /// <summary>
        /// Created on first access, so Awake's Init is what builds and registers the socket client.
        /// </summary>
        private RealtimeSocketClient SocketClient {
            get {
                if (socket == null) socket = new RealtimeSocketClient();
                return socket;
            }
        }

        private HttpClient HttpClient {
            get {
                if (http == null) http = new HttpClient();
                return http;
            }
        }

        void Awake() {
            Init();
        }

        void Init() {
            SocketClient.OnRegister();
        }



        /// <summary>
        /// 初始化
        /// </summary>
        public void OnInit() {
            CallMethod("Start");
        }

        /// <summary>
        /// 卸载网络监听
        /// </summary>
        public void Unload() {
            CallMethod("Unload");
        }

        /// <summary>
        /// 执行Lua方法
        /// </summary>
        public object[] CallMethod(string func, params object[] args) {
            return Util.CallMethod("RealtimePvpMgr", func, args);
        }

        /// <summary>
        /// Static and shared by every instance; enqueue and dequeue both lock on the queue itself.
        /// </summary>
        static Queue<KeyValuePair<int, ByteBuffer>> sEvents = new Queue<KeyValuePair<int, ByteBuffer>>();

        /// <summary>
        /// 交给Command，这里不想关心发给谁。
        /// </summary>
        public static void AddEvent(int _event, ByteBuffer data) {
            lock (sEvents) sEvents.Enqueue(new KeyValuePair<int, ByteBuffer>(_event, data));
        }

        void Update() {
            if (sEvents.Count > 0) {
                // Drains every queued event within one frame, dispatching them in the order they
                // were queued.
                while (sEvents.Count > 0) {
                    KeyValuePair<int, ByteBuffer> _event;
                    lock (sEvents) _event = sEvents.Dequeue();
                    facade.SendMessageCommand("DispatchMessage", _event);
                }
            }
        }

        /// <summary>
        /// 发送链接请求
        /// </summary>
        public void SendConnect() {
            SocketClient.SendConnect();
        }

        public void CloseConnect() {
            SocketClient.Close();
        }

        /// <summary>
        /// 发送Socket消息
        /// </summary>
        public void SendMessage(ByteBuffer buffer) {
            SocketClient.SendMessage(buffer);
        }

        /// <summary>
        /// 发送HTTP消息
        /// </summary>
        public void PostMessage(ByteBuffer buffer) {
            HttpClient.SendMessage(buffer);
        }

        public string GetTime() {
            DateTime dt = DateTime.Now;
            // Milliseconds are not zero-padded, so 5 ms appends "5" and 123 ms appends "123", and
            // the total length varies.
            return dt.ToString("yyyyMMddHHmmss") + dt.Millisecond;
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        void OnDestroy() {
            // Calls the Lua "OnDestory" function, spelled as it stands, before the socket client
            // is removed.
            CallMethod("OnDestory");
            SocketClient.OnRemove();
            Debug.Log("~RealtimePvpMgr was destroy");
        }
    }
}
