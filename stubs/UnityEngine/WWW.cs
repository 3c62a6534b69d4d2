// Stand-in for UnityEngine's WWW and WWWForm: a real HTTP GET or form POST (or a file:// read), finished before the constructor returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            try
            {
                if (url.StartsWith("file://")) { bytes = File.ReadAllBytes(new Uri(url).LocalPath); return; }
                if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("Cannot resolve destination host");
                HttpResponseMessage response = form == null ? client.GetAsync(url).Result
                    : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = (e is AggregateException a ? a.InnerException : e).Message;
            }
        }

        /// <summary>
        /// Only reads width and height from a PNG header and holds no pixels. Unity decodes the
        /// image data into the texture.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                byte[] b = bytes;
                bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
                return png ? new Texture2D(Int(b, 16), Int(b, 20)) : new Texture2D(8, 8);
            }
        }

        static int Int(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
    }
}
