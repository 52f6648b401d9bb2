/*
 * Builds a WinForms settings dialog for placing either a door or a window; the element type given
 * to the constructor fixes captions, presets, type list, config file name and label prefixes for
 * its lifetime. Picking a type fills a preview grid from image resources, and configuring a
 * preview runs ConfigHostParams, which reads the detail number from the end of the preview key,
 * shows up to five captioned value boxes and fills their option lists. The IHostEleSetup
 * properties turn whatever boxes are visible into width, height, sill height, a label and a
 * NamedParamSet, with open angle and visibility switches taken from the plan config. The label
 * text is rebuilt whenever a size, prefix or labelling option changes, preferring a code prefix
 * from the serial-number config. The export button walks every type and every preview, creating a
 * HostSymbolService for each and handing the visible fields to a family info form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ZENTANOR.WindowDoor.Service;
using ZENTANOR.WindowDoor.Create;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FamilyDB.UIs;

namespace ZENTANOR.WindowDoor.Forms
{
    /// <summary>
    /// Settings dialog shared by doors and windows; the element type passed to the constructor
    /// decides captions, sill list, type list, config file name and label prefix.
    /// </summary>
    public class MCSetup : HostSetup, IHostEleSetup, IHostEleConfig
    {

        #region fields

        /// <summary>
        /// Container for designer components. InitializeComponent in this class does not assign it,
        /// so Dispose only disposes it if some other code has set it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Preview grid for the selected type. Its SelectedKey is the detail name read by
        /// DetailName and parsed by ConfigHostParams, its SelectedKeyOld feeds DetailNameOld, and
        /// its SelectImageChanged event runs the save and load of per-detail values. The export
        /// loop also drives it directly by setting SelectedKey for each preview in turn.
        /// </summary>
        private DotNetDll.WinForms.TableLayoutImages tableLayoutImages;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Public radio button for free placement, checked by the designer, so CreateType reports
        /// free placement until split-wall mode is clicked. Both mode buttons share
        /// CreateType_Clicked, which enables or disables txtSplitCount to match the chosen mode.
        /// </summary>
        public System.Windows.Forms.RadioButton chkFreeLayer;
        public System.Windows.Forms.RadioButton chkSplitWall;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Sill height box. InitData replaces its items with integer presets for the element type,
        /// and SillHeight reads its typed text before falling back to the selected item. It is the
        /// one value box that ConfigControls sets visible on every call, whatever captions are
        /// passed.
        /// </summary>
        private DotNetDll.WinForms.NumericComBox drpSillHeights;
        private DotNetDll.WinForms.NumericComBox drpListExtend2;
        /// <summary>
        /// The five boxes drpListExtend1 to drpListExtend5 pair by index with lblExtend1 to
        /// lblExtend5. ConfigControls decides which pairs show and sets their captions,
        /// ConfigControlValues fills their option lists, and Parameters and the export read the
        /// visible pairs by that shared index. Boxes 1 to 4 also back B, H, SideA and SideB; box 5
        /// is read only through the index loops.
        /// </summary>
        private DotNetDll.WinForms.NumericComBox drpListExtend1;
        private System.Windows.Forms.Label lblType;
        /// <summary>
        /// Public type list. Each item is a DotNetDll.KeyValueEntity whose Tag holds a
        /// StandardDoorTypes or StandardWindowTypes value, cast back by DoorType, WindowType, the
        /// selection handler and the export loop. Changing the selection resets the sill box and
        /// loads that type's previews.
        /// </summary>
        public System.Windows.Forms.ComboBox drpHostTypes;
        private System.Windows.Forms.Label lblSillHeights;
        private DotNetDll.WinForms.NumericComBox drpListExtend4;
        private DotNetDll.WinForms.NumericComBox drpListExtend3;
        private System.Windows.Forms.Label lblExtend4;
        /// <summary>
        /// Split count, with a designer minimum and start value of 1, disabled until split-wall
        /// mode is chosen. SplitCount reports 0 while it is disabled, so the enabled state, not the
        /// number, tells callers which mode applies.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtSplitCount;
        private System.Windows.Forms.Label lblExtend1;
        private System.Windows.Forms.Label lblExtend2;
        private System.Windows.Forms.Label lblExtend3;
        private DotNetDll.WinForms.NumericComBox drpListExtend5;
        private System.Windows.Forms.Label lblExtend5;
        private GroupBox groupBox4;
        /// <summary>
        /// Holds the size-based label code built by checkCode_Changed. Its TextChanged runs
        /// Value_Changed, so a hand edit reruns checkCode_Changed, which writes the generated code
        /// back while size-based labelling and label display are on.
        /// </summary>
        private TextBox txtBHText;
        private RadioButton chkBH;
        /// <summary>
        /// Sequence number that Lable appends to txtQueueFixText in sequential mode; minimum 1, and
        /// each change reruns checkCode_Changed through Value_Changed.
        /// </summary>
        private NumericUpDown txtQueueValue;
        private TextBox txtQueueFixText;
        private RadioButton chkQueue;
        /// <summary>
        /// Label display switch, read by IsShowLable. Turning it off disables every labelling input
        /// and clears the code and prefix texts in chkShow_CheckedChanged.
        /// </summary>
        private CheckBox chkShow;
        /// <summary>
        /// Export button. InitData makes it visible, and while it is visible the preview-change
        /// handler and both AnewExecute overrides return at once without doing their work.
        /// </summary>
        private System.Windows.Forms.Button btnExportToDb;

        #endregion

        /// <summary>
        /// Standard form disposal: the components container is released only on an explicit
        /// dispose, then the base form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutImages = new DotNetDll.WinForms.TableLayoutImages();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnExportToDb = new System.Windows.Forms.Button();
            this.txtSplitCount = new System.Windows.Forms.NumericUpDown();
            this.chkFreeLayer = new System.Windows.Forms.RadioButton();
            this.chkSplitWall = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkShow = new System.Windows.Forms.CheckBox();
            this.txtBHText = new System.Windows.Forms.TextBox();
            this.chkBH = new System.Windows.Forms.RadioButton();
            this.txtQueueValue = new System.Windows.Forms.NumericUpDown();
            this.txtQueueFixText = new System.Windows.Forms.TextBox();
            this.chkQueue = new System.Windows.Forms.RadioButton();
            this.drpListExtend5 = new DotNetDll.WinForms.NumericComBox();
            this.lblExtend5 = new System.Windows.Forms.Label();
            this.lblExtend1 = new System.Windows.Forms.Label();
            this.lblExtend2 = new System.Windows.Forms.Label();
            this.lblExtend3 = new System.Windows.Forms.Label();
            this.drpListExtend4 = new DotNetDll.WinForms.NumericComBox();
            this.drpListExtend3 = new DotNetDll.WinForms.NumericComBox();
            this.lblExtend4 = new System.Windows.Forms.Label();
            this.drpSillHeights = new DotNetDll.WinForms.NumericComBox();
            this.drpListExtend2 = new DotNetDll.WinForms.NumericComBox();
            this.drpListExtend1 = new DotNetDll.WinForms.NumericComBox();
            this.lblType = new System.Windows.Forms.Label();
            this.drpHostTypes = new System.Windows.Forms.ComboBox();
            this.lblSillHeights = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplitCount)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtQueueValue)).BeginInit();
            this.SuspendLayout();

            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutImages);
            this.groupBox3.Location = new System.Drawing.Point(4, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(365, 273);
            this.groupBox3.TabIndex = 41;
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
            this.tableLayoutImages.SelectedItem = null;
            this.tableLayoutImages.SelectedKey = null;
            this.tableLayoutImages.Size = new System.Drawing.Size(359, 253);
            this.tableLayoutImages.TabIndex = 0;
            this.tableLayoutImages.SelectImageChanged += new EventHandler<DotNetDll.WinForms.SelectedImageEventArgs>(tableLayoutImages_SelectImageChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnExportToDb);
            this.groupBox2.Controls.Add(this.txtSplitCount);
            this.groupBox2.Controls.Add(this.chkFreeLayer);
            this.groupBox2.Controls.Add(this.chkSplitWall);
            this.groupBox2.Location = new System.Drawing.Point(4, 285);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(365, 44);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "操作方式";
            // 
            // btnExportToDb
            // 
            this.btnExportToDb.Location = new System.Drawing.Point(254, 16);
            this.btnExportToDb.Name = "btnExportToDb";
            this.btnExportToDb.Size = new System.Drawing.Size(75, 23);
            this.btnExportToDb.TabIndex = 32;
            this.btnExportToDb.Text = "导入";
            this.btnExportToDb.UseVisualStyleBackColor = true;
            this.btnExportToDb.Click += new EventHandler(btnExportToDb_Click);
            // 
            // txtSplitCount
            // 
            this.txtSplitCount.Enabled = false;
            this.txtSplitCount.Location = new System.Drawing.Point(154, 17);
            this.txtSplitCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSplitCount.Name = "txtSplitCount";
            this.txtSplitCount.Size = new System.Drawing.Size(54, 21);
            this.txtSplitCount.TabIndex = 31;
            this.txtSplitCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // chkFreeLayer
            // 
            this.chkFreeLayer.AutoSize = true;
            this.chkFreeLayer.Checked = true;
            this.chkFreeLayer.Location = new System.Drawing.Point(11, 19);
            this.chkFreeLayer.Name = "chkFreeLayer";
            this.chkFreeLayer.Size = new System.Drawing.Size(71, 16);
            this.chkFreeLayer.TabIndex = 30;
            this.chkFreeLayer.TabStop = true;
            this.chkFreeLayer.Text = "自由放置";
            this.chkFreeLayer.UseVisualStyleBackColor = true;
            this.chkFreeLayer.Click += new System.EventHandler(this.CreateType_Clicked);
            // 
            // chkSplitWall
            // 
            this.chkSplitWall.AutoSize = true;
            this.chkSplitWall.Location = new System.Drawing.Point(88, 19);
            this.chkSplitWall.Name = "chkSplitWall";
            this.chkSplitWall.Size = new System.Drawing.Size(59, 16);
            this.chkSplitWall.TabIndex = 26;
            this.chkSplitWall.Text = "等分墙";
            this.chkSplitWall.UseVisualStyleBackColor = true;
            this.chkSplitWall.Click += new System.EventHandler(this.CreateType_Clicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.drpListExtend5);
            this.groupBox1.Controls.Add(this.lblExtend5);
            this.groupBox1.Controls.Add(this.lblExtend1);
            this.groupBox1.Controls.Add(this.lblExtend2);
            this.groupBox1.Controls.Add(this.lblExtend3);
            this.groupBox1.Controls.Add(this.drpListExtend4);
            this.groupBox1.Controls.Add(this.drpListExtend3);
            this.groupBox1.Controls.Add(this.lblExtend4);
            this.groupBox1.Controls.Add(this.drpSillHeights);
            this.groupBox1.Controls.Add(this.drpListExtend2);
            this.groupBox1.Controls.Add(this.drpListExtend1);
            this.groupBox1.Controls.Add(this.lblType);
            this.groupBox1.Controls.Add(this.drpHostTypes);
            this.groupBox1.Controls.Add(this.lblSillHeights);
            this.groupBox1.Location = new System.Drawing.Point(375, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(183, 323);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数设置";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkShow);
            this.groupBox4.Controls.Add(this.txtBHText);
            this.groupBox4.Controls.Add(this.chkBH);
            this.groupBox4.Controls.Add(this.txtQueueValue);
            this.groupBox4.Controls.Add(this.txtQueueFixText);
            this.groupBox4.Controls.Add(this.chkQueue);
            this.groupBox4.Location = new System.Drawing.Point(8, 206);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(172, 115);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            // 
            // chkShow
            // 
            this.chkShow.AutoSize = true;
            this.chkShow.Checked = true;
            this.chkShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShow.Location = new System.Drawing.Point(6, 2);
            this.chkShow.Name = "chkShow";
            this.chkShow.Size = new System.Drawing.Size(72, 16);
            this.chkShow.TabIndex = 22;
            this.chkShow.Text = "显示编号";
            this.chkShow.UseVisualStyleBackColor = true;
            this.chkShow.CheckedChanged += new EventHandler(chkShow_CheckedChanged);
            // 
            // txtBHText
            // 
            this.txtBHText.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtBHText.Location = new System.Drawing.Point(36, 40);
            this.txtBHText.Name = "txtBHText";
            this.txtBHText.ReadOnly = true;
            this.txtBHText.Size = new System.Drawing.Size(131, 21);
            this.txtBHText.TabIndex = 4;
            this.txtBHText.TextChanged += new System.EventHandler(Value_Changed);
            // 
            // chkBH
            // 
            this.chkBH.AutoSize = true;
            this.chkBH.Checked = true;
            this.chkBH.Location = new System.Drawing.Point(14, 20);
            this.chkBH.Name = "chkBH";
            this.chkBH.Size = new System.Drawing.Size(71, 16);
            this.chkBH.TabIndex = 3;
            this.chkBH.TabStop = true;
            this.chkBH.Text = "宽高编号";
            this.chkBH.UseVisualStyleBackColor = true;
            this.chkBH.CheckedChanged += checkCode_Changed;
            //
            // txtQueueValue
            // 
            this.txtQueueValue.Location = new System.Drawing.Point(116, 88);
            this.txtQueueValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtQueueValue.Name = "txtQueueValue";
            this.txtQueueValue.Size = new System.Drawing.Size(51, 21);
            this.txtQueueValue.TabIndex = 2;
            this.txtQueueValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtQueueValue.ValueChanged += new System.EventHandler(Value_Changed);
            // 
            // txtQueueFixText
            // 
            this.txtQueueFixText.Location = new System.Drawing.Point(36, 88);
            this.txtQueueFixText.Name = "txtQueueFixText";
            this.txtQueueFixText.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtQueueFixText.Size = new System.Drawing.Size(73, 21);
            this.txtQueueFixText.TabIndex = 1;
            this.txtQueueFixText.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // chkQueue
            // 
            this.chkQueue.AutoSize = true;
            this.chkQueue.Location = new System.Drawing.Point(14, 67);
            this.chkQueue.Name = "chkQueue";
            this.chkQueue.Size = new System.Drawing.Size(71, 16);
            this.chkQueue.TabIndex = 0;
            this.chkQueue.Text = "顺序编号";
            this.chkQueue.UseVisualStyleBackColor = true;
            this.chkQueue.CheckedChanged += checkCode_Changed;
            // 
            // drpListExtend5
            // 
            this.drpListExtend5.AllowCacheHistoryData = false;
            this.drpListExtend5.AllowFireSelectedIndexChanged = true;
            this.drpListExtend5.HistoryDataCacheName = null;
            this.drpListExtend5.Location = new System.Drawing.Point(79, 182);
            this.drpListExtend5.MaxValue = null;
            this.drpListExtend5.MinValue = null;
            this.drpListExtend5.Name = "drpListExtend5";
            this.drpListExtend5.NumberOnly = true;
            this.drpListExtend5.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend5.TabIndex = 44;
            this.drpListExtend5.Text = "600";
            this.drpListExtend5.Value = 600D;
            this.drpListExtend5.Visible = false;
            this.drpListExtend5.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend5.TextChanged += new System.EventHandler(this.Value_Changed);

            // 
            // lblExtend5
            // 
            this.lblExtend5.Location = new System.Drawing.Point(6, 185);
            this.lblExtend5.Name = "lblExtend5";
            this.lblExtend5.Size = new System.Drawing.Size(67, 12);
            this.lblExtend5.TabIndex = 43;
            this.lblExtend5.Text = "边 3";
            this.lblExtend5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend5.Visible = false;
            // 
            // lblExtend1
            // 
            this.lblExtend1.Location = new System.Drawing.Point(6, 75);
            this.lblExtend1.Name = "lblExtend1";
            this.lblExtend1.Size = new System.Drawing.Size(67, 12);
            this.lblExtend1.TabIndex = 42;
            this.lblExtend1.Text = "宽度";
            this.lblExtend1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend1.Visible = false;
            // 
            // lblExtend2
            // 
            this.lblExtend2.Location = new System.Drawing.Point(6, 103);
            this.lblExtend2.Name = "lblExtend2";
            this.lblExtend2.Size = new System.Drawing.Size(67, 12);
            this.lblExtend2.TabIndex = 41;
            this.lblExtend2.Text = "高度";
            this.lblExtend2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend2.Visible = false;
            // 
            // lblExtend3
            // 
            this.lblExtend3.Location = new System.Drawing.Point(6, 130);
            this.lblExtend3.Name = "lblExtend3";
            this.lblExtend3.Size = new System.Drawing.Size(67, 12);
            this.lblExtend3.TabIndex = 40;
            this.lblExtend3.Text = "边 1";
            this.lblExtend3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend3.Visible = false;
            // 
            // drpListExtend4
            // 
            this.drpListExtend4.AllowCacheHistoryData = false;
            this.drpListExtend4.AllowFireSelectedIndexChanged = true;
            this.drpListExtend4.HistoryDataCacheName = null;
            this.drpListExtend4.Location = new System.Drawing.Point(79, 155);
            this.drpListExtend4.MaxValue = null;
            this.drpListExtend4.MinValue = null;
            this.drpListExtend4.Name = "drpListExtend4";
            this.drpListExtend4.NumberOnly = true;
            this.drpListExtend4.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend4.TabIndex = 39;
            this.drpListExtend4.Text = "600";
            this.drpListExtend4.Value = 600D;
            this.drpListExtend4.Visible = false;
            this.drpListExtend4.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend4.TextChanged += new System.EventHandler(this.Value_Changed);

            // 
            // drpListExtend3
            // 
            this.drpListExtend3.AllowCacheHistoryData = false;
            this.drpListExtend3.AllowFireSelectedIndexChanged = true;
            this.drpListExtend3.HistoryDataCacheName = null;
            this.drpListExtend3.Location = new System.Drawing.Point(79, 127);
            this.drpListExtend3.MaxValue = null;
            this.drpListExtend3.MinValue = null;
            this.drpListExtend3.Name = "drpListExtend3";
            this.drpListExtend3.NumberOnly = true;
            this.drpListExtend3.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend3.TabIndex = 38;
            this.drpListExtend3.Text = "600";
            this.drpListExtend3.Value = 600D;
            this.drpListExtend3.Visible = false;
            this.drpListExtend3.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend3.TextChanged += new System.EventHandler(this.Value_Changed);

            // 
            // lblExtend4
            // 
            this.lblExtend4.Location = new System.Drawing.Point(6, 158);
            this.lblExtend4.Name = "lblExtend4";
            this.lblExtend4.Size = new System.Drawing.Size(67, 12);
            this.lblExtend4.TabIndex = 37;
            this.lblExtend4.Text = "边 2";
            this.lblExtend4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend4.Visible = false;
            // 
            // drpSillHeights
            // 
            this.drpSillHeights.AllowCacheHistoryData = false;
            this.drpSillHeights.AllowFireSelectedIndexChanged = true;
            this.drpSillHeights.FormattingEnabled = true;
            this.drpSillHeights.HistoryDataCacheName = null;
            this.drpSillHeights.Location = new System.Drawing.Point(79, 45);
            this.drpSillHeights.MaxValue = null;
            this.drpSillHeights.MinValue = null;
            this.drpSillHeights.Name = "drpSillHeights";
            this.drpSillHeights.NumberOnly = true;
            this.drpSillHeights.Size = new System.Drawing.Size(96, 20);
            this.drpSillHeights.TabIndex = 35;
            this.drpSillHeights.Value = null;
            // 
            // drpListExtend2
            // 
            this.drpListExtend2.AllowCacheHistoryData = false;
            this.drpListExtend2.AllowFireSelectedIndexChanged = true;
            this.drpListExtend2.HistoryDataCacheName = null;
            this.drpListExtend2.Location = new System.Drawing.Point(79, 100);
            this.drpListExtend2.MaxValue = null;
            this.drpListExtend2.MinValue = null;
            this.drpListExtend2.Name = "drpListExtend2";
            this.drpListExtend2.NumberOnly = true;
            this.drpListExtend2.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend2.TabIndex = 34;
            this.drpListExtend2.Text = "600";
            this.drpListExtend2.Value = 600D;
            this.drpListExtend2.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend2.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // drpListExtend1
            // 
            this.drpListExtend1.AllowCacheHistoryData = false;
            this.drpListExtend1.AllowFireSelectedIndexChanged = true;
            this.drpListExtend1.HistoryDataCacheName = null;
            this.drpListExtend1.Location = new System.Drawing.Point(79, 72);
            this.drpListExtend1.MaxValue = null;
            this.drpListExtend1.MinValue = null;
            this.drpListExtend1.Name = "drpListExtend1";
            this.drpListExtend1.NumberOnly = true;
            this.drpListExtend1.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend1.TabIndex = 33;
            this.drpListExtend1.Text = "600";
            this.drpListExtend1.Value = 600D;
            this.drpListExtend1.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend1.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(32, 20);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(41, 12);
            this.lblType.TabIndex = 32;
            this.lblType.Text = "窗类型";
            // 
            // drpHostTypes
            // 
            this.drpHostTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpHostTypes.FormattingEnabled = true;
            this.drpHostTypes.Location = new System.Drawing.Point(79, 17);
            this.drpHostTypes.Name = "drpHostTypes";
            this.drpHostTypes.Size = new System.Drawing.Size(96, 20);
            this.drpHostTypes.TabIndex = 31;
            this.drpHostTypes.SelectedIndexChanged += new System.EventHandler(this.drpHostTypes_SelectedIndexChanged);
            // 
            // lblSillHeights
            // 
            this.lblSillHeights.AutoSize = true;
            this.lblSillHeights.Location = new System.Drawing.Point(20, 48);
            this.lblSillHeights.Name = "lblSillHeights";
            this.lblSillHeights.Size = new System.Drawing.Size(53, 12);
            this.lblSillHeights.TabIndex = 23;
            this.lblSillHeights.Text = "窗台高度";
            // 
            // MCSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 331);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "MCSetup";
            this.Text = "窗设置";
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplitCount)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtQueueValue)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion

        #region 属性
        /// <summary>
        /// Door or window, set once by the constructor and not changed afterwards. The captions,
        /// sill presets, type list, config name, resource prefixes, config keys and label prefixes
        /// all branch on it.
        /// </summary>
        private RevitBaseDll.TelementTypes _hostTelementType;

        /// <summary>
        /// 窗台高度的内置参数
        /// </summary>
        private const Autodesk.Revit.DB.BuiltInParameter SillHeightParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1001361);

        #endregion

        /// <summary>
        /// 窗|| 门 嵌入族参数
        /// </summary>
        /// <param name="_hostTelementType">类型</param>
        public MCSetup(RevitBaseDll.TelementTypes _hostTelementType)
        {
            // Stored before anything else, because ConfigData and every property read during setup
            // branch on the element type.
            this._hostTelementType = _hostTelementType;
            // Controls must exist before ConfigData renames them and before AutoConfigForm runs.
            this.InitializeComponent();
            this.ConfigData();
            // Runs after ConfigData, so the element-specific captions and the HostSetupCache
            // registration are already in place when the base setup starts.
            this.AutoConfigForm();
        }

        #region 数据加载  

        /// <summary>
        /// Sets the dialog title and the captions above the type list and the sill box. Only Door
        /// gets the door wording; any other element type gets the window wording.
        /// </summary>
        private void ConfigData()
        {
            if (this._hostTelementType == RevitBaseDll.TelementTypes.Door)
            {
                this.Text = "门设置";
                this.lblType.Text = "门类型";
                this.lblSillHeights.Text = "门槛高度";
            }
            else
            {
                this.Text = "窗设置";

                this.lblType.Text = "窗类型";
                this.lblSillHeights.Text = "窗台高度";
            }


            // Registers this instance as the current default setup in HostSetupCache, so the most
            // recently built dialog is the one found there.
            HostSetupCache.Default = this;
        }

        /// <summary>
        /// True while label display is on. Lable does not consult it: with display off, size-based
        /// mode regenerates and still returns an empty string, and sequential mode returns just the
        /// number, since turning display off cleared the prefix. For example, with the number at 3
        /// it returns "3".
        /// </summary>
        public bool IsShowLable
        {
            get
            {
                return this.chkShow.Checked;
            }
        }

        /// <summary>
        /// 配置的文件名
        /// </summary>
        public override string ConfigName
        {
            get
            {
                // The door and window settings are saved under separate names, so each keeps its
                // own values.
                switch (this._hostTelementType)
                {
                    case TelementTypes.Door:
                        return "tsradoor";
                    case TelementTypes.Window:
                    // Every element type other than Door falls through to the window name, so a
                    // value outside the two listed cases shares the window settings.
                    default:
                        return "tsrawindow";
                }
            }
        }

        /// <summary>
        /// Loads the lists for the element type, then the saved form values, then settles the
        /// derived state. The order matters: the presets and types must exist before LoadFormData
        /// so stored selections have items to match, and the label is rebuilt only after the values
        /// and prefix are final.
        /// </summary>
        protected override void InitData()
        {
            // The base load runs before the sill presets and type list here are filled.
            base.InitData();

            // Only Door and Window are handled; any other element type skips both the sill presets
            // and the type list, leaving them as they were.
            switch (this._hostTelementType)
            {
                case TelementTypes.Door:
                    {
                        //门台高度
                        //0,100,200,300,400,500,600
                        int[] sillHeightArrays = new int[] { 0, 100, 200, 300, 400, 500, 600 };
                        // Sill choices are rebuilt on each load so the list matches the element
                        // type: 0 to 600 for doors, 900 to 2000 for windows.
                        this.drpSillHeights.Items.Clear();
                        // Each preset's key and shown value are the same integer, so the key
                        // fallback in SillHeight returns the number the user sees, for example 300
                        // for the fourth door preset.
                        foreach (var item in sillHeightArrays)
                        {
                            this.drpSillHeights.Items.Add(ComboBoxExtend.CreateKeyValueItem<int, int>(item, item));
                        }

                        //门类型
                        this.LoadDoorTypes();
                    }
                    break;
                case TelementTypes.Window:
                    {
                        // Window sill presets, built the same way as the door list; 900 ends up
                        // selected after the reselect below.
                        int[] sillHeightArrays = new int[] { 900, 1000, 1100, 1200, 1300, 1400, 1500, 2000 };
                        this.drpSillHeights.Items.Clear();
                        foreach (var item in sillHeightArrays)
                        {
                            this.drpSillHeights.Items.Add(ComboBoxExtend.CreateKeyValueItem<int, int>(item, item));
                        }
                        //窗类型
                        this.LoadWindowTypes();
                    }
                    break;
            }

            // Saved values are loaded after the lists are filled so that stored selections can
            // match existing items.
            this.LoadFormData();
            // Setting -1 first makes the change to 0 register as a change even if index 0 was
            // already selected.
            this.drpSillHeights.SelectedIndex = -1;
            // The first preset is selected after loading whatever was saved, so doors start at 0
            // and windows at 900 each time the data is loaded.
            this.drpSillHeights.SelectedIndex = 0;
            // When split-wall mode is checked after loading, the count box is enabled to match,
            // since the designer leaves it disabled and CreateType_Clicked only runs on a click.
            if (this.chkSplitWall.Checked)
            {
                this.txtSplitCount.Enabled = true;
            }

            //备注,显示修复,字段验证插入门，窗属性
            if (this.txtQueueFixText.Text.Trim() == "M" && this._hostTelementType == TelementTypes.Window)
            {
                // A sequential prefix of exactly "M" in a window dialog becomes "C", and below,
                // exactly "C" in a door dialog becomes "M"; any other prefix is kept as it was.
                this.txtQueueFixText.Text = "C";
            }
            //备注,显示修复,字段验证插入门，窗属性
            if (this.txtQueueFixText.Text.Trim() == "C" && this._hostTelementType == TelementTypes.Door)
            {
                this.txtQueueFixText.Text = "M";
            }

            // The designer starts txtBHText read-only; from here on it is editable.
            this.txtBHText.ReadOnly = false;
            // Rebuilds the label text and enabled states from the values just loaded.
            this.checkCode_Changed(null, null);
            // With the export button visible, tableLayoutImages_SelectImageChanged ignores preview
            // changes, so fields are configured only where ConfigHostParams is called directly, as
            // in the export loop.
            btnExportToDb.Visible = true;
            if (!btnExportToDb.Visible)
            {
                //执行后续开发；
                this.ExecuteCommand();
            }
        }

        /// <summary>
        /// 加载门的类型
        /// </summary>
        private void LoadDoorTypes()
        {
            // Display names in the same order as doorTypes. The same strings are the door keys in
            // the plan config read by GetOpenAngleAndVisableOption and, apart from the two fire
            // doors that add a rating, the keys in the serial-number config read by
            // GetCurrentCacheCode.
            string[] nameArrys = new string[]{
                "单扇平开门"
                ,"双扇平开门"
                ,"单扇推拉门"
                ,"双扇推拉门"
                ,"门连窗"
                ,"单扇防火门"
                ,"双扇防火门"
                ,"卷帘门"
                ,"人防门"
                ,"提升门"
                ,"折叠门"
                ,"子母门"
            };
            // Twelve door types, each at the position of its name above; the export numbers types
            // from 1 in the order the list holds them.
            var doorTypes = new StandardDoorTypes[]{
                 StandardDoorTypes.SingleHinged
                ,StandardDoorTypes.DoubleHinged
                ,StandardDoorTypes.SingleSlidingDoor
                ,StandardDoorTypes.DoubleSlidingDoor
                ,StandardDoorTypes.DoorAndWindow
                ,StandardDoorTypes.FireDoor_Single
                ,StandardDoorTypes.FireDoor_Double
                ,StandardDoorTypes.Shutter
                ,StandardDoorTypes.CivilAir
                ,StandardDoorTypes.LiftDoor
                ,StandardDoorTypes.FoldingDoor
                ,StandardDoorTypes.ModernDoor
            };

            // Display names and enum values are paired by position, so both arrays must keep the
            // same order and length.
            this.drpHostTypes.LoadItemsT<StandardDoorTypes, string>(doorTypes, nameArrys);
        }

        /// <summary>
        /// 加载窗的类型
        /// </summary>
        private void LoadWindowTypes()
        {
            // Nine window names in the same order as windowTypes. All nine strings are also the
            // serial-number config keys used by GetCurrentCacheCode, so renaming one here without
            // the config changes the code prefix lookup.
            string[] nameArrys = new string[]{
                "固定窗"
                ,"单扇平开窗"
                ,"双扇平开窗"
                ,"单扇推拉窗"
                ,"双扇推拉窗"
                ,"单扇立转窗"
                ,"双扇立转窗"
                ,"普通百叶窗"
                ,"凸窗"
            };
            // Nine window types matched by position to the names. BayWindow has no branch in
            // GetOpenAngleAndVisableOption, so it gets neither an angle nor visibility switches.
            var windowTypes = new StandardWindowTypes[]{
                 StandardWindowTypes.Fixed
                ,StandardWindowTypes.SingleHinged
                ,StandardWindowTypes.DoubleHinged
                ,StandardWindowTypes.SingleSlidingWindow
                ,StandardWindowTypes.DoubleSlidingWindow
                ,StandardWindowTypes.SingleRotør
                ,StandardWindowTypes.DoubleRotør
                ,StandardWindowTypes.CommonLouvre
                ,StandardWindowTypes.BayWindow
            };

            // Display names and enum values are paired by position, so both arrays must keep the
            // same order and length.
            this.drpHostTypes.LoadItemsT<StandardWindowTypes, string>(windowTypes, nameArrys);
        }

        /// <summary>
        /// 事件：类型选中
        /// </summary>
        private void drpHostTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection (empty list) leaves the previews unchanged.
            var selectItem = this.drpHostTypes.SelectedItem as DotNetDll.KeyValueEntity;
            if (selectItem != null)
            {
                // The door and window branches differ only in which enum the Tag is cast to and
                // which preview loader runs.
                switch (this._hostTelementType)
                {
                    case TelementTypes.Window:
                        {
                            // The sill height goes back to the first preset whenever the type
                            // changes.
                            this.drpSillHeights.SelectedIndex = 0;
                            // An unboxing cast, so every item in this list must carry a
                            // StandardWindowTypes Tag; a Tag of another type throws
                            // InvalidCastException here.
                            var windowType = (StandardWindowTypes)selectItem.Tag;
                            LoadHostPreviews(windowType);
                        }
                        break;
                    case TelementTypes.Door:
                        {
                            this.drpSillHeights.SelectedIndex = 0;
                            var doorType = (StandardDoorTypes)selectItem.Tag;
                            LoadHostPreviews(doorType);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// 加载门的预览图
        /// </summary>
        /// <param name="doorType">门的类型</param>
        private void LoadHostPreviews(StandardDoorTypes doorType)
        {
            // Previews are static Image properties on the resource type, gathered under the door
            // prefix from MCFixNames. ConfigHostParams later parses each returned key as that
            // prefix followed by a detail number, so the property names must keep that shape.
            var hostType = typeof(Res.HostResources);
            var fixName = MCFixNames.GetMFixName(doorType);
            var dictImgs = this.GetStaticPropertyValues<System.Drawing.Image>(hostType, fixName);
            // Previews are shown three per row at 108 by 108 pixels; the resource property names
            // are found by the type's prefix.
            this.tableLayoutImages.LoadImages(dictImgs, 3, new Size(108, 108), false);
        }

        /// <summary>
        /// 加载窗的预览图
        /// </summary>
        /// <param name="windowType">窗的类型</param>
        private void LoadHostPreviews(StandardWindowTypes windowType)
        {
            var hostType = typeof(Res.HostResources);
            // Window counterpart of the door loader, using the window prefix and the same grid
            // layout.
            var fixName = MCFixNames.GetWFixName(windowType);
            var dictImgs = this.GetStaticPropertyValues<System.Drawing.Image>(hostType, fixName);
            this.tableLayoutImages.LoadImages(dictImgs, 3, new Size(108, 108), false);
        }

        /// <summary>
        /// 事件：图片选中变换
        /// </summary>
        private void tableLayoutImages_SelectImageChanged(object sender, DotNetDll.WinForms.SelectedImageEventArgs e)
        {
            // While the export button is visible, a change of preview neither saves nor reloads
            // per-detail values.
            if (this.btnExportToDb.Visible)
            {
                return;
            }
            //保存操作
            if (this.isAreadyLoadControls)
            {
                // The values of the detail being left are saved under its key before the new
                // detail's values are loaded.
                if (e.OldKey != null && e.OldKey.Length > 0)
                {
                    // CurrentConfigDetailNameOld pairs the previous preview key with the type
                    // selected now. The controls still hold the previous detail's values at this
                    // point, because ConfigHostParams has not yet run for the new one.
                    this.SaveFormDataDetails(CurrentConfigDetailNameOld, this.drpSillHeights, this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5, this.txtBHText);
                }

            }
            //加载参数
            this.ConfigHostParams();
            // Controls are configured first so that loaded values land on the captions and lists
            // of the new detail.
            this.LoadFormDataDetails(CurrentConfigDetailName, this.drpSillHeights, this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5, this.txtBHText);
        }

        /// <summary>
        /// Skips the base double re-run while the export button is visible; otherwise HostSetup
        /// handles it.
        /// </summary>
        protected override void AnewExecuteDbl()
        {
            if (this.btnExportToDb.Visible)
            {
                return;
            }
            //执行重置方法
            base.AnewExecuteDbl();
        }

        /// <summary>
        /// Same guard as AnewExecuteDbl, applied to the single re-run.
        /// </summary>
        protected override void AnewExecute()
        {
            if (this.btnExportToDb.Visible)
            {
                return;
            }
            //执行重置方法
            base.AnewExecute();
        }

        #region 导出到族库

        /// <summary>
        /// 导出窗到系统族库
        /// </summary>
        private void btnExportToDb_Click(object sender, EventArgs e)
        {
            // The button is disabled for the whole run so a second click cannot start an
            // overlapping export.
            this.btnExportToDb.Enabled = false;

            // Caption and value arrays paired by index in the same order ConfigControls uses, so
            // titles[i] always names valueDrps[i].
            var titles = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
            var valueDrps = new DotNetDll.WinForms.NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };
            // typePc is 1-based per host type, while detailPc restarts at 0 for each type. For
            // example, the second type's third preview is exported as (2, 2).
            int typePc = 0;
            // Each pass selects a type, which reconfigures the dialog, so after the loop the last
            // type in the list stays selected with its previews shown.
            foreach (var typeT in this.drpHostTypes.Items)
            {
                typePc++;
                // Selecting the item raises SelectedIndexChanged, which loads that type's previews
                // and makes its enum value current for DetailName lookups.
                this.drpHostTypes.SelectedItem = typeT;
                //族表配置
                var cls = new ZENTANOR.FamilyDB.Componets.DbClassData()
                {
                    Class_ID = "Std_JZ",
                    LevelID = "Local-Std_JZ",
                    SuperID = "Local",
                    ClassName = "建筑",
                    XDataType = XDataTypes.City,
                    Spec_ID = "1"
                };

                //导入到族库：将所有门的类型采集
                switch (this.HostTelementType)
                {
                    case TelementTypes.Door:
                        {
                            // item.Value is the display name used in the category path below, and
                            // item.Tag is the enum value passed to HostSymbolService.
                            var item = typeT as DotNetDll.KeyValueEntity;
                            var type = (StandardDoorTypes)item.Tag;
                            var hostType = typeof(Res.HostResources);
                            var fixName = MCFixNames.GetMFixName(type);
                            var dictImgs = this.GetStaticPropertyValues<System.Drawing.Image>(hostType, fixName);
                            // The grid is reloaded with this type's previews so that setting
                            // SelectedKey below finds each key in it.
                            this.tableLayoutImages.LoadImages(dictImgs, 3, new Size(108, 108), false);

                            int detailPc = 0;
                            // Details are visited in the dictionary's enumeration order, and that
                            // order decides the detail numbers passed on.
                            foreach (var detail in dictImgs)
                            {
                                // Setting the key selects the preview, so ConfigHostParams and
                                // DetailName see this detail.
                                this.tableLayoutImages.SelectedKey = detail.Key;
                                //加载参数
                                this.ConfigHostParams();

                                //创建门
                                var mcCreate = new HostSymbolService(this.wrapper.Doc, type, this.DetailName);

                                // A fresh list for each detail, built after ConfigHostParams so
                                // only that detail's visible fields are collected.
                                var paramValues = new System.Collections.Generic.List<DbFamilyParamDef>();
                                for (int i = 0; i < valueDrps.Length; i++)
                                {
                                    var valueDrp = valueDrps[i];
                                    // Only fields shown for this detail are exported. Each field's
                                    // caption becomes the parameter name, its text the default
                                    // value, and its Tag list the allowed range.
                                    if (valueDrp.Visible)
                                    {
                                        var p = new DbFamilyParamDef() { DefName = titles[i].Text, DefaultValue = valueDrp.Text, RangValue = valueDrp.Tag as string[] };
                                        paramValues.Add(p);
                                    }
                                }

                                // The category path is the element word, a backslash, and the
                                // type's display name.
                                var tagSuffix = "门" + "\\" + item.Value;
                                // The family file name comes from the HostSymbolService built for
                                // this type and detail.
                                var familyName = mcCreate.FamilyFileName;
                                // SelectedItem.Value.Value is the preview image of the detail just
                                // selected by key.
                                var imgBitmap = this.tableLayoutImages.SelectedItem.Value.Value;
                                // A family info form is created for each detail and disposed as
                                // soon as LoadFamilyInfoFrom returns.
                                using (var frm = new StrandFamilyInfo(cls))
                                {
                                    // detailPc++ passes the current count and then adds one, so a
                                    // type's first preview goes out as 0, the next as 1, while
                                    // typePc stays fixed for the whole type.
                                    frm.LoadFamilyInfoFrom(tagSuffix, typePc, familyName, detailPc++, imgBitmap, paramValues);
                                }
                            }
                        }
                        break;
                    case TelementTypes.Window:
                        {
                            var item = typeT as DotNetDll.KeyValueEntity;
                            var type = (StandardWindowTypes)item.Tag;
                            var hostType = typeof(Res.HostResources);

                            var fixName = MCFixNames.GetWFixName(type);
                            // The grid is not reloaded in this branch; selecting the type above
                            // has already shown its previews through
                            // drpHostTypes_SelectedIndexChanged, so the keys set below come from
                            // that load.
                            var dictImgs = this.GetStaticPropertyValues<System.Drawing.Image>(hostType, fixName);


                            int detailPc = 0;
                            foreach (var detail in dictImgs)
                            {
                                this.tableLayoutImages.SelectedKey = detail.Key;
                                //加载参数
                                this.ConfigHostParams();

                                //创建窗
                                var mcCreate = new HostSymbolService(this.wrapper.Doc, type, this.DetailName);

                                var paramValues = new System.Collections.Generic.List<DbFamilyParamDef>();
                                for (int i = 0; i < valueDrps.Length; i++)
                                {
                                    var valueDrp = valueDrps[i];
                                    if (valueDrp.Visible)
                                    {
                                        var p = new DbFamilyParamDef() { DefName = titles[i].Text, DefaultValue = valueDrp.Text, RangValue = valueDrp.Tag as string[] };
                                        paramValues.Add(p);
                                    }
                                }

                                // Same path layout as the door branch, with the window word in
                                // front of the type's display name.
                                var tagSuffix = "窗" + "\\" + item.Value;
                                var familyName = mcCreate.FamilyFileName;
                                var imgBitmap = this.tableLayoutImages.SelectedItem.Value.Value;
                                using (var frm = new StrandFamilyInfo(cls))
                                {
                                    frm.LoadFamilyInfoFrom(tagSuffix, typePc, familyName, detailPc++, imgBitmap, paramValues);
                                }
                            }
                        }
                        break;
                } 
            }

            // Re-enabled only after both loops finish; an exception thrown inside them leaves the
            // button disabled.
            this.btnExportToDb.Enabled = true;
        }

        #endregion
        #endregion

        #region IHostEleSetup 构成

        /// <summary>
        /// 窗 ｜门
        /// </summary>
        public RevitBaseDll.TelementTypes HostTelementType
        {
            get
            {
                // Read-only view of the element type fixed by the constructor;
                // CurrentConfigDetailName and the export loop switch on it.
                return this._hostTelementType;
            }
        }

        /// <summary>
        /// 任意门 ｜窗 ｜墙洞 
        /// </summary>
        public HostCreateTypes CreateType
        {
            get
            {
                // The two mode buttons share one group box, so at most one is checked; free
                // placement is tested first.
                if (this.chkFreeLayer.Checked)
                {
                    return HostCreateTypes.FreeLayer;
                }
                else if (this.chkSplitWall.Checked)
                {
                    return HostCreateTypes.SplitWall;
                }
                // Free placement is the fallback when neither option is checked.
                return HostCreateTypes.FreeLayer;
            }
        }

        /// <summary>
        /// 墙体等分
        /// </summary>
        public int SplitCount
        {
            get
            {
                // The count is reported only in split-wall mode; otherwise 0 is returned.
                if (this.txtSplitCount.Enabled)
                {
                    // The decimal-to-int cast drops any fraction. With the designer minimum of 1
                    // and the control's default maximum of 100, split mode reports a count from 1
                    // to 100.
                    return (int)this.txtSplitCount.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// 所在窗体
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            get
            {
                // The dialog is its own owner form.
                return this;
            }
        }

        /// <summary>
        /// 门配置
        /// </summary>
        public StandardDoorTypes DoorType
        {
            get
            {
                // A negative cast is returned when this dialog is not for doors or when no type is
                // selected, so callers must check for it.
                if (_hostTelementType != TelementTypes.Door)
                {
                    // (StandardDoorTypes)(-1) matches no case in GetCurrentCacheCode or
                    // GetOpenAngleAndVisableOption, so those give an empty code, no angle and
                    // VisiableOptions.None.
                    return (StandardDoorTypes)(-1);
                }
                else
                {
                    var selectItem = this.drpHostTypes.SelectedItem as DotNetDll.KeyValueEntity;
                    if (selectItem != null)
                    {
                        return (StandardDoorTypes)selectItem.Tag;
                    }
                }
                return (StandardDoorTypes)(-1);
            }
        }

        public string CurTypeName
        {
            get
            {
                // Always the empty string; this dialog reports no type name through the member.
                return string.Empty;
            }
        }

        /// <summary>
        /// 窗配置
        /// </summary>
        public StandardWindowTypes WindowType
        {
            get
            {
                // A negative cast is returned when this dialog is not for windows or when no type
                // is selected.
                if (_hostTelementType == TelementTypes.Window)
                {
                    // Same lookup as DoorType, guarded the other way round: only a window dialog
                    // with a selected item returns a real value.
                    var selectItem = this.drpHostTypes.SelectedItem as DotNetDll.KeyValueEntity;
                    if (selectItem != null)
                    {
                        return (StandardWindowTypes)selectItem.Tag;
                    }
                }
                return (StandardWindowTypes)(-1);
            }
        }

        /// <summary>
        /// 上次选中的明细名称
        /// </summary>
        public string DetailNameOld
        {
            get
            {
                // The grid's previous key, used only by CurrentConfigDetailNameOld to save the
                // detail being left.
                return this.tableLayoutImages.SelectedKeyOld;
            }
        }

        /// <summary>
        /// 当前选中的明细名称
        /// </summary>
        public string DetailName
        {
            get
            {
                // Null until a preview is selected. ConfigHostParams then stops after showing
                // width and height, and the export passes this key to HostSymbolService for each
                // detail.
                return this.tableLayoutImages.SelectedKey;
            }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public double? B
        {
            get
            {
                // A hidden field gives null. A visible field with no number gives 1200.
                if (this.drpListExtend1.Visible)
                {
                    if (this.drpListExtend1.Value.HasValue)
                    {
                        return this.drpListExtend1.Value.Value;
                    }
                    return 1200;
                }
                return null;
            }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public double? H
        {
            get
            {
                if (this.drpListExtend2.Visible)
                {
                    if (this.drpListExtend2.Value.HasValue)
                    {
                        // A visible height box with no number gives 1200, the same default as the
                        // width.
                        return this.drpListExtend2.Value.Value;
                    }
                    return 1200;
                }
                // When there is no height field, the height equals the width, as for a detail that
                // has only a diameter.
                return this.B;
            }
        }

        /// <summary>
        /// 离地高度
        /// </summary>
        public double? SillHeight
        {
            get
            {
                if (this.drpSillHeights.Visible)
                {
                    // The text is trimmed before parsing, so " 950 " typed into the box gives 950.
                    string number = this.drpSillHeights.Text.Trim();
                    double val;
                    // Typed text wins over the list. If the text is not a number, the selected
                    // item's key is used, and 500 is the last fallback.
                    if (double.TryParse(number, out val))
                    {
                        return val;
                    }
                    else
                    { 
                        var item = this.drpSillHeights.SelectedItem as DotNetDll.KeyValueEntity;
                        if (item != null)
                        { 
                            // The key is the integer preset, so unparsable text with 900 selected
                            // gives 900; with no selected item as well, 500 below is returned.
                            return Convert.ToInt32(item.Key);
                        }
                    }
                    return 500;
                }
                return null;
            }
        }

        /// <summary>
        /// 外包高度
        /// </summary>
        public double? SideA
        {
            get
            {
                // SideA reads the third box and SideB the fourth. Both give 500 when shown with no
                // number and null when hidden; the fifth box has no property and reaches the
                // family only through Parameters.
                if (this.drpListExtend3.Visible)
                {
                    if (this.drpListExtend3.Value.HasValue)
                    {
                        return this.drpListExtend3.Value.Value;
                    }
                    return 500;
                }
                return null;
            }
        }

        /// <summary>
        /// 外包宽度
        /// </summary>
        public double? SideB
        {
            get
            {
                if (this.drpListExtend4.Visible)
                {
                    if (this.drpListExtend4.Value.HasValue)
                    {
                        return this.drpListExtend4.Value.Value;
                    }
                    return 500;
                }
                return null;
            }
        }


        /// <summary>
        /// 排序
        /// </summary>
        public string Lable
        {
            get
            {
                if (this.chkBH.Checked)
                {
                    // Trimmed so that surrounding spaces do not count as a code; a code of spaces
                    // only is treated as empty and regenerated.
                    string val = this.txtBHText.Text.Trim();
                    // An empty code is regenerated once before it is returned, so a label is
                    // produced whenever the label display is on.
                    if (val.Length <= 0)
                    {
                        this.checkCode_Changed(null, null);
                        val = this.txtBHText.Text.Trim();
                    }
                    return val;
                }
                // Sequential mode joins the prefix and the number. For example, "C" and 3 give
                // "C3".
                return this.txtQueueFixText.Text.Trim() + (int)this.txtQueueValue.Value;
            }
        }

        /// <summary>
        /// 嵌入族参数
        /// </summary>
        public RevitBaseDll.Extends.NamedParamSet Parameters
        {
            get
            {
                // Returns null once the form is disposed, so callers reading after the dialog
                // closed get no parameters.
                if (this.IsDisposed)
                {
                    return null;
                }
                // SillHeight.Value needs a non-null sill height, which holds while the sill box is
                // visible; ConfigControls sets it visible on every call.
                var para = new NamedParamSet();
                // The sill height is converted with ConvertToAPI before it is written to the
                // built-in parameter.
                para.Add(new NamedParam(SillHeightParameter, this.SillHeight.Value.ConvertToAPI()));

                // Captions and value boxes are matched by index, and each caption's text is used
                // as the family parameter name.
                var titles = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
                var valueDrps = new DotNetDll.WinForms.NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };
                for (int i = 0; i < valueDrps.Length; i++)
                {
                    var lbl = titles[i];
                    var valueDrp = valueDrps[i];
                    // A pair counts only when both its caption and its box are visible;
                    // ConfigControls sets the two together.
                    if (lbl.Visible && valueDrp.Visible)
                    {
                        // A numeric value is converted with ConvertToAPI. Non-numeric text, such
                        // as a fire rating, is passed through as a trimmed string.
                        if (valueDrp.Value != null)
                        {
                            // For example, a width of 900 is written after ConvertToAPI under the
                            // caption 宽度, while 甲级 in a fire-rating box goes the text route below.
                            para.Add(new NamedParam(lbl.Text, valueDrp.Value.Value.ConvertToAPI()));
                        }
                        else
                        {
                            para.Add(new NamedParam(lbl.Text, valueDrp.Text.Trim()));
                        }
                    }
                }

                //窗扇遮罩角度
                if (this.OpenAngle != null)
                {
                    // The angle is chosen in degrees and written in radians. For example, 90 is
                    // written as about 1.5708.
                    para.Add(new NamedParam("开启角度", DotNetDll.DoubleExt.ToRadian(this.OpenAngle.Value)));
                }


                // None is the default from GetOpenAngleAndVisableOption, so types without a plan
                // entry add no visibility parameters.
                if (this.VisiableOption != VisiableOptions.None)
                {
                    // All visibility switches are first added as 0, then the chosen one is added
                    // again as 1. The later entry relies on NamedParamSet resolving repeated
                    // names.
                    para.Add(new NamedParam("KJ01", 0));
                    para.Add(new NamedParam("KJ02", 0));
                    para.Add(new NamedParam("KJ03", 0));
                    para.Add(new NamedParam("三线可见性", 0));
                    para.Add(new NamedParam("四线可见性", 0));
                    para.Add(new NamedParam("断线可见性", 0));

                    // Only one switch is raised; for example AllWin adds KJ02 as 1 after the six
                    // zero entries.
                    switch (this.VisiableOption)
                    {
                        case VisiableOptions.InWin:
                            {
                                para.Add(new NamedParam("KJ01", 1));
                            }
                            break;
                        case VisiableOptions.AllWin:
                            {
                                para.Add(new NamedParam("KJ02", 1));
                            }
                            break;
                        case VisiableOptions.OutWin:
                            {
                                para.Add(new NamedParam("KJ03", 1));
                            }
                            break;
                        case VisiableOptions.ThreeLine:
                            {
                                para.Add(new NamedParam("三线可见性", 1));
                            }
                            break;
                        case VisiableOptions.ShortLine:
                            {
                                para.Add(new NamedParam("断线可见性", 1));
                            }
                            break;
                        case VisiableOptions.FourLine:
                            {
                                para.Add(new NamedParam("四线可见性", 1));
                            }
                            break;
                    }
                }
                // A new set is built on each read, so callers get the values as they stand at that
                // moment.
                return para;
            }
        }
        #endregion


        #region 方法
        /// <summary>
        /// 事件：操作方式选中
        /// </summary>
        protected void CreateType_Clicked(object sender, System.EventArgs e)
        {
            // Both radio buttons share this handler; the sender is matched by Name.
            var rdo = sender as RadioButton;
            // The sender is cast with as, so the handler expects a RadioButton; the designer wires
            // only the two mode buttons to it, and Click runs after the clicked button is checked.
            if (rdo.Checked)
            {
                if (this.chkSplitWall.Name == rdo.Name)
                {
                    this.txtSplitCount.Enabled = true;
                    if (this.txtSplitCount.Value == 0)
                    {
                        this.txtSplitCount.Value = 1;
                    }
                }
                else
                {
                    // Leaving split mode disables the count and resets it to 1.
                    this.txtSplitCount.Enabled = false;
                    this.txtSplitCount.Value = 1;
                }
            }
        }

        /// <summary>
        /// 配置控件
        /// </summary>
        /// <param name="texts">控件配置：空过滤掉</param>
        private void ConfigControls(params string[] texts)
        {
            // A null argument becomes an empty array, which hides all five pairs and leaves only
            // the sill box showing.
            if (texts == null)
            {
                texts = new string[] { };
            }

            // Only the sill field is always shown; up to five extra fields follow from the
            // captions passed in.
            this.drpSillHeights.Visible = true;

            // Built in the same order as the other index loops, so position i here is the same
            // pair everywhere.
            var titles = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
            var valueDrps = new DotNetDll.WinForms.NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };

            for (int i = 0; i < titles.Length; i++)
            {
                // Captions fill the fields in order, and any fields left over are hidden. For
                // example, ("宽度", "高度") shows fields 1 and 2 and hides 3 to 5.
                if (i < texts.Length)
                {
                    // Text shows the caption, and Tag keeps a copy that FangHuoLevel matches on.
                    titles[i].Text = texts[i];
                    titles[i].Tag = texts[i];
                    titles[i].Visible = true;
                    valueDrps[i].Visible = true;
                    valueDrps[i].Focus();

                    //添加文本选项，获取防火等级
                    if (texts[i] == "防火等级")
                    {
                        // The fire-rating field accepts only listed values; the other fields also
                        // allow typed numbers.
                        valueDrps[i].DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else
                    {
                        valueDrps[i].DropDownStyle = ComboBoxStyle.DropDown;
                    }
                }
                else
                {
                    // Hidden captions lose their Tag, so FangHuoLevel cannot match a fire-rating
                    // caption left over from an earlier detail.
                    titles[i].Tag = null;
                    titles[i].Visible = false;
                    valueDrps[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// 配置控件的下拉值
        /// </summary>
        /// <param name="values"></param>
        private void ConfigControlValues(params string[] values)
        {
            // A value string is needed only for each visible field. Fields past the end of the
            // array keep their old items.
            if (values == null)
            {
                // Null becomes an empty array, which leaves every box's items unchanged.
                values = new string[] { };
            }
            var valueDrps = new DotNetDll.WinForms.NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };
            for (int i = 0; i < valueDrps.Length; i++)
            {
                var valueDrp = valueDrps[i];
                if (i < values.Length)
                {
                    // Only outer spaces are trimmed; spaces next to a 、 inside the string stay
                    // inside the items.
                    string val = values[i].Trim();
                    // Options are split on '、' and empty entries are dropped. For example,
                    // "800、900、1000" gives three items with 800 selected.
                    string[] vals = val.Split(new char[] { '、' }, StringSplitOptions.RemoveEmptyEntries);
                    // Old items are cleared before the new ones go in, so options from different
                    // details never mix.
                    valueDrp.Items.Clear();
                    // The option array is kept in Tag and exported as the field's allowed range.
                    valueDrp.Tag = vals;
                    // Split with RemoveEmptyEntries never returns null; an empty or separator-only
                    // string gives zero items, leaves NumberOnly as it was and stores an empty
                    // array in Tag.
                    if (vals != null && vals.Length > 0)
                    {
                        // The first option decides whether the field takes numbers only. For
                        // example, "甲级、乙级、丙级" turns that off.
                        if (DotNetDll.StringExt.IsNumber(vals[0]))
                        {
                            valueDrp.NumberOnly = true;
                        }
                        else
                        {
                            valueDrp.NumberOnly = false;
                        }
                        // Options keep their written order, so the first option in the string is
                        // the one selected below.
                        valueDrp.Items.AddRange(vals);
                    }

                    if (valueDrp.Items.Count > 0)
                    {
                        // Selecting the first option raises SelectedIndexChanged, which the
                        // designer wires to Value_Changed, so the label is rebuilt with the new
                        // default size straight away.
                        valueDrp.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 上次配置明细名称
        /// </summary>
        private string CurrentConfigDetailNameOld
        {
            get
            {
                // Only the detail part comes from the previous preview; the type part is the type
                // selected now.
                switch (this.HostTelementType)
                {
                    case TelementTypes.Window:
                        // The key combines the element, the enum name and the detail key. For
                        // example, "WINDOW_Fixed_" followed by the preview key.
                        return "WINDOW_" + this.WindowType + "_" + this.DetailNameOld;
                    case TelementTypes.Door:
                    default:
                        // Any element type other than Window, including Door, uses the DOOR_
                        // prefix.
                        return "DOOR_" + this.DoorType + "_" + this.DetailNameOld;
                }
            }
        }

        /// <summary>
        /// 当前配置明细名称
        /// </summary>
        private string CurrentConfigDetailName
        {
            get
            {
                switch (this.HostTelementType)
                {
                    case TelementTypes.Window:
                        // For example, a door dialog with no type selected gives "DOOR_-1_"
                        // followed by the key, because an enum value with no name prints as its
                        // number.
                        return "WINDOW_" + this.WindowType + "_" + this.DetailName;
                    case TelementTypes.Door:
                    default:
                        return "DOOR_" + this.DoorType + "_" + this.DetailName;
                }
            }
        }

        /// <summary>
        /// False until ConfigHostParams has configured a detail once; the preview-change handler
        /// saves outgoing values only after that.
        /// </summary>
        private bool isAreadyLoadControls = false;

        /// <summary>
        /// 加载参数
        /// </summary>
        protected void ConfigHostParams()
        {
            // Width and height are shown by default so that a detail number not listed below still
            // gets two fields.
            this.ConfigControls("宽度", "高度");

            // The preview key; both passes below parse the detail number from the characters after
            // the type prefix.
            var configKey = this.DetailName;
            // With no preview selected, only the default two fields are configured, and the loaded
            // flag stays unchanged.
            if (configKey == null)
            {
                return;
            }
            string lastKey;
            int typeNumber = 0;
            switch (this._hostTelementType)
            {
                case TelementTypes.Door:
                    {
                        lastKey = MCFixNames.GetMFixName(this.DoorType);
                        // The detail number is the part of the preview key after the type prefix.
                        // For example, the prefix followed by "12" gives 12. A non-numeric rest
                        // throws.
                        typeNumber = Convert.ToInt32(configKey.Substring(lastKey.Length));
                        // For hinged and fire doors, odd detail numbers get the plain fields and
                        // even numbers add 亮子高度 before any rating. A number with no case in a
                        // type's switch keeps the width and height set at the top.
                        switch (this.DoorType)
                        {
                            case StandardDoorTypes.SingleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                        case 11:
                                        case 13:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                        case 12:
                                        case 14:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.DoubleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                        case 11:
                                        case 13:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                        case 12:
                                        case 14:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.SingleSlidingDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.DoubleSlidingDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 9:
                                        case 10:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.DoorAndWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                            // Door-and-window details use four captions, and the
                                            // even numbers together with 9 add 亮子高度 as a fifth.
                                            this.ConfigControls("门连窗宽度", "门连窗高度", "窗户宽度", "窗户高度");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 9:
                                        case 10:
                                            this.ConfigControls("门连窗宽度", "门连窗高度", "窗户宽度", "窗户高度", "亮子高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.FireDoor_Single:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                        case 11:
                                        case 13:
                                        case 15:
                                            // The rating caption comes last, so with three fields
                                            // it lands in box 3 and with four in box 4;
                                            // ConfigControls makes that box a fixed list.
                                            this.ConfigControls("宽度", "高度", "防火等级");
                                            break ;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                        case 12:
                                        case 14:
                                        case 16:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "防火等级");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.FireDoor_Double:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                        case 11:
                                        case 13:
                                        case 15:
                                            this.ConfigControls("宽度", "高度", "防火等级");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                        case 12:
                                        case 14:
                                        case 16:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "防火等级");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.Shutter:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                            // Shutter details use all five boxes.
                                            this.ConfigControls("宽度", "高度", "卷帘箱宽度", "卷帘箱高度", "卷帘箱延伸长度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.CivilAir:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            // The third caption matches the door sill caption set
                                            // in ConfigData, so Parameters writes a family
                                            // parameter by that name alongside the built-in sill
                                            // parameter.
                                            this.ConfigControls("宽度", "高度", "门槛高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.LiftDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.FoldingDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.ModernDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            // Only detail numbers 1 to 4 have a case; other
                                            // numbers keep the default width and height.
                                            this.ConfigControls("总门宽度", "高度", "主门宽度");
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    break;
                case TelementTypes.Window:
                    {
                        lastKey = MCFixNames.GetWFixName(this.WindowType);
                        // Same parsing as the door branch, using the window prefix.
                        typeNumber = Convert.ToInt32(configKey.Substring(lastKey.Length));
                        switch (this.WindowType)
                        {
                            case StandardWindowTypes.Fixed:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                            // A single diameter field: H then falls back to B, so
                                            // width and height come out equal.
                                            this.ConfigControls("直径");
                                            break;
                                        case 3:
                                            this.ConfigControls("宽度", "高度", "边长a");
                                            break;
                                        case 4:
                                            this.ConfigControls("宽度", "高度", "边长a", "边长b");
                                            break;
                                        case 5:
                                            this.ConfigControls("底边长", "高度");
                                            break;
                                        case 6:
                                            this.ConfigControls("宽度", "高度", "弧顶高度");
                                            break;
                                        case 7:
                                            this.ConfigControls("宽度", "高度", "尖顶高度");
                                            break;
                                        case 8:
                                            this.ConfigControls("底宽度", "弧高度");
                                            break;
                                        case 9:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 10:
                                            this.ConfigControls("宽度", "高度", "窗扇宽度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.SingleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                        case 3:
                                            this.ConfigControls("宽度", "高度", "窗扇宽度");
                                            break;
                                        case 4:
                                        case 5:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                        case 6:
                                        case 7:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "窗扇宽度");
                                            break;
                                        case 8:
                                            this.ConfigControls("宽度", "高度", "尖顶高度");
                                            break;
                                        case 9:
                                            this.ConfigControls("宽度", "高度", "弧顶高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.DoubleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                            this.ConfigControls("宽度", "高度", "窗扇宽度");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "窗扇宽度");
                                            break;
                                        case 9:
                                            this.ConfigControls("宽度", "高度", "尖顶高度");
                                            break;
                                        case 10:
                                            this.ConfigControls("宽度", "高度", "弧顶高度");
                                            break;
                                        case 11:
                                            this.ConfigControls("宽度", "高度", "尖顶高度", "窗扇宽度");
                                            break;
                                        case 12:
                                            this.ConfigControls("宽度", "高度", "弧顶高度", "窗扇宽度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.SingleRotør:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                            this.ConfigControls("宽度", "高度", "窗扇宽度");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "窗扇宽度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.DoubleRotør:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                            this.ConfigControls("宽度", "高度", "窗扇宽度");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                        case 5:
                                        case 6:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "窗扇宽度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.SingleSlidingWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            this.ConfigControls("宽度", "高度", "窗扇宽度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.DoubleSlidingWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 2:
                                            this.ConfigControls("宽度", "高度", "窗扇宽度");
                                            break;
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                            this.ConfigControls("宽度", "高度", "亮子高度");
                                            break;
                                        case 7:
                                        case 8:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "窗扇宽度");
                                            break;
                                        case 9:
                                            this.ConfigControls("宽度", "高度", "尖顶高度");
                                            break;
                                        case 10:
                                            this.ConfigControls("宽度", "高度", "弧顶高度");
                                            break;
                                        case 11:
                                            this.ConfigControls("宽度", "高度", "尖顶高度", "窗扇宽度");
                                            break;
                                        case 12:
                                            this.ConfigControls("宽度", "高度", "弧顶高度", "窗扇宽度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.CommonLouvre:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.BayWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "挑出长度");
                                            break;
                                        case 2:
                                            this.ConfigControls("宽度", "高度", "亮子高度", "窗扇宽度", "挑出长度");
                                            break;
                                        case 3:
                                            this.ConfigControls("宽度", "高度");
                                            break;
                                        case 4:
                                        case 5:
                                        case 6:
                                            this.ConfigControls("宽度", "高度", "挑出长度");
                                            break;
                                        case 7:
                                        case 8:
                                            // Details 7 and 8 fill all five boxes; B reads the
                                            // first corner length and H the height, while the rest
                                            // reach the family only by caption.
                                            this.ConfigControls("转角长度1", "高度", "转角长度2", "挑出长度1", "挑出长度2");
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }

            // The second pass fills the option lists. It must run after the captions are set,
            // because ConfigControlValues only fills items and does not change visibility.
            switch (this._hostTelementType)
            {
                case TelementTypes.Door:
                    {
                        //门设置可伸缩的选项
                        lastKey = MCFixNames.GetMFixName(this.DoorType);
                        // The detail number is parsed again exactly as in the first pass, from the
                        // same key and prefix.
                        typeNumber = Convert.ToInt32(configKey.Substring(lastKey.Length));
                        switch (DoorType)
                        {
                            case StandardDoorTypes.SingleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                        case 13:
                                            // Detail 11 is handled separately below with 1000 as
                                            // its only width, so the other odd numbers offer 800,
                                            // 900 and 1000.
                                            this.ConfigControlValues("800、900、1000", "2100");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                        case 14:
                                            this.ConfigControlValues("800、900、1000", "2400、2700", "400、700");
                                            break;
                                        case 11:
                                            this.ConfigControlValues("1000", "2100");
                                            break;
                                        case 12:
                                            this.ConfigControlValues("1000", "2400、2700", "400、700");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.DoubleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                            this.ConfigControlValues("1200、1500、1800", "2100");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                            this.ConfigControlValues("1200、1500、1800", "2400、2700", "400、700");
                                            break;
                                        case 11:
                                            this.ConfigControlValues("1200、1500、1800、2100", "2100", "400、700");
                                            break;
                                        case 12:
                                            this.ConfigControlValues("1200、1500、1800、2100", "2400、2700", "400、700");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.SingleSlidingDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                            this.ConfigControlValues("800、900、1000", "2100");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.DoubleSlidingDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 5:
                                            this.ConfigControlValues("1600、1800、2100", "2100");
                                            break;
                                        case 2:
                                        case 6:
                                            this.ConfigControlValues("1600、1800、2100", "2400、2700", "400、700");
                                            break;
                                        case 3:
                                        case 7:
                                            this.ConfigControlValues("2400、2700", "2100");
                                            break;
                                        case 4:
                                        case 8:
                                            this.ConfigControlValues("2400、2700", "2400、2700", "400、700");
                                            break;
                                        case 9:
                                        case 10:
                                            this.ConfigControlValues("3300、3600", "2400、2700", "400、700");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.DoorAndWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // Each value string lines up with the caption at the
                                            // same position from the first pass; here 1500 is the
                                            // only overall width and 500 becomes the default
                                            // window width.
                                            this.ConfigControlValues("1500", "2100", "500、700", "800");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("1500", "2400、2700", "500、700", "400、700", "800");
                                            break;
                                        case 3:
                                            this.ConfigControlValues("1800、2100", "2100", "800、1000、1100、1300", "800");
                                            break;
                                        case 4:
                                            this.ConfigControlValues("1800、2100", "2400、2700", "800、1000、1100、1300", "400、700、800", "800");
                                            break;
                                        case 5:
                                            this.ConfigControlValues("2400", "2100", "1400、1600", "800");
                                            break;
                                        case 6:
                                            this.ConfigControlValues("2400", "2400、2700", "1400、1600", "400、700", "800");
                                            break;
                                        case 7:
                                            this.ConfigControlValues("1800、2100、2400、2700", "2100", "800、1000、1100、1300、1400、1600、1900", "800");
                                            break;
                                        case 8:
                                            this.ConfigControlValues("1800、2100、2400、2700", "2400", "800、1000、1100、1300、1400、1600、1900", "400", "800");
                                            break;
                                        case 9:
                                            this.ConfigControlValues("1800、2100、2400、2700", "2700", "800、1000、1100、1300、1400、1600、1900", "700", "800");
                                            break;
                                        case 10:
                                            this.ConfigControlValues("1800、2100、2400、2700", "2700", "800、1000、1100、1300", "1500", "800");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.FireDoor_Single:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                        case 11:
                                        case 13:
                                        case 15:
                                            // The rating list starts with a non-number, so
                                            // ConfigControlValues turns NumberOnly off for that
                                            // box and keeps it on for the numeric ones.
                                            this.ConfigControlValues("800、900、1000", "2000、2100、2400", "甲级、乙级、丙级");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                        case 12:
                                        case 14:
                                        case 16:
                                            this.ConfigControlValues("800、900、1000", "2400", "450、650、950", "甲级、乙级、丙级");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.FireDoor_Double:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 9:
                                        case 11:
                                        case 13:
                                        case 15:
                                            this.ConfigControlValues("1500、1800、2100", "2000、2100、2400", "甲级、乙级、丙级");
                                            break;
                                        case 2:
                                        case 4:
                                        case 6:
                                        case 8:
                                        case 10:
                                        case 12:
                                        case 14:
                                        case 16:
                                            this.ConfigControlValues("1500、1800、2100、2400、2700、3000", "2400、2700、3000、3300", "450、650、950", "甲级、乙级、丙级");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.Shutter:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // Separate single-value strings give one-option lists.
                                            // For detail 2 the first option, not the smallest,
                                            // becomes the default, for example 1000 rather than
                                            // 900 in the third box.
                                            this.ConfigControlValues("2400、3000、15000", "2400、3300、8500", "600","700","300");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("6000、9000、39000", "2400、2700、4800", "1000、900、1600", "1200、1100、2000", "300、200、400");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.CivilAir:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // Every civil-air detail defaults its third field to
                                            // 150.
                                            this.ConfigControlValues("600、700、800、1000、1200、1300、1500", "800、1600、2000", "150");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("700、800、1000、1200、1300、1500", "1600、2000", "150");
                                            break;
                                        case 3:
                                            this.ConfigControlValues("2000、2500、3000、4000、5000、6000", "2000、2200、2500", "150");
                                            break;
                                        case 4:
                                            this.ConfigControlValues("2000、2500、3000、4000、5000、6000", "2000、2200、2500", "150");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.LiftDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // Width options run from 2100 to 6900 in steps of 300,
                                            // seventeen in all.
                                            this.ConfigControlValues("2100、2400、2700、3000、3300、3600、3900、4200、4500、4800、5100、5400、5700、6000、6300、6600、6900",
                                                "2400、2700、3000、3300、3600、3900、4200、4500、4800、5100、5400、5700、6000、6300、6600");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.FoldingDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // The folding door lists shrink as the detail number
                                            // grows, so detail 3 starts at 3900 wide.
                                            this.ConfigControlValues("3000、3300、3600、3900、4200、4500、4800", "3000、3300、3600、3900、4200、4500、4800");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("3300、3600、3900、4200、4500、4800", "3000、3300、3600、3900、4200、4500、4800");
                                            break;
                                        case 3:
                                            this.ConfigControlValues("3900、4200、4500、4800", "3600、3900、4200、4500、4800");
                                            break;
                                        case 4:
                                            this.ConfigControlValues("3600、3900、4200、4500、4800", "4200、4500、4800");
                                            break;
                                        case 5:
                                            this.ConfigControlValues("3900、4200、4500、4800", "4200、4500、4800");
                                            break;
                                    }
                                }
                                break;
                            case StandardDoorTypes.ModernDoor:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            this.ConfigControlValues("1500、1600、1800、2100、2400", "2000、2100、2400、2500、2700、3000", "900、1200");
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    break;
                case TelementTypes.Window:
                    {
                        //窗设置可伸缩的选项
                        lastKey = MCFixNames.GetWFixName(this.WindowType);
                        // Parsed as in the first window pass.
                        typeNumber = Convert.ToInt32(configKey.Substring(lastKey.Length));
                        switch (this.WindowType)
                        {
                            case StandardWindowTypes.Fixed:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControlValues("600、900、1200、1500、1800、2100", "600、900、1200、1400、1500、1800、2100");
                                            break;
                                        case 2:
                                            // One value string only: the diameter box gets its
                                            // options, and boxes 2 to 5, hidden by the first pass,
                                            // keep their earlier items.
                                            this.ConfigControlValues("900、1200、1500、1800");
                                            break;
                                        case 3:
                                        case 4:
                                        case 5:
                                            this.ConfigControlValues("900、1200、1500、1800", "900、1200、1500、1800");
                                            break;
                                        case 6:
                                        case 7:
                                            this.ConfigControlValues("600、900、1200、1500、1800、2100", "900、1200、1500、1800", "300、400");
                                            break;
                                        case 8:
                                        case 9:
                                            this.ConfigControlValues("1500、1800、2100", "600、900、1200、1400、1500");
                                            break;
                                        case 10:
                                            this.ConfigControlValues("2100", "600、900、1200、1400、1500");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.SingleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // Detail 1 offers a single 600 width.
                                            this.ConfigControlValues("600", "400、600、900、1200、1400");
                                            break;
                                        case 2:
                                        case 3:
                                            this.ConfigControlValues("1500、1800、2100", "400、600、900、1200、1400", "600");
                                            break;
                                        case 4:
                                        case 5:
                                            this.ConfigControlValues("600、900、1200、1500", "1500、1800、2100", "500、600、700");
                                            break;
                                        case 6:
                                        case 7:
                                            this.ConfigControlValues("1500、1800、2100", "1500、1800、2100", "500、600、700", "600");
                                            break;
                                        case 8:
                                        case 9:
                                            this.ConfigControlValues("600、900", "900、1200、1500、1800", "300、400");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.DoubleHinged:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControlValues("900、1200、1500", "400、600、900、1200、1400");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("1800、2100", "600、900、1200、1400", "600");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControlValues("900、1200、1500", "1500、1800、2100", "500、600、700");
                                            break;
                                        case 5:
                                        case 6:
                                            this.ConfigControlValues("1800、2100", "1500、1800、2100", "500、600、700", "600");
                                            break;
                                        case 7:
                                        case 8:
                                            this.ConfigControlValues("1800、2100", "1500、1800、2100", "600", "500、600、700");
                                            break;
                                        case 9:
                                        case 10:
                                            this.ConfigControlValues("1200、1500", "900、1200、1500、1800", "300、400");
                                            break;
                                        case 11:
                                        case 12:
                                            this.ConfigControlValues("1800、2100", "900、1200、1500、1800", "300、400", "550");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.SingleRotør:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControlValues("600、900", "600、900、1200、1400");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("1500、1800", "600、900、1200、1400", "500、600");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControlValues("600、900", "1500、1800、2100", "500、600、700");
                                            break;
                                        case 5:
                                        case 6:
                                            this.ConfigControlValues("1500", "1500、1800、2100", "500、600、700", "500");
                                            break;
                                        case 7:
                                        case 8:
                                            this.ConfigControlValues("1800", "1500、1800、2100", "500、600、700", "600");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.DoubleRotør:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControlValues("1200", "600、900、1200、1400");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("2100", "600、900、1200、1400", "600");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControlValues("1200", "1500、1800、2100", "500、600、700");
                                            break;
                                        case 5:
                                        case 6:
                                            this.ConfigControlValues("2100", "1500、1800、2100", "500、600、700", "600");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.SingleSlidingWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                        case 2:
                                            this.ConfigControlValues("1200、1500、1800、2100", "400、900、1200、1400、1500", "600、750");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControlValues("2400、2700", "900、1200、1400、1500", "800、900");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.DoubleSlidingWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            this.ConfigControlValues("900、1200、1500、1800、2100", "400、900、1200、1400、1500", "600、750");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("2400、2700", "900、1200、1400、1500", "600、650");
                                            break;
                                        case 3:
                                        case 4:
                                            this.ConfigControlValues("900、1200", "1500、1800、2100", "500、600、700");
                                            break;
                                        case 5:
                                        case 6:
                                            this.ConfigControlValues("1500、1800", "1500、1800、2100", "500、600、700");
                                            break;
                                        case 7:
                                        case 8:
                                            this.ConfigControlValues("2100", "1500、1800、2100", "500、600、700");
                                            break;
                                        case 9:
                                        case 10:
                                            this.ConfigControlValues("900、1200、1500", "900、1200、1500、1800", "300、400");
                                            break;
                                        case 11:
                                        case 12:
                                            this.ConfigControlValues("1800、2100", "900、1200、1500、1800", "300、400", "550");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.CommonLouvre:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // All four louvre details share the height list; only
                                            // the width options differ by detail.
                                            this.ConfigControlValues("600", "600、900、1200、1500、1800、2100、2400、2700、3000");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("1200、1500、1800", "600、900、1200、1500、1800、2100、2400、2700、3000");
                                            break;
                                        case 3:
                                            this.ConfigControlValues("2100、2400、2700", "600、900、1200、1500、1800、2100、2400、2700、3000");
                                            break;
                                        case 4:
                                            this.ConfigControlValues("3000", "600、900、1200、1500、1800、2100、2400、2700、3000");
                                            break;
                                    }
                                }
                                break;
                            case StandardWindowTypes.BayWindow:
                                {
                                    switch (typeNumber)
                                    {
                                        case 1:
                                            // Bay window detail 1 fills four boxes, and the 亮子高度
                                            // box gets the single option 500.
                                            this.ConfigControlValues("1500、1800、2100、2400、2700、3000、3300、3600", "1200、1400、1500、1800、2100、2400、2700、3000", "500", "400、500、600、700、800、900、1000、1200、1500");
                                            break;
                                        case 2:
                                            this.ConfigControlValues("1500、1800、2100、2400、2700、3000、3300、3600", "1200、1400、1500、1800、2100、2400、2700、3000", "500", "500", "400、500、600、700、800、900、1000、1200、1500");
                                            break;
                                        case 3:
                                            this.ConfigControlValues("1500、1800、2100、2400、2700、3000、3300、3600", "1200、1400、1500、1800、2100、2400、2700、3000");
                                            break;
                                        case 4:
                                        case 5:
                                        case 6:
                                            this.ConfigControlValues("1500、1800、2100、2400、2700、3000、3300、3600", "1200、1400、1500、1800、2100、2400、2700、3000", "400、500、600、700、800、900、1000、1200、1500");
                                            break;
                                        case 7:
                                        case 8:
                                            // Details 7 and 8 default both corner lengths to 1000
                                            // and both projections to 500.
                                            this.ConfigControlValues("1000", "900、1200、1500、1800、2100、2400、2700、3000", "1000", "500", "500");
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }

            // Marks that fields have been configured at least once, which enables saving when the
            // preview changes.
            if (this.isAreadyLoadControls == false)
            {
                // Set after the first full configure and left true for the rest of the dialog's
                // life.
                this.isAreadyLoadControls = true;
            }
        }

        /// <summary>
        /// 值改变动态修改
        /// </summary>
        void Value_Changed(object sender, EventArgs e)
        {
            // Any size or prefix edit rebuilds the label immediately.
            this.checkCode_Changed(null, null);
        }

        /// <summary>
        /// 选项改变
        /// </summary>
        void checkCode_Changed(object sender, EventArgs e)
        {
            bool bhStatus = this.chkBH.Checked;
            // Only the inputs of the chosen labelling mode are enabled.
            this.txtBHText.Enabled = this.chkBH.Checked;
            this.txtQueueFixText.Enabled = !this.chkBH.Checked;
            this.txtQueueValue.Enabled = !this.chkBH.Checked;

            // With labels off, the code text is cleared and nothing else is generated.
            if (!this.chkShow.Checked)
            {
                this.txtBHText.Text = string.Empty;
                return;
            }
            if (this.chkBH.Checked)
            {
                // Width and height in hundreds, each rounded and padded to two digits. For
                // example, 900 by 2100 gives "0921", and 1200 by 1500 gives "1215". Math.Round
                // rounds halves to even, so 1250 gives 12.
                string code = Math.Round((this.B.Value / 100), 0).ToString().PadLeft(2, '0') + Math.Round((this.H.Value / 100), 0).ToString().PadLeft(2, '0');
                // Looked up on every rebuild, so a change of type or fire rating shows in the next
                // generated code.
                string val = this.GetCurrentCacheCode();
                string delim = string.Empty;// 当前模式下没有制造厂商代号
                // A code prefix from the serial-number config takes precedence over the plain "C"
                // or "M" prefix.
                if (val != null && val.Length > 0)
                {
                    // For example, with the prefix FM甲 and a 1000 by 2100 door the text becomes
                    // "FM甲1021".
                    this.txtBHText.Text = val + code + delim;
                    return;
                }

                // Reached only when GetCurrentCacheCode gives an empty string, such as when no
                // type is selected or the config holds an empty code.
                if (this._hostTelementType == TelementTypes.Window)
                {
                    this.txtBHText.Text = "C" + code;// 自动添加前缀区分门与窗
                }
                else
                {
                    this.txtBHText.Text = "M" + code;
                }
            }
            else
            {
                string val = this.txtQueueFixText.Text.Trim();
                // A prefix that is empty or longer than 6 characters is replaced with "C" for
                // windows or "M" for doors.
                if (val.Length <= 0 || val.Length > 6)
                {
                    if (this._hostTelementType == TelementTypes.Window)
                    {
                        val = "C";// 自动添加前缀区分门与窗
                    }
                    else
                    {
                        val = "M";
                    }
                    // Writing the prefix back raises TextChanged, which reruns this method; that
                    // second pass finds a valid prefix and changes nothing.
                    this.txtQueueFixText.Text = val;
                }
            }
        }

        /// <summary>
        /// 选项改变
        /// </summary>
        void chkShow_CheckedChanged(object sender, EventArgs e)
        {
            // Turning display off disables every labelling input and clears the texts. Turning it
            // on enables all of them, including the inputs of the mode not in use, until
            // checkCode_Changed below disables those again.
            if (!this.chkShow.Checked)
            {
                this.txtBHText.Enabled = false;
                this.chkBH.Enabled = false;
                this.chkQueue.Enabled = false;
                this.txtQueueFixText.Enabled = false;
                this.txtQueueValue.Enabled = false;

                this.txtBHText.Text = null;
                this.txtQueueFixText.Text = null;

                this.txtBHText.Text = null;

            }
            else
            {
                this.txtBHText.Enabled = true;
                this.chkBH.Enabled = true;
                this.chkQueue.Enabled = true;
                this.txtQueueFixText.Enabled = true;
                this.txtQueueValue.Enabled = true;
            }
            // Runs the shared refresh so the label matches the new display state.
            this.checkCode_Changed(sender, e);
        }


        /// <summary>
        ///  获取缓存字典对应的代号
        /// </summary>
        /// <param name="configs">配置字典</param>
        /// <param name="strKey">代号</param>
        /// <param name="strDefault">默认</param>
        private string GetDefaultCode(Dictionary<string, string> configs, string strKey, string strDefault)
        {
            if (configs == null)
            {
                return strDefault;
            }
            // A missing key or a missing dictionary falls back to the default code.
            if (configs.ContainsKey(strKey))
            {
                // A key present with an empty value returns that empty string, so
                // checkCode_Changed then falls back to the plain C or M prefix.
                return configs[strKey];
            }
            return strDefault;
        }

        /// <summary>
        /// 防火等级
        /// </summary>
        public string FangHuoLevel
        {
            get
            {
                //获取防火等级
                var titles = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
                var valueDrps = new DotNetDll.WinForms.NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };
                for (int i = 0; i < valueDrps.Length; i++)
                {
                    var valueDrp = valueDrps[i];
                    // The fire rating is found by the caption's Tag rather than its Text. The
                    // empty string is returned when no caption carries that Tag.
                    if (titles[i].Tag != null && titles[i].Tag.ToString() == "防火等级")
                    {
                        // Returns the trimmed text of the first box whose caption Tag is the
                        // rating, for example 乙级 when that option is chosen.
                        return valueDrp.Text.Trim();
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取当前缓存代号
        /// </summary>
        /// <returns></returns>
        private string GetCurrentCacheCode()
        {
            switch (this._hostTelementType)
            {
                case TelementTypes.Door:
                    {
                        // The serial-number dictionary for doors is fetched on each call, so
                        // config changes take effect at the next label rebuild.
                        var dictTypes = MCSerialNumber.GetSerialNumberConfig(TelementTypes.Door);
                        switch (this.DoorType)
                        {
                            case StandardDoorTypes.SingleHinged:
                                {
                                    return this.GetDefaultCode(dictTypes, "单扇平开门", "M");
                                }
                            case StandardDoorTypes.DoubleHinged:
                                {
                                    return this.GetDefaultCode(dictTypes, "双扇平开门", "M");
                                }
                            case StandardDoorTypes.SingleSlidingDoor:
                                {
                                    return this.GetDefaultCode(dictTypes, "单扇推拉门", "M");
                                }
                            case StandardDoorTypes.DoubleSlidingDoor:
                                {
                                    return this.GetDefaultCode(dictTypes, "双扇推拉门", "M");
                                }
                            case StandardDoorTypes.DoorAndWindow:
                                {
                                    // When the config has no entry, the defaults differ by type: M
                                    // for the plain hinged and sliding doors, MLC here, and the
                                    // codes below for the rest.
                                    return this.GetDefaultCode(dictTypes, "门连窗", "MLC");
                                }
                            case StandardDoorTypes.FireDoor_Single:
                                {
                                    //获取防火等级
                                    string level = this.FangHuoLevel;
                                    // Only the first character of the rating is kept for the code.
                                    // For example, "甲级" gives "FM甲", and the config key becomes
                                    // "单扇防火门（甲级）".
                                    string levelAbb = level.Length > 1 ? level.Substring(0, 1) : level;
                                    return this.GetDefaultCode(dictTypes, "单扇防火门（" + level + "）", "FM" + levelAbb);
                                }
                            case StandardDoorTypes.FireDoor_Double:
                                {
                                    //获取防火等级
                                    string level = this.FangHuoLevel;
                                    string levelAbb = level.Length > 1 ? level.Substring(0, 1) : level;
                                    return this.GetDefaultCode(dictTypes, "双扇防火门（" + level + "）", "FM" + levelAbb);
                                }
                            case StandardDoorTypes.Shutter:
                                {
                                    return this.GetDefaultCode(dictTypes, "卷帘门", "JM");
                                }
                            case StandardDoorTypes.CivilAir:
                                {
                                    return this.GetDefaultCode(dictTypes, "人防门", "RFM");
                                }
                            case StandardDoorTypes.LiftDoor:
                                {
                                    return this.GetDefaultCode(dictTypes, "提升门", "TM");
                                }
                            case StandardDoorTypes.FoldingDoor:
                                {
                                    return this.GetDefaultCode(dictTypes, "折叠门", "ZM");
                                }
                            case StandardDoorTypes.ModernDoor:
                                {
                                    return this.GetDefaultCode(dictTypes, "子母门", "ZMM");
                                }
                        }
                    }
                    // Reached when no door case matches, for example when DoorType is the -1 value
                    // given for no selection.
                    break;
                case TelementTypes.Window:
                    {
                        var dictTypes = MCSerialNumber.GetSerialNumberConfig(TelementTypes.Window);
                        switch (this.WindowType)
                        {
                            case StandardWindowTypes.Fixed:
                                {
                                    // Every window type except BayWindow defaults to C.
                                    return this.GetDefaultCode(dictTypes, "固定窗", "C");
                                }
                            case StandardWindowTypes.SingleHinged:
                                {
                                    return this.GetDefaultCode(dictTypes, "单扇平开窗", "C");
                                }
                            case StandardWindowTypes.DoubleHinged:
                                {
                                    return this.GetDefaultCode(dictTypes, "双扇平开窗", "C");
                                }
                            case StandardWindowTypes.SingleRotør:
                                {
                                    return this.GetDefaultCode(dictTypes, "单扇立转窗", "C");
                                }
                            case StandardWindowTypes.DoubleRotør:
                                {
                                    return this.GetDefaultCode(dictTypes, "双扇立转窗", "C");
                                }
                            case StandardWindowTypes.SingleSlidingWindow:
                                {
                                    return this.GetDefaultCode(dictTypes, "单扇推拉窗", "C");
                                }
                            case StandardWindowTypes.DoubleSlidingWindow:
                                {
                                    return this.GetDefaultCode(dictTypes, "双扇推拉窗", "C");
                                }
                            case StandardWindowTypes.CommonLouvre:
                                {
                                    return this.GetDefaultCode(dictTypes, "普通百叶窗", "C");
                                }
                            case StandardWindowTypes.BayWindow:
                                {
                                    // Bay windows default to TC.
                                    return this.GetDefaultCode(dictTypes, "凸窗", "TC");
                                }
                        }
                    }
                    break;
            }
            // Reached only for types not listed here; the empty result makes checkCode_Changed use
            // the plain prefix.
            return string.Empty;
        }

        /// <summary>
        /// 窗扇遮罩角度
        /// </summary>
        public double? OpenAngle
        {
            get
            {
                double? openAngle;
                VisiableOptions visiableOption;
                // The angle and the visibility option come from one lookup, so each property
                // repeats the full evaluation.
                this.GetOpenAngleAndVisableOption(out openAngle, out visiableOption);
                return openAngle;
            }
        }

        /// <summary>
        /// 显示选项
        /// </summary>
        public VisiableOptions VisiableOption
        {
            get
            {
                double? openAngle;
                VisiableOptions visiableOption;
                // Same lookup as OpenAngle, keeping only the visibility option.
                this.GetOpenAngleAndVisableOption(out openAngle, out visiableOption);
                return visiableOption;
            }
        }

        /// <summary>
        /// 获取开启角度与显示选项
        /// </summary>
        private void GetOpenAngleAndVisableOption(out double? openAngle, out VisiableOptions visiableOption)
        {
            // These defaults stand for every path that returns early or matches no case: no angle
            // and VisiableOptions.None.
            openAngle = null;
            visiableOption = VisiableOptions.None;

            // Each indexer lookup below throws if that key is absent from AllConfigParameters, so
            // every listed name must exist in the plan config.
            var dictTypes = MCPlanConfig.AllConfigParameters;
            string val = string.Empty;
            switch (this.HostTelementType)
            {
                case TelementTypes.Door:
                    {
                        var type = this.DoorType;
                        switch (type)
                        {
                            case StandardDoorTypes.SingleHinged:
                                {
                                    // The plan value names the chosen drawing style; its number
                                    // sets the angle, and a trailing D selects AllWin instead of
                                    // InWin.
                                    val = dictTypes["单扇平开门"];
                                    switch (val)
                                    {
                                        case "单扇平开门45":
                                            {
                                                openAngle = 45;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "单扇平开门60":
                                            {
                                                openAngle = 60;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "单扇平开门90":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "单扇平开门90D":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.AllWin;
                                                return;
                                            }
                                        // An unrecognised plan value leaves no angle and no
                                        // visibility switches.
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.DoubleHinged:
                                {
                                    val = dictTypes["双扇平开门"];
                                    switch (val)
                                    {
                                        case "双扇平开门45":
                                            {
                                                openAngle = 45;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "双扇平开门60":
                                            {
                                                openAngle = 60;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "双扇平开门90":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "双扇平开门90D":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.AllWin;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.SingleSlidingDoor:
                                {
                                    val = dictTypes["单扇推拉门"];
                                    switch (val)
                                    {
                                        // Sliding doors have no angle; both plans select InWin.
                                        case "单扇推拉门1":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "单扇推拉门2":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.DoubleSlidingDoor:
                                {
                                    val = dictTypes["双扇推拉门"];
                                    switch (val)
                                    {
                                        case "双扇推拉门1":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "双扇推拉门2":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.DoorAndWindow:
                                {
                                    val = dictTypes["门连窗"];
                                    switch (val)
                                    {
                                        // Door-and-window plans set an angle with
                                        // VisiableOptions.None, so Parameters writes 开启角度 but no
                                        // visibility switches.
                                        case "门连窗45":
                                            {
                                                openAngle = 45;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        case "门连窗60":
                                            {
                                                openAngle = 60;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        case "门连窗90":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.FireDoor_Single:
                                {
                                    val = dictTypes["单扇防火门"];
                                    switch (val)
                                    {
                                        case "单扇防火门45":
                                            {
                                                openAngle = 45;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "单扇防火门60":
                                            {
                                                openAngle = 60;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "单扇防火门90":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "单扇防火门90D":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.AllWin;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.FireDoor_Double:
                                {
                                    val = dictTypes["双扇防火门"];
                                    switch (val)
                                    {
                                        case "双扇防火门45":
                                            {
                                                openAngle = 45;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "双扇防火门60":
                                            {
                                                openAngle = 60;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "双扇防火门90":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "双扇防火门90D":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.AllWin;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.Shutter:
                                {
                                    val = dictTypes["卷帘门"];
                                    switch (val)
                                    {
                                        // Both shutter plans give neither angle nor visibility,
                                        // the same as the defaults.
                                        case "卷帘门_横向":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        case "卷帘门_竖向":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.CivilAir:
                                {
                                    val = dictTypes["人防门"];
                                    switch (val)
                                    {
                                        case "人防门_单扇密闭门":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        case "人防门_单扇防护密闭门":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        case "人防门_双扇密闭门":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        case "人防门_双扇防护密闭门":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.None;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.LiftDoor:
                                {
                                    // The value is read but not matched, so the key must still
                                    // exist; lift doors always get no angle and no switches.
                                    val = dictTypes["提升门"];
                                    openAngle = null;
                                    visiableOption = VisiableOptions.None;
                                    return;
                                }
                            case StandardDoorTypes.FoldingDoor:
                                {
                                    val = dictTypes["折叠门"];
                                    switch (val)
                                    {
                                        // Folding doors have no angle; plan 1 selects InWin and
                                        // plan 2 AllWin.
                                        case "折叠门1":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "折叠门2":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.AllWin;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardDoorTypes.ModernDoor:
                                {
                                    val = dictTypes["子母门"];
                                    switch (val)
                                    {
                                        case "子母门45":
                                            {
                                                openAngle = 45;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "子母门45D":
                                            {
                                                openAngle = 45;
                                                visiableOption = VisiableOptions.AllWin;
                                                return;
                                            }
                                        case "子母门90":
                                            {
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.InWin;
                                                return;
                                            }
                                        case "子母门90D":
                                            {
                                                // This type's 90D plan selects OutWin, where the
                                                // other D plans in this method select AllWin.
                                                openAngle = 90;
                                                visiableOption = VisiableOptions.OutWin;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                        }
                    }
                    break;
                case TelementTypes.Window:
                    {
                        var type = this.WindowType;
                        switch (type)
                        {
                            case StandardWindowTypes.Fixed:
                                {
                                    // Window plans set no angle; only the line style switch is
                                    // chosen.
                                    val = dictTypes["固定窗"];
                                    switch (val)
                                    {
                                        case "固定窗_三线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.ThreeLine;
                                                return;
                                            }
                                        case "固定窗_四线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.FourLine;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardWindowTypes.SingleHinged:
                            case StandardWindowTypes.DoubleHinged:
                                {
                                    // Single and double casement windows share one plan entry, and
                                    // the same applies to the pivot and sliding pairs below.
                                    val = dictTypes["单双扇平开窗"];
                                    switch (val)
                                    {
                                        case "单双扇平开窗_三线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.ThreeLine;
                                                return;
                                            }
                                        case "单双扇平开窗_四线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.FourLine;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardWindowTypes.SingleRotør:
                            case StandardWindowTypes.DoubleRotør:
                                {
                                    //单双扇立转窗
                                    val = dictTypes["单双扇立转窗"];
                                    switch (val)
                                    {
                                        case "单双扇立转窗_三线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.ThreeLine;
                                                return;
                                            }
                                        case "单双扇立转窗_四线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.FourLine;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardWindowTypes.SingleSlidingWindow:
                            case StandardWindowTypes.DoubleSlidingWindow:
                                {
                                    //单双扇推拉窗
                                    val = dictTypes["单双扇推拉窗"];
                                    switch (val)
                                    {
                                        // The two-line sliding window plan maps to ShortLine.
                                        case "单双扇推拉窗_二线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.ShortLine;
                                                return;
                                            }
                                        case "单双扇推拉窗_四线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.FourLine;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                            case StandardWindowTypes.CommonLouvre:
                                {
                                    val = dictTypes["普通百叶窗"];
                                    switch (val)
                                    {
                                        case "普通百叶窗_三线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.ThreeLine;
                                                return;
                                            }
                                        case "普通百叶窗_四线":
                                            {
                                                openAngle = null;
                                                visiableOption = VisiableOptions.FourLine;
                                                return;
                                            }
                                        default:
                                            {
                                                return;
                                            }
                                    }
                                }
                        }
                    }
                    // Bay windows have no case, so they keep the defaults set at the top.
                    break;
            }
        }
        #endregion

        #region IHostEleConfig 成员


        object IHostEleConfig.Tag
        {
            get
            {
                // The interface Tag is mapped to the form's own Tag, so both names refer to one
                // value.
                return ((Form)this).Tag;
            }
            // Assigning through the interface writes the form's own Tag.
            set
            {
                ((Form)this).Tag = value;
            }
        }

        #endregion
    }
}
