using System;
using System.IO;
using System.IO.Compression;

namespace SyreToClientService
{
    public static class Compress
    {
        public static class Compressor //Для компиляции внешней dll и вшивки в проект
        {
            public static void ConvertFile(string inputFileName, CompressionMode compressionMode, string outputFileName = null)
            {
                outputFileName = outputFileName ??
                                 (compressionMode == CompressionMode.Compress
                                     ? inputFileName + ".compressed"
                                     : inputFileName.Replace(".compressed", string.Empty));

                ConvertBytesToFile(File.ReadAllBytes(inputFileName), outputFileName, compressionMode);
            }

            public static void ConvertBytesToFile(byte[] inputFileBytes, string outputFileName, CompressionMode compressionMode = CompressionMode.Decompress)
            {
                var fileOut = ConvertBytes(inputFileBytes, compressionMode);
                File.WriteAllBytes(outputFileName, fileOut);
            }

            public static byte[] ConvertBytes(byte[] inputFileBytes, CompressionMode mode = CompressionMode.Decompress)
            {
                using (var inputStream = new MemoryStream(inputFileBytes))
                {
                    using (var outputStream = new MemoryStream())
                    {
                        if (mode == CompressionMode.Compress)
                        {
                            using (var compressionStream = new GZipStream(outputStream, CompressionMode.Compress))
                            {
                                inputStream.CopyTo(compressionStream);
                            }
                        }
                        if (mode == CompressionMode.Decompress)
                        {
                            using (var decompressionStream = new GZipStream(inputStream, CompressionMode.Decompress))
                            {
                                decompressionStream.CopyTo(outputStream);
                            }
                        }
                        return outputStream.ToArray();
                    }
                }
            }
        }
    }
}
