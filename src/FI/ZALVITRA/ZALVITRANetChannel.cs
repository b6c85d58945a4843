/*
 * Sends each request as raw Deflate data: ZALVITRANetChannel compresses the outgoing buffer, posts
 * it to Url with FIWebClient and decompresses the reply. CompressHelper returns null or empty
 * input unchanged, so an empty request is posted as is and an empty or null reply is passed back
 * as is.
 */
using System.Linq;
using Foresight.ServiceModel;
using Foresight.Net;

namespace FI.ZALVITRA
{
    public static class CompressHelper
    {
        public static byte[] Compress(byte[] data)
        {
            if (data == null || data.Length == 0)
                return data;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // leaveOpen is true so that disposing the DeflateStream, which writes the final
                // compressed block, does not close ms; ToArray runs only after that dispose.
                using (System.IO.Compression.DeflateStream stream = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Compress, true))
                {
                    stream.Write(data, 0, data.Length);
                    stream.Flush();
                }
                return ms.ToArray();
            }
        }
        public static byte[] Decompress(byte[] data)
        {
            if (data == null || data.Length == 0)
                return data;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                ms.Write(data, 0, data.Length);
                ms.Position = 0;
                // Raw Deflate without a zlib or gzip header; input that is not valid Deflate data
                // makes Read throw InvalidDataException.
                using (System.IO.Compression.DeflateStream stream = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Decompress, true))
                {
                    using (System.IO.MemoryStream output = new System.IO.MemoryStream())
                    {
                        byte[] buffer = new byte[1024];
                        int count = 0;
                        // Reads in 1024-byte chunks until Read returns 0, because a single Read
                        // may return fewer bytes than remain.
                        do
                        {
                            count = stream.Read(buffer, 0, buffer.Length);
                            if (count != 0)
                            {
                                output.Write(buffer, 0, count);
                            }
                        } while (count != 0);
                        return output.ToArray();
                    }
                }
            }
        }
        
    }
    public class ZALVITRANetChannel : INetChannel
    {
        public ZALVITRANetChannel(string url)
        {
            this.Url = url;
            // Built-in default; GetNetChannel in ZALVITRAHttpClientBase overwrites it with the
            // client's Timeout.
            this.Timeout = 20;
        }
#region INetChannel Members

        public string Url { get; set; }
        public int Timeout { get; set; }
        public byte[] Invoke(byte[] buffer)
        {          
            byte[] compressed = CompressHelper.Compress(buffer);
            FIWebClient client = new FIWebClient(Url);
            client.Timeout = this.Timeout;
            return CompressHelper.Decompress(client.PostDataToServer(compressed));
        }

        #endregion
    }
}
