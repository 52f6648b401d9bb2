using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.Revit;
using Xunit;

namespace Zentanor.Tests.Revit
{
    /// <summary>
    /// The launcher's job: FlashScreen opens SelectVersion, which lists the products of the
    /// product list beside ZENTANOR.DotNetDll.dll and saves the start configuration; on OK the
    /// manifest is written. The tests write that product list (restored afterwards), and a timer
    /// answers the dialogs as a user would.
    /// </summary>
    public class LauncherTests : IDisposable
    {
        private static readonly string DllFolder = Path.GetDirectoryName(typeof(ConfigSupport).Assembly.Location);
        private static readonly string ProductsFile = Path.Combine(DllFolder, "RevitProducts.xml");
        private readonly string m_OriginalProducts = File.Exists(ProductsFile) ? File.ReadAllText(ProductsFile) : null;
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "LauncherTests." + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (m_OriginalProducts != null) File.WriteAllText(ProductsFile, m_OriginalProducts);
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// One product per version, installed in a folder of its own under the test folder.
        /// </summary>
        private void WriteProducts(params string[] versions)
        {
            string products = "";
            for (int i = 0; i < versions.Length; i++)
            {
                string install = Path.Combine(m_Folder, versions[i]) + "/";
                Directory.CreateDirectory(install + "AddIns");
                products += "<RevitProduct Name=\"" + versions[i] + "\" Product=\"Structure\" Version=\"" + versions[i] + "\" DataOrder=\"" + i +
                    "\" InstallLocation=\"" + install + "\" AllUsersAddInFolder=\"" + install + "AddIns/\" CurrentUserAddInFolder=\"" + install + "AddIns/\" />";
            }
            File.WriteAllText(ProductsFile, "<RevitProducts>" + products + "</RevitProducts>");
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static SelectVersion Open()
        {
            SelectVersion form = new SelectVersion();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ConfirmingWritesTheManifestOfTheMenuForTheChosenProduct()
        {
            WriteProducts("Revit2014");
            // A message box still closing may be seen by the next tick too: each is counted once.
            HashSet<Form> messages = new HashSet<Form>();
            List<Form> others = Application.OpenForms.Cast<Form>().ToList();
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 200 };
            user.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Except(others).ToList())
                {
                    if (open is SelectVersion)
                    {
                        Find<Button>(open, "btnConfirm").PerformClick();
                    }
                    else if (!(open is FlashScreen))
                    {
                        // The message box: with no host program in the product's folder the
                        // code's own message shows.
                        messages.Add(open);
                        open.Close();
                    }
                }
            };
            user.Start();
            FlashScreen flash = new FlashScreen();
            flash.Show();
            for (int i = 0; i < 100 && !flash.IsDisposed; i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            user.Stop();

            Assert.True(flash.IsDisposed);
            string manifest = File.ReadAllText(Path.Combine(m_Folder, "Revit2014", "AddIns", "TSBIM.addin"));
            Assert.Contains("<Assembly>" + Path.Combine(Directory.GetParent(DllFolder).FullName, "DLL", "Zentanor.RevitMenuR14.dll") + "</Assembly>", manifest);
            Assert.Contains("<AddInId>EABBE53F-04A0-4D10-905F-FE4DB67E1F3C</AddInId>", manifest);
            Assert.Contains("<FullClassName>ZENTANOR.RevitMenu.MenuApp</FullClassName>", manifest);
            Assert.Equal(1, messages.Count);
        }

        [Fact]
        public void SavedConfigurationIsReadBackByTheNextStartAndTheMenu()
        {
            WriteProducts("Revit2013", "Revit2014");
            SelectVersion form = Open();
            Find<CheckedListBox>(form, "clbZentanorPro").SetItemChecked(0, false);
            Find<CheckBox>(form, "chkRevit").Checked = true;
            Find<ComboBox>(form, "cmbRevit").SelectedIndex = 1;
            Find<Button>(form, "btnConfirm").PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("Revit2014", form.StartRevit.Name);

            // The file that the next start and MenuApp.OnStartup read, with the keys they read.
            Dictionary<string, object> saved = null;
            for (int i = 0; i < 100 && (saved == null || !saved.ContainsKey("Revit") || !(bool)saved["Revit"] || !Equals(saved["RevitVer"], 1)); i++)
            {
                Thread.Sleep(50);
                saved = new ConfigFile(Path.Combine(DllFolder, "ZENTANORRevitConfig.dll")).GetObjectT<Dictionary<string, object>>("StartConfig0523");
            }
            Assert.Equal("", saved["ZentanorPro"]);
            Assert.True((bool)saved["Revit"]);
            Assert.Equal(1, saved["RevitVer"]);

            form = Open();
            Assert.False(Find<CheckedListBox>(form, "clbZentanorPro").GetItemChecked(0));
            Assert.True(Find<CheckBox>(form, "chkRevit").Checked);
            Assert.Equal(1, Find<ComboBox>(form, "cmbRevit").SelectedIndex);

            // With no product selected, confirming saves nothing and leaves the dialog open.
            Find<ComboBox>(form, "cmbRevit").SelectedIndex = -1;
            Find<CheckBox>(form, "chkRevit").Checked = false;
            Find<Button>(form, "btnConfirm").PerformClick();
            Assert.True(form.Visible);
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.True((bool)((Dictionary<string, object>)ConfigSupport.Default["StartConfig0523"])["Revit"]);
            form.Close();
        }

        [Fact]
        public void WithAMenuBesideTheProgramOnlyProductsOfItsVersionAreListed()
        {
            string[] versions = { "Revit2008", "Revit2009", "Revit2010", "Revit2011", "Revit2012", "Revit2013", "Revit2014", "Revit2015" };
            WriteProducts(versions);
            SelectVersion form = Open();
            Assert.Equal(versions.Length, Find<ComboBox>(form, "cmbRevit").Items.Count);
            form.Close();

            // The program's folder is the test runner's: a menu assembly is placed there for
            // the time of the test.
            string menu = Path.Combine(Application.StartupPath, "ZENTANOR.RevitMenuR14.dll");
            File.WriteAllBytes(menu, new byte[0]);
            try
            {
                form = Open();
                ComboBox products = Find<ComboBox>(form, "cmbRevit");
                Assert.Single(products.Items);
                form.Close();
            }
            finally
            {
                File.Delete(menu);
            }
        }

        [Fact]
        public void WithTheR17MenuBesideTheProgramItsOwnVersionIsListed()
        {
            WriteProducts("Revit2011", "Revit2012", "Revit2013", "Revit2014");
            string menu = Path.Combine(Application.StartupPath, "ZENTANOR.RevitMenuR17.dll");
            File.WriteAllBytes(menu, new byte[0]);
            try
            {
                SelectVersion form = Open();
                ComboBox products = Find<ComboBox>(form, "cmbRevit");
                Assert.Equal("Revit2013", ((KeyValueEntity)products.Items.Cast<object>().Single()).Key);
                form.Close();
            }
            finally
            {
                File.Delete(menu);
            }
        }
    }
}
