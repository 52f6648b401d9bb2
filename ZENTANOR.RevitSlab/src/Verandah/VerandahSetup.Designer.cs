namespace ZENTANOR.RevitSlab.Verandah
{
    partial class VerandahSetup
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.drpSection = new DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboC = new DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.cboFinishMaterial = new DotNetDll.WinForms.ComboBoxEx();
            this.labelFinish1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboFinishThick = new DotNetDll.WinForms.ComboBoxEx();
            this.cboSlabThick = new DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLevelOff = new System.Windows.Forms.Label();
            this.txtLevelOffset = new System.Windows.Forms.TextBox();
            this.drpPlanePlace = new DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvSectionPara = new System.Windows.Forms.DataGridView();
            this.ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamValue = new DotNetDll.DataGridViewComboBoxColumnExtend();
            this.label1 = new System.Windows.Forms.Label();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.chkWall = new System.Windows.Forms.CheckBox();
            this.chkRailing = new System.Windows.Forms.CheckBox();
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.Wall = new System.Windows.Forms.Button();
            this.Beam = new System.Windows.Forms.Button();
            this.Railing = new System.Windows.Forms.Button();
            this.Window = new System.Windows.Forms.Button();
            this.chkWindow = new System.Windows.Forms.CheckBox();
            this.SecBeam = new System.Windows.Forms.Button();
            this.chkSecBeam = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbBeam = new System.Windows.Forms.RadioButton();
            this.rbWall = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxEx3 = new DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // drpSection
            // 
            this.drpSection.AllowCacheHistoryData = false;
            this.drpSection.AllowFireSelectedIndexChanged = true;
            this.drpSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSection.FormattingEnabled = true;
            this.drpSection.HistoryDataCacheName = null;
            this.drpSection.Items.AddRange(new object[] {
            "矩形",
            "斜角",
            "圆角",
            "圆弧",
            "直弧",
            "阳角",
            "阴角",
            "凹形",
            "半凸半凹",
            "半凸半凹弧"});
            this.drpSection.Location = new System.Drawing.Point(254, 12);
            this.drpSection.MaxValue = null;
            this.drpSection.MinValue = null;
            this.drpSection.Name = "drpSection";
            this.drpSection.NumberOnly = false;
            this.drpSection.Size = new System.Drawing.Size(116, 20);
            this.drpSection.TabIndex = 26;
            this.drpSection.Value = null;
            this.drpSection.SelectedIndexChanged += new System.EventHandler(this.drpSection_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboC);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cboFinishMaterial);
            this.groupBox1.Controls.Add(this.labelFinish1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cboFinishThick);
            this.groupBox1.Controls.Add(this.cboSlabThick);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblLevelOff);
            this.groupBox1.Controls.Add(this.txtLevelOffset);
            this.groupBox1.Location = new System.Drawing.Point(70, 199);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(115, 89);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "阳台底板参数";
            // 
            // cboC
            // 
            this.cboC.AllowCacheHistoryData = false;
            this.cboC.AllowFireSelectedIndexChanged = true;
            this.cboC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboC.FormattingEnabled = true;
            this.cboC.HistoryDataCacheName = null;
            this.cboC.Items.AddRange(new object[] {
            "C15",
            "C20",
            "C25",
            "C30",
            "C35",
            "C40"});
            this.cboC.Location = new System.Drawing.Point(242, 64);
            this.cboC.MaxValue = null;
            this.cboC.MinValue = null;
            this.cboC.Name = "cboC";
            this.cboC.NumberOnly = false;
            this.cboC.Size = new System.Drawing.Size(131, 20);
            this.cboC.TabIndex = 29;
            this.cboC.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(192, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 28;
            this.label5.Text = "砼等级";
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
            this.cboFinishMaterial.Location = new System.Drawing.Point(242, 15);
            this.cboFinishMaterial.MaxValue = null;
            this.cboFinishMaterial.MinValue = null;
            this.cboFinishMaterial.Name = "cboFinishMaterial";
            this.cboFinishMaterial.NumberOnly = false;
            this.cboFinishMaterial.Size = new System.Drawing.Size(131, 20);
            this.cboFinishMaterial.TabIndex = 27;
            this.cboFinishMaterial.Value = null;
            // 
            // labelFinish1
            // 
            this.labelFinish1.AutoSize = true;
            this.labelFinish1.Location = new System.Drawing.Point(185, 19);
            this.labelFinish1.Name = "labelFinish1";
            this.labelFinish1.Size = new System.Drawing.Size(53, 12);
            this.labelFinish1.TabIndex = 26;
            this.labelFinish1.Text = "面层材料";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(229, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "面层厚度";
            // 
            // cboFinishThick
            // 
            this.cboFinishThick.AllowCacheHistoryData = false;
            this.cboFinishThick.AllowFireSelectedIndexChanged = true;
            this.cboFinishThick.FormattingEnabled = true;
            this.cboFinishThick.HistoryDataCacheName = null;
            this.cboFinishThick.Items.AddRange(new object[] {
            "60",
            "80",
            "90",
            "100",
            "120",
            "140",
            "160",
            "180",
            "200"});
            this.cboFinishThick.Location = new System.Drawing.Point(231, 43);
            this.cboFinishThick.MaxValue = null;
            this.cboFinishThick.MinValue = null;
            this.cboFinishThick.Name = "cboFinishThick";
            this.cboFinishThick.NumberOnly = false;
            this.cboFinishThick.Size = new System.Drawing.Size(79, 20);
            this.cboFinishThick.TabIndex = 24;
            this.cboFinishThick.Text = "100";
            this.cboFinishThick.Value = 100;
            // 
            // cboSlabThick
            // 
            this.cboSlabThick.AllowCacheHistoryData = false;
            this.cboSlabThick.AllowFireSelectedIndexChanged = true;
            this.cboSlabThick.FormattingEnabled = true;
            this.cboSlabThick.HistoryDataCacheName = null;
            this.cboSlabThick.Items.AddRange(new object[] {
            "60",
            "80",
            "90",
            "100",
            "120",
            "140",
            "160",
            "180",
            "200"});
            this.cboSlabThick.Location = new System.Drawing.Point(69, 22);
            this.cboSlabThick.MaxValue = null;
            this.cboSlabThick.MinValue = null;
            this.cboSlabThick.Name = "cboSlabThick";
            this.cboSlabThick.NumberOnly = false;
            this.cboSlabThick.Size = new System.Drawing.Size(40, 20);
            this.cboSlabThick.TabIndex = 23;
            this.cboSlabThick.Text = "100";
            this.cboSlabThick.Value = 100;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "板厚";
            // 
            // lblLevelOff
            // 
            this.lblLevelOff.AutoSize = true;
            this.lblLevelOff.Location = new System.Drawing.Point(7, 50);
            this.lblLevelOff.Name = "lblLevelOff";
            this.lblLevelOff.Size = new System.Drawing.Size(53, 12);
            this.lblLevelOff.TabIndex = 19;
            this.lblLevelOff.Text = "标高偏移";
            // 
            // txtLevelOffset
            // 
            this.txtLevelOffset.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtLevelOffset.Location = new System.Drawing.Point(69, 47);
            this.txtLevelOffset.Name = "txtLevelOffset";
            this.txtLevelOffset.Size = new System.Drawing.Size(40, 21);
            this.txtLevelOffset.TabIndex = 20;
            this.txtLevelOffset.Tag = "标高偏移";
            this.txtLevelOffset.Text = "-30";
            // 
            // drpPlanePlace
            // 
            this.drpPlanePlace.AllowCacheHistoryData = false;
            this.drpPlanePlace.AllowFireSelectedIndexChanged = true;
            this.drpPlanePlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpPlanePlace.FormattingEnabled = true;
            this.drpPlanePlace.HistoryDataCacheName = null;
            this.drpPlanePlace.Location = new System.Drawing.Point(87, 168);
            this.drpPlanePlace.MaxValue = null;
            this.drpPlanePlace.MinValue = null;
            this.drpPlanePlace.Name = "drpPlanePlace";
            this.drpPlanePlace.NumberOnly = false;
            this.drpPlanePlace.Size = new System.Drawing.Size(98, 20);
            this.drpPlanePlace.TabIndex = 18;
            this.drpPlanePlace.Value = null;
            this.drpPlanePlace.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(25, 171);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "放置平面";
            this.label3.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvSectionPara);
            this.groupBox2.Location = new System.Drawing.Point(191, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(179, 115);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "平面参数";
            // 
            // dgvSectionPara
            // 
            this.dgvSectionPara.AllowUserToAddRows = false;
            this.dgvSectionPara.AllowUserToDeleteRows = false;
            this.dgvSectionPara.AllowUserToResizeRows = false;
            this.dgvSectionPara.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSectionPara.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSectionPara.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSectionPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSectionPara.ColumnHeadersVisible = false;
            this.dgvSectionPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParamName,
            this.ParamValue});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSectionPara.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSectionPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSectionPara.Location = new System.Drawing.Point(3, 17);
            this.dgvSectionPara.MultiSelect = false;
            this.dgvSectionPara.Name = "dgvSectionPara";
            this.dgvSectionPara.RowHeadersVisible = false;
            this.dgvSectionPara.RowTemplate.Height = 23;
            this.dgvSectionPara.Size = new System.Drawing.Size(173, 95);
            this.dgvSectionPara.TabIndex = 0;
            // 
            // ParamName
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ParamName.DefaultCellStyle = dataGridViewCellStyle4;
            this.ParamName.FillWeight = 100.4367F;
            this.ParamName.HeaderText = "参数名";
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            // 
            // ParamValue
            // 
            this.ParamValue.AutoComplete = false;
            this.ParamValue.DataSource = null;
            this.ParamValue.DisplayMember = null;
            this.ParamValue.FillWeight = 99.56332F;
            this.ParamValue.HeaderText = "参数值";
            this.ParamValue.Name = "ParamValue";
            this.ParamValue.Numeric = null;
            this.ParamValue.ValueMember = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(195, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "平面样式";
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(12, 12);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(173, 151);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 22;
            this.picPlanView.TabStop = false;
            // 
            // chkWall
            // 
            this.chkWall.AutoSize = true;
            this.chkWall.Location = new System.Drawing.Point(220, 172);
            this.chkWall.Name = "chkWall";
            this.chkWall.Size = new System.Drawing.Size(48, 16);
            this.chkWall.TabIndex = 27;
            this.chkWall.Text = "栏板";
            this.chkWall.UseVisualStyleBackColor = true;
            // 
            // chkRailing
            // 
            this.chkRailing.AutoSize = true;
            this.chkRailing.Location = new System.Drawing.Point(220, 269);
            this.chkRailing.Name = "chkRailing";
            this.chkRailing.Size = new System.Drawing.Size(72, 16);
            this.chkRailing.TabIndex = 29;
            this.chkRailing.Text = "防护栏杆";
            this.chkRailing.UseVisualStyleBackColor = true;
            this.chkRailing.Visible = false;
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Location = new System.Drawing.Point(220, 218);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size(48, 16);
            this.chkBeam.TabIndex = 30;
            this.chkBeam.Text = "挑梁";
            this.chkBeam.UseVisualStyleBackColor = true;
            // 
            // Wall
            // 
            this.Wall.Location = new System.Drawing.Point(292, 169);
            this.Wall.Name = "Wall";
            this.Wall.Size = new System.Drawing.Size(62, 22);
            this.Wall.TabIndex = 31;
            this.Wall.Text = "设置";
            this.Wall.UseVisualStyleBackColor = true;
            this.Wall.Click += new System.EventHandler(this.btnWall_Click);
            // 
            // Beam
            // 
            this.Beam.Location = new System.Drawing.Point(292, 215);
            this.Beam.Name = "Beam";
            this.Beam.Size = new System.Drawing.Size(62, 22);
            this.Beam.TabIndex = 32;
            this.Beam.Text = "设置";
            this.Beam.UseVisualStyleBackColor = true;
            this.Beam.Click += new System.EventHandler(this.btnWall_Click);
            // 
            // Railing
            // 
            this.Railing.Location = new System.Drawing.Point(292, 266);
            this.Railing.Name = "Railing";
            this.Railing.Size = new System.Drawing.Size(62, 22);
            this.Railing.TabIndex = 34;
            this.Railing.Text = "设置";
            this.Railing.UseVisualStyleBackColor = true;
            this.Railing.Visible = false;
            this.Railing.Click += new System.EventHandler(this.btnWall_Click);
            // 
            // Window
            // 
            this.Window.Location = new System.Drawing.Point(292, 192);
            this.Window.Name = "Window";
            this.Window.Size = new System.Drawing.Size(62, 22);
            this.Window.TabIndex = 36;
            this.Window.Text = "设置";
            this.Window.UseVisualStyleBackColor = true;
            this.Window.Visible = false;
            this.Window.Click += new System.EventHandler(this.btnWall_Click);
            // 
            // chkWindow
            // 
            this.chkWindow.AutoSize = true;
            this.chkWindow.Location = new System.Drawing.Point(220, 195);
            this.chkWindow.Name = "chkWindow";
            this.chkWindow.Size = new System.Drawing.Size(36, 16);
            this.chkWindow.TabIndex = 35;
            this.chkWindow.Text = "窗";
            this.chkWindow.UseVisualStyleBackColor = true;
            this.chkWindow.Visible = false;
            // 
            // SecBeam
            // 
            this.SecBeam.Location = new System.Drawing.Point(292, 241);
            this.SecBeam.Name = "SecBeam";
            this.SecBeam.Size = new System.Drawing.Size(62, 22);
            this.SecBeam.TabIndex = 38;
            this.SecBeam.Text = "设置";
            this.SecBeam.UseVisualStyleBackColor = true;
            this.SecBeam.Click += new System.EventHandler(this.btnWall_Click);
            // 
            // chkSecBeam
            // 
            this.chkSecBeam.AutoSize = true;
            this.chkSecBeam.Location = new System.Drawing.Point(220, 244);
            this.chkSecBeam.Name = "chkSecBeam";
            this.chkSecBeam.Size = new System.Drawing.Size(60, 16);
            this.chkSecBeam.TabIndex = 37;
            this.chkSecBeam.Text = "阳台梁";
            this.chkSecBeam.UseVisualStyleBackColor = true;
            this.chkSecBeam.CheckedChanged += new System.EventHandler(this.chkSecBeam_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbBeam);
            this.groupBox3.Controls.Add(this.rbWall);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.comboBoxEx3);
            this.groupBox3.Location = new System.Drawing.Point(12, 199);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(52, 89);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "定位";
            // 
            // rbBeam
            // 
            this.rbBeam.AutoSize = true;
            this.rbBeam.Location = new System.Drawing.Point(9, 59);
            this.rbBeam.Name = "rbBeam";
            this.rbBeam.Size = new System.Drawing.Size(35, 16);
            this.rbBeam.TabIndex = 27;
            this.rbBeam.Text = "梁";
            this.rbBeam.UseVisualStyleBackColor = true;
            // 
            // rbWall
            // 
            this.rbWall.AutoSize = true;
            this.rbWall.Checked = true;
            this.rbWall.Location = new System.Drawing.Point(9, 26);
            this.rbWall.Name = "rbWall";
            this.rbWall.Size = new System.Drawing.Size(35, 16);
            this.rbWall.TabIndex = 26;
            this.rbWall.TabStop = true;
            this.rbWall.Text = "墙";
            this.rbWall.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(229, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 25;
            this.label8.Text = "面层厚度";
            // 
            // comboBoxEx3
            // 
            this.comboBoxEx3.AllowCacheHistoryData = false;
            this.comboBoxEx3.AllowFireSelectedIndexChanged = true;
            this.comboBoxEx3.FormattingEnabled = true;
            this.comboBoxEx3.HistoryDataCacheName = null;
            this.comboBoxEx3.Items.AddRange(new object[] {
            "60",
            "80",
            "90",
            "100",
            "120",
            "140",
            "160",
            "180",
            "200"});
            this.comboBoxEx3.Location = new System.Drawing.Point(231, 43);
            this.comboBoxEx3.MaxValue = null;
            this.comboBoxEx3.MinValue = null;
            this.comboBoxEx3.Name = "comboBoxEx3";
            this.comboBoxEx3.NumberOnly = false;
            this.comboBoxEx3.Size = new System.Drawing.Size(79, 20);
            this.comboBoxEx3.TabIndex = 24;
            this.comboBoxEx3.Text = "100";
            this.comboBoxEx3.Value = 100;
            // 
            // VerandahSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 296);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.SecBeam);
            this.Controls.Add(this.chkSecBeam);
            this.Controls.Add(this.Window);
            this.Controls.Add(this.chkWindow);
            this.Controls.Add(this.Railing);
            this.Controls.Add(this.Beam);
            this.Controls.Add(this.Wall);
            this.Controls.Add(this.chkBeam);
            this.Controls.Add(this.drpPlanePlace);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkRailing);
            this.Controls.Add(this.chkWall);
            this.Controls.Add(this.drpSection);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "VerandahSetup";
            this.Text = "阳台";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
