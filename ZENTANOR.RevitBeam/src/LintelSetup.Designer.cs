namespace ZENTANOR.RevitBeam
{
    partial class LintelSetup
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

        private void InitializeComponent()
        {
            this.cmbRange = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.labMessage = new System.Windows.Forms.Label();
            this.cmbSection = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbLoadLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvParams = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.txtNO = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radHand = new System.Windows.Forms.RadioButton();
            this.radStandrd = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbRange
            // 
            this.cmbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRange.FormattingEnabled = true;
            this.cmbRange.Location = new System.Drawing.Point(62, 169);
            this.cmbRange.Name = "cmbRange";
            this.cmbRange.Size = new System.Drawing.Size(284, 20);
            this.cmbRange.TabIndex = 81;
            this.cmbRange.SelectedIndexChanged += new System.EventHandler(this.cmbRange_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 172);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 82;
            this.label13.Text = "适用范围";
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Location = new System.Drawing.Point(3, 215);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(53, 12);
            this.labMessage.TabIndex = 83;
            this.labMessage.Text = "截面形式";
            // 
            // cmbSection
            // 
            this.cmbSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSection.FormattingEnabled = true;
            this.cmbSection.Location = new System.Drawing.Point(62, 212);
            this.cmbSection.Name = "cmbSection";
            this.cmbSection.Size = new System.Drawing.Size(100, 20);
            this.cmbSection.TabIndex = 84;
            this.cmbSection.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 242);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 86;
            this.label17.Text = "荷载等级";
            // 
            // cmbLoadLevel
            // 
            this.cmbLoadLevel.AllowFireSelectedIndexChanged = true;
            this.cmbLoadLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLoadLevel.FormattingEnabled = true;
            this.cmbLoadLevel.HistoryDataCacheName = null;
            this.cmbLoadLevel.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbLoadLevel.Location = new System.Drawing.Point(62, 238);
            this.cmbLoadLevel.MaxValue = null;
            this.cmbLoadLevel.MinValue = null;
            this.cmbLoadLevel.Name = "cmbLoadLevel";
            this.cmbLoadLevel.NumberOnly = false;
            this.cmbLoadLevel.Size = new System.Drawing.Size(100, 20);
            this.cmbLoadLevel.TabIndex = 85;
            this.cmbLoadLevel.Tag = "长度";
            this.cmbLoadLevel.Value = null;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvParams);
            this.groupBox1.Location = new System.Drawing.Point(168, 195);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 132);
            this.groupBox1.TabIndex = 87;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "尺寸参数";
            // 
            // dgvParams
            // 
            this.dgvParams.AllowUserToAddRows = false;
            this.dgvParams.AllowUserToDeleteRows = false;
            this.dgvParams.AllowUserToResizeRows = false;
            this.dgvParams.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParams.ColumnHeadersVisible = false;
            this.dgvParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgvParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParams.Location = new System.Drawing.Point(3, 17);
            this.dgvParams.Name = "dgvParams";
            this.dgvParams.RowHeadersVisible = false;
            this.dgvParams.RowTemplate.Height = 23;
            this.dgvParams.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvParams.Size = new System.Drawing.Size(175, 112);
            this.dgvParams.TabIndex = 0;
            this.dgvParams.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParams_CellClick);
            this.dgvParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParams_CellEndEdit);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.AutoComplete = false;
            this.Column2.DataSource = null;
            this.Column2.DisplayMember = null;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.Numeric = null;
            this.Column2.ValueMember = null;
            // 
            // txtNO
            // 
            this.txtNO.Location = new System.Drawing.Point(20, 40);
            this.txtNO.Name = "txtNO";
            this.txtNO.Size = new System.Drawing.Size(131, 21);
            this.txtNO.TabIndex = 89;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picPlanView);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(349, 163);
            this.groupBox2.TabIndex = 90;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览图";
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.Black;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPlanView.Location = new System.Drawing.Point(3, 17);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(343, 143);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 72;
            this.picPlanView.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radHand);
            this.groupBox3.Controls.Add(this.radStandrd);
            this.groupBox3.Controls.Add(this.txtNO);
            this.groupBox3.Location = new System.Drawing.Point(5, 264);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(160, 65);
            this.groupBox3.TabIndex = 91;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "过梁编号";
            // 
            // radHand
            // 
            this.radHand.AutoSize = true;
            this.radHand.Location = new System.Drawing.Point(87, 18);
            this.radHand.Name = "radHand";
            this.radHand.Size = new System.Drawing.Size(47, 16);
            this.radHand.TabIndex = 93;
            this.radHand.TabStop = true;
            this.radHand.Text = "手动";
            this.radHand.UseVisualStyleBackColor = true;
            this.radHand.CheckedChanged += new System.EventHandler(this.radioCheckedChange);
            // 
            // radStandrd
            // 
            this.radStandrd.AutoSize = true;
            this.radStandrd.Location = new System.Drawing.Point(34, 18);
            this.radStandrd.Name = "radStandrd";
            this.radStandrd.Size = new System.Drawing.Size(47, 16);
            this.radStandrd.TabIndex = 92;
            this.radStandrd.TabStop = true;
            this.radStandrd.Text = "标准";
            this.radStandrd.UseVisualStyleBackColor = true;
            this.radStandrd.CheckedChanged += new System.EventHandler(this.radioCheckedChange);
            // 
            // LintelSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 330);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.cmbLoadLevel);
            this.Controls.Add(this.cmbSection);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmbRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "LintelSetup";
            this.Text = "过梁";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cmbRange;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.ComboBox cmbSection;
        private System.Windows.Forms.Label label17;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbLoadLevel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvParams;
        private System.Windows.Forms.TextBox txtNO;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radHand;
        private System.Windows.Forms.RadioButton radStandrd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend Column2;
    }
}
