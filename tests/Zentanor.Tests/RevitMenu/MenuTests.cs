using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.Revit.UI;
using RevitHost;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.RUtility;
using ZENTANOR.RevitMenu.Configuration;
using ZENTANOR.XTCenter.Business;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitMenu
{
    /// <summary>
    /// The add-in start: the launcher's manifest names MenuApp, the host stand-in starts it, and it
    /// builds the ribbon from the embedded menu for the saved module list. The tests write the
    /// product list beside ZENTANOR.DotNetDll.dll (restored afterwards).
    /// </summary>
    public class MenuTests : IDisposable
    {
        private const string ProductId = "EABBE53F-04A0-4D10-905F-FE4DB67E1F3C";
        private static readonly string DllFolder = Path.GetDirectoryName(typeof(ConfigSupport).Assembly.Location);
        private static readonly string ProductsFile = Path.Combine(DllFolder, "RevitProducts.xml");
        private readonly string m_OriginalProducts = File.Exists(ProductsFile) ? File.ReadAllText(ProductsFile) : null;
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "MenuTests." + Guid.NewGuid().ToString("N")) + "/";

        public void Dispose()
        {
            // The menu's start shows the view tool bar and ties it to the host's events; later tests run on other sessions.
            ZENTANOR.RevitBaseDll.WinForms.ViewToolControler.Stop();
            if (m_OriginalProducts != null) File.WriteAllText(ProductsFile, m_OriginalProducts);
            if (Directory.Exists(m_Folder)) Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// As the launcher starts the host: the module list saved, with whether the add-in starts
        /// with the host next time, and the manifest written; then the host stand-in starts the
        /// add-in it names.
        /// </summary>
        private Host StartHost(bool keep)
        {
            string addIns = m_Folder + "AddIns/";
            Directory.CreateDirectory(addIns);
            File.WriteAllText(ProductsFile, "<RevitProducts><RevitProduct Name=\"Revit 2014\" Product=\"Revit\" Version=\"Revit2014\" InstallLocation=\"" +
                m_Folder + "\" AllUsersAddInFolder=\"" + addIns + "\" CurrentUserAddInFolder=\"" + addIns + "\" /></RevitProducts>");
            RevitProduct product = RevitProductUtility.GetAllInstalledRevitProducts().Single();
            ConfigSupport.Default["StartConfig0523"] = new Dictionary<string, object> { { "ZentanorPro", "Default" }, { "RevitVer", 0 }, { "Revit", keep } };
            // The host program is not in the product's folder: the code's own message shows after the manifest is written.
            HostRun.Answering(f => false, () => RevitStartHelper.StartRevit(product, new List<string> { ProductId }));
            Assert.True(File.Exists(addIns + "TSBIM.addin"));

            var host = new Host();
            // The add-in assemblies are not beside the menu in the tests' DLL folder: ValidateData's messages are confirmed.
            HostRun.Answering(f => false, () => host.Start(addIns));
            return host;
        }

        [Fact]
        public void TheHostStartsTheMenuOfTheLaunchersManifestAndKeepsItOnlyWhenAsked()
        {
            foreach (bool keep in new[] { true, false })
            {
                Host host = StartHost(keep);

                Dictionary<string, List<RibbonPanel>> ribbon = host.Ribbon().ToDictionary(t => t.Key, t => t.Value);
                PushButton initSetup = ribbon["ZENTANOR 通用"].Single(p => p.Name == "初始设置").GetItems().OfType<PushButton>()
                    .Single(b => b.ClassName == "ZENTANOR.RevitInitSetup.ZentanorInitSetup");
                Assert.Equal("初始化软件", initSetup.ItemText);
                Assert.EndsWith("ZENTANOR.RevitInitSetupR14.dll", initSetup.AssemblyName);
                Assert.Contains("ZENTANOR 族库", ribbon.Keys);
                Assert.Equal(keep, File.Exists(m_Folder + "AddIns/TSBIM.addin"));
            }
        }

        [Fact]
        public void AMessageFromTheManagementCentreRunsItsCommandOnTheNextIdling()
        {
            Host host = StartHost(true);
            try
            {
                // Opening a project: the command stops at the management centre's database (SQL Server, which this machine lacks).
                RevitProjectBus.sendMessageToRevit(3, m_Folder + "工程一.rvt");
                Func<bool> failed = () => host.Lines.Any(l => l.StartsWith("Idling failed: SqlException"));
                for (int i = 0; i < 100 && !failed(); i++)
                {
                    Thread.Sleep(100);
                    host.Idle();
                }
                Assert.True(failed());
            }
            finally
            {
                host.Shutdown();
            }
        }

        [Fact]
        public void OnlyLicensedButtonsOfTheRunningVersionAndTheKnownAddInReachTheRibbon()
        {
            ZentanorTabData[] tabs = MenuConfig.GetConfigTabs(DllFolder, "2014", new List<string> { "TSRFA" });
            Assert.Equal(new[] { "ZENTANOR 族库" }, tabs.Select(t => t.TabName));
            Assert.Contains("ZENTANOR.FamilyDB.UIs.ZentanorUploadFamilys", tabs[0].Panels.SelectMany(p => p.Buttons).Select(b => b.ClassName));
            Assert.All(tabs[0].Panels.SelectMany(p => p.Buttons), b => Assert.Equal("FAMILY", b.MenuTab));

            // Every button is built for 2014 only.
            Assert.Empty(MenuConfig.GetConfigTabs(DllFolder, "2013", new List<string> { "Default" }));

            var application = new UIControlledApplication(new UIApplication(new Autodesk.Revit.ApplicationServices.Application()), new AddInId(Guid.NewGuid()));
            Assert.False(MenuConfig.LoadMenus(application, Directory.GetParent(DllFolder).FullName, new List<string> { "Default" }));
            Assert.Empty(application.GetRibbonTabNames());
        }
    }
}
