using System;
using System.IO;
using Xunit;
using ZENTANOR.DotNetDll;

namespace Zentanor.Tests.DotNetDll
{
    public class CompressionTests
    {
        [Fact]
        public void CompressedTextComesBackUnchanged()
        {
            string text = string.Concat(System.Linq.Enumerable.Repeat("梁 KL1(2) 300x600; ", 200));
            string packed = CompressHelper.CompressString(text);
            Assert.True(packed.Length < text.Length);
            Assert.Equal(text, CompressHelper.DeCompressString(packed));
        }

        [Fact]
        public void ZippedFilesUnpackUnderTheirEntryNames()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zentanor-zip-" + Guid.NewGuid().ToString("N"));
            string target = Path.Combine(folder, "out");
            Directory.CreateDirectory(target);
            string first = Path.Combine(folder, "tmp1.txt");
            string second = Path.Combine(folder, "tmp2.bin");
            File.WriteAllText(first, "轴网 A-1");
            File.WriteAllBytes(second, new byte[] { 0, 1, 2, 255 });
            string zip = Path.Combine(folder, "pack.zip");

            CompressHelper.CompressFiles(new[] { first, second }, new[] { "grid.txt", null }, zip, false);
            CompressHelper.DeCompressFiles(zip, target);

            Assert.Equal("轴网 A-1", File.ReadAllText(Path.Combine(target, "grid.txt")));
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(target, "tmp2.bin")));
            Directory.Delete(folder, true);
        }
    }
}
