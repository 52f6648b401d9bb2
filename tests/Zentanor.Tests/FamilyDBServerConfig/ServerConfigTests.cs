using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.FamilyDB.ServerConfig;
using ZENTANOR.FamilyDB.ServerConfig.Business;
using Xunit;

namespace Zentanor.Tests.FamilyDBServerConfig
{
    /// <summary>
    /// The settings file lies in the working directory. It is written the way the save button
    /// writes it, pointing at a server on this machine that isn't there, and the form is opened on
    /// it once (its load tries that server until the client's 15 s timeout).
    /// </summary>
    public class SavedServerConfigFixture : IDisposable
    {
        public const string SavedConnectString = "Server=localhost,1;DataBase=ZENTANOR_FamilyManage;Uid=sa;Pwd=secret";
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string runDir = Path.Combine(Path.GetTempPath(), "ServerConfigTests." + Process.GetCurrentProcess().Id);

        public ServerConfig Form { get; private set; }

        public SavedServerConfigFixture()
        {
            Directory.CreateDirectory(runDir);
            Environment.CurrentDirectory = runDir;
            using (ConfigFile configFile = new ConfigFile(ServerConfigrations.ConfigFileName))
            {
                configFile.Items["ConnectString"] = SavedConnectString;
            }
            // The file is written on the thread pool after Dispose. It is not read before it is
            // there: every ConfigFile queues a save of what it read when it is disposed, so an
            // early read would write the empty store back over it.
            for (int i = 0; i < 600 && !(File.Exists(ServerConfigrations.ConfigFileName) && new FileInfo(ServerConfigrations.ConfigFileName).Length > 0); i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(500);
            Form = new ServerConfig();
            Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Dispose();
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(runDir, true);
        }
    }

    public class ServerConfigTests : IClassFixture<SavedServerConfigFixture>
    {
        private readonly ServerConfig form;

        public ServerConfigTests(SavedServerConfigFixture fixture)
        {
            form = fixture.Form;
        }

        private string Text(string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        [Fact]
        public void SavedConnectionIsLoadedIntoTheForm()
        {
            Assert.Equal(SavedServerConfigFixture.SavedConnectString, ServerConfigrations.CurrentConnectString);
            Assert.Equal("localhost,1", Text("drpListServer"));
            Assert.Equal("ZENTANOR_FamilyManage", Text("drpListDbs"));
            Assert.Equal("sa", Text("txtUsrName"));
            Assert.Equal("secret", Text("txtPwd"));
        }

        /// <summary>
        /// The connection button builds its connection from the form's fields and shows its
        /// failure message (a modal box) when TestConnected gives false; that is checked here.
        /// </summary>
        [Fact]
        public void ConnectionTestFailsWithNoServer()
        {
            string connectString = (string)typeof(ServerConfig).GetProperty("CurrentConnectString", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(SavedServerConfigFixture.SavedConnectString, connectString);
            using (ServerConfigBus bus = new ServerConfigBus(connectString))
            {
                Assert.False(bus.DataAccess.TestConnected());
            }
        }
    }
}
