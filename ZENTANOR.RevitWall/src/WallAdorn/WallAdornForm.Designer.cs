namespace ZENTANOR.RevitWall.WallAdorn
{
    partial class WallAdornForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbMaterial = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbThick = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupPicture = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radDouble = new System.Windows.Forms.RadioButton();
            this.radInterior = new System.Windows.Forms.RadioButton();
            this.radExterior = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radArea = new System.Windows.Forms.RadioButton();
            this.radPoint = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.groupPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbMaterial);
            this.groupBox2.Controls.Add(this.cmbThick);
            this.groupBox2.Controls.Add(this.cmbHeight);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(158, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(181, 110);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "构件尺寸";
            // 
            // cmbMaterial
            // 
            this.cmbMaterial.AllowCacheHistoryData = false;
            this.cmbMaterial.AllowFireSelectedIndexChanged = true;
            this.cmbMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaterial.FormattingEnabled = true;
            this.cmbMaterial.HistoryDataCacheName = null;
            this.cmbMaterial.Location = new System.Drawing.Point(60, 80);
            this.cmbMaterial.MaxValue = null;
            this.cmbMaterial.MinValue = null;
            this.cmbMaterial.Name = "cmbMaterial";
            this.cmbMaterial.NumberOnly = false;
            this.cmbMaterial.Size = new System.Drawing.Size(100, 20);
            this.cmbMaterial.TabIndex = 5;
            this.cmbMaterial.Value = null;
            // 
            // cmbThick
            // 
            this.cmbThick.AllowCacheHistoryData = false;
            this.cmbThick.AllowFireSelectedIndexChanged = true;
            this.cmbThick.FormattingEnabled = true;
            this.cmbThick.HistoryDataCacheName = null;
            this.cmbThick.Location = new System.Drawing.Point(60, 50);
            this.cmbThick.MaxValue = null;
            this.cmbThick.MinValue = null;
            this.cmbThick.Name = "cmbThick";
            this.cmbThick.NumberOnly = false;
            this.cmbThick.Size = new System.Drawing.Size(100, 20);
            this.cmbThick.TabIndex = 4;
            this.cmbThick.Value = null;
            // 
            // cmbHeight
            // 
            this.cmbHeight.AllowCacheHistoryData = false;
            this.cmbHeight.AllowFireSelectedIndexChanged = true;
            this.cmbHeight.FormattingEnabled = true;
            this.cmbHeight.HistoryDataCacheName = null;
            this.cmbHeight.Location = new System.Drawing.Point(60, 25);
            this.cmbHeight.MaxValue = null;
            this.cmbHeight.MinValue = null;
            this.cmbHeight.Name = "cmbHeight";
            this.cmbHeight.NumberOnly = false;
            this.cmbHeight.Size = new System.Drawing.Size(100, 20);
            this.cmbHeight.TabIndex = 3;
            this.cmbHeight.Value = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "材  料";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "厚度(mm)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "高度(mm)";
            // 
            // groupPicture
            // 
            this.groupPicture.Controls.Add(this.pictureBox2);
            this.groupPicture.Location = new System.Drawing.Point(0, 5);
            this.groupPicture.Name = "groupPicture";
            this.groupPicture.Size = new System.Drawing.Size(152, 195);
            this.groupPicture.TabIndex = 3;
            this.groupPicture.TabStop = false;
            this.groupPicture.Text = "勒脚简图";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = global::ZENTANOR.RevitWall.Properties.Resources.lj;
            this.pictureBox2.Location = new System.Drawing.Point(3, 17);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(146, 175);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(138, 126);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radDouble);
            this.groupBox3.Controls.Add(this.radInterior);
            this.groupBox3.Controls.Add(this.radExterior);
            this.groupBox3.Location = new System.Drawing.Point(158, 120);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(182, 36);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "布置方式";
            // 
            // radDouble
            // 
            this.radDouble.AutoSize = true;
            this.radDouble.Location = new System.Drawing.Point(122, 14);
            this.radDouble.Name = "radDouble";
            this.radDouble.Size = new System.Drawing.Size(59, 16);
            this.radDouble.TabIndex = 7;
            this.radDouble.TabStop = true;
            this.radDouble.Text = "墙双侧";
            this.radDouble.UseVisualStyleBackColor = true;
            // 
            // radInterior
            // 
            this.radInterior.AutoSize = true;
            this.radInterior.Location = new System.Drawing.Point(62, 14);
            this.radInterior.Name = "radInterior";
            this.radInterior.Size = new System.Drawing.Size(59, 16);
            this.radInterior.TabIndex = 6;
            this.radInterior.TabStop = true;
            this.radInterior.Text = "墙内侧";
            this.radInterior.UseVisualStyleBackColor = true;
            // 
            // radExterior
            // 
            this.radExterior.AutoSize = true;
            this.radExterior.Location = new System.Drawing.Point(5, 14);
            this.radExterior.Name = "radExterior";
            this.radExterior.Size = new System.Drawing.Size(59, 16);
            this.radExterior.TabIndex = 5;
            this.radExterior.TabStop = true;
            this.radExterior.Text = "墙外侧";
            this.radExterior.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radArea);
            this.groupBox4.Controls.Add(this.radPoint);
            this.groupBox4.Location = new System.Drawing.Point(158, 160);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(181, 36);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "创建方式";
            // 
            // radArea
            // 
            this.radArea.AutoSize = true;
            this.radArea.Location = new System.Drawing.Point(122, 15);
            this.radArea.Name = "radArea";
            this.radArea.Size = new System.Drawing.Size(47, 16);
            this.radArea.TabIndex = 6;
            this.radArea.TabStop = true;
            this.radArea.Text = "框选";
            this.radArea.UseVisualStyleBackColor = true;
            // 
            // radPoint
            // 
            this.radPoint.AutoSize = true;
            this.radPoint.Location = new System.Drawing.Point(62, 15);
            this.radPoint.Name = "radPoint";
            this.radPoint.Size = new System.Drawing.Size(47, 16);
            this.radPoint.TabIndex = 5;
            this.radPoint.TabStop = true;
            this.radPoint.Text = "点选";
            this.radPoint.UseVisualStyleBackColor = true;
            // 
            // WallAdornForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 202);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupPicture);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WallAdornForm";
            this.Text = "勒脚参数设定";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbMaterial;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbThick;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbHeight;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupPicture;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radInterior;
        private System.Windows.Forms.RadioButton radExterior;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radArea;
        private System.Windows.Forms.RadioButton radPoint;
        private System.Windows.Forms.RadioButton radDouble;
    }
}
