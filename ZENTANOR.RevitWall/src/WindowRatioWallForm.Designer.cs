namespace ZENTANOR.RevitWall
{
    partial class WindowRatioWallForm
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
            this.cboNorthOffsetWest = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboNorthOffsetEast = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboEastOffsetSouth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboWestOffsetSouth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboSouthOffsetEast = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboSouthOffsetWest = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboEastOffsetNorth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboWestOffsetNorth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.btnCompute = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbNorth = new System.Windows.Forms.TextBox();
            this.tbWest = new System.Windows.Forms.TextBox();
            this.tbEast = new System.Windows.Forms.TextBox();
            this.tbSouth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboNorthOffsetWest
            // 
            this.cboNorthOffsetWest.AllowCacheHistoryData = false;
            this.cboNorthOffsetWest.AllowFireSelectedIndexChanged = true;
            this.cboNorthOffsetWest.FormattingEnabled = true;
            this.cboNorthOffsetWest.HistoryDataCacheName = null;
            this.cboNorthOffsetWest.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboNorthOffsetWest.Location = new System.Drawing.Point(60, 11);
            this.cboNorthOffsetWest.MaxValue = null;
            this.cboNorthOffsetWest.MinValue = null;
            this.cboNorthOffsetWest.Name = "cboNorthOffsetWest";
            this.cboNorthOffsetWest.NumberOnly = false;
            this.cboNorthOffsetWest.Size = new System.Drawing.Size(43, 20);
            this.cboNorthOffsetWest.TabIndex = 2;
            this.cboNorthOffsetWest.Text = "60";
            this.cboNorthOffsetWest.Value = 60D;
            // 
            // cboNorthOffsetEast
            // 
            this.cboNorthOffsetEast.AllowCacheHistoryData = false;
            this.cboNorthOffsetEast.AllowFireSelectedIndexChanged = true;
            this.cboNorthOffsetEast.FormattingEnabled = true;
            this.cboNorthOffsetEast.HistoryDataCacheName = null;
            this.cboNorthOffsetEast.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboNorthOffsetEast.Location = new System.Drawing.Point(168, 11);
            this.cboNorthOffsetEast.MaxValue = null;
            this.cboNorthOffsetEast.MinValue = null;
            this.cboNorthOffsetEast.Name = "cboNorthOffsetEast";
            this.cboNorthOffsetEast.NumberOnly = false;
            this.cboNorthOffsetEast.Size = new System.Drawing.Size(43, 20);
            this.cboNorthOffsetEast.TabIndex = 3;
            this.cboNorthOffsetEast.Text = "60";
            this.cboNorthOffsetEast.Value = 60D;
            // 
            // cboEastOffsetSouth
            // 
            this.cboEastOffsetSouth.AllowCacheHistoryData = false;
            this.cboEastOffsetSouth.AllowFireSelectedIndexChanged = true;
            this.cboEastOffsetSouth.FormattingEnabled = true;
            this.cboEastOffsetSouth.HistoryDataCacheName = null;
            this.cboEastOffsetSouth.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboEastOffsetSouth.Location = new System.Drawing.Point(222, 153);
            this.cboEastOffsetSouth.MaxValue = null;
            this.cboEastOffsetSouth.MinValue = null;
            this.cboEastOffsetSouth.Name = "cboEastOffsetSouth";
            this.cboEastOffsetSouth.NumberOnly = false;
            this.cboEastOffsetSouth.Size = new System.Drawing.Size(43, 20);
            this.cboEastOffsetSouth.TabIndex = 5;
            this.cboEastOffsetSouth.Text = "60";
            this.cboEastOffsetSouth.Value = 60D;
            // 
            // cboWestOffsetSouth
            // 
            this.cboWestOffsetSouth.AllowCacheHistoryData = false;
            this.cboWestOffsetSouth.AllowFireSelectedIndexChanged = true;
            this.cboWestOffsetSouth.FormattingEnabled = true;
            this.cboWestOffsetSouth.HistoryDataCacheName = null;
            this.cboWestOffsetSouth.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboWestOffsetSouth.Location = new System.Drawing.Point(15, 153);
            this.cboWestOffsetSouth.MaxValue = null;
            this.cboWestOffsetSouth.MinValue = null;
            this.cboWestOffsetSouth.Name = "cboWestOffsetSouth";
            this.cboWestOffsetSouth.NumberOnly = false;
            this.cboWestOffsetSouth.Size = new System.Drawing.Size(43, 20);
            this.cboWestOffsetSouth.TabIndex = 4;
            this.cboWestOffsetSouth.Text = "60";
            this.cboWestOffsetSouth.Value = 60D;
            // 
            // cboSouthOffsetEast
            // 
            this.cboSouthOffsetEast.AllowCacheHistoryData = false;
            this.cboSouthOffsetEast.AllowFireSelectedIndexChanged = true;
            this.cboSouthOffsetEast.FormattingEnabled = true;
            this.cboSouthOffsetEast.HistoryDataCacheName = null;
            this.cboSouthOffsetEast.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboSouthOffsetEast.Location = new System.Drawing.Point(168, 195);
            this.cboSouthOffsetEast.MaxValue = null;
            this.cboSouthOffsetEast.MinValue = null;
            this.cboSouthOffsetEast.Name = "cboSouthOffsetEast";
            this.cboSouthOffsetEast.NumberOnly = false;
            this.cboSouthOffsetEast.Size = new System.Drawing.Size(43, 20);
            this.cboSouthOffsetEast.TabIndex = 7;
            this.cboSouthOffsetEast.Text = "30";
            this.cboSouthOffsetEast.Value = 30D;
            // 
            // cboSouthOffsetWest
            // 
            this.cboSouthOffsetWest.AllowCacheHistoryData = false;
            this.cboSouthOffsetWest.AllowFireSelectedIndexChanged = true;
            this.cboSouthOffsetWest.FormattingEnabled = true;
            this.cboSouthOffsetWest.HistoryDataCacheName = null;
            this.cboSouthOffsetWest.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboSouthOffsetWest.Location = new System.Drawing.Point(60, 195);
            this.cboSouthOffsetWest.MaxValue = null;
            this.cboSouthOffsetWest.MinValue = null;
            this.cboSouthOffsetWest.Name = "cboSouthOffsetWest";
            this.cboSouthOffsetWest.NumberOnly = false;
            this.cboSouthOffsetWest.Size = new System.Drawing.Size(43, 20);
            this.cboSouthOffsetWest.TabIndex = 6;
            this.cboSouthOffsetWest.Text = "30";
            this.cboSouthOffsetWest.Value = 30D;
            // 
            // cboEastOffsetNorth
            // 
            this.cboEastOffsetNorth.AllowCacheHistoryData = false;
            this.cboEastOffsetNorth.AllowFireSelectedIndexChanged = true;
            this.cboEastOffsetNorth.FormattingEnabled = true;
            this.cboEastOffsetNorth.HistoryDataCacheName = null;
            this.cboEastOffsetNorth.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboEastOffsetNorth.Location = new System.Drawing.Point(222, 64);
            this.cboEastOffsetNorth.MaxValue = null;
            this.cboEastOffsetNorth.MinValue = null;
            this.cboEastOffsetNorth.Name = "cboEastOffsetNorth";
            this.cboEastOffsetNorth.NumberOnly = false;
            this.cboEastOffsetNorth.Size = new System.Drawing.Size(43, 20);
            this.cboEastOffsetNorth.TabIndex = 9;
            this.cboEastOffsetNorth.Text = "30";
            this.cboEastOffsetNorth.Value = 30D;
            // 
            // cboWestOffsetNorth
            // 
            this.cboWestOffsetNorth.AllowCacheHistoryData = false;
            this.cboWestOffsetNorth.AllowFireSelectedIndexChanged = true;
            this.cboWestOffsetNorth.FormattingEnabled = true;
            this.cboWestOffsetNorth.HistoryDataCacheName = null;
            this.cboWestOffsetNorth.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cboWestOffsetNorth.Location = new System.Drawing.Point(15, 64);
            this.cboWestOffsetNorth.MaxValue = null;
            this.cboWestOffsetNorth.MinValue = null;
            this.cboWestOffsetNorth.Name = "cboWestOffsetNorth";
            this.cboWestOffsetNorth.NumberOnly = false;
            this.cboWestOffsetNorth.Size = new System.Drawing.Size(43, 20);
            this.cboWestOffsetNorth.TabIndex = 8;
            this.cboWestOffsetNorth.Text = "30";
            this.cboWestOffsetNorth.Value = 30D;
            // 
            // btnCompute
            // 
            this.btnCompute.Location = new System.Drawing.Point(72, 230);
            this.btnCompute.Name = "btnCompute";
            this.btnCompute.Size = new System.Drawing.Size(125, 23);
            this.btnCompute.TabIndex = 10;
            this.btnCompute.Text = "重新计算窗墙比(&R)";
            this.btnCompute.UseVisualStyleBackColor = true;
            this.btnCompute.Click += new System.EventHandler(this.btnCompute_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(115, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "> 北 <";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 199);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "≥ 南 ≤";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "≥";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(235, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "≥";
            // 
            // tbNorth
            // 
            this.tbNorth.BackColor = System.Drawing.SystemColors.Control;
            this.tbNorth.ForeColor = System.Drawing.Color.Red;
            this.tbNorth.Location = new System.Drawing.Point(106, 37);
            this.tbNorth.Name = "tbNorth";
            this.tbNorth.ReadOnly = true;
            this.tbNorth.Size = new System.Drawing.Size(58, 21);
            this.tbNorth.TabIndex = 15;
            this.tbNorth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbWest
            // 
            this.tbWest.BackColor = System.Drawing.SystemColors.Control;
            this.tbWest.ForeColor = System.Drawing.Color.Red;
            this.tbWest.Location = new System.Drawing.Point(53, 103);
            this.tbWest.Name = "tbWest";
            this.tbWest.ReadOnly = true;
            this.tbWest.Size = new System.Drawing.Size(51, 21);
            this.tbWest.TabIndex = 16;
            // 
            // tbEast
            // 
            this.tbEast.BackColor = System.Drawing.SystemColors.Control;
            this.tbEast.ForeColor = System.Drawing.Color.Red;
            this.tbEast.Location = new System.Drawing.Point(169, 103);
            this.tbEast.Name = "tbEast";
            this.tbEast.ReadOnly = true;
            this.tbEast.Size = new System.Drawing.Size(58, 21);
            this.tbEast.TabIndex = 17;
            this.tbEast.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbSouth
            // 
            this.tbSouth.BackColor = System.Drawing.SystemColors.Control;
            this.tbSouth.ForeColor = System.Drawing.Color.Red;
            this.tbSouth.Location = new System.Drawing.Point(110, 168);
            this.tbSouth.Name = "tbSouth";
            this.tbSouth.ReadOnly = true;
            this.tbSouth.Size = new System.Drawing.Size(51, 21);
            this.tbSouth.TabIndex = 18;
            this.tbSouth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "西";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "<";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(235, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 21;
            this.label7.Text = "东";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(235, 129);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 22;
            this.label8.Text = "<";
            // 
            // WindowRatioWallForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 265);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbSouth);
            this.Controls.Add(this.tbEast);
            this.Controls.Add(this.tbWest);
            this.Controls.Add(this.tbNorth);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCompute);
            this.Controls.Add(this.cboEastOffsetNorth);
            this.Controls.Add(this.cboWestOffsetNorth);
            this.Controls.Add(this.cboSouthOffsetEast);
            this.Controls.Add(this.cboSouthOffsetWest);
            this.Controls.Add(this.cboEastOffsetSouth);
            this.Controls.Add(this.cboWestOffsetSouth);
            this.Controls.Add(this.cboNorthOffsetEast);
            this.Controls.Add(this.cboNorthOffsetWest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WindowRatioWallForm";
            this.Text = "窗墙比";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WindowRatioWallForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboNorthOffsetWest;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboNorthOffsetEast;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboEastOffsetSouth;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboWestOffsetSouth;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboSouthOffsetEast;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboSouthOffsetWest;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboEastOffsetNorth;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboWestOffsetNorth;
        private System.Windows.Forms.Button btnCompute;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbNorth;
        private System.Windows.Forms.TextBox tbWest;
        private System.Windows.Forms.TextBox tbEast;
        private System.Windows.Forms.TextBox tbSouth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
