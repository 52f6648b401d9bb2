/*
 * A dialog for choosing an installed Revit product and the listed product modules. It remembers
 * those choices in ConfigSupport and hands the chosen product to its caller through StartRevit and
 * ZentanorProgs. On load, LoadProducts fills the Revit combo box, filtered by the version that
 * GetRevitVersion infers from a menu DLL in the startup folder. Saved settings are then restored
 * over those defaults. Confirming writes the settings back under the same key and calls
 * StartProgram, which fills the result properties and closes with OK. AutoStart can instead count
 * down and start the first listed product.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.RUtility;
using ZENTANOR.DotNetDll.Security2;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.DotNetDll.Configration;



namespace ZENTANOR.Revit
{
    public partial class SelectVersion : BaseForm
    {
        /// <summary>
        /// Created only by AutoStart and set to null again when it fires or the form closes, so a
        /// null value means no countdown is running.
        /// </summary>
        Timer autoStartTimer;
        private RevitProduct m_StartRevit;

        //启动的程序
        List<string> m_ZentanorProgs = new List<string>();

        public SelectVersion()
        {
            InitializeComponent();

        }


        private void SelectVersion_Load(object sender, EventArgs e)
        {

            string filePath = System.Windows.Forms.Application.ExecutablePath;
            FileInfo fileInfo = new FileInfo(filePath);

            // Appends the executable's last write date to the caption, e.g. "探索者软件 2020-01-31" for
            // that date.
            this.Text += " " + fileInfo.LastWriteTime.ToString("yyyy-MM-dd");

            //探索者初始化
            clbZentanorPro.CheckOnClick = true;

            //Revit初始化
            cmbRevit.DropDownStyle = ComboBoxStyle.DropDownList;
            // Runs before the saved settings are read so the combo box already has items when the
            // stored index is applied. It may close the form if no matching Revit is installed.
            LoadProducts();

            //1.增加探索者项目
            List<Features> lstFeature = new List<Features>();
            lstFeature.Add(Features.Default);

            string sModuleName;
            foreach (Features feature in lstFeature)
            {
                sModuleName = BitAnswerAgent.GetModuleName(BitAnswer.GetFeaturesBit(feature));
                KeyValueEntity entity = new KeyValueEntity();
                entity.Tag = feature;
                entity.Key = sModuleName;
                entity.Value = sModuleName;

                clbZentanorPro.Items.Add(entity);
            }

            string configName = "StartConfig0523";
            //加载设置
            {
                Dictionary<string, object> dicStartConfig = null;

                if (ConfigSupport.Default.ContainsKey(configName))
                {
                    dicStartConfig = ConfigSupport.Default[configName] as Dictionary<string, object>;

                    #region 1.探索者设置
                    // These keys and value types must match what btnConfirm_Click stores: a
                    // comma-joined string, an int index and a bool. The casts fail if a stored
                    // value has another type.
                    string sPluginList = dicStartConfig["ZentanorPro"].ToString();
                    string[] zentanorProList = sPluginList.Split(',');
                    foreach (string featureTag in zentanorProList)
                    {
                        for (int i = 0; i < clbZentanorPro.Items.Count; i++)
                        {
                            KeyValueEntity entity = clbZentanorPro.Items[i] as KeyValueEntity;
                            // Tags are Features values, and btnConfirm_Click wrote them by string
                            // concatenation, which also uses ToString, so the names compare equal.
                            if (featureTag == entity.Tag.ToString())
                            {
                                clbZentanorPro.SetItemChecked(i, true);
                                break;
                            }
                        }
                    }
                    #endregion

                    #region 2.Revit
                    int revitVer = (int)dicStartConfig["RevitVer"];
                    // A saved index can be past the end if fewer Revit products are installed now.
                    // It is then ignored, and the selection LoadProducts made (index 0) stays.
                    if (revitVer < this.cmbRevit.Items.Count)
                    {
                        this.cmbRevit.SelectedIndex = revitVer;
                    }
                    this.chkRevit.Checked = (bool)dicStartConfig["Revit"];

                    #endregion
                }
                else
                {
                    //如果没有chuangj 则默认全选
                    for (int i = 0; i < clbZentanorPro.Items.Count; i++)
                    {
                        // With no saved settings every module starts checked.
                        clbZentanorPro.SetItemChecked(i, true);
                    }
                }
            }

            //随操作系统启动的提示
            toolTip1.SetToolTip(this.chkRevit, "选中后，下次启动revit也会自动加载探索者。");
        }

        /// <summary>
        /// Does nothing when no Revit product is listed or a countdown already runs. The first tick
        /// comes about one second after Start and shows 10 seconds; each later tick shows one less.
        /// On the twelfth tick the counter is 11, which passes the limit of 10, so the timer is
        /// torn down and the first combo entry is started.
        /// </summary>
        private void AutoStart()
        {
            if (cmbRevit.Items.Count <= 0)
            {
                return;
            }

            if (this.autoStartTimer != null)
            {
                return;
            }

            int intCount = 0;

            this.autoStartTimer = new Timer();
            this.autoStartTimer.Interval = 1000;
            this.autoStartTimer.Start();

            this.autoStartTimer.Tick += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (intCount > 10)
                {
                    this.autoStartTimer.Stop();
                    this.autoStartTimer.Dispose();
                    this.autoStartTimer = null;

                    this.StartProgram(0);
                }

                this.Text = "选择平台--探索者Revit软件 " + (10 - intCount) + "秒";
                intCount++;

            });
        }

        /// <summary>
        /// 加载产品
        /// </summary>
        private RevitVersion LoadProducts()
        {
            cmbRevit.Items.Clear();

            List<RevitProduct> lstProduct = new List<RevitProduct>();
            List<RevitProduct> lstAllProduct = RevitProductUtility.GetAllInstalledRevitProducts();

            RevitVersion currentVersion = GetRevitVersion();
            if (currentVersion == RevitVersion.None)
            {
                lstProduct.AddRange(lstAllProduct);
            }
            else
            {
                // When a menu DLL names a version, only installed products of that exact version
                // are offered.
                lstProduct = lstAllProduct.Where(rproduct => rproduct.Version == currentVersion).ToList();
            }

            if (lstProduct.Count == 0)
            {
                // Closing from inside Load ends the dialog without OK, so StartRevit stays null
                // for the caller.
                MessageShowBase.Infomation("您的系统没有安装" + currentVersion.ToString());
                this.Close();
            }

            //索引
            int index = 1;
            // Items are sorted before being added, so a saved combo index only points to the same
            // product if the installed set and sort order are unchanged.
            lstProduct.Sort(RevitStartHelper.RevitProductSortHandler);

            foreach (RevitProduct product in lstProduct)
            {
                KeyValueEntity entity = new KeyValueEntity();
                entity.Tag = product;
                entity.Key = product.Name;
                entity.Value = product.Name;
                cmbRevit.Items.Add(entity);
                index++;
            }
            if (lstProduct.Count > 0)
            {
                cmbRevit.SelectedIndex = 0;
            }
            return currentVersion;
        }

        /// <summary>
        /// 获取revit的版本
        /// </summary>
        /// <returns></returns>
        private RevitVersion GetRevitVersion()
        {
            string sPath = Application.StartupPath;
            DirectoryInfo directoryInfo = new DirectoryInfo(sPath);

            // Only the first matching file's name decides the version. A missing file or an
            // unlisted name gives None, which makes LoadProducts offer every installed product.
            FileInfo[] fileInfos = directoryInfo.GetFiles("ZENTANOR.RevitMenu*.dll");
            if (fileInfos.Length > 0)
            {
                switch (fileInfos[0].Name)
                {
                    case "ZENTANOR.RevitMenuR17.dll":
                        return RevitVersion.Revit2013;
                    case "ZENTANOR.RevitMenuR16.dll":
                        return RevitVersion.Revit2012;
                    case "ZENTANOR.RevitMenuR15.dll":
                        return RevitVersion.Revit2011;
                    case "ZENTANOR.RevitMenuR14.dll":
                        return RevitVersion.Revit2010;
                    case "ZENTANOR.RevitMenuR13.dll":
                        return RevitVersion.Revit2009;
                    case "ZENTANOR.RevitMenuR12.dll":
                        return RevitVersion.Revit2008;
                    default:
                        break;
                }


            }

            return RevitVersion.None;
        }

        public RevitProduct StartRevit
        {
            get
            {
                return this.m_StartRevit;
            }
        }

        public List<string> ZentanorProgs
        {
            get
            {
                return this.m_ZentanorProgs;
            }
        }

        /// <summary>
        /// Stops a running countdown so no tick can call StartProgram after the form starts
        /// closing.
        /// </summary>
        private void SelectVersion_FormClosing(object sender, FormClosingEventArgs e)
        {
            //当计时器开启时停止他
            if (autoStartTimer != null)
            {
                autoStartTimer.Stop();
                autoStartTimer.Dispose();
                autoStartTimer = null;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            int intIndex = cmbRevit.SelectedIndex;
            if (intIndex == -1)
            {
                return;
            }

            Dictionary<string, object> dicStartConfig = new Dictionary<string, object>();

            string sPluginList = "";

            // Joins the checked Tags with commas and no trailing separator. For example, one
            // checked Features.Default gives "Default", and two checked tags A and B give "A,B".
            foreach (KeyValueEntity entity in clbZentanorPro.CheckedItems)
            {
                if (sPluginList.Length != 0)
                {
                    sPluginList += ",";
                }
                sPluginList += entity.Tag;
            }

            dicStartConfig.Add("ZentanorPro", sPluginList);
            // Stores the combo position, not the product itself, so restoring depends on the list
            // order described in LoadProducts.
            dicStartConfig.Add("RevitVer", intIndex);
            dicStartConfig.Add("Revit", this.chkRevit.Checked);

            //写入文件
            ConfigSupport.Default["StartConfig0523"] = dicStartConfig;

            //启动程序
            StartProgram(intIndex);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; StartProgram is not called, so
            // StartRevit stays null.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sets the values read through StartRevit and ZentanorProgs before closing with OK. After
        /// Cancel, StartRevit stays null.
        /// </summary>
        private void StartProgram(int intIndex)
        {
            // A new list is created each time and holds one fixed identifier string, whichever
            // modules are checked.
            m_ZentanorProgs = new List<string>();
            m_ZentanorProgs.Add("EABBE53F-04A0-4D10-905F-FE4DB67E1F3C");

            // The Tag set in LoadProducts is the RevitProduct itself; an index outside the combo's
            // items throws here.
            KeyValueEntity entity = cmbRevit.Items[intIndex] as KeyValueEntity;
            m_StartRevit = entity.Tag as RevitProduct;

            // DialogResult is set before Close so the caller sees OK and can then read StartRevit
            // and ZentanorProgs.
            DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
