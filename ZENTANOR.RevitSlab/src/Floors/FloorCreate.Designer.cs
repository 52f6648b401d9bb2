namespace ZENTANOR.RevitSlab.Floors
{
    partial class FloorCreate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbo_height = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label_height = new System.Windows.Forms.Label();
            this.cboC = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.cbo_width = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label_width = new System.Windows.Forms.Label();
            this.cboStyle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboFloorLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.cboThickness = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.lblThickness = new System.Windows.Forms.Label();
            this.cboLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblLevel = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.chkPlan = new System.Windows.Forms.CheckBox();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.chkWall = new System.Windows.Forms.CheckBox();
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.rdoArea = new System.Windows.Forms.RadioButton();
            this.gbBoundary = new System.Windows.Forms.GroupBox();
            this.chkWallBreak = new System.Windows.Forms.CheckBox();
            this.chkColumn = new System.Windows.Forms.CheckBox();
            this.chkMinArea = new System.Windows.Forms.RadioButton();
            this.chkMaxArea = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.cboMerger = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboDeep = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.chkInnerLine = new System.Windows.Forms.CheckBox();
            this.gbOperate = new System.Windows.Forms.GroupBox();
            this.rdoCustom = new System.Windows.Forms.RadioButton();
            this.gbFinish = new System.Windows.Forms.GroupBox();
            this.cboFinishMaterial = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboFinishThick = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.labelFinish2 = new System.Windows.Forms.Label();
            this.labelFinish1 = new System.Windows.Forms.Label();
            this.rdoAuto = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.gbBoundary.SuspendLayout();
            this.gbOperate.SuspendLayout();
            this.gbFinish.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbo_height);
            this.groupBox1.Controls.Add(this.label_height);
            this.groupBox1.Controls.Add(this.cboC);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cbo_width);
            this.groupBox1.Controls.Add(this.label_width);
            this.groupBox1.Controls.Add(this.cboStyle);
            this.groupBox1.Controls.Add(this.cboFloorLevel);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboThickness);
            this.groupBox1.Controls.Add(this.lblThickness);
            this.groupBox1.Controls.Add(this.cboLevel);
            this.groupBox1.Controls.Add(this.lblLevel);
            this.groupBox1.Controls.Add(this.lblType);
            this.groupBox1.Location = new System.Drawing.Point(4, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(373, 98);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本设置";
            // 
            // cbo_height
            // 
            this.cbo_height.AllowCacheHistoryData = false;
            this.cbo_height.AllowFireSelectedIndexChanged = true;
            this.cbo_height.FormattingEnabled = true;
            this.cbo_height.HistoryDataCacheName = null;
            this.cbo_height.Items.AddRange(new object[] {
            "40",
            "50",
            "75"});
            this.cbo_height.Location = new System.Drawing.Point(264, 69);
            this.cbo_height.MaxValue = null;
            this.cbo_height.MinValue = null;
            this.cbo_height.Name = "cbo_height";
            this.cbo_height.NumberOnly = false;
            this.cbo_height.Size = new System.Drawing.Size(100, 20);
            this.cbo_height.TabIndex = 26;
            this.cbo_height.Tag = "板顶标高";
            this.cbo_height.Text = "50";
            this.cbo_height.Value = 50D;
            // 
            // label_height
            // 
            this.label_height.AutoSize = true;
            this.label_height.Location = new System.Drawing.Point(205, 72);
            this.label_height.Name = "label_height";
            this.label_height.Size = new System.Drawing.Size(53, 12);
            this.label_height.TabIndex = 25;
            this.label_height.Text = "压型板高";
            // 
            // cboC
            // 
            this.cboC.AllowCacheHistoryData = false;
            this.cboC.AllowFireSelectedIndexChanged = true;
            this.cboC.FormattingEnabled = true;
            this.cboC.HistoryDataCacheName = null;
            this.cboC.Items.AddRange(new object[] {
            "C15",
            "C20",
            "C25",
            "C30",
            "C35",
            "C40",
            "C45",
            "C50",
            "C55",
            "C60",
            "C65",
            "C70",
            "C75",
            "C80"});
            this.cboC.Location = new System.Drawing.Point(63, 69);
            this.cboC.MaxValue = null;
            this.cboC.MinValue = null;
            this.cboC.Name = "cboC";
            this.cboC.NumberOnly = false;
            this.cboC.Size = new System.Drawing.Size(131, 20);
            this.cboC.TabIndex = 24;
            this.cboC.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 23;
            this.label5.Text = "砼等级";
            // 
            // cbo_width
            // 
            this.cbo_width.AllowCacheHistoryData = false;
            this.cbo_width.AllowFireSelectedIndexChanged = true;
            this.cbo_width.FormattingEnabled = true;
            this.cbo_width.HistoryDataCacheName = null;
            this.cbo_width.Items.AddRange(new object[] {
            "600",
            "900",
            "1200",
            "1500"});
            this.cbo_width.Location = new System.Drawing.Point(264, 69);
            this.cbo_width.MaxValue = null;
            this.cbo_width.MinValue = null;
            this.cbo_width.Name = "cbo_width";
            this.cbo_width.NumberOnly = false;
            this.cbo_width.Size = new System.Drawing.Size(100, 20);
            this.cbo_width.TabIndex = 22;
            this.cbo_width.Tag = "板顶标高";
            this.cbo_width.Text = "900";
            this.cbo_width.Value = 900D;
            // 
            // label_width
            // 
            this.label_width.AutoSize = true;
            this.label_width.Location = new System.Drawing.Point(205, 72);
            this.label_width.Name = "label_width";
            this.label_width.Size = new System.Drawing.Size(53, 12);
            this.label_width.TabIndex = 21;
            this.label_width.Text = "宽    度";
            // 
            // cboStyle
            // 
            this.cboStyle.AllowCacheHistoryData = false;
            this.cboStyle.AllowFireSelectedIndexChanged = true;
            this.cboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyle.FormattingEnabled = true;
            this.cboStyle.HistoryDataCacheName = null;
            this.cboStyle.Items.AddRange(new object[] {
            "现浇砼板",
            "预制砼板",
            "压型钢组合板"});
            this.cboStyle.Location = new System.Drawing.Point(63, 18);
            this.cboStyle.MaxValue = null;
            this.cboStyle.MinValue = null;
            this.cboStyle.Name = "cboStyle";
            this.cboStyle.NumberOnly = false;
            this.cboStyle.Size = new System.Drawing.Size(131, 20);
            this.cboStyle.TabIndex = 20;
            this.cboStyle.Value = null;
            this.cboStyle.SelectedIndexChanged += new System.EventHandler(this.cboStyle_SelectedIndexChanged);
            // 
            // cboFloorLevel
            // 
            this.cboFloorLevel.AllowCacheHistoryData = false;
            this.cboFloorLevel.AllowFireSelectedIndexChanged = true;
            this.cboFloorLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFloorLevel.FormattingEnabled = true;
            this.cboFloorLevel.HistoryDataCacheName = null;
            this.cboFloorLevel.Location = new System.Drawing.Point(63, 44);
            this.cboFloorLevel.MaxValue = null;
            this.cboFloorLevel.MinValue = null;
            this.cboFloorLevel.Name = "cboFloorLevel";
            this.cboFloorLevel.NumberOnly = false;
            this.cboFloorLevel.Size = new System.Drawing.Size(131, 20);
            this.cboFloorLevel.TabIndex = 19;
            this.cboFloorLevel.Value = null;
            this.cboFloorLevel.SelectedIndexChanged += new System.EventHandler(this.cboFloorLevel_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 18;
            this.label3.Text = "标  高";
            // 
            // cboThickness
            // 
            this.cboThickness.AllowCacheHistoryData = false;
            this.cboThickness.AllowFireSelectedIndexChanged = true;
            this.cboThickness.FormattingEnabled = true;
            this.cboThickness.HistoryDataCacheName = null;
            this.cboThickness.Location = new System.Drawing.Point(264, 18);
            this.cboThickness.MaxValue = null;
            this.cboThickness.MinValue = null;
            this.cboThickness.Name = "cboThickness";
            this.cboThickness.NumberOnly = true;
            this.cboThickness.Size = new System.Drawing.Size(100, 20);
            this.cboThickness.TabIndex = 17;
            this.cboThickness.Value = null;
            // 
            // lblThickness
            // 
            this.lblThickness.AutoSize = true;
            this.lblThickness.Location = new System.Drawing.Point(205, 21);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(53, 12);
            this.lblThickness.TabIndex = 4;
            this.lblThickness.Text = "楼板厚度";
            // 
            // cboLevel
            // 
            this.cboLevel.AllowCacheHistoryData = false;
            this.cboLevel.AllowFireSelectedIndexChanged = true;
            this.cboLevel.FormattingEnabled = true;
            this.cboLevel.HistoryDataCacheName = null;
            this.cboLevel.Location = new System.Drawing.Point(264, 44);
            this.cboLevel.MaxValue = null;
            this.cboLevel.MinValue = null;
            this.cboLevel.Name = "cboLevel";
            this.cboLevel.NumberOnly = false;
            this.cboLevel.Size = new System.Drawing.Size(100, 20);
            this.cboLevel.TabIndex = 3;
            this.cboLevel.Tag = "板顶标高";
            this.cboLevel.Value = null;
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(205, 47);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(53, 12);
            this.lblLevel.TabIndex = 2;
            this.lblLevel.Text = "标高偏移";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(13, 21);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(41, 12);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "类  型";
            // 
            // chkPlan
            // 
            this.chkPlan.AutoSize = true;
            this.chkPlan.Location = new System.Drawing.Point(216, 24);
            this.chkPlan.Name = "chkPlan";
            this.chkPlan.Size = new System.Drawing.Size(72, 16);
            this.chkPlan.TabIndex = 13;
            this.chkPlan.Text = "参照平面";
            this.chkPlan.UseVisualStyleBackColor = true;
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.Location = new System.Drawing.Point(159, 24);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.Size = new System.Drawing.Size(48, 16);
            this.chkGrid.TabIndex = 12;
            this.chkGrid.Text = "轴线";
            this.chkGrid.UseVisualStyleBackColor = true;
            // 
            // chkWall
            // 
            this.chkWall.AutoSize = true;
            this.chkWall.Checked = true;
            this.chkWall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWall.Location = new System.Drawing.Point(113, 24);
            this.chkWall.Name = "chkWall";
            this.chkWall.Size = new System.Drawing.Size(36, 16);
            this.chkWall.TabIndex = 11;
            this.chkWall.Text = "墙";
            this.chkWall.UseVisualStyleBackColor = true;
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Checked = true;
            this.chkBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBeam.Location = new System.Drawing.Point(67, 24);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size(36, 16);
            this.chkBeam.TabIndex = 10;
            this.chkBeam.Text = "梁";
            this.chkBeam.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "边界组成";
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Checked = true;
            this.rdoSingle.Location = new System.Drawing.Point(67, 21);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(47, 16);
            this.rdoSingle.TabIndex = 7;
            this.rdoSingle.TabStop = true;
            this.rdoSingle.Text = "单点";
            this.rdoSingle.UseVisualStyleBackColor = true;
            this.rdoSingle.CheckedChanged += new System.EventHandler(this.rdoSingle_CheckedChanged);
            // 
            // rdoArea
            // 
            this.rdoArea.AutoSize = true;
            this.rdoArea.Location = new System.Drawing.Point(134, 21);
            this.rdoArea.Name = "rdoArea";
            this.rdoArea.Size = new System.Drawing.Size(47, 16);
            this.rdoArea.TabIndex = 8;
            this.rdoArea.Text = "区域";
            this.rdoArea.UseVisualStyleBackColor = true;
            // 
            // gbBoundary
            // 
            this.gbBoundary.Controls.Add(this.chkWallBreak);
            this.gbBoundary.Controls.Add(this.chkColumn);
            this.gbBoundary.Controls.Add(this.chkMinArea);
            this.gbBoundary.Controls.Add(this.chkMaxArea);
            this.gbBoundary.Controls.Add(this.label6);
            this.gbBoundary.Controls.Add(this.cboMerger);
            this.gbBoundary.Controls.Add(this.label2);
            this.gbBoundary.Controls.Add(this.label4);
            this.gbBoundary.Controls.Add(this.cboDeep);
            this.gbBoundary.Controls.Add(this.chkInnerLine);
            this.gbBoundary.Controls.Add(this.label1);
            this.gbBoundary.Controls.Add(this.chkBeam);
            this.gbBoundary.Controls.Add(this.chkWall);
            this.gbBoundary.Controls.Add(this.chkGrid);
            this.gbBoundary.Controls.Add(this.chkPlan);
            this.gbBoundary.Location = new System.Drawing.Point(4, 177);
            this.gbBoundary.Name = "gbBoundary";
            this.gbBoundary.Size = new System.Drawing.Size(373, 111);
            this.gbBoundary.TabIndex = 4;
            this.gbBoundary.TabStop = false;
            this.gbBoundary.Text = "边界条件";
            // 
            // chkWallBreak
            // 
            this.chkWallBreak.AutoSize = true;
            this.chkWallBreak.Location = new System.Drawing.Point(283, 83);
            this.chkWallBreak.Name = "chkWallBreak";
            this.chkWallBreak.Size = new System.Drawing.Size(72, 16);
            this.chkWallBreak.TabIndex = 28;
            this.chkWallBreak.Text = "板底断墙";
            this.chkWallBreak.UseVisualStyleBackColor = true;
            // 
            // chkColumn
            // 
            this.chkColumn.AutoSize = true;
            this.chkColumn.Location = new System.Drawing.Point(294, 24);
            this.chkColumn.Name = "chkColumn";
            this.chkColumn.Size = new System.Drawing.Size(36, 16);
            this.chkColumn.TabIndex = 27;
            this.chkColumn.Text = "柱";
            this.chkColumn.UseVisualStyleBackColor = true;
            // 
            // chkMinArea
            // 
            this.chkMinArea.AutoSize = true;
            this.chkMinArea.Location = new System.Drawing.Point(134, 82);
            this.chkMinArea.Name = "chkMinArea";
            this.chkMinArea.Size = new System.Drawing.Size(47, 16);
            this.chkMinArea.TabIndex = 26;
            this.chkMinArea.Text = "分块";
            this.chkMinArea.UseVisualStyleBackColor = true;
            // 
            // chkMaxArea
            // 
            this.chkMaxArea.AutoSize = true;
            this.chkMaxArea.Checked = true;
            this.chkMaxArea.Location = new System.Drawing.Point(67, 83);
            this.chkMaxArea.Name = "chkMaxArea";
            this.chkMaxArea.Size = new System.Drawing.Size(47, 16);
            this.chkMaxArea.TabIndex = 25;
            this.chkMaxArea.TabStop = true;
            this.chkMaxArea.Text = "整块";
            this.chkMaxArea.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 84);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 24;
            this.label6.Text = "区域识别";
            // 
            // cboMerger
            // 
            this.cboMerger.AllowCacheHistoryData = false;
            this.cboMerger.AllowFireSelectedIndexChanged = true;
            this.cboMerger.FormattingEnabled = true;
            this.cboMerger.HistoryDataCacheName = null;
            this.cboMerger.Location = new System.Drawing.Point(264, 51);
            this.cboMerger.MaxValue = null;
            this.cboMerger.MinValue = null;
            this.cboMerger.Name = "cboMerger";
            this.cboMerger.NumberOnly = true;
            this.cboMerger.Size = new System.Drawing.Size(100, 20);
            this.cboMerger.TabIndex = 23;
            this.cboMerger.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(205, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 22;
            this.label2.Text = "边界延长";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "标高偏移";
            // 
            // cboDeep
            // 
            this.cboDeep.AllowCacheHistoryData = false;
            this.cboDeep.AllowFireSelectedIndexChanged = true;
            this.cboDeep.FormattingEnabled = true;
            this.cboDeep.HistoryDataCacheName = null;
            this.cboDeep.Location = new System.Drawing.Point(63, 51);
            this.cboDeep.MaxValue = null;
            this.cboDeep.MinValue = null;
            this.cboDeep.Name = "cboDeep";
            this.cboDeep.NumberOnly = true;
            this.cboDeep.Size = new System.Drawing.Size(131, 20);
            this.cboDeep.TabIndex = 21;
            this.cboDeep.Value = null;
            // 
            // chkInnerLine
            // 
            this.chkInnerLine.AutoSize = true;
            this.chkInnerLine.Location = new System.Drawing.Point(216, 82);
            this.chkInnerLine.Name = "chkInnerLine";
            this.chkInnerLine.Size = new System.Drawing.Size(60, 16);
            this.chkInnerLine.TabIndex = 14;
            this.chkInnerLine.Text = "内轮廓";
            this.chkInnerLine.UseVisualStyleBackColor = true;
            this.chkInnerLine.CheckedChanged += new System.EventHandler(this.chkInnerLine_CheckedChanged);
            // 
            // gbOperate
            // 
            this.gbOperate.Controls.Add(this.rdoAuto);
            this.gbOperate.Controls.Add(this.rdoCustom);
            this.gbOperate.Controls.Add(this.rdoSingle);
            this.gbOperate.Controls.Add(this.rdoArea);
            this.gbOperate.Location = new System.Drawing.Point(4, 294);
            this.gbOperate.Name = "gbOperate";
            this.gbOperate.Size = new System.Drawing.Size(373, 45);
            this.gbOperate.TabIndex = 5;
            this.gbOperate.TabStop = false;
            this.gbOperate.Text = "操作方式";
            // 
            // rdoCustom
            // 
            this.rdoCustom.AutoSize = true;
            this.rdoCustom.Location = new System.Drawing.Point(207, 21);
            this.rdoCustom.Name = "rdoCustom";
            this.rdoCustom.Size = new System.Drawing.Size(47, 16);
            this.rdoCustom.TabIndex = 9;
            this.rdoCustom.Text = "绘制";
            this.rdoCustom.UseVisualStyleBackColor = true;
            // 
            // gbFinish
            // 
            this.gbFinish.Controls.Add(this.cboFinishMaterial);
            this.gbFinish.Controls.Add(this.cboFinishThick);
            this.gbFinish.Controls.Add(this.labelFinish2);
            this.gbFinish.Controls.Add(this.labelFinish1);
            this.gbFinish.Location = new System.Drawing.Point(4, 115);
            this.gbFinish.Name = "gbFinish";
            this.gbFinish.Size = new System.Drawing.Size(373, 55);
            this.gbFinish.TabIndex = 6;
            this.gbFinish.TabStop = false;
            this.gbFinish.Text = "面层设置";
            // 
            // cboFinishMaterial
            // 
            this.cboFinishMaterial.AllowCacheHistoryData = false;
            this.cboFinishMaterial.AllowFireSelectedIndexChanged = true;
            this.cboFinishMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFinishMaterial.FormattingEnabled = true;
            this.cboFinishMaterial.HistoryDataCacheName = null;
            this.cboFinishMaterial.Items.AddRange(new object[] {
            "水泥砂浆",
            "水磨石",
            "瓷砖",
            "大理石",
            "木地板"});
            this.cboFinishMaterial.Location = new System.Drawing.Point(63, 20);
            this.cboFinishMaterial.MaxValue = null;
            this.cboFinishMaterial.MinValue = null;
            this.cboFinishMaterial.Name = "cboFinishMaterial";
            this.cboFinishMaterial.NumberOnly = false;
            this.cboFinishMaterial.Size = new System.Drawing.Size(131, 20);
            this.cboFinishMaterial.TabIndex = 20;
            this.cboFinishMaterial.Value = null;
            this.cboFinishMaterial.SelectedIndexChanged += new System.EventHandler(this.cboFinishMaterial_SelectedIndexChanged);
            // 
            // cboFinishThick
            // 
            this.cboFinishThick.AllowCacheHistoryData = false;
            this.cboFinishThick.AllowFireSelectedIndexChanged = true;
            this.cboFinishThick.FormattingEnabled = true;
            this.cboFinishThick.HistoryDataCacheName = null;
            this.cboFinishThick.Location = new System.Drawing.Point(264, 20);
            this.cboFinishThick.MaxValue = null;
            this.cboFinishThick.MinValue = null;
            this.cboFinishThick.Name = "cboFinishThick";
            this.cboFinishThick.NumberOnly = true;
            this.cboFinishThick.Size = new System.Drawing.Size(100, 20);
            this.cboFinishThick.TabIndex = 17;
            this.cboFinishThick.Value = null;
            // 
            // labelFinish2
            // 
            this.labelFinish2.AutoSize = true;
            this.labelFinish2.Location = new System.Drawing.Point(205, 24);
            this.labelFinish2.Name = "labelFinish2";
            this.labelFinish2.Size = new System.Drawing.Size(53, 12);
            this.labelFinish2.TabIndex = 4;
            this.labelFinish2.Text = "面层厚度";
            // 
            // labelFinish1
            // 
            this.labelFinish1.AutoSize = true;
            this.labelFinish1.Location = new System.Drawing.Point(6, 24);
            this.labelFinish1.Name = "labelFinish1";
            this.labelFinish1.Size = new System.Drawing.Size(53, 12);
            this.labelFinish1.TabIndex = 0;
            this.labelFinish1.Text = "面层材料";
            // 
            // rdoAuto
            // 
            this.rdoAuto.AutoSize = true;
            this.rdoAuto.Location = new System.Drawing.Point(274, 21);
            this.rdoAuto.Name = "rdoAuto";
            this.rdoAuto.Size = new System.Drawing.Size(47, 16);
            this.rdoAuto.TabIndex = 10;
            this.rdoAuto.Text = "自动";
            this.rdoAuto.UseVisualStyleBackColor = true;
            // 
            // FloorCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 341);
            this.Controls.Add(this.gbFinish);
            this.Controls.Add(this.gbOperate);
            this.Controls.Add(this.gbBoundary);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FloorCreate";
            this.Text = "楼板";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbBoundary.ResumeLayout(false);
            this.gbBoundary.PerformLayout();
            this.gbOperate.ResumeLayout(false);
            this.gbOperate.PerformLayout();
            this.gbFinish.ResumeLayout(false);
            this.gbFinish.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        public ZENTANOR.DotNetDll.WinForms.NumericComBox cboThickness;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.RadioButton rdoArea;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.CheckBox chkPlan;
        private System.Windows.Forms.CheckBox chkGrid;
        private System.Windows.Forms.CheckBox chkWall;
        private System.Windows.Forms.CheckBox chkBeam;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbBoundary;
        private System.Windows.Forms.GroupBox gbOperate;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFloorLevel;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboLevel;
        private System.Windows.Forms.CheckBox chkInnerLine;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboMerger;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboDeep;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboStyle;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboC;
        private System.Windows.Forms.Label label5;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbo_width;
        private System.Windows.Forms.Label label_width;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbo_height;
        private System.Windows.Forms.Label label_height;
        private System.Windows.Forms.GroupBox gbFinish;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFinishMaterial;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboFinishThick;
        private System.Windows.Forms.Label labelFinish2;
        private System.Windows.Forms.Label labelFinish1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton chkMinArea;
        private System.Windows.Forms.RadioButton chkMaxArea;
        private System.Windows.Forms.CheckBox chkColumn;
        private System.Windows.Forms.RadioButton rdoCustom;
        private System.Windows.Forms.CheckBox chkWallBreak;
        private System.Windows.Forms.RadioButton rdoAuto;
    }
}
