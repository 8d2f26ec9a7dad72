/*
 * Sends one message per call on a shared client and takes the reply on a thread-pool continuation.
 * Success and failure both end as a reading ByteBuffer passed to RealtimePvpManager.AddEvent.
 */
using UnityEngine;
using System;
using System.Net.Http;

namespace LuaFramework {
    /// <summary>
    /// Posts messages to AppConst.HttpUrl; the reply ([short id][body]) becomes a RealtimePvpManager
    /// event, as a socket message does; a failure becomes the Exception event.
    /// </summary>
    public class HttpClient {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public void SendMessage(ByteBuffer buffer) {
            byte[] message = buffer.ToBytes();
            // The caller's buffer is closed here and cannot be reused.
            buffer.Close();
            client.PostAsync(AppConst.HttpUrl, new ByteArrayContent(message)).ContinueWith(async t => {
                try {
                    // Result throws an AggregateException if the post failed or timed out; the
                    // catch below handles it.
                    HttpResponseMessage response = t.Result;
                    response.EnsureSuccessStatusCode();
                    ByteBuffer reply = new ByteBuffer(await response.Content.ReadAsByteArrayAsync());
                    // The first short is the id; the buffer goes on positioned just after it.
                    RealtimePvpManager.AddEvent(reply.ReadShort(), reply);
                } catch (Exception e) {
                    Exception error = e is AggregateException ? e.GetBaseException() : e;
                    Debug.Log("PostMessage failed: " + error.Message);
                    ByteBuffer body = new ByteBuffer();
                    // The error text is written and then rewrapped for reading, so a listener
                    // reads it with ReadString.
                    body.WriteString(error.Message);
                    RealtimePvpManager.AddEvent(Protocal.Exception, new ByteBuffer(body.ToBytes()));
                }
            });
        }
    }
}
