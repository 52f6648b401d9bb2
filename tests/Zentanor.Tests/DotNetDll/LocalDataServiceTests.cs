using System;
using System.IO;
using Xunit;
using ZENTANOR.DotNetDll.DataService;

namespace Zentanor.Tests.DotNetDll
{
    /// <summary>The local file service that the family library uploads its files through.</summary>
    public class LocalDataServiceTests
    {
        [Fact]
        public void AFileOfSeveralChunksUploadedOverAnExistingNameIsSavedWholeUnderTheNewName()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zentanor-upload-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string target = Path.Combine(folder, "KL1.rfa");
            File.WriteAllText(target, "已有的族文件");
            byte[] data = new byte[LocalDataService.MAXFILESIZE + 1000];
            for (int i = 0; i < data.Length; i++) data[i] = (byte)(i % 251);
            string client = Path.Combine(folder, "client.rfa");
            File.WriteAllBytes(client, data);

            string saved = new LocalDataService().UploadFileHelper(client, target, true);

            Assert.Equal("已有的族文件", File.ReadAllText(target));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "KL11.rfa")));
            Assert.Equal("KL11.rfa", saved);
            foreach (string file in Directory.GetFiles(folder)) File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(folder, true);
        }
    }
}
