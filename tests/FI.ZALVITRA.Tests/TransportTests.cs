/*
 * Checks that CompressHelper round-trips data and that its output is raw deflate. It also checks
 * how CompressHelper handles null and empty input.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

namespace FI.ZALVITRA.Tests
{
    public class TransportTests
    {
        [Fact]
        public void CompressHelperWritesRawDeflateThatReadsBack()
        {
            // 200 copies of a 26-byte ASCII fragment give 5200 highly repetitive bytes, so
            // compression must shrink them.
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("<root><IID>w1</IID></root>", 200)));
            byte[] packed = CompressHelper.Compress(data);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, CompressHelper.Decompress(packed));

            using (var plain = new MemoryStream())
            {
                // Inflating with the framework's DeflateStream instead of Decompress proves the
                // output has no extra header or framing.
                using (var inflate = new DeflateStream(new MemoryStream(packed), CompressionMode.Decompress))
                    inflate.CopyTo(plain);
                Assert.Equal(data, plain.ToArray());
            }

            // Null maps to null and empty maps to empty rather than throwing.
            Assert.Null(CompressHelper.Compress(null));
            Assert.Null(CompressHelper.Decompress(null));
            Assert.Empty(CompressHelper.Compress(new byte[0]));
            Assert.Empty(CompressHelper.Decompress(new byte[0]));
        }
    }
}
