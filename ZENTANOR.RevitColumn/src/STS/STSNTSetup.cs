/*
 * Collects the settings for a corbel (牛腿) on a portal-frame column in a modeless Revit form, and
 * serves them to STSNTCreation through the ISTSNTSetup and ISTSNTConfig members. InitializeData
 * fills the category dropdown, builds the grouped parameter editor for the chosen category, loads
 * saved form data, and hands ExecuteCommand a delegate that builds STSNTCreation from the wrapper
 * and this form and returns Create's result. The creation side reads NTCategory, BaseLevel,
 * Parameters and CreateType straight from the controls. Changing the category rebuilds the editor
 * and raises a value-changed notification. A nested reader turns the chosen level into its integer
 * element id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitColumn.STS
{
    /// <summary>
    /// 门式刚架-牛腿参数设置
    /// </summary>
    public class STSNTSetup : ModelessForm, ISTSNTSetup, ISTSNTConfig
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picMainParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private System.Windows.Forms.RadioButton chkUseGrid;
        private System.Windows.Forms.RadioButton chkUseRange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton chkUsePickPoint;
        private ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpNTCategorys;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Releases the designer container only on explicit disposal with a non-null container,
        /// then lets the base form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three radio buttons share groupBox1, so they are mutually exclusive, and
        /// single-point starts checked. The category dropdown is the only control with a handler
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            this.picMainParams = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.multiEditor1 = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.drpNTCategorys = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMainParams)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(376, 14);
            this.chkUseGrid.Name = "chkUseGrid";
            this.chkUseGrid.Size = new System.Drawing.Size(47, 16);
            this.chkUseGrid.TabIndex = 1;
            this.chkUseGrid.Text = "轴线";
            this.chkUseGrid.UseVisualStyleBackColor = true;
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(533, 14);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Location = new System.Drawing.Point(5, 364);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(592, 34);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // chkUsePickPoint
            // 
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point(219, 14);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(47, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "单点";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // picMainParams
            // 
            this.picMainParams.BackColor = System.Drawing.Color.Black;
            this.picMainParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMainParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picMainParams.Location = new System.Drawing.Point(3, 17);
            this.picMainParams.Name = "picMainParams";
            this.picMainParams.Size = new System.Drawing.Size(172, 307);
            this.picMainParams.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMainParams.TabIndex = 0;
            this.picMainParams.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picMainParams);
            this.groupBox2.Location = new System.Drawing.Point(2, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(178, 327);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "牛腿图示";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewComboBoxColumnExtend1
            // 
            this.dataGridViewComboBoxColumnExtend1.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend1.DataSource = null;
            this.dataGridViewComboBoxColumnExtend1.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend1.HeaderText = "参数值";
            this.dataGridViewComboBoxColumnExtend1.Name = "dataGridViewComboBoxColumnExtend1";
            this.dataGridViewComboBoxColumnExtend1.Numeric = null;
            this.dataGridViewComboBoxColumnExtend1.ValueMember = null;
            this.dataGridViewComboBoxColumnExtend1.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "参数值";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // multiEditor1
            // 
            this.multiEditor1.Location = new System.Drawing.Point(186, 5);
            this.multiEditor1.Name = "multiEditor1";
            this.multiEditor1.Size = new System.Drawing.Size(411, 351);
            this.multiEditor1.TabIndex = 13;
            // 
            // drpNTCategorys
            // 
            this.drpNTCategorys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpNTCategorys.FormattingEnabled = true;
            this.drpNTCategorys.Location = new System.Drawing.Point(63, 6);
            this.drpNTCategorys.MaxValue = null;
            this.drpNTCategorys.MinValue = null;
            this.drpNTCategorys.Name = "drpNTCategorys";
            this.drpNTCategorys.NumberOnly = false;
            this.drpNTCategorys.Size = new System.Drawing.Size(114, 20);
            this.drpNTCategorys.TabIndex = 15;
            this.drpNTCategorys.SelectedIndexChanged += new System.EventHandler(this.drpNTCategorys_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "牛腿类型";
            // 
            // STSNTSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 400);
            this.Controls.Add(this.drpNTCategorys);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.multiEditor1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "STSNTSetup";
            this.Text = "门式刚架--柱参数设定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMainParams)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The wrapper argument is not referenced in this body; the creation delegate later uses
        /// the wrapper field of the base class.
        /// </summary>
        public STSNTSetup(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper)
        {
            this.InitializeComponent();

            this.AutoConfigForm();
        }

        protected override void InitializeData()
        {
            base.InitializeData();

            // These strings must match the case labels in NTCategory exactly; any other text falls
            // through to NT1.
            string[] NTCategory = new string[]
                {
                    "等截面柱牛腿",
                    "阶形柱牛腿"
                };

            // LoadEditorItems reads NTCategory, which calls ToString on the dropdown's
            // SelectedItem, so the list has to be filled and an item selected before that call.
            this.drpNTCategorys.LoadItems(NTCategory);
            // LoadEditorItems sets SizeMode to StretchImage straight away, so after this sequence
            // the effective mode is StretchImage.
            this.picMainParams.SizeMode = PictureBoxSizeMode.CenterImage;
            this.LoadEditorItems();
            this.LoadFormData();

            // The delegate reads the form's properties when it runs, not now, so it picks up
            // whatever the user has entered by then.
            base.ExecuteCommand(() =>
            {
                STSNTCreation creation = new STSNTCreation(this.wrapper, this);
                return creation.Create();
            });
        }

        /// <summary>
        /// Rebuilds all three groups (column section, corbel, pad plate) for the current category
        /// and swaps the diagram image. An unmatched category leaves the three sets empty, but
        /// three groups are still loaded.
        /// </summary>
        private void LoadEditorItems()
        {
            this.picMainParams.SizeMode = PictureBoxSizeMode.StretchImage;

            // Levels are read from the document on every rebuild, so a category change also
            // refreshes the level list.
            ZENTANOR.RevitBaseDll.Extends.LevelInfos levelInfos = ZENTANOR.RevitBaseDll.Extends.LevelExtend.GetLevelInfos(this.wrapper.Doc);

            List<ZENTANOR.DotNetDll.WinForms.MultiEditorItem[]> multiEditorItems = new List<ZENTANOR.DotNetDll.WinForms.MultiEditorItem[]>();
            ZENTANOR.DotNetDll.WinForms.MultiEditorItemSet set = new ZENTANOR.DotNetDll.WinForms.MultiEditorItemSet();
            ZENTANOR.DotNetDll.WinForms.MultiEditorItemSet set2 = new ZENTANOR.DotNetDll.WinForms.MultiEditorItemSet();
            ZENTANOR.DotNetDll.WinForms.MultiEditorItemSet set3 = new ZENTANOR.DotNetDll.WinForms.MultiEditorItemSet();

            ZENTANOR.DotNetDll.WinForms.MultiEditorItem editorItem, editorItem2;

            string[] groupNames;

            switch (this.NTCategory)
            {
                case NTCategorys.NT1:
                    {
                        this.picMainParams.Image = ZENTANOR.RevitColumn.STS.Res.ResNT.NT_11;

                        #region Section

                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("截面宽度b", 250));
                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("截面高度h", 450));
                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("翼缘厚度tf", 8));
                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("腹板厚度tw", 6));

                        #endregion

                        #region NT Config

                        // This entry offers document levels rather than numbers. Its reader makes
                        // the exported value the level's id instead of the display object.
                        editorItem = set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListItem(
                            "牛腿标高H", levelInfos.LevelDisplays, true)); 
                        editorItem.ExtendInfo.DataReader = new LevelElevationDataReader();

                        // List items offer preset choices; for example, width B can be picked as
                        // 250 or 300.
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿宽度B", new double[] { 250, 300 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿长度L", new double[] { 450, 500 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿高度H1", new double[] { 400, 450 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿高度H2", new double[] { 200, 250 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("腹板厚度t1", new double[] { 6, 8, 10 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("上翼缘厚度t2", new double[] { 8, 10, 12 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("下翼缘厚度t3", new double[] { 8, 10, 12 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("水平加劲肋厚度t4", new double[] { 8, 10, 12 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("竖向加劲肋厚度t5", new double[] { 6, 8, 10 }));

                        #endregion

                        #region Pad Plate

                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("垫板宽度b1", new double[] { 260, 290 }));
                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("垫板长度b2", new double[] { 300 }));
                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("垫板厚度t7", 20));
                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("垫板中心距c", new double[] { 200 }));

                        #endregion
                    }
                    break;
                // The stepped column swaps the single height h for upper and lower heights h1 and
                // h2. The label t4 means a horizontal stiffener in NT1 but a vertical one here, so
                // consumers must interpret labels per category.
                case NTCategorys.NT2:
                    {
                        this.picMainParams.Image = ZENTANOR.RevitColumn.STS.Res.ResNT.NT_12;

                        #region Section

                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("上柱截面高度h1", 400));
                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("下柱截面高度h2", 600));
                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("截面宽度b", 250));
                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("翼缘厚度tf", 14));
                        set.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("腹板厚度tw", 8));

                        #endregion

                        #region NT Config

                        editorItem2 = set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListItem(
                            "牛腿标高H", levelInfos.LevelDisplays, true));
                        editorItem2.ExtendInfo.DataReader = new LevelElevationDataReader();

                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿宽度B", new double[] { 250, 300, 350 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿长度L", new double[] { 350, 380 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿高度H1", new double[] { 450, 500, 550, 600 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("牛腿高度H2", new double[] { 250, 300, 350, 400 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("腹板厚度t1", new double[] { 8, 10, 12, 14 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("上翼缘厚度t2", new double[] { 10, 12, 14, 16 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("下翼缘厚度t3", new double[] { 10, 12, 14, 16 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("竖向加劲肋厚度t4", new double[] { 8, 10, 12, 14 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("上水平加劲肋厚度t5", new double[] { 10, 12, 14, 16 }));
                        set2.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("下水平加劲肋厚度t6", new double[] { 10, 12, 14, 16 }));

                        #endregion

                        #region Pad Plate

                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("垫板宽度b1", new double[] { 280, 290, 300 }));
                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("垫板长度b2", new double[] { 300, 340, 360 }));
                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MENumberItem("垫板厚度t7", 20));
                        set3.Add(new ZENTANOR.DotNetDll.WinForms.MEListNumberItem("垫板中心距c", new double[] { 200, 230 }));

                        #endregion
                    }
                    break;
                default:
                    break;
            }

            // The order in which groups are added must line up with groupNames, because each list
            // entry is paired with the name at the same position.
            multiEditorItems.Add(set.ToArray());
            multiEditorItems.Add(set2.ToArray());
            multiEditorItems.Add(set3.ToArray());
            groupNames = new string[] { "柱截面", "牛腿", "垫板" };

            this.multiEditor1.LoadGroupEditorItems(multiEditorItems, groupNames, 2);
        }

        #endregion

        #region Implement

        /// <summary>
        /// Always reports a single corbel, whatever the controls show.
        /// </summary>
        public NTTypes NTType
        {
            get { return NTTypes.Single; }
        }

        public NTCategorys NTCategory
        {
            get
            {
                // A null SelectedItem would throw here, before the switch runs.
                string selNTCategory = this.drpNTCategorys.SelectedItem.ToString();
                switch (selNTCategory)
                {
                    default:
                    case "等截面柱牛腿":
                        return NTCategorys.NT1;
                    case "阶形柱牛腿":
                        return NTCategorys.NT2;
                }
            }
        }

        public Autodesk.Revit.DB.Level BaseLevel
        {
            get
            {
                // Looks the item up by its label; both categories create an item with this label.
                ZENTANOR.DotNetDll.WinForms.MultiEditorItem item = this.multiEditor1.GetEditorItem("牛腿标高H");

                ZENTANOR.RevitBaseDll.Extends.LevelDisplay levelDisplay = item.Value as ZENTANOR.RevitBaseDll.Extends.LevelDisplay;
                // Returns null when no LevelDisplay is selected, so callers must handle a missing
                // level.
                if (levelDisplay == null)
                    return null;

                return levelDisplay.Level;
            }
        }

        /// <summary>
        /// Currently accepts every input, so the OK handler always proceeds to close.
        /// </summary>
        public bool ValidateParams()
        {
            return true;
        }

        public ZENTANOR.RevitBaseDll.Extends.NamedParamSet Parameters
        {
            get
            {
                // Builds a fresh set on each read from the editor's current values, so later edits
                // are not reflected in a set already obtained.
                ZENTANOR.RevitBaseDll.Extends.NamedParamSet set = new ZENTANOR.RevitBaseDll.Extends.NamedParamSet();
                ZENTANOR.RevitBaseDll.Extends.NamedParam[] ps = this.multiEditor1.GetAutoCastParams();
                set.AddRange(ps);
                
                return set;
            }
        }

        /// <summary>
        /// Checks the buttons in priority order, and falls back to SinglePoint if none is checked.
        /// The grid option maps to AlongRebar.
        /// </summary>
        public RevitBaseDll.CreateStyles CreateType
        {
            get
            {
                if (this.chkUsePickPoint.Checked)
                {
                    return RevitBaseDll.CreateStyles.SinglePoint;
                }
                else if (this.chkUseGrid.Checked)
                {
                    return RevitBaseDll.CreateStyles.AlongRebar;
                }
                else if (this.chkUseRange.Checked)
                {
                    return RevitBaseDll.CreateStyles.InRange;
                }
                return RevitBaseDll.CreateStyles.SinglePoint;
            }
        }

        /// <summary>
        /// The creation side gets this form itself as its owner window.
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        #endregion

        #region UI Events

        private void drpNTCategorys_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The editor is rebuilt before the notification, so listeners already see the new
            // category's items.
            this.LoadEditorItems();
            this.RaiseValueChanged();
        }

        /// <summary>
        /// Only closes with OK when validation passes; a failed check keeps the form open with no
        /// message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.ValidateParams())
                return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Static

        /// <summary>
        /// Exports the level entry as a single parameter keyed by the item's label. The value is
        /// the level's element id as an integer, not an elevation.
        /// </summary>
        private class LevelElevationDataReader : ZENTANOR.DotNetDll.WinForms.IMEItemDataReader
        {
            public Dictionary<ZENTANOR.DotNetDll.ParameterName, object> GetNamedParams(ZENTANOR.DotNetDll.WinForms.MultiEditorItem editorItem)
            {
                Dictionary<ZENTANOR.DotNetDll.ParameterName, object> dict = new Dictionary<ZENTANOR.DotNetDll.ParameterName, object>();

                ZENTANOR.RevitBaseDll.Extends.LevelDisplay levelDispaly = editorItem.Value as ZENTANOR.RevitBaseDll.Extends.LevelDisplay;
                // An empty dictionary means the level contributes no parameter at all, rather than
                // a null value.
                if (levelDispaly == null)
                    return dict;

                // The dictionary is new on each call, so this single Add cannot hit a duplicate
                // key.
                dict.Add(new ZENTANOR.DotNetDll.ParameterName(editorItem.Label), levelDispaly.Level.Id.IntegerValue);

                return dict;
            }
        }

        #endregion
    }
}
