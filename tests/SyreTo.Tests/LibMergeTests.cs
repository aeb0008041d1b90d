using System.IO;
using System.IO.Compression;
using System.Reflection;
using SyreToClientService;
using Xunit;

namespace SyreTo.Tests
{
    public class LibMergeTests
    {
        [Fact]
        public void ConvertFileCompressesToCompressedAndBack()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var bytes = new byte[5000];
            new System.Random(1).NextBytes(bytes);
            File.WriteAllBytes(file, bytes);

            Compress.Compressor.ConvertFile(file, CompressionMode.Compress);
            File.Delete(file);
            Compress.Compressor.ConvertFile(file + ".compressed", CompressionMode.Decompress);

            Assert.Equal(bytes, File.ReadAllBytes(file));
        }

        [Fact]
        public void GetAssemblyByNameGivesTheEmbeddedRalleTra()
        {
            var data = SyreToClientServiceHost.GetAssemblyByName("SyreToClientService.lib_merge.RalleTra.dll.compressed");

            Assert.NotNull(Assembly.Load(data).GetType("RalleTra.Dialer"));
        }
    }
}
