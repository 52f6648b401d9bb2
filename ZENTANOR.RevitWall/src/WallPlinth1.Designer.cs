namespace ZENTANOR.RevitWall
{
    partial class WallPlinth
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.gbLocPara = new System.Windows.Forms.GroupBox();
            this.TxtLevel = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblZero = new System.Windows.Forms.Label();
            this.cmbThick = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDisWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbGrade = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbAddThick = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.lblThick = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbLocPara.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(1, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(191, 215);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::ZENTANOR.RevitWall.Properties.Resources.ss;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(185, 195);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(98, 167);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 72;
            this.label10.Text = "坡    度";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(103, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 68;
            this.label9.Text = "端部加厚";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(96, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 76;
            this.label11.Text = "散水厚度";
            // 
            // gbLocPara
            // 
            this.gbLocPara.Controls.Add(this.TxtLevel);
            this.gbLocPara.Controls.Add(this.lblZero);
            this.gbLocPara.Controls.Add(this.cmbThick);
            this.gbLocPara.Controls.Add(this.label6);
            this.gbLocPara.Controls.Add(this.cmbLength);
            this.gbLocPara.Controls.Add(this.label5);
            this.gbLocPara.Controls.Add(this.cmbDisWidth);
            this.gbLocPara.Controls.Add(this.label4);
            this.gbLocPara.Controls.Add(this.cmbGrade);
            this.gbLocPara.Controls.Add(this.label3);
            this.gbLocPara.Controls.Add(this.cmbAddThick);
            this.gbLocPara.Controls.Add(this.label2);
            this.gbLocPara.Controls.Add(this.cmbHeight);
            this.gbLocPara.Controls.Add(this.label1);
            this.gbLocPara.Controls.Add(this.cmbWidth);
            this.gbLocPara.Controls.Add(this.lblThick);
            this.gbLocPara.Location = new System.Drawing.Point(195, 9);
            this.gbLocPara.Name = "gbLocPara";
            this.gbLocPara.Size = new System.Drawing.Size(178, 215);
            this.gbLocPara.TabIndex = 11;
            this.gbLocPara.TabStop = false;
            this.gbLocPara.Text = "参数设置";
            // 
            // TxtLevel
            // 
            this.TxtLevel.EnableContextMenu = true;
            this.TxtLevel.EnablePaste = true;
            this.TxtLevel.isintegral = false;
            this.TxtLevel.IsNegativeNumber = false;
            this.TxtLevel.Isreadonly = true;
            this.TxtLevel.Location = new System.Drawing.Point(86, 183);
            this.TxtLevel.MaxValue = null;
            this.TxtLevel.MinValue = null;
            this.TxtLevel.Name = "TxtLevel";
            this.TxtLevel.PointNumber = -1;
            this.TxtLevel.Size = new System.Drawing.Size(82, 21);
            this.TxtLevel.TabIndex = 83;
            this.TxtLevel.Text = "-0.05";
            this.TxtLevel.Value = -0.05;
            // 
            // lblZero
            // 
            this.lblZero.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblZero.AutoSize = true;
            this.lblZero.Location = new System.Drawing.Point(3, 187);
            this.lblZero.Name = "lblZero";
            this.lblZero.Size = new System.Drawing.Size(77, 12);
            this.lblZero.TabIndex = 82;
            this.lblZero.Text = "距±0.000(m)";
            // 
            // cmbThick
            // 
            this.cmbThick.AllowCacheHistoryData = false;
            this.cmbThick.AllowFireSelectedIndexChanged = true;
            this.cmbThick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThick.FormattingEnabled = true;
            this.cmbThick.HistoryDataCacheName = null;
            this.cmbThick.Location = new System.Drawing.Point(86, 43);
            this.cmbThick.MaxValue = null;
            this.cmbThick.MinValue = null;
            this.cmbThick.Name = "cmbThick";
            this.cmbThick.NumberOnly = true;
            this.cmbThick.Size = new System.Drawing.Size(82, 20);
            this.cmbThick.TabIndex = 81;
            this.cmbThick.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 80;
            this.label6.Text = "加厚段长";
            // 
            // cmbLength
            // 
            this.cmbLength.AllowCacheHistoryData = false;
            this.cmbLength.AllowFireSelectedIndexChanged = true;
            this.cmbLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLength.FormattingEnabled = true;
            this.cmbLength.HistoryDataCacheName = null;
            this.cmbLength.Location = new System.Drawing.Point(86, 113);
            this.cmbLength.MaxValue = null;
            this.cmbLength.MinValue = null;
            this.cmbLength.Name = "cmbLength";
            this.cmbLength.NumberOnly = true;
            this.cmbLength.Size = new System.Drawing.Size(82, 20);
            this.cmbLength.TabIndex = 79;
            this.cmbLength.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 78;
            this.label5.Text = "端部抬高";
            // 
            // cmbDisWidth
            // 
            this.cmbDisWidth.AllowCacheHistoryData = false;
            this.cmbDisWidth.AllowFireSelectedIndexChanged = true;
            this.cmbDisWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisWidth.FormattingEnabled = true;
            this.cmbDisWidth.HistoryDataCacheName = null;
            this.cmbDisWidth.Location = new System.Drawing.Point(86, 135);
            this.cmbDisWidth.MaxValue = null;
            this.cmbDisWidth.MinValue = null;
            this.cmbDisWidth.Name = "cmbDisWidth";
            this.cmbDisWidth.NumberOnly = true;
            this.cmbDisWidth.Size = new System.Drawing.Size(82, 20);
            this.cmbDisWidth.TabIndex = 77;
            this.cmbDisWidth.Value = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 76;
            this.label4.Text = "散水厚度";
            // 
            // cmbGrade
            // 
            this.cmbGrade.AllowCacheHistoryData = false;
            this.cmbGrade.AllowFireSelectedIndexChanged = true;
            this.cmbGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrade.FormattingEnabled = true;
            this.cmbGrade.HistoryDataCacheName = null;
            this.cmbGrade.Location = new System.Drawing.Point(86, 161);
            this.cmbGrade.MaxValue = null;
            this.cmbGrade.MinValue = null;
            this.cmbGrade.Name = "cmbGrade";
            this.cmbGrade.NumberOnly = true;
            this.cmbGrade.Size = new System.Drawing.Size(82, 20);
            this.cmbGrade.TabIndex = 75;
            this.cmbGrade.Value = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 74;
            this.label3.Text = "散水宽度";
            // 
            // cmbAddThick
            // 
            this.cmbAddThick.AllowCacheHistoryData = false;
            this.cmbAddThick.AllowFireSelectedIndexChanged = true;
            this.cmbAddThick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAddThick.FormattingEnabled = true;
            this.cmbAddThick.HistoryDataCacheName = null;
            this.cmbAddThick.Location = new System.Drawing.Point(86, 66);
            this.cmbAddThick.MaxValue = null;
            this.cmbAddThick.MinValue = null;
            this.cmbAddThick.Name = "cmbAddThick";
            this.cmbAddThick.NumberOnly = true;
            this.cmbAddThick.Size = new System.Drawing.Size(82, 20);
            this.cmbAddThick.TabIndex = 73;
            this.cmbAddThick.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 164);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 72;
            this.label2.Text = "坡    度";
            // 
            // cmbHeight
            // 
            this.cmbHeight.AllowCacheHistoryData = false;
            this.cmbHeight.AllowFireSelectedIndexChanged = true;
            this.cmbHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHeight.FormattingEnabled = true;
            this.cmbHeight.HistoryDataCacheName = null;
            this.cmbHeight.Location = new System.Drawing.Point(86, 89);
            this.cmbHeight.MaxValue = null;
            this.cmbHeight.MinValue = null;
            this.cmbHeight.Name = "cmbHeight";
            this.cmbHeight.NumberOnly = true;
            this.cmbHeight.Size = new System.Drawing.Size(82, 20);
            this.cmbHeight.TabIndex = 71;
            this.cmbHeight.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 70;
            this.label1.Text = "变形缝宽";
            // 
            // cmbWidth
            // 
            this.cmbWidth.AllowCacheHistoryData = false;
            this.cmbWidth.AllowFireSelectedIndexChanged = true;
            this.cmbWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWidth.FormattingEnabled = true;
            this.cmbWidth.HistoryDataCacheName = null;
            this.cmbWidth.Items.AddRange(new object[] {
            "600 ",
            "700 ",
            "800 ",
            "900",
            "1000",
            "1200 ",
            "1500"});
            this.cmbWidth.Location = new System.Drawing.Point(86, 20);
            this.cmbWidth.MaxValue = null;
            this.cmbWidth.MinValue = null;
            this.cmbWidth.Name = "cmbWidth";
            this.cmbWidth.NumberOnly = true;
            this.cmbWidth.Size = new System.Drawing.Size(82, 20);
            this.cmbWidth.TabIndex = 69;
            this.cmbWidth.Value = null;
            // 
            // lblThick
            // 
            this.lblThick.AutoSize = true;
            this.lblThick.Location = new System.Drawing.Point(3, 69);
            this.lblThick.Name = "lblThick";
            this.lblThick.Size = new System.Drawing.Size(53, 12);
            this.lblThick.TabIndex = 68;
            this.lblThick.Text = "端部加厚";
            // 
            // WallPlinth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 225);
            this.Controls.Add(this.gbLocPara);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WallPlinth";
            this.Text = "散水";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbLocPara.ResumeLayout(false);
            this.gbLocPara.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gbLocPara;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private DotNetDll.WinForms.NumericComBox cmbThick;
        private System.Windows.Forms.Label label6;
        private DotNetDll.WinForms.NumericComBox cmbLength;
        private System.Windows.Forms.Label label5;
        private DotNetDll.WinForms.NumericComBox cmbDisWidth;
        private System.Windows.Forms.Label label4;
        private DotNetDll.WinForms.NumericComBox cmbGrade;
        private System.Windows.Forms.Label label3;
        private DotNetDll.WinForms.NumericComBox cmbAddThick;
        private System.Windows.Forms.Label label2;
        private DotNetDll.WinForms.NumericComBox cmbHeight;
        private System.Windows.Forms.Label label1;
        private DotNetDll.WinForms.NumericComBox cmbWidth;
        private System.Windows.Forms.Label lblThick;
        private DotNetDll.NumericTextBox TxtLevel;
        private System.Windows.Forms.Label lblZero;

    }
}
