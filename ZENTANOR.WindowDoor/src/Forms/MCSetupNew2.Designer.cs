namespace ZENTANOR.WindowDoor.Forms
{
    partial class MCSetupNew2
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutImages = new ZENTANOR.DotNetDll.WinForms.TableLayoutImages();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnFamilyDb = new System.Windows.Forms.Button();
            this.txtSplitCount = new System.Windows.Forms.NumericUpDown();
            this.chkFreeLayer = new System.Windows.Forms.RadioButton();
            this.chkSplitWall = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.drpFamilyTypes = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkAllowMofidyLable = new System.Windows.Forms.CheckBox();
            this.chkShow = new System.Windows.Forms.CheckBox();
            this.txtBHText = new System.Windows.Forms.TextBox();
            this.chkBH = new System.Windows.Forms.RadioButton();
            this.txtQueueValue = new System.Windows.Forms.NumericUpDown();
            this.txtQueueFixText = new System.Windows.Forms.TextBox();
            this.chkQueue = new System.Windows.Forms.RadioButton();
            this.drpListExtend5 = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.lblExtend5 = new System.Windows.Forms.Label();
            this.lblExtend1 = new System.Windows.Forms.Label();
            this.lblExtend2 = new System.Windows.Forms.Label();
            this.lblExtend3 = new System.Windows.Forms.Label();
            this.drpListExtend4 = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.drpListExtend3 = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.lblExtend4 = new System.Windows.Forms.Label();
            this.drpSillHeights = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.drpListExtend2 = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.drpListExtend1 = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.lblType = new System.Windows.Forms.Label();
            this.drpHostTypes = new System.Windows.Forms.ComboBox();
            this.lblSillHeights = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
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
            this.groupBox3.Size = new System.Drawing.Size(365, 294);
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
            this.tableLayoutImages.SelectedColor = System.Drawing.Color.Red;
            this.tableLayoutImages.SelectedItem = null;
            this.tableLayoutImages.SelectedKey = null;
            this.tableLayoutImages.Size = new System.Drawing.Size(359, 274);
            this.tableLayoutImages.TabIndex = 0;
            this.tableLayoutImages.SelectImageChanged += new System.EventHandler<ZENTANOR.DotNetDll.WinForms.SelectedImageEventArgs>(this.tableLayoutImages_SelectImageChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnFamilyDb);
            this.groupBox2.Controls.Add(this.txtSplitCount);
            this.groupBox2.Controls.Add(this.chkFreeLayer);
            this.groupBox2.Controls.Add(this.chkSplitWall);
            this.groupBox2.Location = new System.Drawing.Point(4, 312);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(365, 44);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "操作方式";
            // 
            // btnFamilyDb
            // 
            this.btnFamilyDb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFamilyDb.Location = new System.Drawing.Point(284, 16);
            this.btnFamilyDb.Name = "btnFamilyDb";
            this.btnFamilyDb.Size = new System.Drawing.Size(75, 23);
            this.btnFamilyDb.TabIndex = 32;
            this.btnFamilyDb.Text = "族库";
            this.btnFamilyDb.UseVisualStyleBackColor = true;
            this.btnFamilyDb.Click += new System.EventHandler(this.btnFamilyDb_Click);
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
            this.groupBox1.Controls.Add(this.drpFamilyTypes);
            this.groupBox1.Controls.Add(this.label1);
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
            this.groupBox1.Size = new System.Drawing.Size(183, 349);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数设置";
            // 
            // drpFamilyTypes
            // 
            this.drpFamilyTypes.AllowCacheHistoryData = false;
            this.drpFamilyTypes.AllowFireSelectedIndexChanged = true;
            this.drpFamilyTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFamilyTypes.FormattingEnabled = true;
            this.drpFamilyTypes.HistoryDataCacheName = null;
            this.drpFamilyTypes.Location = new System.Drawing.Point(79, 43);
            this.drpFamilyTypes.MaxValue = null;
            this.drpFamilyTypes.MinValue = null;
            this.drpFamilyTypes.Name = "drpFamilyTypes";
            this.drpFamilyTypes.NumberOnly = true;
            this.drpFamilyTypes.Size = new System.Drawing.Size(96, 20);
            this.drpFamilyTypes.TabIndex = 47;
            this.drpFamilyTypes.Value = null;
            this.drpFamilyTypes.SelectedIndexChanged += new System.EventHandler(this.drpFamilyTypes_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 46;
            this.label1.Text = "规格型号";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkAllowMofidyLable);
            this.groupBox4.Controls.Add(this.chkShow);
            this.groupBox4.Controls.Add(this.txtBHText);
            this.groupBox4.Controls.Add(this.chkBH);
            this.groupBox4.Controls.Add(this.txtQueueValue);
            this.groupBox4.Controls.Add(this.txtQueueFixText);
            this.groupBox4.Controls.Add(this.chkQueue);
            this.groupBox4.Location = new System.Drawing.Point(5, 234);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(172, 111);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            // 
            // chkAllowMofidyLable
            // 
            this.chkAllowMofidyLable.AutoSize = true;
            this.chkAllowMofidyLable.Location = new System.Drawing.Point(100, 20);
            this.chkAllowMofidyLable.Name = "chkAllowMofidyLable";
            this.chkAllowMofidyLable.Size = new System.Drawing.Size(60, 16);
            this.chkAllowMofidyLable.TabIndex = 23;
            this.chkAllowMofidyLable.Text = "可修改";
            this.chkAllowMofidyLable.UseVisualStyleBackColor = true;
            this.chkAllowMofidyLable.CheckedChanged += new System.EventHandler(this.Value_Changed);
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
            this.chkShow.CheckedChanged += new System.EventHandler(this.chkShow_CheckedChanged);
            // 
            // txtBHText
            // 
            this.txtBHText.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtBHText.Location = new System.Drawing.Point(36, 40);
            this.txtBHText.Name = "txtBHText";
            this.txtBHText.ReadOnly = true;
            this.txtBHText.Size = new System.Drawing.Size(131, 21);
            this.txtBHText.TabIndex = 4;
            // 
            // chkBH
            // 
            this.chkBH.AutoSize = true;
            this.chkBH.Checked = true;
            this.chkBH.Location = new System.Drawing.Point(14, 21);
            this.chkBH.Name = "chkBH";
            this.chkBH.Size = new System.Drawing.Size(71, 16);
            this.chkBH.TabIndex = 3;
            this.chkBH.TabStop = true;
            this.chkBH.Text = "宽高编号";
            this.chkBH.UseVisualStyleBackColor = true;
            this.chkBH.CheckedChanged += new System.EventHandler(this.checkCode_Changed);
            // 
            // txtQueueValue
            // 
            this.txtQueueValue.Location = new System.Drawing.Point(116, 84);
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
            this.txtQueueValue.ValueChanged += new System.EventHandler(this.Value_Changed);
            // 
            // txtQueueFixText
            // 
            this.txtQueueFixText.Location = new System.Drawing.Point(36, 83);
            this.txtQueueFixText.Name = "txtQueueFixText";
            this.txtQueueFixText.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtQueueFixText.Size = new System.Drawing.Size(73, 21);
            this.txtQueueFixText.TabIndex = 1;
            this.txtQueueFixText.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // chkQueue
            // 
            this.chkQueue.AutoSize = true;
            this.chkQueue.Location = new System.Drawing.Point(14, 64);
            this.chkQueue.Name = "chkQueue";
            this.chkQueue.Size = new System.Drawing.Size(71, 16);
            this.chkQueue.TabIndex = 0;
            this.chkQueue.Text = "顺序编号";
            this.chkQueue.UseVisualStyleBackColor = true;
            this.chkQueue.CheckedChanged += new System.EventHandler(this.checkCode_Changed);
            // 
            // drpListExtend5
            // 
            this.drpListExtend5.AllowCacheHistoryData = false;
            this.drpListExtend5.AllowFireSelectedIndexChanged = true;
            this.drpListExtend5.HistoryDataCacheName = null;
            this.drpListExtend5.Location = new System.Drawing.Point(79, 205);
            this.drpListExtend5.MaxValue = null;
            this.drpListExtend5.MinValue = null;
            this.drpListExtend5.Name = "drpListExtend5";
            this.drpListExtend5.NumberOnly = true;
            this.drpListExtend5.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend5.TabIndex = 44;
            this.drpListExtend5.Text = "600";
            this.drpListExtend5.Value = 600;
            this.drpListExtend5.Visible = false;
            this.drpListExtend5.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend5.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // lblExtend5
            // 
            this.lblExtend5.Location = new System.Drawing.Point(6, 208);
            this.lblExtend5.Name = "lblExtend5";
            this.lblExtend5.Size = new System.Drawing.Size(67, 12);
            this.lblExtend5.TabIndex = 43;
            this.lblExtend5.Text = "字段5";
            this.lblExtend5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend5.Visible = false;
            // 
            // lblExtend1
            // 
            this.lblExtend1.Location = new System.Drawing.Point(6, 98);
            this.lblExtend1.Name = "lblExtend1";
            this.lblExtend1.Size = new System.Drawing.Size(67, 12);
            this.lblExtend1.TabIndex = 42;
            this.lblExtend1.Text = "字段1";
            this.lblExtend1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend1.Visible = false;
            // 
            // lblExtend2
            // 
            this.lblExtend2.Location = new System.Drawing.Point(6, 126);
            this.lblExtend2.Name = "lblExtend2";
            this.lblExtend2.Size = new System.Drawing.Size(67, 12);
            this.lblExtend2.TabIndex = 41;
            this.lblExtend2.Text = "字段2";
            this.lblExtend2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend2.Visible = false;
            // 
            // lblExtend3
            // 
            this.lblExtend3.Location = new System.Drawing.Point(6, 153);
            this.lblExtend3.Name = "lblExtend3";
            this.lblExtend3.Size = new System.Drawing.Size(67, 12);
            this.lblExtend3.TabIndex = 40;
            this.lblExtend3.Text = "字段3";
            this.lblExtend3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend3.Visible = false;
            // 
            // drpListExtend4
            // 
            this.drpListExtend4.AllowCacheHistoryData = false;
            this.drpListExtend4.AllowFireSelectedIndexChanged = true;
            this.drpListExtend4.HistoryDataCacheName = null;
            this.drpListExtend4.Location = new System.Drawing.Point(79, 178);
            this.drpListExtend4.MaxValue = null;
            this.drpListExtend4.MinValue = null;
            this.drpListExtend4.Name = "drpListExtend4";
            this.drpListExtend4.NumberOnly = true;
            this.drpListExtend4.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend4.TabIndex = 39;
            this.drpListExtend4.Text = "600";
            this.drpListExtend4.Value = 600;
            this.drpListExtend4.Visible = false;
            this.drpListExtend4.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend4.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // drpListExtend3
            // 
            this.drpListExtend3.AllowCacheHistoryData = false;
            this.drpListExtend3.AllowFireSelectedIndexChanged = true;
            this.drpListExtend3.HistoryDataCacheName = null;
            this.drpListExtend3.Location = new System.Drawing.Point(79, 150);
            this.drpListExtend3.MaxValue = null;
            this.drpListExtend3.MinValue = null;
            this.drpListExtend3.Name = "drpListExtend3";
            this.drpListExtend3.NumberOnly = true;
            this.drpListExtend3.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend3.TabIndex = 38;
            this.drpListExtend3.Text = "600";
            this.drpListExtend3.Value = 600;
            this.drpListExtend3.Visible = false;
            this.drpListExtend3.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend3.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // lblExtend4
            // 
            this.lblExtend4.Location = new System.Drawing.Point(6, 181);
            this.lblExtend4.Name = "lblExtend4";
            this.lblExtend4.Size = new System.Drawing.Size(67, 12);
            this.lblExtend4.TabIndex = 37;
            this.lblExtend4.Text = "字段4";
            this.lblExtend4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExtend4.Visible = false;
            // 
            // drpSillHeights
            // 
            this.drpSillHeights.AllowCacheHistoryData = false;
            this.drpSillHeights.AllowFireSelectedIndexChanged = true;
            this.drpSillHeights.FormattingEnabled = true;
            this.drpSillHeights.HistoryDataCacheName = null;
            this.drpSillHeights.Location = new System.Drawing.Point(79, 69);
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
            this.drpListExtend2.Location = new System.Drawing.Point(79, 123);
            this.drpListExtend2.MaxValue = null;
            this.drpListExtend2.MinValue = null;
            this.drpListExtend2.Name = "drpListExtend2";
            this.drpListExtend2.NumberOnly = true;
            this.drpListExtend2.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend2.TabIndex = 34;
            this.drpListExtend2.Text = "600";
            this.drpListExtend2.Value = 600;
            this.drpListExtend2.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            this.drpListExtend2.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // drpListExtend1
            // 
            this.drpListExtend1.AllowCacheHistoryData = false;
            this.drpListExtend1.AllowFireSelectedIndexChanged = true;
            this.drpListExtend1.HistoryDataCacheName = null;
            this.drpListExtend1.Location = new System.Drawing.Point(79, 95);
            this.drpListExtend1.MaxValue = null;
            this.drpListExtend1.MinValue = null;
            this.drpListExtend1.Name = "drpListExtend1";
            this.drpListExtend1.NumberOnly = true;
            this.drpListExtend1.Size = new System.Drawing.Size(96, 20);
            this.drpListExtend1.TabIndex = 33;
            this.drpListExtend1.Text = "600";
            this.drpListExtend1.Value = 600;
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
            this.lblSillHeights.Location = new System.Drawing.Point(20, 72);
            this.lblSillHeights.Name = "lblSillHeights";
            this.lblSillHeights.Size = new System.Drawing.Size(53, 12);
            this.lblSillHeights.TabIndex = 23;
            this.lblSillHeights.Text = "窗台高度";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(391, 364);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 42;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(472, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(12, 364);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(97, 23);
            this.btnSetting.TabIndex = 42;
            this.btnSetting.Text = "设置二维样式";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // MCSetupNew2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 394);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "MCSetupNew2";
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

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton chkFreeLayer;
        public System.Windows.Forms.RadioButton chkSplitWall;
        private System.Windows.Forms.GroupBox groupBox1;        
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpSillHeights;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpListExtend2;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpListExtend1;
        private System.Windows.Forms.Label lblType;
        public System.Windows.Forms.ComboBox drpHostTypes;
        private System.Windows.Forms.Label lblSillHeights;
        private ZENTANOR.DotNetDll.WinForms.TableLayoutImages tableLayoutImages;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpListExtend4;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpListExtend3;
        private System.Windows.Forms.Label lblExtend4;
        private System.Windows.Forms.NumericUpDown txtSplitCount;
        private System.Windows.Forms.Label lblExtend1;
        private System.Windows.Forms.Label lblExtend2;
        private System.Windows.Forms.Label lblExtend3;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpListExtend5;
        private System.Windows.Forms.Label lblExtend5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtBHText;
        private System.Windows.Forms.RadioButton chkBH;
        private System.Windows.Forms.NumericUpDown txtQueueValue;
        private System.Windows.Forms.TextBox txtQueueFixText;
        private System.Windows.Forms.RadioButton chkQueue;
        private System.Windows.Forms.CheckBox chkShow;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpFamilyTypes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFamilyDb;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkAllowMofidyLable;
        private System.Windows.Forms.Button btnSetting;
    }
}
