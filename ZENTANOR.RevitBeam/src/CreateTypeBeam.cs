using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam
{
    /// <summary>
    /// 梁布置：构件材料（砼、型钢砼、标准型钢）、截面类型与截面尺寸（毫米；标准型钢为型号）、
    /// 所在标高与砼等级。对话框打开后即反复点取梁的起点和终点布置梁，直到取消。
    /// </summary>
    public class CreateTypeBeam : ModelessForm
    {
        private Label lblComponet;
        private ComboBoxEx drpComponetTypes;
        private Label lblPlanType;
        private ComboBoxEx drpPlanTypes;
        private DataGridView dgvSectionPara;
        private Label lblLevel;
        private ComboBoxEx drpLevel;
        private Label lblGrade;
        private ComboBoxEx drpGrade;

        public CreateTypeBeam()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 截面类型
        /// </summary>
        public SectionEnum BeamType
        {
            get { return SectionDefinition.ToEnum(drpPlanTypes.Text); }
        }

        /// <summary>
        /// 标准型钢（按型号取梁类型）
        /// </summary>
        public bool IsStandardSteel
        {
            get { return drpComponetTypes.Text == "标准型钢"; }
        }

        /// <summary>
        /// 截面参数：参数名与所填的值，按表中的次序
        /// </summary>
        public Dictionary<string, object> SectionParas
        {
            get
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                foreach (DataGridViewRow row in dgvSectionPara.Rows)
                {
                    dic.Add(row.Cells[0].Value.ToString(), Convert.ToString(row.Cells[1].Value));
                }
                return dic;
            }
        }

        /// <summary>
        /// 所在标高，没有选时为当前视图的标高
        /// </summary>
        public Level BaseLevel
        {
            get { return drpLevel.GetTagItemT<Level>() ?? wrapper.ActiveView.GenLevel; }
        }

        /// <summary>
        /// 用砼等级（标准型钢不用）
        /// </summary>
        public bool IsConcrete
        {
            get { return !IsStandardSteel; }
        }

        /// <summary>
        /// 砼等级
        /// </summary>
        public string ConcreteText
        {
            get { return drpGrade.Text; }
        }

        /// <summary>
        /// 按截面取梁类型：标准型钢按型号（型号一行），其它截面按各尺寸
        /// </summary>
        public FamilySymbol GetBeamSymbol(Document doc)
        {
            Dictionary<string, object> paras = SectionParas;
            object model;
            if (IsStandardSteel && paras.TryGetValue("型号", out model))
            {
                return doc.GetBeamType(BeamType, model.ToString());
            }
            return doc.GetBeamType(BeamType, paras.Values.Select(v => v.ToString().ToDouble()).ToList());
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            drpComponetTypes.Items.AddRange(FrameSections.ComponetItems);
            drpGrade.Items.AddRange(new object[] { "C15", "C20", "C25", "C30", "C35", "C40", "C45", "C50", "C55", "C60", "C65", "C70", "C75", "C80" });
            drpGrade.SelectedIndex = 3;
            LoadLevel(drpLevel, true);
            // Setting the material fills the section types, and the first type fills the grid.
            drpComponetTypes.SelectedIndex = 0;
            ExecuteCommand(() => new CreateTypeBeamBus(wrapper, this).Create());
        }

        private void drpComponetTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            drpPlanTypes.Items.Clear();
            drpPlanTypes.Items.AddRange(FrameSections.GetBeamSectItems(drpComponetTypes.Text));
            drpPlanTypes.SelectedIndex = 0;
            drpGrade.Enabled = IsConcrete;
        }

        /// <summary>
        /// The grid takes the section's parameter names and their default values.
        /// </summary>
        private void drpPlanTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvSectionPara.Rows.Clear();
            DataTable table = FrameSections.GetSectionTable(BeamType);
            foreach (DataRow row in table.Rows)
            {
                dgvSectionPara.Rows.Add(row["ParamName"].ToString(), row["DefaultValue"].ToString());
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblComponet = new Label { AutoSize = true, Location = new Point(12, 15), Name = "lblComponet", Text = "构件材料" };
            this.drpComponetTypes = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 12), Name = "drpComponetTypes", Size = new Size(150, 20) };
            this.drpComponetTypes.SelectedIndexChanged += new EventHandler(this.drpComponetTypes_SelectedIndexChanged);
            this.lblPlanType = new Label { AutoSize = true, Location = new Point(12, 43), Name = "lblPlanType", Text = "截面类型" };
            this.drpPlanTypes = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 40), Name = "drpPlanTypes", Size = new Size(150, 20) };
            this.drpPlanTypes.SelectedIndexChanged += new EventHandler(this.drpPlanTypes_SelectedIndexChanged);
            this.dgvSectionPara = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                Location = new Point(12, 68),
                Name = "dgvSectionPara",
                RowHeadersVisible = false,
                Size = new Size(218, 150)
            };
            this.dgvSectionPara.Columns.Add(new DataGridViewTextBoxColumn { Name = "ParamName", HeaderText = "参数", ReadOnly = true, Width = 140 });
            this.dgvSectionPara.Columns.Add(new DataGridViewTextBoxColumn { Name = "ParamValue", HeaderText = "值", Width = 75 });
            this.lblLevel = new Label { AutoSize = true, Location = new Point(12, 229), Name = "lblLevel", Text = "所在标高" };
            this.drpLevel = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 226), Name = "drpLevel", Size = new Size(150, 20) };
            this.lblGrade = new Label { AutoSize = true, Location = new Point(12, 257), Name = "lblGrade", Text = "砼 等 级" };
            this.drpGrade = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 254), Name = "drpGrade", Size = new Size(150, 20) };
            this.Controls.AddRange(new Control[] { lblComponet, drpComponetTypes, lblPlanType, drpPlanTypes, dgvSectionPara, lblLevel, drpLevel, lblGrade, drpGrade });
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(242, 286);
            this.Name = "CreateTypeBeam";
            this.Text = "梁布置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
