// Stand-in for Unity's WWW and WWWForm: real HTTP (a POST of the form's fields, else a GET), and
// file:// reads. The game's hosts are not reachable from here: when WWW.redirectBase is set, every
// http(s) request goes to that base address on this machine, keeping its path and query.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        /// <summary>The setting that points every http(s) request at this machine, e.g. "http://127.0.0.1:5000".</summary>
        public static string redirectBase = Environment.GetEnvironmentVariable("WWW_REDIRECT_BASE");

        readonly Task<string> request;
        readonly int startFrame;
        public string url { get; }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            startFrame = Engine.frameCount;
            request = Task.Run(() => Load(url, form));
        }

        /// <summary>Never done in the frame that made the request, as in Unity.</summary>
        public bool isDone => Engine.frameCount > startFrame && request.IsCompleted;

        public string error => isDone && request.IsFaulted ? request.Exception.GetBaseException().Message : null;

        public string text => isDone && !request.IsFaulted ? request.Result : "";

        public void Dispose() { }

        static async Task<string> Load(string url, WWWForm form)
        {
            var uri = new Uri(url);
            if (uri.IsFile) return File.ReadAllText(uri.LocalPath);
            if (!string.IsNullOrEmpty(redirectBase)) uri = new Uri(redirectBase.TrimEnd('/') + uri.PathAndQuery);
            HttpResponseMessage response = form == null
                ? await client.GetAsync(uri)
                : await client.PostAsync(uri, new FormUrlEncodedContent(form.fields));
            if (!response.IsSuccessStatusCode) throw new Exception((int)response.StatusCode + " " + response.ReasonPhrase);
            return await response.Content.ReadAsStringAsync();
        }
    }
}
