// Stand-in for the Unity engine: web requests as real HTTP GETs and form POSTs, done off the loop.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }

        public string text { get { return data == null ? null : Encoding.UTF8.GetString(data); } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest request;
        internal int sentFrame;

        /// <summary>Done on a frame after the one that sent it, once the reply is in.</summary>
        public override bool isDone { get { return request.task.IsCompleted && Engine.frameCount > sentFrame; } }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly string url;
        Dictionary<string, string> form;
        internal Task task;

        UnityWebRequest(string url)
        {
            this.url = url;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        /// <summary>Posts the fields URL-encoded in the body.</summary>
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            return new UnityWebRequest(uri) { form = formFields };
        }

        public bool isNetworkError { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            task = Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage reply = await (form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form))))
                    {
                        // Any reply, 404 or 500 included, leaves isNetworkError false and error
                        // null here, unlike Unity, which also sets error for HTTP error codes.
                        responseCode = (long)reply.StatusCode;
                        downloadHandler.data = await reply.Content.ReadAsByteArrayAsync();
                    }
                }
                catch (Exception e)
                {
                    isNetworkError = true;
                    error = e.Message;
                }
            });
            return new UnityWebRequestAsyncOperation { request = this, sentFrame = Engine.frameCount };
        }

        /// <summary>
        /// Empty here: the task runs on and nothing is freed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
