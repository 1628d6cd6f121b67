// Stand-in for the Unity engine: WWW, a download (GET) or upload (POST) of bytes.
// http(s) URLs go through System.Net.Http in the background; file:// URLs and plain paths are read at once.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient Client = new HttpClient();
        internal static int inFlight;
        internal static int completions;

        private volatile bool _done;
        private byte[] _bytes;
        private string _error;

        public WWW(string url) : this(url, null)
        {
        }

        // With postData: a POST of those bytes; without (null): a GET.
        public WWW(string url, byte[] postData)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Interlocked.Increment(ref inFlight);
                Task.Run(() => FetchAsync(url, postData));
            }
            else if (url.Contains("://") && !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                Finish(new byte[0], "Unsupported URL: " + url);
            }
            else
            {
                string path = url.Contains("://") ? new Uri(url).LocalPath : url;
                try
                {
                    Finish(File.ReadAllBytes(path), null);
                }
                catch (Exception e)
                {
                    Finish(new byte[0], "Couldn't open file " + path + ": " + e.Message);
                }
            }
        }

        public bool isDone
        {
            get { return _done; }
        }

        // Null while running and when it went well; otherwise why it failed (an HTTP status that is
        // not success gives "404 Not Found" and the like).
        public string error
        {
            get { return _done ? _error : null; }
        }

        public byte[] bytes
        {
            get { return _done ? _bytes : null; }
        }

        public string text
        {
            get { return _done ? Decode(_bytes) : null; }
        }

        internal static string Decode(byte[] data)
        {
            string s = Encoding.UTF8.GetString(data);
            return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
        }

        private async Task FetchAsync(string url, byte[] postData)
        {
            byte[] body = null;
            string error = null;
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
                {
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    }
                    using (HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false))
                    {
                        body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        if (!response.IsSuccessStatusCode)
                        {
                            // Unlike Unity's WWW, the error text here is only the numeric status
                            // and the reason phrase; the body is still kept in bytes.
                            error = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            Finish(body ?? new byte[0], error);
            Interlocked.Decrement(ref inFlight);
            Interlocked.Increment(ref completions);
        }

        private void Finish(byte[] data, string error)
        {
            _bytes = data;
            _error = error;
            _done = true;
        }
    }
}
