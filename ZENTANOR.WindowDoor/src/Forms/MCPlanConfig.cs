/*
 * A modeless dialog lets the user choose, for each door or window type name, which plan preview
 * image is selected. Those choices are kept in one shared static dictionary. The radio buttons
 * decide which name list fills the combo box. The combo choice filters the image resources by
 * name, and the stored choice is then reselected among the tiles. Clicks and combo changes write
 * into the shared dictionary at once, OK writes it to the configuration, Cancel copies back the
 * snapshot taken when data loaded, and the default button resets every entry to its first symbol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;


namespace ZENTANOR.WindowDoor.Forms
{
    public class MCPlanConfig : ModelessForm
    {
        #region 窗体控件

        private System.ComponentModel.IContainer components;
        TableLayoutImages tableLayoutImages;
        private GroupBox groupBox1;
        private Label lblSillHeights;
        private Button btnCancel;
        private Button btnOK;

        #endregion

        #region 构造器

        public MCPlanConfig()
        {
            InitializeComponent();
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            // Snapshot taken before any edits. Cancel writes these values back because edits go
            // straight into the shared static dictionary.
            m_SavedParameters = new Dictionary<string, string>(AllConfigParameters);

            this.LoadFormData(this.chkDoor);
            this.LoadFormData(this.chkWindow);
            LoadTypeDetails();
            this.LoadFormData(this.drpTypes);

            // Overrides the Red set in InitializeComponent.
            this.tableLayoutImages.SelectedColor = Color.Blue;
            // Builds the tiles for whichever name the combo now shows and reselects that name's
            // stored symbol.
            LoadPlanImage();
        }
        #endregion

        #region 数据属性及方法

        /// <summary>
        ///     构件类别
        /// </summary>
        public TelementTypes CurrectTelementType
        {
            get
            {
                // Any state in which the window button is not checked counts as Door, including
                // neither button being checked.
                if (this.chkWindow.Checked)
                {
                    return TelementTypes.Window;
                }
                else
                {
                    return TelementTypes.Door;
                }
            }
        }

        /// <summary>
        ///     当前构件
        /// </summary>
        public string CurrectDetailType
        {
            get
            {
                return this.drpTypes.Text.Trim();
            }
        }


        /// <summary>
        /// Every name in these two lists also appears in keys, so the configuration getter seeds a
        /// default for it.
        /// </summary>
        private object[] doors = { "单扇平开门", "双扇平开门", "单扇推拉门", "双扇推拉门", "单扇防火门", "双扇防火门", "门连窗", "卷帘门", "人防门", "提升门", "折叠门","子母门" };
        private object[] windows = { "固定窗","单扇平开窗", "双扇平开窗", "单扇推拉窗", "双扇推拉窗", "单扇立转窗","双扇立转窗","普通百叶窗" };

        /// <summary>
        /// 加载构件类型及组
        /// </summary>
        private void LoadTypeDetails()
        {
            switch (CurrectTelementType)
            {
                case TelementTypes.Door:
                    // Setting SelectedIndex below can raise SelectedIndexChanged, which reloads
                    // the images and caches the selection.
                    this.drpTypes.LoadItems( doors );
                    break;
                case TelementTypes.Window:
                    this.drpTypes.LoadItems( windows );
                    break;
            }
            if (this.drpTypes.Items.Count > 0)
                this.drpTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// 取静态属性名与值，用于取面板图（存在bug：对象实例里不能有名称一样的图片属性）
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        protected Dictionary<string, TValue> GetStaticPropertyValues<TValue>(Type type, string strExistsName)
        {
            Dictionary<string, TValue> setting = new Dictionary<string, TValue>();
            // Only non-public static properties are read, so GetValue takes a null instance.
            System.Reflection.PropertyInfo[] propertyInfos = type.GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object value;
            foreach (var p in propertyInfos)
            {
                // This is a substring match: a property is taken when its name contains the detail
                // type anywhere, not only as a prefix.
                if (p.Name.IndexOf(strExistsName) > -1)
                {
                    value = p.GetValue(null, null);
                    // The cast throws InvalidCastException for a matching property whose value is
                    // not a TValue.
                    setting.Add(p.Name, (TValue)value);
                }
            }

            // Keys are ordered descending with a HostNameComparer built from the same name that
            // filtered them.
            var sordDict = setting.OrderByDescending(p => p.Key, new HostNameComparer(strExistsName));
            //即时结果（本地查询） 通过.ToDictionary 将查询结果放入一个新的字典集合(排序后存入新的字典)
            return sordDict.ToDictionary(k => k.Key, v => v.Value);

        }

        private void LoadPlanImage()
        {
            var type = typeof(Res.MCPlanRes);

            string strExistsName = this.CurrectDetailType;

            var dics = this.GetStaticPropertyValues<System.Drawing.Image>(type, strExistsName );

                //扫描类型，根据当前按钮选择加载符合的族类型
            if (dics.Count > 2)
            {
                // Cell size depends only on the match count: three matches give 125x125 cells,
                // while one or two give 145x145.
                this.tableLayoutImages.LoadImages(dics, 2, new Size(125, 125), false);
            }
            else
            {
                this.tableLayoutImages.LoadImages(dics, 2, new Size(145, 145), false);
            }

            string currectDetailType = this.CurrectDetailType;

            // The getter seeds every name in keys, so for a name from either list a stored symbol
            // is found here.
            if (AllConfigParameters.ContainsKey(currectDetailType))
            {
                var value = AllConfigParameters[currectDetailType];
                this.tableLayoutImages.SelectedKey = value;
            }

        }

        /// <summary>
        /// Reloading before caching makes the cache read the selection restored for the new name,
        /// not the previous name's tile.
        /// </summary>
        private void drpTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadPlanImage();
            CacheDetailTypeConfig();
        }

        /// <summary>
        /// Writes the current tile selection for the shown name into the shared dictionary. Nothing
        /// reaches the configuration until OK.
        /// </summary>
        private void CacheDetailTypeConfig()
        {
            string currectDetailType = this.CurrectDetailType;
            var selectedKey = this.tableLayoutImages.SelectedKey;
            if (AllConfigParameters.ContainsKey(currectDetailType))
            {
                AllConfigParameters[currectDetailType] = selectedKey;
            }
            else
            {
                AllConfigParameters.Add(currectDetailType, selectedKey);
            }
        }

        #endregion

        #region 事件处理
        /// <summary>
        /// Checking one radio button unchecks the other, so each handler runs and rebuilds the list
        /// and images.
        /// </summary>
        private void chkWindow_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadTypeDetails();
            this.LoadPlanImage();
        }

        private void chkDoor_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadTypeDetails();
            this.LoadPlanImage();
        }

        /// <summary>
        /// Stores the whole shared dictionary, including choices for names not shown now, under the
        /// single configuration key.
        /// </summary>
        private void SaveAllPlanConfig()
        {
            ConfigSupport.Default[PlanConfigConfigNameALL] = AllConfigParameters;
        }
        #endregion

        #region 公共数据
        /// <summary>
        /// keys and values are parallel: values[i] holds the symbol names for keys[i], and its
        /// first entry is the default. Both need the same length and order (20 entries here), or
        /// the getter indexes past the end of values.
        /// </summary>
        private static string[] keys = { "单扇平开门", "双扇平开门", "单扇推拉门", "双扇推拉门", "单扇防火门", "双扇防火门", "门连窗", "卷帘门", "人防门", "提升门", "折叠门", "子母门",
                                         "固定窗", "单扇平开窗", "双扇平开窗", "单扇推拉窗", "双扇推拉窗", "单扇立转窗", "双扇立转窗", "普通百叶窗"};
        private static List<string[]> values = new List<string[]>()
        {
             new string[]{"单扇平开门90D","单扇平开门90","单扇平开门45","单扇平开门60"},
                new string[] {"双扇平开门90D","双扇平开门90","双扇平开门45","双扇平开门60"},
                new string[] {"单扇推拉门1","单扇推拉门2"},
                new string[] {"双扇推拉门1","双扇推拉门2"},
                new string[] {"单扇防火门90D","单扇防火门90","单扇防火门45","单扇防火门60"},
                new string[] {"双扇防火门90D","双扇防火门90","双扇防火门45","双扇防火门60"},
                new string[] {"门连窗90","门连窗45","门连窗60"},
                new string[] {"卷帘门_横向","卷帘门_竖向"},
                new string[] {"人防门_单扇密闭门","人防门_单扇防护密闭门","人防门_双扇密闭门","人防门_双扇防护密闭门"},
                new string[] {"提升门"},
                new string[] {"折叠门1","折叠门2"},
                new string[] {"子母门90D","子母门90","子母门45","子母门45D"},

                new string[] {"固定窗_三线","固定窗_四线"},
                new string[] {"单扇平开窗_三线","单扇平开窗_四线"},
                new string[] {"双扇平开窗_三线","双扇平开窗_四线"},
                new string[] {"单扇推拉窗_二线","单扇推拉窗_四线"},
                new string[] {"双扇推拉窗_二线","双扇推拉窗_四线"},
                new string[] {"单扇立转窗_三线","单扇立转窗_四线"},
                new string[] {"双扇立转窗_三线","双扇立转窗_四线"},
                new string[] {"普通百叶窗_三线","普通百叶窗_四线"}
        };

        /// <summary>
        /// 配置文件关键词
        /// </summary>
        public const string PlanConfigConfigNameALL = "ZENTANOR.WindowDoor.PlanConfigConfigName";

        /// <summary>
        /// This field is static, so every instance of the form shares one dictionary, and it is
        /// read from the configuration only while still null.
        /// </summary>
        private static Dictionary<string, string> m_ConfigParameters = null;
        private Dictionary<string, string> m_SavedParameters = null;
        public static Dictionary<string, string> AllConfigParameters
        {
            get
            {
                if (m_ConfigParameters == null)
                {
                    if (ConfigSupport.Default.ContainsKey(PlanConfigConfigNameALL))
                    {
                        m_ConfigParameters = ConfigSupport.Default.GetObjectT<Dictionary<string, string>>(PlanConfigConfigNameALL);
                    }
                    else
                    {
                        m_ConfigParameters = new Dictionary<string, string>();
                    }
                }
                // Runs on every get. Names missing from a stored dictionary are added with their
                // default; for example, a stored dictionary lacking the window names gains each
                // window's first symbol.
                for (int i = 0; i < keys.Length; i++)
                {
                    if (!m_ConfigParameters.ContainsKey(keys[i]))
                    {
                        m_ConfigParameters.Add(keys[i], values[i][0]);
                    }
                }
                return m_ConfigParameters;
            }
        }



        #endregion

        #region 界面部分
        private GroupBox groupBox3;
        private ComboBox drpTypes;
        private RadioButton chkDoor;
        private RadioButton chkWindow;
        private Button btnSetDefault;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutImages = new ZENTANOR.DotNetDll.WinForms.TableLayoutImages();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSetDefault = new System.Windows.Forms.Button();
            this.drpTypes = new System.Windows.Forms.ComboBox();
            this.chkWindow = new System.Windows.Forms.RadioButton();
            this.chkDoor = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblSillHeights = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutImages);
            this.groupBox3.Location = new System.Drawing.Point(6, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(310, 281);
            this.groupBox3.TabIndex = 42;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "预览图";
            // 
            // tableLayoutImages
            // 
            this.tableLayoutImages.AutoScroll = true;
            this.tableLayoutImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutImages.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutImages.Name = "tableLayoutImages";
            this.tableLayoutImages.SelectedColor = System.Drawing.Color.Red;
            this.tableLayoutImages.SelectedItem = null;
            this.tableLayoutImages.SelectedKey = null;
            this.tableLayoutImages.Size = new System.Drawing.Size(304, 261);
            this.tableLayoutImages.TabIndex = 0;
            this.tableLayoutImages.ImageClicked += new System.EventHandler<System.EventArgs>(this.tableLayoutImages_ImageClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSetDefault);
            this.groupBox1.Controls.Add(this.drpTypes);
            this.groupBox1.Controls.Add(this.chkWindow);
            this.groupBox1.Controls.Add(this.chkDoor);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.lblSillHeights);
            this.groupBox1.Location = new System.Drawing.Point(322, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(183, 281);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数设置";
            // 
            // btnSetDefault
            // 
            this.btnSetDefault.Location = new System.Drawing.Point(43, 97);
            this.btnSetDefault.Name = "btnSetDefault";
            this.btnSetDefault.Size = new System.Drawing.Size(134, 23);
            this.btnSetDefault.TabIndex = 41;
            this.btnSetDefault.Text = "恢复默认值";
            this.btnSetDefault.UseVisualStyleBackColor = true;
            this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
            // 
            // drpTypes
            // 
            this.drpTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTypes.FormattingEnabled = true;
            this.drpTypes.Location = new System.Drawing.Point(43, 59);
            this.drpTypes.Name = "drpTypes";
            this.drpTypes.Size = new System.Drawing.Size(134, 20);
            this.drpTypes.TabIndex = 40;
            this.drpTypes.SelectedIndexChanged += new System.EventHandler(this.drpTypes_SelectedIndexChanged);
            // 
            // chkWindow
            // 
            this.chkWindow.AutoSize = true;
            this.chkWindow.Location = new System.Drawing.Point(97, 27);
            this.chkWindow.Name = "chkWindow";
            this.chkWindow.Size = new System.Drawing.Size(35, 16);
            this.chkWindow.TabIndex = 39;
            this.chkWindow.Text = "窗";
            this.chkWindow.UseVisualStyleBackColor = true;
            this.chkWindow.CheckedChanged += new System.EventHandler(this.chkWindow_CheckedChanged);
            // 
            // chkDoor
            // 
            this.chkDoor.AutoSize = true;
            this.chkDoor.Checked = true;
            this.chkDoor.Location = new System.Drawing.Point(10, 27);
            this.chkDoor.Name = "chkDoor";
            this.chkDoor.Size = new System.Drawing.Size(35, 16);
            this.chkDoor.TabIndex = 38;
            this.chkDoor.TabStop = true;
            this.chkDoor.Text = "门";
            this.chkDoor.UseVisualStyleBackColor = true;
            this.chkDoor.CheckedChanged += new System.EventHandler(this.chkDoor_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(97, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(9, 244);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 36;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblSillHeights
            // 
            this.lblSillHeights.AutoSize = true;
            this.lblSillHeights.Location = new System.Drawing.Point(8, 63);
            this.lblSillHeights.Name = "lblSillHeights";
            this.lblSillHeights.Size = new System.Drawing.Size(29, 12);
            this.lblSillHeights.TabIndex = 23;
            this.lblSillHeights.Text = "类型";
            // 
            // MCPlanConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 295);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MCPlanConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门窗二维设置";
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Restored in place: the configuration may hold this very dictionary.
            if (m_SavedParameters != null)
            {
                // Only keys in the snapshot are reset. They cover every name in keys because the
                // snapshot was copied from the seeded getter.
                foreach (var item in m_SavedParameters)
                    AllConfigParameters[item.Key] = item.Value;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Written before closing so the confirmed choices reach the configuration.
            SaveAllPlanConfig();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void tableLayoutImages_ImageClicked(object sender, EventArgs e)
        {
            // Records the click at once; Cancel relies on the snapshot to undo it.
            CacheDetailTypeConfig();
        }

        /// <summary>
        /// Builds a dictionary holding the first symbol of every type and writes it straight to the
        /// configuration after the user confirms, and AllConfigParameters takes the same choices.
        /// </summary>
        private void btnSetDefault_Click(object sender, EventArgs e)
        {
            if (MessageShowBase.Question("你确定要恢复默认值吗？"))
            {
                Dictionary<string, string> setting = new Dictionary<string, string>();
                for (int i = 0; i < keys.Length; i++)
                {
                    if (!setting.ContainsKey(keys[i]))
                    {
                        setting.Add(keys[i], values[i][0]);
                    }
                }
                // The defaults go to the configuration immediately, before OK is pressed.
                ConfigSupport.Default[PlanConfigConfigNameALL] = setting;
                // Copied entry by entry into the existing shared dictionary rather than replacing
                // it, so m_ConfigParameters keeps the same instance.
                foreach (var item in setting)
                    AllConfigParameters[item.Key] = item.Value;
                // Replacing the snapshot makes a later Cancel keep the defaults instead of
                // restoring the old choices.
                m_SavedParameters = new Dictionary<string, string>(setting);

                // Switching back to doors may raise the radio handlers, which reload the list and
                // images.
                this.chkDoor.Checked = true;
                if (this.drpTypes.Items.Count > 0)
                    this.drpTypes.SelectedIndex = 0;
                // values[0][0] is the default of the first door name, which index 0 selects once
                // the door list is loaded.
                this.tableLayoutImages.SelectedKey = values[0][0];
            }
        }
    }

}
