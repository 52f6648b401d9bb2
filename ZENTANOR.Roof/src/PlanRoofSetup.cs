/*
 * A WinForms dialog that gathers flat-roof settings and hands them out through the IRoofSetup and
 * IRoofConfig properties, while the roof creation itself runs through ExecuteCommand inherited
 * from BaseRoofSetup. The constructor builds the controls and registers the dialog in
 * RoofSetupCache. InitializeData fills the dropdowns from the Revit document, applies defaults and
 * saved values, selects the current level, and then calls Execute. Each property reads the live
 * control state when it is called. Ticking or unticking any boundary-source box or the drawing box
 * calls AnewExecute, so creation runs again with the new inputs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using ZENTANOR.FrameSection;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.Roof.Service;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.Roof
{
    public class PlanRoofSetup : BaseRoofSetup, IRoofSetup, IRoofConfig
    {
        /// <summary>
        /// Execute only forwards to the inherited ExecuteCommand, and InitializeData calls it only
        /// after every input has been loaded.
        /// </summary>
        public void Execute()
        {
            ExecuteCommand();
        }

        /// <summary>
        /// A plan roof reports a rectangular geometry whatever the controls hold.
        /// </summary>
        public RoofGeomTypes GeomType
        {
            get { return RoofGeomTypes.Rectangle; }
        }

        public Level Level
        {
            get
            {
                // This returns null when no level is selected, and callers get no fallback.
                KeyValueEntity keyValue = (drpBaseLevels.SelectedItem as KeyValueEntity);
                if (keyValue != null)
                {
                    return keyValue.Tag as Level;
                }
                return null;
            }
        }

        public RoofType RoofType
        {
            get
            {
                // This is the same lookup as Level: the selected item's Tag carries the RoofType,
                // and no selection or a Tag of another type returns null.
                KeyValueEntity keyValue = (drpRoofTypes.SelectedItem as KeyValueEntity);
                if (keyValue != null)
                {
                    return keyValue.Tag as RoofType;
                }
                return null;
            }
        }

        /// <summary>
        /// A flat roof has no slopes, so this is always an empty array.
        /// </summary>
        public double[] SlopeAnglies
        {
            get { return new double[] { }; }
        }

        public double ExtendOffset
        {
            // The Value of the numeric box is nullable, so a blank box returns 0 here instead of
            // throwing.
            get { return txtOffsetExtend.Value == null ? 0 : txtOffsetExtend.Value.Value; }
        }

        public double LevelOffset
        {
            get { return txtBaseOffset.Value == null ? 0 : txtBaseOffset.Value.Value; }
        }

        public double Thickness
        {
            // An empty thickness box falls back to 160, while the overhang and base offset fall
            // back to 0.
            get { return txtThickness.Value == null ? 160 : txtThickness.Value.Value; }
        }

        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        public RoofSlopeLines RoofSlopeLine
        {
            // A flat roof has no slope edges, so the slope-line mode is fixed at Default.
            get { return RoofSlopeLines.Default; }
        }

        public SelectTypes SelectType
        {
            get
            {
                // Manual drawing takes priority over the picked boundary elements for the
                // selection mode.
                return chkDrawLines.Checked ? SelectTypes.Draw : SelectTypes.Ref;
            }
        }

        /// <summary>
        /// Reading this property has a side effect: if no boundary source is ticked, it ticks the
        /// wall box, so the result is never None.
        /// </summary>
        public RoofCreateTypes CreateType
        {
            get 
            {
                // All four sources are checked together, so ticking wall only runs when every
                // boundary box is empty.
                if (!chkWall.Checked 
                    && !chkBeam.Checked
                    && !chkGrid.Checked
                    && !chkPlan.Checked)
                {
                    // Setting Checked raises CheckedChanged, which calls AnewExecute, so a read of
                    // CreateType can start a re-run.
                    chkWall.Checked = true;
                }

                // Each source starts as None, so an unticked box adds only None to the combined
                // value below.
                RoofCreateTypes createFrame = RoofCreateTypes.None;
                RoofCreateTypes createBeam = RoofCreateTypes.None;
                RoofCreateTypes createGrid = RoofCreateTypes.None;
                RoofCreateTypes createPlan = RoofCreateTypes.None;
                if (chkWall.Checked)
                {
                    createFrame = RoofCreateTypes.Wall;
                }
                if (chkBeam.Checked)
                {
                    createBeam = RoofCreateTypes.Beam;
                }
                if (chkGrid.Checked)
                {
                    createGrid = RoofCreateTypes.Grid;
                }
                if (chkPlan.Checked)
                {
                    createPlan = RoofCreateTypes.Plan;
                }
                // The flags are OR-ed, so several boundary sources can be combined; for example,
                // wall plus grid gives Wall | Grid.
                return createFrame | createBeam | createGrid | createPlan;
            }
        }

        /// <summary>
        /// Toggling manual drawing flips SelectType between Draw and Ref, so creation is rerun in
        /// the new mode.
        /// </summary>
        private void chkDrawLines_CheckedChanged(object sender, EventArgs e)
        {
            AnewExecute();
        }

        /// <summary>
        /// This handler is shared by the wall, beam, grid and reference plane boxes, so any change
        /// to the boundary source re-runs creation.
        /// </summary>
        private void chkPlan_CheckedChanged(object sender, EventArgs e)
        {
            AnewExecute();
        }

        /// <summary>
        /// The grid box is ticked before its CheckedChanged handler is attached, so this starting
        /// state does not call AnewExecute. All five check boxes are wired to re-run handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtThickness = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOffsetExtend = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpRoofTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpBaseLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkDrawLines = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.chkPlan = new System.Windows.Forms.CheckBox();
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.chkWall = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtThickness);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtOffsetExtend);
            this.groupBox1.Controls.Add(this.drpRoofTypes);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(5, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(217, 107);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // txtThickness
            // 
            this.txtThickness.EnableContextMenu = true;
            this.txtThickness.EnablePaste = true;
            this.txtThickness.isintegral = false;
            this.txtThickness.IsNegativeNumber = false;
            this.txtThickness.Isreadonly = true;
            this.txtThickness.Location = new System.Drawing.Point(65, 77);
            this.txtThickness.MaxValue = null;
            this.txtThickness.MinValue = null;
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.PointNumber = -1;
            this.txtThickness.Size = new System.Drawing.Size(146, 21);
            this.txtThickness.TabIndex = 5;
            this.txtThickness.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "屋顶厚度";
            // 
            // txtOffsetExtend
            // 
            this.txtOffsetExtend.EnableContextMenu = true;
            this.txtOffsetExtend.EnablePaste = true;
            this.txtOffsetExtend.isintegral = false;
            this.txtOffsetExtend.IsNegativeNumber = false;
            this.txtOffsetExtend.Isreadonly = true;
            this.txtOffsetExtend.Location = new System.Drawing.Point(65, 49);
            this.txtOffsetExtend.MaxValue = null;
            this.txtOffsetExtend.MinValue = null;
            this.txtOffsetExtend.Name = "txtOffsetExtend";
            this.txtOffsetExtend.PointNumber = -1;
            this.txtOffsetExtend.Size = new System.Drawing.Size(146, 21);
            this.txtOffsetExtend.TabIndex = 3;
            this.txtOffsetExtend.Value = null;
            // 
            // drpRoofTypes
            // 
            this.drpRoofTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRoofTypes.FormattingEnabled = true;
            this.drpRoofTypes.Location = new System.Drawing.Point(65, 20);
            this.drpRoofTypes.MaxValue = null;
            this.drpRoofTypes.MinValue = null;
            this.drpRoofTypes.Name = "drpRoofTypes";
            this.drpRoofTypes.NumberOnly = false;
            this.drpRoofTypes.Size = new System.Drawing.Size(146, 20);
            this.drpRoofTypes.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "悬挑长";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "屋顶类型";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtBaseOffset);
            this.groupBox2.Controls.Add(this.drpBaseLevels);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(228, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(211, 107);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "屋顶标高";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(68, 50);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(137, 21);
            this.txtBaseOffset.TabIndex = 7;
            this.txtBaseOffset.Value = null;
            // 
            // drpBaseLevels
            // 
            this.drpBaseLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBaseLevels.FormattingEnabled = true;
            this.drpBaseLevels.Location = new System.Drawing.Point(68, 20);
            this.drpBaseLevels.MaxValue = null;
            this.drpBaseLevels.MinValue = null;
            this.drpBaseLevels.Name = "drpBaseLevels";
            this.drpBaseLevels.NumberOnly = false;
            this.drpBaseLevels.Size = new System.Drawing.Size(137, 20);
            this.drpBaseLevels.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "偏移距离";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "底部标高";
            // 
            // chkDrawLines
            // 
            this.chkDrawLines.AutoSize = true;
            this.chkDrawLines.Location = new System.Drawing.Point(238, 150);
            this.chkDrawLines.Name = "chkDrawLines";
            this.chkDrawLines.Size = new System.Drawing.Size(96, 16);
            this.chkDrawLines.TabIndex = 30;
            this.chkDrawLines.Text = "手动绘制边界";
            this.chkDrawLines.UseVisualStyleBackColor = true;
            this.chkDrawLines.CheckedChanged += new System.EventHandler(this.chkDrawLines_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkGrid);
            this.groupBox4.Controls.Add(this.chkPlan);
            this.groupBox4.Controls.Add(this.chkBeam);
            this.groupBox4.Controls.Add(this.chkWall);
            this.groupBox4.Location = new System.Drawing.Point(5, 126);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(217, 46);
            this.groupBox4.TabIndex = 31;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "屋顶边界";
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.Checked = true;
            this.chkGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrid.Location = new System.Drawing.Point(86, 24);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.Size = new System.Drawing.Size(48, 16);
            this.chkGrid.TabIndex = 21;
            this.chkGrid.Text = "轴线";
            this.chkGrid.UseVisualStyleBackColor = true;
            this.chkGrid.CheckedChanged += new System.EventHandler(this.chkPlan_CheckedChanged);
            // 
            // chkPlan
            // 
            this.chkPlan.AutoSize = true;
            this.chkPlan.Location = new System.Drawing.Point(135, 24);
            this.chkPlan.Name = "chkPlan";
            this.chkPlan.Size = new System.Drawing.Size(72, 16);
            this.chkPlan.TabIndex = 22;
            this.chkPlan.Text = "参照平面";
            this.chkPlan.UseVisualStyleBackColor = true;
            this.chkPlan.CheckedChanged += new System.EventHandler(this.chkPlan_CheckedChanged);
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Location = new System.Drawing.Point(48, 24);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size(36, 16);
            this.chkBeam.TabIndex = 19;
            this.chkBeam.Text = "梁";
            this.chkBeam.UseVisualStyleBackColor = true;
            this.chkBeam.CheckedChanged += new System.EventHandler(this.chkPlan_CheckedChanged);
            // 
            // chkWall
            // 
            this.chkWall.AutoSize = true;
            this.chkWall.Location = new System.Drawing.Point(9, 24);
            this.chkWall.Name = "chkWall";
            this.chkWall.Size = new System.Drawing.Size(36, 16);
            this.chkWall.TabIndex = 20;
            this.chkWall.Text = "墙";
            this.chkWall.UseVisualStyleBackColor = true;
            this.chkWall.CheckedChanged += new System.EventHandler(this.chkPlan_CheckedChanged);
            // 
            // PlanRoofSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 175);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.chkDrawLines);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PlanRoofSetup";
            this.Text = "平屋顶参数设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private GroupBox groupBox1;
        private Label label1;
        private GroupBox groupBox2;
        private NumericTextBox txtOffsetExtend;
        private ComboBoxEx drpRoofTypes;
        private Label label2;
        private NumericTextBox txtBaseOffset;
        private ComboBoxEx drpBaseLevels;
        private Label label3;
        private Label label4;
        /// <summary>
        /// These check boxes are public, and setting Checked from any caller raises the same
        /// CheckedChanged handlers as a click, provided the value changes.
        /// </summary>
        public CheckBox chkDrawLines;
        private GroupBox groupBox4;
        public CheckBox chkGrid;
        public CheckBox chkPlan;
        public CheckBox chkBeam;
        public CheckBox chkWall;
        private NumericTextBox txtThickness;
        private Label label5;

        /// <summary>
        /// The new dialog registers itself as RoofSetupCache.Default, so the most recently built
        /// dialog replaces any earlier one.
        /// </summary>
        public PlanRoofSetup()
        {
            InitializeComponent();
            AutoConfigForm();
            RoofSetupCache.Default = this;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void InitializeData()
        {
            // Base initialization runs first, before the dropdowns below read wrapper.Doc.
            base.InitializeData();

            // The defaults are set before LoadFormData, so saved form values can override them.
            this.txtOffsetExtend.Text = "500";
            this.txtBaseOffset.Text = "0";
            // Roof types pass through a FilterName<RoofType> filter, while levels are loaded from
            // the same document without one.
            this.drpRoofTypes.LoadItemsT(wrapper.Doc, new FilterName<RoofType>());
            this.drpBaseLevels.LoadItemsT<Level>(wrapper.Doc);

            LoadFormData();
            // The current level is selected after loading so it takes priority over any saved
            // level choice. Execute runs last, once every input holds a value.
            SetCurrentLevel(drpBaseLevels);
            this.Execute();
        }

    }
}
