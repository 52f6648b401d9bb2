using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.T3ptToRevit.Forms
{
    /// <summary>
    /// 绘图楼层选择窗口：选择导入的标高（或数据中心的楼层），节点图时再选择节点类型与是否绘制柱脚节点
    /// </summary>
    public class SelectViewForm : Form
    {
        private CheckedListBox chklbLevel;
        private CheckedListBox chklbJointType;
        private CheckBox chkFoot;
        private Button btnSure;
        private Button btnCancel;

        /// <summary>
        /// 名称字典，节点类型与其中文名的对应
        /// </summary>
        private Dictionary<string, string> showNames;

        /// <summary>
        /// 列出的标高：导入模型时建立的标高（记有数据中心楼层号）
        /// </summary>
        private List<Level> levels = new List<Level>();

        /// <summary>
        /// 没有导入的标高时列出的数据中心楼层：名称 -> "楼层号;标高"
        /// </summary>
        private IDictionary<string, string> floors = new Dictionary<string, string>();

        /// <summary>
        /// 选中的标高
        /// </summary>
        public List<ElementId> IdList { get; private set; }

        /// <summary>
        /// 选中的数据中心楼层：名称 -> "楼层号;视图范围"
        /// </summary>
        public Dictionary<string, string> LevelInfoDic { get; private set; }

        /// <summary>
        /// 选中的节点类型
        /// </summary>
        public List<string> JointNames { get; private set; }

        /// <summary>
        /// 是否绘制柱脚及拼接节点
        /// </summary>
        public bool IsSelectFloot { get { return chkFoot.Checked; } }

        /// <summary>
        /// 楼层选择（布置图）
        /// </summary>
        public SelectViewForm() : this(null)
        {
        }

        /// <summary>
        /// 楼层与节点类型选择（节点图）
        /// </summary>
        public SelectViewForm(Dictionary<string, string> names)
        {
            showNames = names;
            IdList = new List<ElementId>();
            LevelInfoDic = new Dictionary<string, string>();
            JointNames = new List<string>();
            InitializeComponent();
            chklbJointType.Enabled = chkFoot.Enabled = showNames != null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Document doc = ExternalDataWrapper.Current.Doc;
            levels = doc.GetLevels().FindAll(p => p.GetElementData<int>(DataEnum.LEVEL_ID) != 0);
            levels.ForEach(p => chklbLevel.Items.Add(p.Name, true));
            if (levels.Count == 0)
            {
                // 使用当前项目标高导入时，只记录了楼层名称 -> "楼层号;标高"
                floors = doc.ProjectInformation.GetElementData<string, string>(DataEnum.LEVEL_INFO) ?? new Dictionary<string, string>();
                floors.Keys.ToList().ForEach(p => chklbLevel.Items.Add(p, true));
            }
            if (showNames != null)
            {
                showNames.Values.ToList().ForEach(p => chklbJointType.Items.Add(p, true));
            }
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            foreach (int index in chklbLevel.CheckedIndices)
            {
                if (levels.Count > 0)
                {
                    IdList.Add(levels[index].Id);
                }
                else
                {
                    string name = chklbLevel.Items[index].ToString();
                    LevelInfoDic.Add(name, floors[name]);
                }
            }
            if (showNames != null)
            {
                foreach (var item in chklbJointType.CheckedItems)
                {
                    JointNames.Add(showNames.First(p => p.Value.Equals(item.ToString())).Key);
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.chklbLevel = new CheckedListBox();
            this.chklbJointType = new CheckedListBox();
            this.chkFoot = new CheckBox();
            this.btnSure = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.chklbLevel.Location = new System.Drawing.Point(12, 12);
            this.chklbLevel.Name = "chklbLevel";
            this.chklbLevel.Size = new System.Drawing.Size(160, 196);
            this.chklbJointType.Location = new System.Drawing.Point(184, 12);
            this.chklbJointType.Name = "chklbJointType";
            this.chklbJointType.Size = new System.Drawing.Size(160, 174);
            this.chkFoot.Location = new System.Drawing.Point(184, 190);
            this.chkFoot.Name = "chkFoot";
            this.chkFoot.Size = new System.Drawing.Size(160, 18);
            this.chkFoot.Text = "柱脚及拼接节点";
            this.btnSure.Location = new System.Drawing.Point(188, 218);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.Text = "确定";
            this.btnSure.Click += new EventHandler(btnSure_Click);
            this.btnCancel.Location = new System.Drawing.Point(269, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 252);
            this.Controls.Add(this.chklbLevel);
            this.Controls.Add(this.chklbJointType);
            this.Controls.Add(this.chkFoot);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectViewForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择楼层";
            this.ResumeLayout(false);
        }
    }
}
