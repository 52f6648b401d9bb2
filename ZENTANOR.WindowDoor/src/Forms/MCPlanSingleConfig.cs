/*
 * Shows the plan-symbol images for one door or window type, fixed when the dialog is built, and
 * lets the user pick one. The images are static non-public properties of Res.MCPlanRes whose names
 * contain the type name, and the stored choice is preselected after they load. AllConfigParameters
 * is a static dictionary shared by every instance and loaded from the configuration once. Clicking
 * an image only moves the selection; OK copies it into the dictionary and then writes the whole
 * dictionary back, while Cancel writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using System.Linq;

namespace ZENTANOR.WindowDoor.Forms
{
    /// <summary>
    /// 同一个类当模式窗口打开
    /// </summary>
    public class MCPlanSingleConfig : ModelessForm
    {
        #region 窗体控件

        private System.ComponentModel.IContainer components;
        TableLayoutImages tableLayoutImages;
        private Button btnCancel;
        private Button btnOK;

        #endregion

        #region 构造器
        /// <summary>
        /// DetailType names both the configuration entry and the resource-image name prefix. It is
        /// set here, before InitializeData loads the images that rely on it.
        /// </summary>
        public MCPlanSingleConfig( string DetailType )
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            CurrectDetailType = DetailType;
            // The type name becomes part of the group title, so the user can see which type the
            // images belong to.
            this.groupBox3.Text = DetailType+"二维预览图";
        }

        protected override void InitializeData()
        {
            base.InitializeData();

            // This replaces the red selection colour set in the designer.
            this.tableLayoutImages.SelectedColor = Color.Blue;
            // CurrectDetailType has to be set before this call, because it picks both the images
            // and the stored selection.
            LoadPlanImage();
        }
        #endregion

        #region 数据属性及方法

        /// <summary>
        ///     当前构件
        /// </summary>
        public string CurrectDetailType;


        #endregion

        #region 事件处理


        #endregion

        #region 公共方法
        /// <summary>
        /// 加载当前类别的UCS图片
        /// </summary>
        private void LoadPlanImage()
        {
            var type = typeof(Res.MCPlanRes);

            string strExistsName = this.CurrectDetailType;

            // An empty or missing name would break the match below, so this dialog depends on the
            // constructor argument.
            var dics = this.GetStaticPropertyValues<System.Drawing.Image>(type, strExistsName);

            //扫描类型，根据当前按钮选择加载符合的族类型
            if (dics.Count > 2)
            {
                // Three or more images get 125-pixel cells and two or fewer get 145-pixel cells,
                // in two columns either way. For example, four images give two rows of 125-pixel
                // cells.
                this.tableLayoutImages.LoadImages(dics, 2, new Size(125, 125), false);
            }
            else
            {
                this.tableLayoutImages.LoadImages(dics, 2, new Size(145, 145), false);
            }

            string currectDetailType = this.CurrectDetailType;

            // The stored key is applied after LoadImages, because the images must exist before the
            // matching one can be marked as selected.
            if (AllConfigParameters.ContainsKey(currectDetailType))
            {
                var value = AllConfigParameters[currectDetailType];
                this.tableLayoutImages.SelectedKey = value;
            }
        }

        /// <summary>
        /// 二三四线图形属性
        /// </summary>
        public static Dictionary<string, string> AllConfigParameters
        {
            get
            {
                // The dictionary is read only while the static field is null, so a later change to
                // the configuration made outside this class is not picked up.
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
                // Every access fills in any missing key with values[i][0]. For example, with
                // nothing stored, "门连窗" maps to "门连窗90" and "提升门" maps to "提升门".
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

        /// <summary>
        /// 缓存当前类别图形属性
        /// </summary>
        private void CacheDetailTypeConfig()
        {
            string currectDetailType = this.CurrectDetailType;
            var selectedKey = this.tableLayoutImages.SelectedKey;
            // A type name that is not among keys is still added. Once OK is pressed, it is saved
            // along with the twenty standard entries.
            if (AllConfigParameters.ContainsKey(currectDetailType))
            {
                AllConfigParameters[currectDetailType] = selectedKey;
            }
            else
            {
                AllConfigParameters.Add(currectDetailType, selectedKey);
            }
        }

        /// <summary>
        /// 取静态属性名与值，用于取面板图（存在bug：对象实例里不能有名称一样的图片属性）
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="type">类型</param>
        /// <param name="strExistsName">包含的关键词</param>
        /// <returns></returns>
        protected Dictionary<string, TValue> GetStaticPropertyValues<TValue>(Type type, string strExistsName)
        {
            Dictionary<string, TValue> setting = new Dictionary<string, TValue>();
            // Only non-public static properties are scanned, so public ones on the resource type
            // are never shown.
            System.Reflection.PropertyInfo[] propertyInfos = type.GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object value;
            foreach (var p in propertyInfos)
            {
                // The name only has to contain the type text somewhere, not start with it.
                if (p.Name.IndexOf(strExistsName) > -1)
                {
                    value = p.GetValue(null, null);
                    // The cast throws if a matching property is not a TValue.
                    setting.Add(p.Name, (TValue)value);
                }
            }

            // The keys are sorted in descending order by HostNameComparer, which is built with the
            // same search text, before they go into the dictionary passed to the control.
            var sordDict = setting.OrderByDescending(p => p.Key, new HostNameComparer(strExistsName));
            //即时结果（本地查询） 通过.ToDictionary 将查询结果放入一个新的字典集合(排序后存入新的字典)
            return sordDict.ToDictionary(k => k.Key, v => v.Value);
        }

        
        #endregion

        #region 公共数据
        /// <summary>
        /// 按构件类型分类二三四线素材关键词
        /// </summary>
        private static string[] keys = { "单扇平开门", "双扇平开门", "单扇推拉门", "双扇推拉门", "单扇防火门", "双扇防火门", "门连窗", "卷帘门", "人防门", "提升门", "折叠门", "子母门",
                                         "固定窗", "单扇平开窗", "双扇平开窗", "单扇推拉窗", "双扇推拉窗", "单扇立转窗", "双扇立转窗", "普通百叶窗"};
        /// <summary>
        /// 二三四线素材类型
        /// </summary>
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
        /// This cache belongs to this class alone. MCPlanConfig keeps its own static dictionary
        /// under the same configuration key, so changing one does not update the other's in-memory
        /// copy.
        /// </summary>
        private static Dictionary<string, string> m_ConfigParameters = null;

        #endregion

        #region 界面部分

        private GroupBox groupBox3;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutImages);
            this.groupBox3.Location = new System.Drawing.Point(5, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(310, 281);
            this.groupBox3.TabIndex = 43;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "预览图";
            // 
            // tableLayoutImages
            // 
            this.tableLayoutImages.AutoScroll = true;
            this.tableLayoutImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutImages.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutImages.Name = "tableLayoutImages";
            this.tableLayoutImages.SelectedColor = System.Drawing.Color.Red;
            this.tableLayoutImages.SelectedItem = null;
            this.tableLayoutImages.SelectedKey = null;
            this.tableLayoutImages.Size = new System.Drawing.Size(304, 261);
            this.tableLayoutImages.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(233, 291);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 45;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 291);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 44;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // MCPlanSingleConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 320);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.Name = "MCPlanSingleConfig";
            this.Text = "二维设置";
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion



        /// <summary>
        /// Records the selected image against the fixed type (clicks only change the selection),
        /// then writes the whole static dictionary, every type and not only this one, to the
        /// configuration.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CacheDetailTypeConfig();
            SaveAllPlanConfig();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void SaveAllPlanConfig()
        {
            // The value is the full dictionary, including defaults the getter filled in, so every
            // type that was missing is written to the configuration here.
            ConfigSupport.Default[PlanConfigConfigNameALL] = AllConfigParameters;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing needs undoing, because the selection reaches the dictionary only in
            // btnOK_Click.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }

}
