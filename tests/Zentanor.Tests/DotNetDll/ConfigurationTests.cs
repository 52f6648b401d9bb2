using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;
using ZENTANOR.DotNetDll.Configration;

namespace Zentanor.Tests.DotNetDll
{
    /// <summary>The settings file the forms and commands keep their values in.</summary>
    public class ConfigurationTests
    {
        [Theory]
        [InlineData(ConfigFileFormats.Binary)]
        [InlineData(ConfigFileFormats.Xml)]
        public void SavedValuesAreReadBackFromTheFile(ConfigFileFormats format)
        {
            string file = Path.Combine(Path.GetTempPath(), "zentanor-config-" + Guid.NewGuid().ToString("N"), "settings.cfg");
            var config = new ConfigFile(format, file);
            config.Add("LetterHeight", "3.5");
            config["FontType"] = "宋体";

            // Saves run on the thread pool; the file holds both values once the last one is done.
            ConfigFile reread = null;
            for (int i = 0; i < 100 && (reread == null || reread.Items.Count < 2); i++)
            {
                Thread.Sleep(50);
                reread = new ConfigFile(format, file);
            }
            Assert.Equal("3.5", reread["LetterHeight"]);
            Assert.Equal("宋体", reread.GetObjectT<string>("FontType"));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void BinaryFileKeepsTheTypeOfAStoredDictionary()
        {
            string file = Path.Combine(Path.GetTempPath(), "zentanor-config-" + Guid.NewGuid().ToString("N") + ".cfg");
            var numbers = new Dictionary<string, string> { { "M", "M-01" }, { "C", "C-07" } };
            new ConfigFile(file).Add("SerialNumbers", numbers);

            Dictionary<string, string> back = null;
            for (int i = 0; i < 100 && back == null; i++)
            {
                Thread.Sleep(50);
                back = new ConfigFile(file).GetObjectT<Dictionary<string, string>>("SerialNumbers");
            }
            Assert.Equal(numbers, back);
            File.Delete(file);
        }
    }
}
