// Stand-in for Unity's UnityEngine.Networking web requests: real HTTP through HttpClient on a background task.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Sends the request through one shared HttpClient on a thread-pool task, which marks the
    /// operation done off the main thread, unlike Unity.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbPOST = "POST";

        static readonly HttpClient client = new HttpClient();
        private readonly string url, method;
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isError { get; private set; }

        public void SetRequestHeader(string name, string value) => headers.Add(new KeyValuePair<string, string>(name, value));

        /// <summary>Starts the request; the operation is done when the answer arrived or the request failed.</summary>
        public AsyncOperation Send()
        {
            var op = new AsyncOperation();
            var request = new HttpRequestMessage(new HttpMethod(method), url);
            if (uploadHandler != null) request.Content = new ByteArrayContent(uploadHandler.data);
            foreach (KeyValuePair<string, string> h in headers)
                if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                {
                    request.Content.Headers.Remove(h.Key);
                    request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            Task.Run(async () =>
            {
                try
                {
                    using HttpResponseMessage response = await client.SendAsync(request);
                    byte[] body = await response.Content.ReadAsByteArrayAsync();
                    if (downloadHandler != null) downloadHandler.data = body;
                    // Any non-success HTTP status sets isError here; Unity's isError covers only
                    // system errors such as failed connections.
                    isError = !response.IsSuccessStatusCode;
                }
                catch (Exception)
                {
                    isError = true;
                }
                op.isDone = true;
            });
            return op;
        }

        public void Dispose() { }
    }

    public class DownloadHandler
    {
        internal byte[] data;
        public string text => data == null ? null : System.Text.Encoding.UTF8.GetString(data);
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        internal byte[] data;
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}
