// Stand-in for the Unity engine (UnityEngine): WWW, a real HTTP GET made at once and synchronously.
using System;
using System.Net.Http;

namespace UnityEngine
{
    /// <summary>
    /// Downloads url in the constructor (3 s timeout), so it is done when constructed. On any
    /// failure error holds the message and text is empty.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };

        public WWW(string url)
        {
            text = "";
            try
            {
                using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
                {
                    if (response.IsSuccessStatusCode)
                    {
                        text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    }
                    else
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                text = "";
                error = string.IsNullOrEmpty(e.Message) ? e.GetType().Name : e.Message;
            }
        }

        public string text { get; private set; }

        public string error { get; private set; }

        public bool isDone
        {
            get { return true; }
        }

        public float progress
        {
            get { return 1f; }
        }
    }
}
