/*
 * A WinForms setup form for a stair with three runs. It lets the user pick two Revit levels,
 * derives riser counts from the stairs standard for the height between them, and splits that total
 * across the runs. It also fills fixed option lists for slab, tread/riser panels, beams, landing
 * and railings. Changes flow through event chains: a top level leads to the risers total, which
 * leads to the tread depths and the run 1 list, which leads to the run 2 list. A tread-depth edit
 * recomputes the flight length and slope. The public properties read the live control state for
 * the ITriangleSetup contract, and InitializeData ends by calling Execute.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using StepWidthConfigItem = ZENTANOR.Stairies.Service.StairsConfigParams.StepWidthConfigItem;

namespace ZENTANOR.Stairies.Forms 
{
    /// <summary>
    /// Nothing is cached between reads: every public property below reads the controls at the time
    /// it is called or returns a fixed value.
    /// </summary>
    public class T12TriangleStairs : BaseStairsSetup,ITriangleSetup
    {
        protected System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the corner the user picks on the preview; AllowMaxInsert is 4 in the designer, and
        /// InsertLocation reads the pick back from here.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox txtImagePrev;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.GroupBox groupBox2;
        protected NumericTextBox txtRunWidth;
        protected System.Windows.Forms.Label label3;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBaseLevels;
        protected System.Windows.Forms.Label label6;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        protected System.Windows.Forms.Label label8;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairsTypes;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label4;
        /// <summary>
        /// Read-only; only ComputeStairsSpanSlope writes it, and StairsSpan reads it back.
        /// </summary>
        protected NumericTextBox txtStairsSpan;
        protected System.Windows.Forms.Label label11;
        /// <summary>
        /// Written twice per recompute, by ComputeRiserTreadInfo and ComputeStairsSpanSlope;
        /// RiserHeight reads its rounded text, so the slope uses the rounded value.
        /// </summary>
        protected NumericTextBox txtRiserHeight;
        protected System.Windows.Forms.Label label15;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBeamTypes;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Items are StepWidthConfigItem entries from the standard; the selected item supplies both
        /// the total riser count and the tread-depth choices.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRisersNumber;
        protected System.Windows.Forms.GroupBox groupBox4;
        protected System.Windows.Forms.GroupBox groupBox5;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSlabThickness;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSlabUnderFace;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label label9;
        protected CheckBox chkStairSlab;
        protected System.Windows.Forms.GroupBox groupBox6;
        protected CheckBox chkTreadRiser;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTreadThickness;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRiserThickness;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label18;
        protected System.Windows.Forms.GroupBox groupBox7;
        protected System.Windows.Forms.CheckBox chkStairBeam;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamWidth;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamHeight;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Label label20;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamPosition;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamToTreadLen;
        protected System.Windows.Forms.Label label21;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.GroupBox groupBox8;
        protected System.Windows.Forms.CheckBox chkLandingBeam;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamWidth;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamHeight;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.Label label25;
        protected NumericTextBox txtStairsSlope;
        protected System.Windows.Forms.CheckBox chkRailingRight;
        protected System.Windows.Forms.CheckBox chkRailingLeft;
        /// <summary>
        /// Unlike most lists here it is not a DropDownList, so the user can type a depth; every
        /// text change recomputes the span and slope.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTreadDepth;
        /// <summary>
        /// Filled by code, not by the designer; its items carry only a Step count, and run 3 is
        /// derived from it and run 2.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRisersNumber1;
        private Label label10;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingTypes;
        private Label label13;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRisersNumber2;
        private Label label14;
        private Label label12;
        /// <summary>
        /// Read by InnerOffset, which falls back to 0 when the box holds no value.
        /// </summary>
        private NumericTextBox txtInnerOffset;
        private Label label26;
        private NumericTextBox txtOuterSideWidth;
        /// <summary>
        /// Together with chkNotClockWise it forms one radio pair; IsClockWise reads only this
        /// button.
        /// </summary>
        private RadioButton chkClockWise;
        private RadioButton chkNotClockWise;
        private Label label16;
        /// <summary>
        /// The single offset box feeds both BaseOffset and TopOffset.
        /// </summary>
        protected NumericTextBox txtBaseOffset;
        protected Label label27;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and subscribes the level, riser, tread-depth, type,
        /// beam and checkbox handlers; those handlers run only when a selection or checked state
        /// later changes.
        /// </summary>
        protected void InitializeComponent() 
        {
            this.txtImagePrev = new ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.chkClockWise = new System.Windows.Forms.RadioButton();
            this.chkNotClockWise = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtInnerOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtOuterSideWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpRisersNumber2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.drpLandingTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.drpRisersNumber1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label10 = new System.Windows.Forms.Label();
            this.drpTreadDepth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label25 = new System.Windows.Forms.Label();
            this.txtStairsSlope = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpRisersNumber = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRiserHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStairsSpan = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRunWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.drpBeamTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.drpStairsTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.drpTopLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.drpBaseLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkRailingRight = new System.Windows.Forms.CheckBox();
            this.chkRailingLeft = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkStairSlab = new System.Windows.Forms.CheckBox();
            this.drpSlabThickness = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpSlabUnderFace = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkTreadRiser = new System.Windows.Forms.CheckBox();
            this.drpTreadThickness = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpRiserThickness = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.drpStairBeamPosition = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpStairBeamToTreadLen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.chkStairBeam = new System.Windows.Forms.CheckBox();
            this.drpStairBeamWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpStairBeamHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkLandingBeam = new System.Windows.Forms.CheckBox();
            this.drpLandingBeamWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpLandingBeamHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtImagePrev
            // 
            this.txtImagePrev.AllowMaxInsert = 4;
            this.txtImagePrev.Location = new System.Drawing.Point(10, 11);
            this.txtImagePrev.Name = "txtImagePrev";
            this.txtImagePrev.Size = new System.Drawing.Size(182, 170);
            this.txtImagePrev.TabIndex = 0;
            this.txtImagePrev.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtBaseOffset);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.chkClockWise);
            this.groupBox1.Controls.Add(this.chkNotClockWise);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtInnerOffset);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtOuterSideWidth);
            this.groupBox1.Controls.Add(this.drpRisersNumber2);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.drpLandingTypes);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.drpRisersNumber1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.drpTreadDepth);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.txtStairsSlope);
            this.groupBox1.Controls.Add(this.drpRisersNumber);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtRiserHeight);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtStairsSpan);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(394, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(195, 332);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "踏步平台";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(78, 306);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(100, 21);
            this.txtBaseOffset.TabIndex = 73;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = new double?(0D);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(19, 310);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 72;
            this.label27.Text = "楼梯偏移";
            // 
            // chkClockWise
            // 
            this.chkClockWise.AutoSize = true;
            this.chkClockWise.Location = new System.Drawing.Point(134, 284);
            this.chkClockWise.Name = "chkClockWise";
            this.chkClockWise.Size = new System.Drawing.Size(59, 16);
            this.chkClockWise.TabIndex = 71;
            this.chkClockWise.Text = "顺时针";
            this.chkClockWise.UseVisualStyleBackColor = true;
            // 
            // chkNotClockWise
            // 
            this.chkNotClockWise.AutoSize = true;
            this.chkNotClockWise.Checked = true;
            this.chkNotClockWise.Location = new System.Drawing.Point(77, 284);
            this.chkNotClockWise.Name = "chkNotClockWise";
            this.chkNotClockWise.Size = new System.Drawing.Size(59, 16);
            this.chkNotClockWise.TabIndex = 70;
            this.chkNotClockWise.TabStop = true;
            this.chkNotClockWise.Text = "逆时针";
            this.chkNotClockWise.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(17, 284);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 69;
            this.label16.Text = "角度方向";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 226);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 12);
            this.label12.TabIndex = 67;
            this.label12.Text = "梯段内间距b";
            // 
            // txtInnerOffset
            // 
            this.txtInnerOffset.EnableContextMenu = true;
            this.txtInnerOffset.EnablePaste = true;
            this.txtInnerOffset.isintegral = false;
            this.txtInnerOffset.IsNegativeNumber = false;
            this.txtInnerOffset.Isreadonly = true;
            this.txtInnerOffset.Location = new System.Drawing.Point(77, 223);
            this.txtInnerOffset.MaxValue = null;
            this.txtInnerOffset.MinValue = null;
            this.txtInnerOffset.Name = "txtInnerOffset";
            this.txtInnerOffset.PointNumber = -1;
            this.txtInnerOffset.Size = new System.Drawing.Size(100, 21);
            this.txtInnerOffset.TabIndex = 68;
            this.txtInnerOffset.Text = "1200";
            this.txtInnerOffset.Value = new double?(1200D);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 202);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(71, 12);
            this.label26.TabIndex = 65;
            this.label26.Text = "平台侧面宽a";
            // 
            // txtOuterSideWidth
            // 
            this.txtOuterSideWidth.EnableContextMenu = true;
            this.txtOuterSideWidth.EnablePaste = true;
            this.txtOuterSideWidth.isintegral = false;
            this.txtOuterSideWidth.IsNegativeNumber = false;
            this.txtOuterSideWidth.Isreadonly = true;
            this.txtOuterSideWidth.Location = new System.Drawing.Point(77, 199);
            this.txtOuterSideWidth.MaxValue = null;
            this.txtOuterSideWidth.MinValue = null;
            this.txtOuterSideWidth.Name = "txtOuterSideWidth";
            this.txtOuterSideWidth.PointNumber = -1;
            this.txtOuterSideWidth.Size = new System.Drawing.Size(100, 21);
            this.txtOuterSideWidth.TabIndex = 66;
            this.txtOuterSideWidth.Text = "600";
            this.txtOuterSideWidth.Value = new double?(600D);
            // 
            // drpRisersNumber2
            // 
            this.drpRisersNumber2.AllowCacheHistoryData = false;
            this.drpRisersNumber2.AllowFireSelectedIndexChanged = true;
            this.drpRisersNumber2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRisersNumber2.FormattingEnabled = true;
            this.drpRisersNumber2.HistoryDataCacheName = null;
            this.drpRisersNumber2.Location = new System.Drawing.Point(77, 172);
            this.drpRisersNumber2.MaxValue = null;
            this.drpRisersNumber2.MinValue = null;
            this.drpRisersNumber2.Name = "drpRisersNumber2";
            this.drpRisersNumber2.NumberOnly = false;
            this.drpRisersNumber2.Size = new System.Drawing.Size(100, 20);
            this.drpRisersNumber2.TabIndex = 64;
            this.drpRisersNumber2.Value = null;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 175);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 63;
            this.label14.Text = "二跑踏步数";
            // 
            // drpLandingTypes
            // 
            this.drpLandingTypes.AllowCacheHistoryData = false;
            this.drpLandingTypes.AllowFireSelectedIndexChanged = true;
            this.drpLandingTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLandingTypes.FormattingEnabled = true;
            this.drpLandingTypes.HistoryDataCacheName = null;
            this.drpLandingTypes.Location = new System.Drawing.Point(77, 251);
            this.drpLandingTypes.MaxValue = null;
            this.drpLandingTypes.MinValue = null;
            this.drpLandingTypes.Name = "drpLandingTypes";
            this.drpLandingTypes.NumberOnly = false;
            this.drpLandingTypes.Size = new System.Drawing.Size(100, 20);
            this.drpLandingTypes.TabIndex = 60;
            this.drpLandingTypes.Value = null;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(18, 254);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 59;
            this.label13.Text = "平台类型";
            // 
            // drpRisersNumber1
            // 
            this.drpRisersNumber1.AllowCacheHistoryData = false;
            this.drpRisersNumber1.AllowFireSelectedIndexChanged = true;
            this.drpRisersNumber1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRisersNumber1.FormattingEnabled = true;
            this.drpRisersNumber1.HistoryDataCacheName = null;
            this.drpRisersNumber1.Location = new System.Drawing.Point(78, 146);
            this.drpRisersNumber1.MaxValue = null;
            this.drpRisersNumber1.MinValue = null;
            this.drpRisersNumber1.Name = "drpRisersNumber1";
            this.drpRisersNumber1.NumberOnly = false;
            this.drpRisersNumber1.Size = new System.Drawing.Size(100, 20);
            this.drpRisersNumber1.TabIndex = 49;
            this.drpRisersNumber1.Value = null;
            this.drpRisersNumber1.SelectedIndexChanged += new System.EventHandler(this.drpRisersNumber1_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 149);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 48;
            this.label10.Text = "一跑踏步数";
            // 
            // drpTreadDepth
            // 
            this.drpTreadDepth.AllowCacheHistoryData = false;
            this.drpTreadDepth.AllowFireSelectedIndexChanged = true;
            this.drpTreadDepth.FormattingEnabled = true;
            this.drpTreadDepth.HistoryDataCacheName = null;
            this.drpTreadDepth.Location = new System.Drawing.Point(78, 39);
            this.drpTreadDepth.MaxValue = null;
            this.drpTreadDepth.MinValue = null;
            this.drpTreadDepth.Name = "drpTreadDepth";
            this.drpTreadDepth.NumberOnly = false;
            this.drpTreadDepth.Size = new System.Drawing.Size(100, 20);
            this.drpTreadDepth.TabIndex = 44;
            this.drpTreadDepth.Value = null;
            this.drpTreadDepth.TextChanged += new System.EventHandler(this.drpTreadDepth_TextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(19, 123);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 44;
            this.label25.Text = "梯段坡度";
            // 
            // txtStairsSlope
            // 
            this.txtStairsSlope.EnableContextMenu = true;
            this.txtStairsSlope.EnablePaste = true;
            this.txtStairsSlope.isintegral = false;
            this.txtStairsSlope.IsNegativeNumber = false;
            this.txtStairsSlope.Isreadonly = true;
            this.txtStairsSlope.Location = new System.Drawing.Point(78, 119);
            this.txtStairsSlope.MaxValue = null;
            this.txtStairsSlope.MinValue = null;
            this.txtStairsSlope.Name = "txtStairsSlope";
            this.txtStairsSlope.PointNumber = -1;
            this.txtStairsSlope.ReadOnly = true;
            this.txtStairsSlope.Size = new System.Drawing.Size(100, 21);
            this.txtStairsSlope.TabIndex = 45;
            this.txtStairsSlope.Text = "36";
            this.txtStairsSlope.Value = new double?(36D);
            // 
            // drpRisersNumber
            // 
            this.drpRisersNumber.AllowCacheHistoryData = false;
            this.drpRisersNumber.AllowFireSelectedIndexChanged = true;
            this.drpRisersNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRisersNumber.FormattingEnabled = true;
            this.drpRisersNumber.HistoryDataCacheName = null;
            this.drpRisersNumber.Location = new System.Drawing.Point(78, 14);
            this.drpRisersNumber.MaxValue = null;
            this.drpRisersNumber.MinValue = null;
            this.drpRisersNumber.Name = "drpRisersNumber";
            this.drpRisersNumber.NumberOnly = false;
            this.drpRisersNumber.Size = new System.Drawing.Size(100, 20);
            this.drpRisersNumber.TabIndex = 43;
            this.drpRisersNumber.Value = null;
            this.drpRisersNumber.SelectedIndexChanged += new System.EventHandler(this.drpRisersNumber_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 42;
            this.label11.Text = "踏步高度";
            // 
            // txtRiserHeight
            // 
            this.txtRiserHeight.EnableContextMenu = true;
            this.txtRiserHeight.EnablePaste = true;
            this.txtRiserHeight.isintegral = false;
            this.txtRiserHeight.IsNegativeNumber = false;
            this.txtRiserHeight.Isreadonly = true;
            this.txtRiserHeight.Location = new System.Drawing.Point(78, 65);
            this.txtRiserHeight.MaxValue = null;
            this.txtRiserHeight.MinValue = null;
            this.txtRiserHeight.Name = "txtRiserHeight";
            this.txtRiserHeight.PointNumber = -1;
            this.txtRiserHeight.ReadOnly = true;
            this.txtRiserHeight.Size = new System.Drawing.Size(100, 21);
            this.txtRiserHeight.TabIndex = 41;
            this.txtRiserHeight.Value = null;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 43);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 39;
            this.label15.Text = "踏步宽度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 37;
            this.label4.Text = "梯段长度";
            // 
            // txtStairsSpan
            // 
            this.txtStairsSpan.EnableContextMenu = true;
            this.txtStairsSpan.EnablePaste = true;
            this.txtStairsSpan.isintegral = false;
            this.txtStairsSpan.IsNegativeNumber = false;
            this.txtStairsSpan.Isreadonly = true;
            this.txtStairsSpan.Location = new System.Drawing.Point(78, 92);
            this.txtStairsSpan.MaxValue = null;
            this.txtStairsSpan.MinValue = null;
            this.txtStairsSpan.Name = "txtStairsSpan";
            this.txtStairsSpan.PointNumber = -1;
            this.txtStairsSpan.ReadOnly = true;
            this.txtStairsSpan.Size = new System.Drawing.Size(100, 21);
            this.txtStairsSpan.TabIndex = 38;
            this.txtStairsSpan.Text = "3000";
            this.txtStairsSpan.Value = new double?(3000D);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "总踏步数";
            // 
            // txtRunWidth
            // 
            this.txtRunWidth.EnableContextMenu = true;
            this.txtRunWidth.EnablePaste = true;
            this.txtRunWidth.isintegral = false;
            this.txtRunWidth.IsNegativeNumber = false;
            this.txtRunWidth.Isreadonly = true;
            this.txtRunWidth.Location = new System.Drawing.Point(78, 68);
            this.txtRunWidth.MaxValue = null;
            this.txtRunWidth.MinValue = null;
            this.txtRunWidth.Name = "txtRunWidth";
            this.txtRunWidth.PointNumber = -1;
            this.txtRunWidth.Size = new System.Drawing.Size(100, 21);
            this.txtRunWidth.TabIndex = 5;
            this.txtRunWidth.Text = "1200";
            this.txtRunWidth.Value = new double?(1200D);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "楼梯宽度";
            // 
            // drpBeamTypes
            // 
            this.drpBeamTypes.AllowCacheHistoryData = false;
            this.drpBeamTypes.AllowFireSelectedIndexChanged = true;
            this.drpBeamTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBeamTypes.FormattingEnabled = true;
            this.drpBeamTypes.HistoryDataCacheName = null;
            this.drpBeamTypes.Location = new System.Drawing.Point(78, 42);
            this.drpBeamTypes.MaxValue = null;
            this.drpBeamTypes.MinValue = null;
            this.drpBeamTypes.Name = "drpBeamTypes";
            this.drpBeamTypes.NumberOnly = false;
            this.drpBeamTypes.Size = new System.Drawing.Size(100, 20);
            this.drpBeamTypes.TabIndex = 44;
            this.drpBeamTypes.Value = null;
            this.drpBeamTypes.SelectedIndexChanged += new System.EventHandler(this.drpBeamTypes_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 43;
            this.label2.Text = "梁构件";
            // 
            // drpStairsTypes
            // 
            this.drpStairsTypes.AllowCacheHistoryData = false;
            this.drpStairsTypes.AllowFireSelectedIndexChanged = true;
            this.drpStairsTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStairsTypes.FormattingEnabled = true;
            this.drpStairsTypes.HistoryDataCacheName = null;
            this.drpStairsTypes.Location = new System.Drawing.Point(78, 16);
            this.drpStairsTypes.MaxValue = null;
            this.drpStairsTypes.MinValue = null;
            this.drpStairsTypes.Name = "drpStairsTypes";
            this.drpStairsTypes.NumberOnly = false;
            this.drpStairsTypes.Size = new System.Drawing.Size(100, 20);
            this.drpStairsTypes.TabIndex = 35;
            this.drpStairsTypes.Value = null;
            this.drpStairsTypes.SelectedIndexChanged += new System.EventHandler(this.drpStairsTypes_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "楼梯类型";
            // 
            // drpTopLevels
            // 
            this.drpTopLevels.AllowCacheHistoryData = false;
            this.drpTopLevels.AllowFireSelectedIndexChanged = true;
            this.drpTopLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevels.FormattingEnabled = true;
            this.drpTopLevels.HistoryDataCacheName = null;
            this.drpTopLevels.Location = new System.Drawing.Point(78, 39);
            this.drpTopLevels.MaxValue = null;
            this.drpTopLevels.MinValue = null;
            this.drpTopLevels.Name = "drpTopLevels";
            this.drpTopLevels.NumberOnly = false;
            this.drpTopLevels.Size = new System.Drawing.Size(100, 20);
            this.drpTopLevels.TabIndex = 33;
            this.drpTopLevels.Value = null;
            this.drpTopLevels.SelectedIndexChanged += new System.EventHandler(this.drpTopLevels_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 32;
            this.label8.Text = "顶部标高";
            // 
            // drpBaseLevels
            // 
            this.drpBaseLevels.AllowCacheHistoryData = false;
            this.drpBaseLevels.AllowFireSelectedIndexChanged = true;
            this.drpBaseLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBaseLevels.FormattingEnabled = true;
            this.drpBaseLevels.HistoryDataCacheName = null;
            this.drpBaseLevels.Location = new System.Drawing.Point(78, 14);
            this.drpBaseLevels.MaxValue = null;
            this.drpBaseLevels.MinValue = null;
            this.drpBaseLevels.Name = "drpBaseLevels";
            this.drpBaseLevels.NumberOnly = false;
            this.drpBaseLevels.Size = new System.Drawing.Size(100, 20);
            this.drpBaseLevels.TabIndex = 31;
            this.drpBaseLevels.Value = null;
            this.drpBaseLevels.SelectedIndexChanged += new System.EventHandler(this.drpBaseLevels_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "底部标高";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkRailingRight);
            this.groupBox2.Controls.Add(this.chkRailingLeft);
            this.groupBox2.Location = new System.Drawing.Point(394, 341);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(195, 48);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "栏杆与扶手";
            // 
            // chkRailingRight
            // 
            this.chkRailingRight.AutoSize = true;
            this.chkRailingRight.Checked = true;
            this.chkRailingRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRailingRight.Location = new System.Drawing.Point(115, 22);
            this.chkRailingRight.Name = "chkRailingRight";
            this.chkRailingRight.Size = new System.Drawing.Size(72, 16);
            this.chkRailingRight.TabIndex = 28;
            this.chkRailingRight.Text = "右侧扶手";
            this.chkRailingRight.UseVisualStyleBackColor = true;
            // 
            // chkRailingLeft
            // 
            this.chkRailingLeft.AutoSize = true;
            this.chkRailingLeft.Checked = true;
            this.chkRailingLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRailingLeft.Location = new System.Drawing.Point(21, 22);
            this.chkRailingLeft.Name = "chkRailingLeft";
            this.chkRailingLeft.Size = new System.Drawing.Size(72, 16);
            this.chkRailingLeft.TabIndex = 27;
            this.chkRailingLeft.Text = "左侧扶手";
            this.chkRailingLeft.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.drpTopLevels);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.drpBaseLevels);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(6, 195);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(186, 68);
            this.groupBox3.TabIndex = 34;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "标高参数";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.drpStairsTypes);
            this.groupBox4.Controls.Add(this.drpBeamTypes);
            this.groupBox4.Controls.Add(this.txtRunWidth);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(6, 276);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(186, 94);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "楼梯类型参数";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkStairSlab);
            this.groupBox5.Controls.Add(this.drpSlabThickness);
            this.groupBox5.Controls.Add(this.drpSlabUnderFace);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Location = new System.Drawing.Point(200, 85);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(188, 73);
            this.groupBox5.TabIndex = 46;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "梯板参数";
            // 
            // chkStairSlab
            // 
            this.chkStairSlab.AutoSize = true;
            this.chkStairSlab.Checked = true;
            this.chkStairSlab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStairSlab.Location = new System.Drawing.Point(62, 0);
            this.chkStairSlab.Name = "chkStairSlab";
            this.chkStairSlab.Size = new System.Drawing.Size(15, 14);
            this.chkStairSlab.TabIndex = 47;
            this.chkStairSlab.UseVisualStyleBackColor = true;
            this.chkStairSlab.CheckedChanged += new System.EventHandler(this.chkSlab_CheckedChanged);
            // 
            // drpSlabThickness
            // 
            this.drpSlabThickness.AllowCacheHistoryData = false;
            this.drpSlabThickness.AllowFireSelectedIndexChanged = true;
            this.drpSlabThickness.FormattingEnabled = true;
            this.drpSlabThickness.HistoryDataCacheName = null;
            this.drpSlabThickness.Location = new System.Drawing.Point(78, 20);
            this.drpSlabThickness.MaxValue = null;
            this.drpSlabThickness.MinValue = null;
            this.drpSlabThickness.Name = "drpSlabThickness";
            this.drpSlabThickness.NumberOnly = false;
            this.drpSlabThickness.Size = new System.Drawing.Size(100, 20);
            this.drpSlabThickness.TabIndex = 35;
            this.drpSlabThickness.Value = null;
            // 
            // drpSlabUnderFace
            // 
            this.drpSlabUnderFace.AllowCacheHistoryData = false;
            this.drpSlabUnderFace.AllowFireSelectedIndexChanged = true;
            this.drpSlabUnderFace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSlabUnderFace.FormattingEnabled = true;
            this.drpSlabUnderFace.HistoryDataCacheName = null;
            this.drpSlabUnderFace.Location = new System.Drawing.Point(78, 46);
            this.drpSlabUnderFace.MaxValue = null;
            this.drpSlabUnderFace.MinValue = null;
            this.drpSlabUnderFace.Name = "drpSlabUnderFace";
            this.drpSlabUnderFace.NumberOnly = false;
            this.drpSlabUnderFace.Size = new System.Drawing.Size(100, 20);
            this.drpSlabUnderFace.TabIndex = 44;
            this.drpSlabUnderFace.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 43;
            this.label5.Text = "下侧表面";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 34;
            this.label9.Text = "梯板厚度";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chkTreadRiser);
            this.groupBox6.Controls.Add(this.drpTreadThickness);
            this.groupBox6.Controls.Add(this.drpRiserThickness);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Location = new System.Drawing.Point(200, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(188, 73);
            this.groupBox6.TabIndex = 47;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "踏板踢面";
            // 
            // chkTreadRiser
            // 
            this.chkTreadRiser.AutoSize = true;
            this.chkTreadRiser.Checked = true;
            this.chkTreadRiser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTreadRiser.Location = new System.Drawing.Point(62, 0);
            this.chkTreadRiser.Name = "chkTreadRiser";
            this.chkTreadRiser.Size = new System.Drawing.Size(15, 14);
            this.chkTreadRiser.TabIndex = 47;
            this.chkTreadRiser.UseVisualStyleBackColor = true;
            this.chkTreadRiser.CheckedChanged += new System.EventHandler(this.chkTreadRiser_CheckedChanged);
            // 
            // drpTreadThickness
            // 
            this.drpTreadThickness.AllowCacheHistoryData = false;
            this.drpTreadThickness.AllowFireSelectedIndexChanged = true;
            this.drpTreadThickness.FormattingEnabled = true;
            this.drpTreadThickness.HistoryDataCacheName = null;
            this.drpTreadThickness.Location = new System.Drawing.Point(78, 19);
            this.drpTreadThickness.MaxValue = null;
            this.drpTreadThickness.MinValue = null;
            this.drpTreadThickness.Name = "drpTreadThickness";
            this.drpTreadThickness.NumberOnly = false;
            this.drpTreadThickness.Size = new System.Drawing.Size(100, 20);
            this.drpTreadThickness.TabIndex = 35;
            this.drpTreadThickness.Value = null;
            // 
            // drpRiserThickness
            // 
            this.drpRiserThickness.AllowCacheHistoryData = false;
            this.drpRiserThickness.AllowFireSelectedIndexChanged = true;
            this.drpRiserThickness.FormattingEnabled = true;
            this.drpRiserThickness.HistoryDataCacheName = null;
            this.drpRiserThickness.Location = new System.Drawing.Point(78, 45);
            this.drpRiserThickness.MaxValue = null;
            this.drpRiserThickness.MinValue = null;
            this.drpRiserThickness.Name = "drpRiserThickness";
            this.drpRiserThickness.NumberOnly = false;
            this.drpRiserThickness.Size = new System.Drawing.Size(100, 20);
            this.drpRiserThickness.TabIndex = 44;
            this.drpRiserThickness.Value = null;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(18, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 43;
            this.label17.Text = "踢面板厚";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(19, 25);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 34;
            this.label18.Text = "踏面板厚";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.drpStairBeamPosition);
            this.groupBox7.Controls.Add(this.drpStairBeamToTreadLen);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.chkStairBeam);
            this.groupBox7.Controls.Add(this.drpStairBeamWidth);
            this.groupBox7.Controls.Add(this.drpStairBeamHeight);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Location = new System.Drawing.Point(200, 167);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(188, 124);
            this.groupBox7.TabIndex = 48;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "梯梁参数";
            // 
            // drpStairBeamPosition
            // 
            this.drpStairBeamPosition.AllowCacheHistoryData = false;
            this.drpStairBeamPosition.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStairBeamPosition.FormattingEnabled = true;
            this.drpStairBeamPosition.HistoryDataCacheName = null;
            this.drpStairBeamPosition.Location = new System.Drawing.Point(78, 72);
            this.drpStairBeamPosition.MaxValue = null;
            this.drpStairBeamPosition.MinValue = null;
            this.drpStairBeamPosition.Name = "drpStairBeamPosition";
            this.drpStairBeamPosition.NumberOnly = false;
            this.drpStairBeamPosition.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamPosition.TabIndex = 49;
            this.drpStairBeamPosition.Value = null;
            // 
            // drpStairBeamToTreadLen
            // 
            this.drpStairBeamToTreadLen.AllowCacheHistoryData = false;
            this.drpStairBeamToTreadLen.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamToTreadLen.FormattingEnabled = true;
            this.drpStairBeamToTreadLen.HistoryDataCacheName = null;
            this.drpStairBeamToTreadLen.Location = new System.Drawing.Point(78, 98);
            this.drpStairBeamToTreadLen.MaxValue = null;
            this.drpStairBeamToTreadLen.MinValue = null;
            this.drpStairBeamToTreadLen.Name = "drpStairBeamToTreadLen";
            this.drpStairBeamToTreadLen.NumberOnly = false;
            this.drpStairBeamToTreadLen.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamToTreadLen.TabIndex = 51;
            this.drpStairBeamToTreadLen.Value = null;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 101);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 50;
            this.label21.Text = "踏步距梁底";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(19, 76);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 48;
            this.label22.Text = "梯梁位置";
            // 
            // chkStairBeam
            // 
            this.chkStairBeam.AutoSize = true;
            this.chkStairBeam.Checked = true;
            this.chkStairBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStairBeam.Location = new System.Drawing.Point(62, 0);
            this.chkStairBeam.Name = "chkStairBeam";
            this.chkStairBeam.Size = new System.Drawing.Size(15, 14);
            this.chkStairBeam.TabIndex = 47;
            this.chkStairBeam.UseVisualStyleBackColor = true;
            this.chkStairBeam.CheckedChanged += new System.EventHandler(this.chkBeam_CheckedChanged);
            // 
            // drpStairBeamWidth
            // 
            this.drpStairBeamWidth.AllowCacheHistoryData = false;
            this.drpStairBeamWidth.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamWidth.FormattingEnabled = true;
            this.drpStairBeamWidth.HistoryDataCacheName = null;
            this.drpStairBeamWidth.Location = new System.Drawing.Point(78, 21);
            this.drpStairBeamWidth.MaxValue = null;
            this.drpStairBeamWidth.MinValue = null;
            this.drpStairBeamWidth.Name = "drpStairBeamWidth";
            this.drpStairBeamWidth.NumberOnly = false;
            this.drpStairBeamWidth.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamWidth.TabIndex = 35;
            this.drpStairBeamWidth.Value = null;
            // 
            // drpStairBeamHeight
            // 
            this.drpStairBeamHeight.AllowCacheHistoryData = false;
            this.drpStairBeamHeight.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamHeight.FormattingEnabled = true;
            this.drpStairBeamHeight.HistoryDataCacheName = null;
            this.drpStairBeamHeight.Location = new System.Drawing.Point(78, 47);
            this.drpStairBeamHeight.MaxValue = null;
            this.drpStairBeamHeight.MinValue = null;
            this.drpStairBeamHeight.Name = "drpStairBeamHeight";
            this.drpStairBeamHeight.NumberOnly = false;
            this.drpStairBeamHeight.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamHeight.TabIndex = 44;
            this.drpStairBeamHeight.Value = null;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 43;
            this.label19.Text = "梯梁高度";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(19, 27);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 34;
            this.label20.Text = "梯梁宽度";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chkLandingBeam);
            this.groupBox8.Controls.Add(this.drpLandingBeamWidth);
            this.groupBox8.Controls.Add(this.drpLandingBeamHeight);
            this.groupBox8.Controls.Add(this.label23);
            this.groupBox8.Controls.Add(this.label24);
            this.groupBox8.Location = new System.Drawing.Point(200, 297);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(188, 73);
            this.groupBox8.TabIndex = 49;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "平台梁";
            // 
            // chkLandingBeam
            // 
            this.chkLandingBeam.AutoSize = true;
            this.chkLandingBeam.Checked = true;
            this.chkLandingBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLandingBeam.Location = new System.Drawing.Point(62, 0);
            this.chkLandingBeam.Name = "chkLandingBeam";
            this.chkLandingBeam.Size = new System.Drawing.Size(15, 14);
            this.chkLandingBeam.TabIndex = 47;
            this.chkLandingBeam.UseVisualStyleBackColor = true;
            this.chkLandingBeam.CheckedChanged += new System.EventHandler(this.chkLandingBeam_CheckedChanged);
            // 
            // drpLandingBeamWidth
            // 
            this.drpLandingBeamWidth.AllowCacheHistoryData = false;
            this.drpLandingBeamWidth.AllowFireSelectedIndexChanged = true;
            this.drpLandingBeamWidth.FormattingEnabled = true;
            this.drpLandingBeamWidth.HistoryDataCacheName = null;
            this.drpLandingBeamWidth.Location = new System.Drawing.Point(78, 19);
            this.drpLandingBeamWidth.MaxValue = null;
            this.drpLandingBeamWidth.MinValue = null;
            this.drpLandingBeamWidth.Name = "drpLandingBeamWidth";
            this.drpLandingBeamWidth.NumberOnly = false;
            this.drpLandingBeamWidth.Size = new System.Drawing.Size(100, 20);
            this.drpLandingBeamWidth.TabIndex = 35;
            this.drpLandingBeamWidth.Value = null;
            // 
            // drpLandingBeamHeight
            // 
            this.drpLandingBeamHeight.AllowCacheHistoryData = false;
            this.drpLandingBeamHeight.AllowFireSelectedIndexChanged = true;
            this.drpLandingBeamHeight.FormattingEnabled = true;
            this.drpLandingBeamHeight.HistoryDataCacheName = null;
            this.drpLandingBeamHeight.Location = new System.Drawing.Point(78, 45);
            this.drpLandingBeamHeight.MaxValue = null;
            this.drpLandingBeamHeight.MinValue = null;
            this.drpLandingBeamHeight.Name = "drpLandingBeamHeight";
            this.drpLandingBeamHeight.NumberOnly = false;
            this.drpLandingBeamHeight.Size = new System.Drawing.Size(100, 20);
            this.drpLandingBeamHeight.TabIndex = 44;
            this.drpLandingBeamHeight.Value = null;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(18, 48);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 43;
            this.label23.Text = "平台梁高";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(19, 25);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 34;
            this.label24.Text = "平台梁宽";
            // 
            // T12TriangleStairs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 390);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtImagePrev);
            this.Name = "T12TriangleStairs";
            this.Text = "三角形楼梯参数设定（可在预览图上四角点取插入点）";
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The base constructor runs before the controls exist, so the base class cannot touch any
        /// control at that point.
        /// </summary>
        public T12TriangleStairs():base()
        {
            InitializeComponent();
            // This runs after InitializeComponent so that the controls exist before the base form
            // configures them.
            this.AutoConfigForm();
        }

        /// <summary>
        /// The order matters: fill option lists, restore saved values, fill levels, filter tops
        /// against the base, compute risers, restore saved values again, then execute.
        /// </summary>
        protected override void InitializeData() 
        {
            // The base setup runs before any list on this form is filled.
            base.InitializeData();

            // The history cache is turned off because the tread depths are refilled from the
            // standard every time the total changes.
            drpTreadDepth.AllowCacheHistoryData = false;

            // The preview image is chosen from StairsStyle, and corner 0 is selected as the
            // default insertion point.
            LoadPrevImage(txtImagePrev, this.StairsStyle);
            txtImagePrev.FillInsertPoint(0);
           
            // Options and labels are paired by position; StairTypeOption reads the tag back and
            // treats no selection as slab stairs.
            drpStairsTypes.LoadItemsT<StairTypeOptions, string>(new[] { StairTypeOptions.PanTypeStairs, StairTypeOptions.BeamTypeStairs },
                new[] { "板式梯", "梁式梯" });
           
            // The 0 entry exists so that beam stairs can select thickness "0" by key in
            // drpStairsTypes_SelectedIndexChanged.
            drpSlabThickness.LoadItems(0, 80, 100, 120, 140, 150, 160, 180);
            // Index 2 is the value 100 in the list above, which matches the 100 picked for slab
            // stairs.
            drpSlabThickness.SelectedIndex = 2;

            // Slab stairs later select Flat by key and beam stairs select Step, so both enum names
            // must stay in this list.
            drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, string>(new[] { SlabUnderFaceStyles.Flat, SlabUnderFaceStyles.Step },
                new[] { "平滑式", "阶梯式" });
           
            // Index 1 is 30, the same value TreadThickness falls back to.
            drpTreadThickness.LoadItems(20, 30, 40, 50, 60);
            drpTreadThickness.SelectedIndex = 1;
            // Index 1 is 30, matching the RiserThickness fallback.
            drpRiserThickness.LoadItems(20, 30, 40, 50, 60);
            drpRiserThickness.SelectedIndex = 1;
           
            // No default index is set here; StairBeamWidth asks GetDouble for 250 as its fallback.
            drpStairBeamWidth.LoadItems(100,250, 280, 300, 350, 400);
            drpStairBeamHeight.LoadItems(300, 350, 400, 450, 500);
            drpStairBeamHeight.LoadItems(300, 350, 400, 450, 500);
            // StairBeamPosition returns Both when nothing is selected.
            drpStairBeamPosition.LoadItemsT<StairBeamPositions, string>(new[] { StairBeamPositions.Both, StairBeamPositions.Mid, StairBeamPositions.Left, StairBeamPositions.Right },
                new[] { "两侧", "中间", "左侧", "右侧" });
          
            // Contains the "0" key that a positive beam selects in
            // drpBeamTypes_SelectedIndexChanged.
            drpStairBeamToTreadLen.LoadItems(0, 100, 120, 140,150,180,200);

            drpLandingBeamWidth.LoadItems(250, 280, 300, 350, 400);
            drpLandingBeamHeight.LoadItems(300,350, 400, 450, 500);
            // Index 2 is 400 in the list just loaded.
            drpLandingBeamHeight.SelectedIndex = 2;
            // LangdingTypeOption unboxes the selected tag directly, so a selection must exist
            // before it is read.
            drpLandingTypes.LoadItemsT<LangdingTypeOptions, string>(new[] { LangdingTypeOptions.Intergrated, LangdingTypeOptions.NotIntergrated },
                new[] { "整体平台", "非整体平台" });
           


            // The first load runs after the option lists are filled, so the saved values can pick
            // from them. The level lists are only filled after it.
            base.LoadFormData();

            // Both level lists are filled between BeginLoad and EndLoad, the same bracket this
            // form uses for every list refill.
            drpTopLevels.BeginLoad();
            drpBaseLevels.BeginLoad();
            base.LoadLevel(drpTopLevels, drpBaseLevels);
            drpTopLevels.EndLoad();
            drpBaseLevels.EndLoad();
            // The handler is called directly so that the top levels are filtered against the base
            // before the riser counts are computed.
            this.drpBaseLevels_SelectedIndexChanged(this.drpBaseLevels, EventArgs.Empty);

            
            // The boolean result is ignored here; on invalid levels the user has already seen a
            // message from ValidateParams.
            ComputeRiserTreadInfo();
            // LoadFormData is called a second time so the saved values are applied to the riser,
            // tread and run lists, which only exist after ComputeRiserTreadInfo has run.
            base.LoadFormData();
            // Executes straight after setup using the values now on the form; the command itself
            // lives in the base class.
            Execute();
        }

    

        #region 控件事件

        /// <summary>
        /// Only enables or disables the boxes; TreadThickness and RiserThickness check the same
        /// checkbox and return null when it is off.
        /// </summary>
        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            drpRiserThickness.Enabled = chkTreadRiser.Checked;
            drpTreadThickness.Enabled = chkTreadRiser.Checked;
        }
        /// <summary>
        /// SlabThickness and SlabUnderFaceStyle consult this checkbox too, so unchecking drops the
        /// slab values even if the boxes still hold text.
        /// </summary>
        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            drpSlabThickness.Enabled = chkStairSlab.Checked;
            drpSlabUnderFace.Enabled = chkStairSlab.Checked;
        }
        /// <summary>
        /// The four beam boxes follow one checkbox, and all four beam properties return null or
        /// default when it is off.
        /// </summary>
        private void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpStairBeamWidth.Enabled = chkStairBeam.Checked;
            drpStairBeamHeight.Enabled = chkStairBeam.Checked;
            drpStairBeamPosition.Enabled = chkStairBeam.Checked;
            drpStairBeamToTreadLen.Enabled = chkStairBeam.Checked;
        }
        /// <summary>
        /// LandingBeamWidth and LandingBeamHeight return null while the checkbox is unchecked.
        /// </summary>
        private void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            this.drpLandingBeamWidth.Enabled = chkLandingBeam.Checked;
            this.drpLandingBeamHeight.Enabled = chkLandingBeam.Checked;
        }
        
        /// <summary>
        /// Rebuilds the top-level list from every level in the document, keeping only those above
        /// the selected base.
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            var level = drpBaseLevels.SelectedItem as KeyValueEntity;
           
            if (level != null)
            {
                // A null level here would make the Elevation comparison below throw.
                var baseLevel = level.Tag as Autodesk.Revit.DB.Level;
              
                // The list is built fresh on each base change, so levels added to the model since
                // the last change also appear.
                var allLevels = wrapper.Doc.FilterElements<Autodesk.Revit.DB.Level>(null);
                // The first top offered is the first qualifying level in LevelCompare order.
                allLevels.Sort(new LevelCompare());
                drpTopLevels.BeginLoad();
                drpTopLevels.Items.Clear();
                foreach (var upper in allLevels)
                {
                    // Elevations are rounded to 2 decimals before comparing, so levels that differ
                    // by less than that do not count as higher. Only levels strictly above the
                    // base are offered as tops.
                    if (Math.Round(upper.Elevation, 2) > Math.Round(baseLevel.Elevation, 2))
                    {
                        drpTopLevels.Items.Add(upper.CreateKeyValueItem());
                    }
                }
                drpTopLevels.EndLoad();
                // When no level is higher, the top list stays empty and TopLevelR is null.
                // ValidateParams reports that case.
                if (drpTopLevels.Items.Count > 0)
                {
                    // Selecting an index fires drpTopLevels_SelectedIndexChanged, which recomputes
                    // the riser data for the new pair of levels.
                    drpTopLevels.SelectedIndex = 0;
                }
            }
        }
        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each top-level change reruns the whole chain from the standard, so manual riser or
            // run choices are replaced.
            ComputeRiserTreadInfo();
        }
        /// <summary>
        /// 楼梯总踏步数
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items come from ComputeRiserTreadInfo, so each carries both a Step total and its
            // allowed tread depths.
            var risers = (this.drpRisersNumber.SelectedItem as ZENTANOR.Stairies.Service.StairsConfigParams.StepWidthConfigItem);
            drpTreadDepth.BeginLoad();
            drpTreadDepth.Items.Clear();
            // The cast above returns null when nothing is selected, and this line then throws. The
            // handler therefore assumes it only fires with a selected item.
            drpTreadDepth.Items.AddRange(risers.Widths.ToList<object>().ToArray());
            // When the standard gives only one depth, the box is disabled and its min and max are
            // both set to that single value.
            if (risers.Widths.Length > 1)
            {
                drpTreadDepth.Enabled = true;
                // The first and last widths are used as the bounds, which assumes Widths is in
                // ascending order.
                drpTreadDepth.MinValue = risers.Widths[0];
                drpTreadDepth.MaxValue = risers.Widths[risers.Widths.Length - 1];      
            }
            else
            {
                drpTreadDepth.Enabled =false;
                drpTreadDepth.MinValue = risers.Widths[0];
                drpTreadDepth.MaxValue = risers.Widths[0];
            }
            
            // Selecting index 0 after EndLoad makes the text change, which recomputes the span and
            // slope from the new depth.
            drpTreadDepth.SelectedIndex = -1;
            drpTreadDepth.EndLoad();
            if (drpTreadDepth.Items.Count > 0)
            {
                drpTreadDepth.SelectedIndex = 0;
            }
            drpRisersNumber1.BeginLoad();
            drpRisersNumber1.Items.Clear();
            // Run 1 can take 2 up to total - 4, which leaves at least 2 risers for each of the
            // other two runs. Example: 18 total gives run 1 choices 2..14. Totals below 6 leave
            // the list empty and run 1 reads as 0.
            int end = this.RisersNumberTotal - 4, i = 2;
            for (; i <= end; i++)
            {
                // The empty width array marks these entries as count-only; RisersNumber1 reads
                // just Step.
                drpRisersNumber1.Items.Add(new StepWidthConfigItem(i, new int[0]));
            }
            drpRisersNumber1.EndLoad();
            if (drpRisersNumber1.Items.Count > 0)
            {
                // The last entry is selected, so run 1 defaults to its largest allowed count and
                // the other runs start at their minimum.
                drpRisersNumber1.SelectedIndex = drpRisersNumber1.Items.Count - 1;
            }
        }
        /// <summary>
        /// 梯段一踏步数
        /// </summary>
        private void drpRisersNumber1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires when run 1 changes, including the automatic selection made by
            // drpRisersNumber_SelectedIndexChanged.
            var risers1 = this.RisersNumber1;
            var risersTotal = this.RisersNumberTotal;
            // Three runs share the total; this leaves at least 2 for the third run, so run 2 may
            // range from 2 up to total - run1 - 2. Example: 18 total with run 1 at 12 gives run 2
            // choices 2..4.
            var risers2 = risersTotal - risers1 - 2;
            drpRisersNumber2.BeginLoad();
            drpRisersNumber2.Items.Clear();
            for (int i = 2; i <= risers2; i++)
            {
                // With a total below 6 or run 1 near its maximum, risers2 drops below 2 and the
                // list stays empty, so run 2 reads 0.
                drpRisersNumber2.Items.Add(new StepWidthConfigItem(i, new int[0]));
            }

            drpRisersNumber2.EndLoad();
            if (drpRisersNumber2.Items.Count > 0)
            {
                // The last entry is selected, so run 2 takes everything but the minimum 2 risers
                // and run 3 starts at 2.
                drpRisersNumber2.SelectedIndex = drpRisersNumber2.Items.Count - 1;
            }

        }
        /// <summary>
        /// 楼梯类型改变
        /// </summary>
        
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Slab stairs force the slab on and the stair beam and tread/riser panels off and
            // locked. Beam stairs turn all three on, set the slab thickness to 0 with a stepped
            // underside, and swap the beam list to positive/negative beams.
            var stairsType = this.StairTypeOption;
            switch (stairsType)
            {
                // Any unknown option is handled the same as slab stairs.
                case StairTypeOptions.PanTypeStairs:
                default:
                    {
                        this.chkStairSlab.Checked = true;
                        this.chkStairBeam.Checked = false;
                        this.chkTreadRiser.Checked = false;
                        this.chkStairBeam.Enabled = false;
                        this.chkTreadRiser.Enabled = false;
                        // The "100" key must be present in the thickness list loaded in
                        // InitializeData for this selection to land.
                        drpSlabThickness.SelectItemBykey("100");
                        drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Flat.ToString());
                        // Reloading the beam list changes its selection, which drives
                        // drpBeamTypes_SelectedIndexChanged and therefore the landing-beam
                        // checkbox.
                        drpBeamTypes.LoadItemsT<StairBeamOptions, string>(new[] { StairBeamOptions.HasLandingBeam, StairBeamOptions.NoLandingBeam },
                             new[] { "有平台梁", "无平台梁" });                    
                        return;
                    }
                case StairTypeOptions.BeamTypeStairs:
                    {
                        this.chkStairSlab.Checked = true;
                        this.chkStairBeam.Checked = true;
                        this.chkTreadRiser.Checked = true;
                        this.chkStairBeam.Enabled = true;
                        this.chkTreadRiser.Enabled = true;
                        // Beam stairs keep the slab checkbox on but pick thickness 0.
                        drpSlabThickness.SelectItemBykey("0");
                        drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Step.ToString());
                        // These two options are the ones that StairBeamOption turns into
                        // HasLandingBeam or NoLandingBeam via chkLandingBeam.
                        drpBeamTypes.LoadItemsT<StairBeamOptions, string>(new[] { StairBeamOptions.Positive, StairBeamOptions.Negative },
                             new[] { "正梁", "反梁" });
                    }
                    break;
            }
        }
        /// <summary>
        /// 梁构件类型改变
        /// </summary>
        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This unboxes the selected tag and throws when nothing is selected.
            var beamType = (StairBeamOptions)drpBeamTypes.GetTagItem();
            switch (beamType)
            {
                // For slab stairs, the landing-beam checkbox follows the beam option and is
                // locked. For beam stairs, it starts off and the user can change it.
                case StairBeamOptions.HasLandingBeam:
                    this.chkLandingBeam.Checked = true;
                    this.chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.NoLandingBeam:
                    this.chkLandingBeam.Checked = false;
                    this.chkLandingBeam.Enabled = false;
                    break;
                default:
                    this.chkLandingBeam.Checked = false;
                    this.chkLandingBeam.Enabled = true;
                    break;
            }
            // A positive beam resets the tread-to-beam distance to 0.
            if (beamType == StairBeamOptions.Positive)
            {
                // Only the positive beam resets the distance; a negative beam keeps whatever value
                // was chosen.
                drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }
        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            // Runs on each text edit, so a partly typed depth is read as it stands; an empty box
            // reads as 0 through TreadDepth.
            ComputeStairsSpanSlope();
        }
        #endregion


        /// <summary>
        /// 根据层高，参考标准计算踏步总数，踏步高
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            // ValidateParams has already told the user why, so this returns without a further
            // message.
            if (!ValidateParams()) return false;

            var baseLevel = BaseLevel;
            var topLevelR = TopLevelR;

            // Both elevations pass through FromAPI before subtraction, so floorHeight is in the
            // form's display units, the same units as the thresholds in ValidateParams.
            double floorHeight = topLevelR.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            int treadCount;
            StepWidthConfigItem[] widths;
           
            // When no standard entry matches, only a message is shown and the method continues.
            // The loop below then relies on widths, which must not be null.
            bool rst =StairsConfigParams.GetFloorTreadConfigs(floorHeight, out treadCount, out widths);
            if (!rst)
            {
                MessageShowBase.Infomation("楼层高度 " + floorHeight + " 在标准中没有获取对应的设定");
            }
            this.drpRisersNumber.BeginLoad();
            drpRisersNumber.Items.Clear();
           
            foreach (var rt in widths)
            {
                drpRisersNumber.Items.Add(rt);
            }
            // Clearing the selection inside the BeginLoad/EndLoad pair and selecting index 0
            // afterwards makes SelectedIndexChanged fire once. That event fills the tread depths
            // and the run 1 and run 2 lists before the total is read below.
            drpRisersNumber.SelectedIndex = -1;
            this.drpRisersNumber.EndLoad();
            
            if (drpRisersNumber.Items.Count > 0)
            {
                drpRisersNumber.SelectedIndex = 0;
            }

            // This reads the total from the item that was just selected, so it is 0 only when the
            // standard supplied no items.
            var total = this.RisersNumberTotal;

            if (total == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            // Example: a floor height of 3000 with 17 risers gives 176.47, rounded to 176.
            var riserHeight = Math.Round(floorHeight / total, 0);
            txtRiserHeight.Text = riserHeight.ToString();

            // This rewrites the same riser height and then fills the span and slope; the
            // tread-depth selection above may already have run it once.
            ComputeStairsSpanSlope();

            return true;
        }
        /// <summary>
        /// 计算梯段长度，梯段坡度
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {

            //多跑梯段长度
            int total = RisersNumberTotal;
            // A zero total leaves all three output boxes unchanged.
            if (total <= 0) return false;
            var baseLevel = this.BaseLevel;
            var topLevelR = this.TopLevelR;

            // BaseLevel and TopLevelR are checked here because this method also runs from the
            // tread-depth TextChanged event, which can fire before any level is selected.
            if (baseLevel == null || topLevelR == null) return false;
            double floorHeight = topLevelR.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
           
            // The riser height is rounded to a whole unit, so risers × height may differ slightly
            // from the floor height. Example: 3000 / 17 = 176.47, shown as 176.
            double riserHeight = Math.Round(floorHeight / total, 0);            
            txtRiserHeight.Text = riserHeight.ToString();

            double stairsSpan = 0;
            if (StairBeamOption == StairBeamOptions.HasLandingBeam)
            {
                // With a landing beam the flight length counts total - 1 treads, otherwise total
                // treads. Example: 18 risers at a 260 tread depth gives 17 × 260 = 4420 with the
                // beam and 4680 without.
                stairsSpan = ((total - 1) * TreadDepth);
            }
            else
            {
                stairsSpan = (total * TreadDepth);
            }
            // The span is written without rounding, so a fractional tread depth shows its full
            // decimals.
            txtStairsSpan.Text = stairsSpan.ToString();
            // The slope comes from the rounded riser text, not from the exact quotient. Example:
            // 176 / 260 gives atan ≈ 34.1 degrees. A tread depth of 0 yields an angle of 90
            // degrees rather than an exception, because double division by zero gives infinity.
            var angle = Math.Atan(RiserHeight / TreadDepth);
            // Rounded to one decimal, so 34.09 shows as 34.1.
            txtStairsSlope.Text = Math.Round(angle.ToAngle(), 1).ToString();
            return true;
        }
        /// <summary>
        /// 插入的位置
        /// </summary>
        public InsertLocations InsertLocation
        {
            get
            {
                // The corner the user picked on the preview, set to corner 0 during
                // InitializeData.
                return txtImagePrev.InsertLocation;
            }
        }


        /// <summary>
        /// 验证必要的参数输入是否合法
        /// </summary>
        public bool ValidateParams()
        {
            var baseLevel = this.BaseLevel;
            var topLevelR = this.TopLevelR;
           
            // ComputeRiserTreadInfo relies on this show-message-and-return-false pattern to stop
            // early.
            if (baseLevel == null || topLevelR == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            
            // An equal or lower top elevation is rejected before the height is computed, so
            // floorHeight is positive below.
            if (baseLevel.Elevation.IsThanEq(topLevelR.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }

            double floorHeight = topLevelR.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            
            // The floor height is in the units returned by FromAPI. Anything under 100 is
            // rejected.
            if (floorHeight < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }
            return true;
        }

        public System.Windows.Forms.Form OwnerForm
        {
            // The interface gets the form itself, so callers can use it as an owner window.
            get { return this; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public ZENTANOR.Stairies.Service.StairsStyles StairsStyle
        {
            get
            {
                // Resolved from this form each time; InitializeData uses it to choose the preview
                // image.
                return WinHelper.GetStairsCreateType(this);
            }
        }
        /// <summary>
        /// 底部标高
        /// </summary>
        public Autodesk.Revit.DB.Level BaseLevel
        {
            // The tag is the Revit level stored on each list item; it is null when nothing is
            // selected.
            get { return drpBaseLevels.GetTagItemT<Autodesk.Revit.DB.Level>(); }
        }
        /// <summary>
        /// 顶部标高
        /// </summary>
        public Autodesk.Revit.DB.Level TopLevelR
        {
            // Comes from the filtered top list, so it is null when no level sits above the base.
            get { return drpTopLevels.GetTagItemT<Autodesk.Revit.DB.Level>(); }
        }
        public double BaseOffset
        {
            // An empty box reads as 0.
            get { return txtBaseOffset.GetDouble(0); }
        }
        public double TopOffset
        {
            get
            {
                // This reads the same box as BaseOffset, so the top offset always equals the base
                // offset.
                return txtBaseOffset.GetDouble(0);
            }
        }
        /// <summary>
        /// 踏步宽度
        /// </summary>
        public double TreadDepth
        {
            get
            {
                var v = this.drpTreadDepth.GetDouble();
                // An empty or non-numeric tread depth reads as 0.
                if (v.HasValue)
                    return v.Value;
                return 0;
            }
        }
        /// <summary>
        /// 踏步高度
        /// </summary>
        public double RiserHeight
        {
            // This reads the rounded text from the box, not floorHeight / total, and falls back to
            // 0 when the box is empty.
            get { return txtRiserHeight.GetDouble(0); }
        }
        /// <summary>
        /// 总踏步数
        /// </summary>
        public int RisersNumberTotal
        {
            get
            {
                // The count comes from the Step of the standard entry, not from the item's text.
                var rt = this.drpRisersNumber.SelectedItem as StepWidthConfigItem;
                if (rt != null)
                {
                    return rt.Step;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 一跑步数
        /// </summary>
        public int RisersNumber1
        {
            get
            {
               
                // Reads 0 when run 1 has no selection, for example when the total is below 6.
                var rt = this.drpRisersNumber1.SelectedItem as StepWidthConfigItem;
                if (rt != null)
                {
                    return rt.Step;
                }
                else
                {
                    return 0;

                }
              
            }
        }
        /// <summary>
        /// 二跑步数
        /// </summary>
        public int RisersNumber2
        {
            get
            {
                // Reads 0 when the run 2 list is empty.
                var rt = this.drpRisersNumber2.SelectedItem as StepWidthConfigItem;
                if (rt != null)
                {
                    return rt.Step;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 三跑步数
        /// </summary>
        public int RisersNumber3
        {
            get
            {
                // Run 3 is not a control of its own; it is whatever the total leaves after runs 1
                // and 2. If runs 1 or 2 read 0 because nothing is selected, run 3 absorbs their
                // share.
                return RisersNumberTotal - RisersNumber1 - RisersNumber2;
            }
        }
        /// <summary>
        /// 楼梯外侧 宽度
        /// </summary>
        public double RunWidth
        {
            get
            {
                // The fallback 1200 matches the designer default in the box.
                return txtRunWidth.GetDouble(1200);
            }
        }
        public double? RunWidthSide
        {
            get
            {
                    // No side width is offered on this form; every read gives null.
                    return null;
            }
        }
        /// <summary>
        /// 梯段长度
        /// </summary>
        public double StairsSpan
        {
            // Returns the last computed length, which is 0 if no computation has run yet.
            get { return txtStairsSpan.GetDouble(0); }
        }
        /// <summary>
        /// 梯段坡度值
        /// </summary>
        public double StairsSlope
        {
            // The slope in degrees as last written by ComputeStairsSpanSlope.
            get { return txtStairsSlope.GetDouble(0); }
        }
        /// <summary>
        /// 楼梯类型 打底板楼梯 or 梁式楼梯 
        /// </summary>
        public ZENTANOR.Stairies.Service.StairTypeOptions StairTypeOption
        {
            get
            {
                // The tag is boxed; a missing selection falls back to slab stairs instead of
                // throwing.
                var rt = this.drpStairsTypes.GetTagItem();
                if (rt != null)
                    return (StairTypeOptions)rt;
                return StairTypeOptions.PanTypeStairs;
            }
        }
        /// <summary>
        /// 梁构件总选项
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? b = null;
                var opt = drpBeamTypes.GetTagItem();
                if (opt != null)
                {
                    b = (StairBeamOptions)opt;
                }
                if (b.HasValue)
                {
                    // Positive and negative beams report their landing beam through the checkbox,
                    // as HasLandingBeam or NoLandingBeam. Other options are returned as chosen.
                    if (b.Value == StairBeamOptions.Positive || b.Value == StairBeamOptions.Negative)
                    {
                        if (!chkLandingBeam.Checked) { return StairBeamOptions.NoLandingBeam; }
                        else { return StairBeamOptions.HasLandingBeam; }
                    }
                    else
                    {
                        return b.Value;
                    }
                }
                // Without a beam selection the answer depends on the stair type: slab stairs give
                // HasLandingBeam and beam stairs give Positive.
                switch (StairTypeOption)
                {
                    case StairTypeOptions.PanTypeStairs:
                        return StairBeamOptions.HasLandingBeam;
                    case StairTypeOptions.BeamTypeStairs:
                        return StairBeamOptions.Positive;
                }
                // Reached only for a stair type other than the two listed.
                return StairBeamOptions.HasLandingBeam;

            }
        }
        /// <summary>
        ///  踏步是否省略的意思
        /// </summary>
        public double? TreadThickness
        {
            get
            {
                // A null return means no tread/riser panel was requested; otherwise the value
                // falls back to 30.
                if (!chkTreadRiser.Checked) return null;
                return drpTreadThickness.GetDouble(30);
            }
        }

        public double? RiserThickness
        {
            get
            {
                if (!chkTreadRiser.Checked) return null;
                // The same checkbox gates tread and riser, so both thicknesses are null or both
                // have values.
                return drpRiserThickness.GetDouble(30);
            }
        }
        /// <summary>
        /// 梯板厚度
        /// </summary>
        public double? SlabThickness
        {
            get
            {
                // A null return means no slab was requested; otherwise the value falls back to
                // 100.
                if (!chkStairSlab.Checked) return null;
                return drpSlabThickness.GetDouble(100);
            }
        }
        /// <summary>
        /// 梯板下表面
        /// </summary>
        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                // With the slab off this is the enum default, which need not be Flat.
                if (!chkStairSlab.Checked) return default(SlabUnderFaceStyles);
                var rst = drpSlabUnderFace.GetTagItem();
                if (rst != null)
                    return (SlabUnderFaceStyles)rst;
                return SlabUnderFaceStyles.Flat;
            }
        }

        /// <summary>
        /// 梯梁宽
        /// </summary>
        public double? StairBeamWidth
        {
            get
            {
                if (!chkStairBeam.Checked) return null;
                // Falls back to 250 when the box yields no number.
                return drpStairBeamWidth.GetDouble(250);
            }
        }
        /// <summary>
        /// 梯梁高
        /// </summary>
        public double? StairBeamHeight
        {
            get
            {
                if (!chkStairBeam.Checked) return null;
                // Falls back to 300 when the box yields no number.
                return drpStairBeamHeight.GetDouble(300);
            }

        }
        public StairBeamPositions StairBeamPosition
        {
            get
            {
                // This returns the default when the stair-beam checkbox is off, the same checkbox
                // that gates the other beam values.
                if (!chkStairBeam.Checked) return default(StairBeamPositions);
                var rst = drpStairBeamPosition.GetTagItem();
                if (rst != null)
                    return (StairBeamPositions)rst;
                return StairBeamPositions.Both;
            }
        }
        /// <summary>
        /// 距踏步底部的距离
        /// </summary>
        public double? StairBeamToTreadLen
        {
            get
            {
                if (!chkStairBeam.Checked) return null;
                // The fallback 0 matches the key that a positive beam selects.
                return drpStairBeamToTreadLen.GetDouble(0);
            }
        }
        //平台梁
        public double? LandingBeamWidth
        {
            get
            {
                if (!chkLandingBeam.Checked) return null;
                // Null when the landing-beam checkbox is off; otherwise 250 is the fallback.
                return drpLandingBeamWidth.GetDouble(250);
            }
        }
        public double? LandingBeamHeight
        {
            get
            {
                if (!chkLandingBeam.Checked) return null;
                // The designer list starts at index 2, which is 400; 300 is used only when no
                // number can be read.
                return drpLandingBeamHeight.GetDouble(300);
            }
        }
        /// <summary>
        /// 楼片梯段间距
        /// </summary>
        public double? RunParallelOffset
        {
            // This form has no parallel run offset; the value is always null.
            get { return default(double?); }
        }
        /// <summary>
        /// 楼梯平分
        /// </summary>
        public bool EqualizeRuns
        {
            // Always true, so runs are always equalized.
            get { return true; }
        }
        /// <summary>
        /// 平台宽度
        /// </summary>
        public double? LandingWidth
        {
            // The landing size properties here are fixed at null.
            get { return default(double?); }
        }
        public double? LandingLength1
        {
            get { return default(double?); }
        }
        public double? LandingLength2
        {
            get { return default(double?); }
        }
        public LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                // This unboxes directly and throws if no landing type is selected.
                return (LangdingTypeOptions)this.drpLandingTypes.GetTagItem();
            }
        }

        public HandRailOptions HandRailOption
        {
            get
            {
                // Both boxes checked means both sides; one box gives that side only; none gives no
                // railing.
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                    return HandRailOptions.BothSidesRailing;
                else if (chkRailingLeft.Checked)
                    return HandRailOptions.LeftRailing;
                else if (chkRailingRight.Checked)
                    return HandRailOptions.RightRailing;
                else
                    return HandRailOptions.NoRailing;
            }
        }
        public ZENTANOR.RevitBaseDll.Extends.NamedParamSet Parameters
        {
            // A new empty set is returned on every read, so changes made to it are not kept.
            get { return new ZENTANOR.RevitBaseDll.Extends.NamedParamSet(); }
        }

        public void Execute()
        {
            // A thin wrapper so the interface and InitializeData share one entry point.
            ExecuteCommandNew();
        }

        public double InnerOffset
        {
            get
            {
                // The designer sets 1200, and 0 is used only when the box holds no value.
                return txtInnerOffset.Value??0;
            }
            
        }

        public double OuterSideWidth
        {
            get 
            {
                // The fallback of 1200 applies only when the box holds no value; the designer
                // default is 600.
                return txtOuterSideWidth.Value ?? 1200;
            }
        }

        public double InnerRadius
        {
            // Any read throws NotSupportedException; this form has no radius input.
            get { throw new NotSupportedException(); }
        }

        public bool IsClockWise
        {
            get
            {
                // True only when the clockwise button is checked; the designer checks the
                // counter-clockwise button by default.
                return chkClockWise.Checked;
            }
        }
    }
}
