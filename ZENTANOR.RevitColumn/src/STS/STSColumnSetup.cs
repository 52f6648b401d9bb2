using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitColumn.STS
{
    /// <summary>
    /// 门式刚架-柱参数设置: the column kind, steel, levels, section and insertion values that
    /// STSColumnCreation places portal-frame columns by. While it is open, ColumnSetupCache holds it.
    /// </summary>
    public class STSColumnSetup : ModelessForm, ISTSColumnSetup, ISTSColumnConfig
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpColumnCategorys;
        private System.Windows.Forms.Label label2;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpMaterials;
        private ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor1;
        private System.Windows.Forms.CheckBox chkGridMove;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton chkUsePickPoint;
        private System.Windows.Forms.RadioButton chkUseGrid;
        private System.Windows.Forms.RadioButton chkUseRange;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.drpColumnCategorys = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.drpMaterials = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.multiEditor1 = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.chkGridMove = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Text = "柱类型";
            this.drpColumnCategorys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpColumnCategorys.Location = new System.Drawing.Point(63, 6);
            this.drpColumnCategorys.Name = "drpColumnCategorys";
            this.drpColumnCategorys.Size = new System.Drawing.Size(140, 20);
            this.drpColumnCategorys.SelectedIndexChanged += new System.EventHandler(this.drpColumnCategorys_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(220, 9);
            this.label2.Name = "label2";
            this.label2.Text = "钢号";
            this.drpMaterials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpMaterials.Location = new System.Drawing.Point(260, 6);
            this.drpMaterials.Name = "drpMaterials";
            this.drpMaterials.Size = new System.Drawing.Size(100, 20);
            this.multiEditor1.Location = new System.Drawing.Point(3, 32);
            this.multiEditor1.Name = "multiEditor1";
            this.multiEditor1.Size = new System.Drawing.Size(400, 300);
            this.chkGridMove.AutoSize = true;
            this.chkGridMove.Location = new System.Drawing.Point(3, 342);
            this.chkGridMove.Name = "chkGridMove";
            this.chkGridMove.Text = "随轴网移动";
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Location = new System.Drawing.Point(3, 364);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 34);
            this.groupBox1.Text = "操作方式";
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point(60, 14);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Text = "单点";
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(180, 14);
            this.chkUseGrid.Name = "chkUseGrid";
            this.chkUseGrid.Text = "轴线";
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(300, 14);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Text = "区域";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 400);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.drpColumnCategorys);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.drpMaterials);
            this.Controls.Add(this.multiEditor1);
            this.Controls.Add(this.chkGridMove);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "STSColumnSetup";
            this.Text = "门式刚架--柱参数设定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public STSColumnSetup(ExternalDataWrapper wrapper)
        {
            this.InitializeComponent();
            this.AutoConfigForm();
            ColumnSetupCache.Default = this;
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            // The texts are the family names STSColumnSymbolService loads (FamilyConsts).
            this.drpColumnCategorys.LoadItems(new string[] { FamilyConsts.ColumnEq, FamilyConsts.ColumnTrapezia, FamilyConsts.ColumnUnEq1, FamilyConsts.ColumnUnEq2 });
            this.drpMaterials.LoadItems(new string[] { MaterConsts.Q235, MaterConsts.Q345, MaterConsts.Q390, MaterConsts.Q420 });
            this.LoadEditorItems();
            this.LoadFormData();

            base.ExecuteCommand(() =>
            {
                STSColumnCreation creation = new STSColumnCreation(this.wrapper, this);
                return creation.Create();
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            ColumnSetupCache.Default = null;
            base.OnClosed(e);
        }

        /// <summary>
        /// The section values of the chosen kind (a stepped column has an upper and a lower
        /// depth, a tapered one a bottom and a top depth), the levels and the insertion values.
        /// </summary>
        private void LoadEditorItems()
        {
            LevelInfos levelInfos = this.wrapper.Doc.GetLevelInfos();
            MultiEditorItemSet section = new MultiEditorItemSet();
            switch (this.ColumnCategory)
            {
                case ColumnCategorys.ColumnTrapezia:
                    section.Add(new MENumberItem("上柱截面高度h2", 400));
                    section.Add(new MENumberItem("下柱截面高度h1", 600));
                    break;
                case ColumnCategorys.ColumnUnEq1:
                case ColumnCategorys.ColumnUnEq2:
                    section.Add(new MENumberItem("柱底截面高度H1", 300));
                    section.Add(new MENumberItem("柱顶截面高度H2", 600));
                    break;
                default:
                    section.Add(new MENumberItem("柱截面高度H", 400));
                    break;
            }
            section.Add(new MENumberItem("截面宽度B", 200));
            section.Add(new MENumberItem("翼缘厚度tf", 8));
            section.Add(new MENumberItem("腹板厚度tw", 6));

            MultiEditorItemSet place = new MultiEditorItemSet();
            place.Add(new MEListItem("底部标高", levelInfos.LevelDisplays, true)).IsParameter = false;
            place.Add(new MENumberItem("底部偏移", 0)).IsParameter = false;
            place.Add(new MEListItem("顶部标高", levelInfos.LevelDisplays, true, Math.Min(1, levelInfos.LevelDisplays.Length - 1))).IsParameter = false;
            place.Add(new MENumberItem("顶部偏移", 0)).IsParameter = false;
            place.Add(new MENumberItem("X偏移", 0)).IsParameter = false;
            place.Add(new MENumberItem("Y偏移", 0)).IsParameter = false;
            place.Add(new MENumberItem("转角", 0)).IsParameter = false;

            this.multiEditor1.LoadGroupEditorItems(new List<MultiEditorItem[]> { section.ToArray(), place.ToArray() }, new string[] { "柱截面", "布置" });
        }

        private Level GetLevel(string label)
        {
            LevelDisplay levelDisplay = this.multiEditor1.GetEditorItem(label).Value as LevelDisplay;
            return levelDisplay == null ? null : levelDisplay.Level;
        }

        #region ISTSColumnSetup

        public ColumnTypes ColumnType
        {
            get { return ColumnTypes.Single; }
        }

        public ColumnCategorys ColumnCategory
        {
            get
            {
                // With no kind chosen yet the uniform-section column is meant.
                return this.drpColumnCategorys.SelectedIndex < 0 ? ColumnCategorys.ColumnEq : (ColumnCategorys)this.drpColumnCategorys.SelectedIndex;
            }
        }

        public ConnectTypes ConnectType
        {
            get { return this.ColumnCategory == ColumnCategorys.ColumnUnEq2 ? ConnectTypes.PlanePut : ConnectTypes.VerticalPut; }
        }

        public double BeamSlopAngle
        {
            get { return 0; }
        }

        public string Materials
        {
            get { return this.drpMaterials.Text; }
        }

        public Level BaseLevel
        {
            get { return this.GetLevel("底部标高"); }
        }

        public Level TopLevelT
        {
            get { return this.GetLevel("顶部标高"); }
        }

        public double BaseOffset
        {
            get { return this.multiEditor1.GetDouble("底部偏移"); }
        }

        public double TopOffset
        {
            get { return this.multiEditor1.GetDouble("顶部偏移"); }
        }

        public double DataX
        {
            get { return this.multiEditor1.GetDouble("X偏移"); }
        }

        public double DataY
        {
            get { return this.multiEditor1.GetDouble("Y偏移"); }
        }

        public double RoundAngle
        {
            get { return this.multiEditor1.GetDouble("转角"); }
        }

        public bool FixGridMove
        {
            get { return this.chkGridMove.Checked; }
        }

        /// <summary>
        /// A column needs its base level and a top level not below it.
        /// </summary>
        public bool ValidateParams()
        {
            if (this.BaseLevel == null || this.TopLevelT == null
                || this.TopLevelT.Elevation + this.TopOffset.ConvertToAPI() <= this.BaseLevel.Elevation + this.BaseOffset.ConvertToAPI())
            {
                MessageShow.Show("柱顶须高于柱底！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The section values (type parameters) and the column's levels and offsets (instance
        /// parameters), read anew on every call.
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                NamedParamSet set = new NamedParamSet();
                set.AddRange(this.multiEditor1.GetAutoCastParams());
                set.Add("材料", this.Materials);
                set.Add(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, this.TopLevelT.Id);
                set.Add(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, this.BaseOffset.ConvertToAPI());
                set.Add(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, this.TopOffset.ConvertToAPI());
                return set;
            }
        }

        public CreateStyles CreateType
        {
            get
            {
                if (this.chkUseGrid.Checked)
                {
                    return CreateStyles.UseGrid;
                }
                if (this.chkUseRange.Checked)
                {
                    return CreateStyles.UseArea;
                }
                return CreateStyles.UsePoint;
            }
        }

        public Form OwnerForm
        {
            get { return this; }
        }

        #endregion

        private void drpColumnCategorys_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadEditorItems();
            this.RaiseValueChanged();
        }
    }
}
