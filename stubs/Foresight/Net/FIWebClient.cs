// Stand-in for the maker's framework (Foresight.Net), which cannot be had here; written from its
// callers in src/: a channel carries bytes, and FIWebClient posts them over HTTP.
using System;
using System.Net.Http;

namespace Foresight.Net
{
    public interface INetChannel
    {
        byte[] Invoke(byte[] buffer);
    }

    public class FIWebClient
    {
        public FIWebClient(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// POSTs the bytes to Url and returns the reply body; a failed request or status throws.
        /// </summary>
        public byte[] PostDataToServer(byte[] data)
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(Timeout) })
            using (HttpResponseMessage response = client.PostAsync(Url, new ByteArrayContent(data ?? new byte[0])).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
        }
    }
}
