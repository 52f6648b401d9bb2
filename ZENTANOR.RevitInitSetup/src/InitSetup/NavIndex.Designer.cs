namespace ZENTANOR.RevitInitSetup.InitSetup
{
    partial class NavIndex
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.drpRound = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpFontFamily = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpFontScale = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpFontSize = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.drpPXWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.drpPXLength = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(161, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "文字字体";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(173, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "宽高比";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(161, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "文字高度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(161, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "圆圈直径";
            // 
            // drpRound
            // 
            this.drpRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRound.FormattingEnabled = true;
            this.drpRound.Location = new System.Drawing.Point(220, 114);
            this.drpRound.Name = "drpRound";
            this.drpRound.Size = new System.Drawing.Size(106, 20);
            this.drpRound.TabIndex = 18;
            // 
            // drpFontFamily
            // 
            this.drpFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontFamily.FormattingEnabled = true;
            this.drpFontFamily.Location = new System.Drawing.Point(220, 10);
            this.drpFontFamily.Name = "drpFontFamily";
            this.drpFontFamily.Size = new System.Drawing.Size(106, 20);
            this.drpFontFamily.TabIndex = 15;
            // 
            // drpFontScale
            // 
            this.drpFontScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontScale.FormattingEnabled = true;
            this.drpFontScale.Location = new System.Drawing.Point(220, 79);
            this.drpFontScale.Name = "drpFontScale";
            this.drpFontScale.Size = new System.Drawing.Size(106, 20);
            this.drpFontScale.TabIndex = 17;
            // 
            // drpFontSize
            // 
            this.drpFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontSize.FormattingEnabled = true;
            this.drpFontSize.Location = new System.Drawing.Point(220, 44);
            this.drpFontSize.Name = "drpFontSize";
            this.drpFontSize.Size = new System.Drawing.Size(106, 20);
            this.drpFontSize.TabIndex = 16;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Image = global::ZENTANOR.RevitInitSetup.Properties.Resources._2012_04_17_290;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(149, 137);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 157);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "剖线宽度";
            // 
            // drpPXWidth
            // 
            this.drpPXWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpPXWidth.FormattingEnabled = true;
            this.drpPXWidth.Location = new System.Drawing.Point(66, 153);
            this.drpPXWidth.Name = "drpPXWidth";
            this.drpPXWidth.Size = new System.Drawing.Size(86, 20);
            this.drpPXWidth.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(161, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 21;
            this.label6.Text = "剖线长度";
            // 
            // drpPXLength
            // 
            this.drpPXLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpPXLength.FormattingEnabled = true;
            this.drpPXLength.Location = new System.Drawing.Point(220, 153);
            this.drpPXLength.Name = "drpPXLength";
            this.drpPXLength.Size = new System.Drawing.Size(106, 20);
            this.drpPXLength.TabIndex = 22;
            // 
            // NavIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.drpPXLength);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.drpPXWidth);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.drpRound);
            this.Controls.Add(this.drpFontFamily);
            this.Controls.Add(this.drpFontScale);
            this.Controls.Add(this.drpFontSize);
            this.Name = "NavIndex";
            this.Size = new System.Drawing.Size(329, 238);
            this.Load += new System.EventHandler(this.NavIndex_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox drpRound;
        private System.Windows.Forms.ComboBox drpFontFamily;
        private System.Windows.Forms.ComboBox drpFontScale;
        private System.Windows.Forms.ComboBox drpFontSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox drpPXWidth;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox drpPXLength;
    }
}
