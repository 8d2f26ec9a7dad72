// Stand-in for Unity's WWW: a real HTTP GET (or POST, with a body) on a background task; file://
// URLs read the local file. isDone, progress, error (null on success), text and bytes as in Unity.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly Task task;
        byte[] data;
        string failure;

        public string url { get; private set; }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            task = Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://", StringComparison.Ordinal))
                    {
                        data = File.ReadAllBytes(url.Substring("file://".Length));
                        return;
                    }
                    using HttpResponseMessage response = postData == null
                        ? await client.GetAsync(url)
                        : await client.PostAsync(url, new ByteArrayContent(postData));
                    if (!response.IsSuccessStatusCode)
                    {
                        failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                        return;
                    }
                    data = await response.Content.ReadAsByteArrayAsync();
                }
                catch (Exception e)
                {
                    failure = e.InnerException != null ? e.InnerException.Message : e.Message;
                }
            });
        }

        public bool isDone { get { return task.IsCompleted; } }
        /// <summary>
        /// Progress here is only 0 or 1, whereas Unity's WWW reports fractional download progress.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public void Dispose() { }
    }
}
