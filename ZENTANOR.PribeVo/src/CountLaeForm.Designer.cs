namespace ZENTANOR.PribeVo
{
    partial class CountLaeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCGrade = new System.Windows.Forms.Label();
            this.cbCGrade = new System.Windows.Forms.ComboBox();
            this.cbKzdj = new System.Windows.Forms.ComboBox();
            this.lblKzdj = new System.Windows.Forms.Label();
            this.cbRGrade = new System.Windows.Forms.ComboBox();
            this.lblRGrade = new System.Windows.Forms.Label();
            this.lblRDia = new System.Windows.Forms.Label();
            this.txtRDia = new System.Windows.Forms.TextBox();
            this.cbRMaterial = new System.Windows.Forms.ComboBox();
            this.lblRMaterial = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnCount = new System.Windows.Forms.Button();
            this.lblLae = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCGrade
            // 
            this.lblCGrade.AutoSize = true;
            this.lblCGrade.Location = new System.Drawing.Point(254, 28);
            this.lblCGrade.Name = "lblCGrade";
            this.lblCGrade.Size = new System.Drawing.Size(65, 12);
            this.lblCGrade.TabIndex = 0;
            this.lblCGrade.Text = "混凝土等级";
            // 
            // cbCGrade
            // 
            this.cbCGrade.FormattingEnabled = true;
            this.cbCGrade.Location = new System.Drawing.Point(325, 25);
            this.cbCGrade.Name = "cbCGrade";
            this.cbCGrade.Size = new System.Drawing.Size(121, 20);
            this.cbCGrade.TabIndex = 1;
            // 
            // cbKzdj
            // 
            this.cbKzdj.FormattingEnabled = true;
            this.cbKzdj.Location = new System.Drawing.Point(108, 25);
            this.cbKzdj.Name = "cbKzdj";
            this.cbKzdj.Size = new System.Drawing.Size(121, 20);
            this.cbKzdj.TabIndex = 3;
            // 
            // lblKzdj
            // 
            this.lblKzdj.AutoSize = true;
            this.lblKzdj.Location = new System.Drawing.Point(49, 28);
            this.lblKzdj.Name = "lblKzdj";
            this.lblKzdj.Size = new System.Drawing.Size(53, 12);
            this.lblKzdj.TabIndex = 2;
            this.lblKzdj.Text = "抗震等级";
            // 
            // cbRGrade
            // 
            this.cbRGrade.FormattingEnabled = true;
            this.cbRGrade.Location = new System.Drawing.Point(108, 78);
            this.cbRGrade.Name = "cbRGrade";
            this.cbRGrade.Size = new System.Drawing.Size(121, 20);
            this.cbRGrade.TabIndex = 5;
            // 
            // lblRGrade
            // 
            this.lblRGrade.AutoSize = true;
            this.lblRGrade.Location = new System.Drawing.Point(49, 81);
            this.lblRGrade.Name = "lblRGrade";
            this.lblRGrade.Size = new System.Drawing.Size(53, 12);
            this.lblRGrade.TabIndex = 4;
            this.lblRGrade.Text = "钢筋级别";
            // 
            // lblRDia
            // 
            this.lblRDia.AutoSize = true;
            this.lblRDia.Location = new System.Drawing.Point(49, 131);
            this.lblRDia.Name = "lblRDia";
            this.lblRDia.Size = new System.Drawing.Size(53, 12);
            this.lblRDia.TabIndex = 6;
            this.lblRDia.Text = "钢筋直径";
            // 
            // txtRDia
            // 
            this.txtRDia.Location = new System.Drawing.Point(108, 128);
            this.txtRDia.Name = "txtRDia";
            this.txtRDia.Size = new System.Drawing.Size(121, 21);
            this.txtRDia.TabIndex = 7;
            // 
            // cbRMaterial
            // 
            this.cbRMaterial.FormattingEnabled = true;
            this.cbRMaterial.Location = new System.Drawing.Point(325, 78);
            this.cbRMaterial.Name = "cbRMaterial";
            this.cbRMaterial.Size = new System.Drawing.Size(121, 20);
            this.cbRMaterial.TabIndex = 9;
            // 
            // lblRMaterial
            // 
            this.lblRMaterial.AutoSize = true;
            this.lblRMaterial.Location = new System.Drawing.Point(266, 81);
            this.lblRMaterial.Name = "lblRMaterial";
            this.lblRMaterial.Size = new System.Drawing.Size(53, 12);
            this.lblRMaterial.TabIndex = 8;
            this.lblRMaterial.Text = "钢筋材料";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(325, 127);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 16);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "是否使用滑模";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnCount
            // 
            this.btnCount.Location = new System.Drawing.Point(325, 213);
            this.btnCount.Name = "btnCount";
            this.btnCount.Size = new System.Drawing.Size(75, 23);
            this.btnCount.TabIndex = 11;
            this.btnCount.Text = "计算";
            this.btnCount.UseVisualStyleBackColor = true;
            this.btnCount.Click += new System.EventHandler(this.btnCount_Click);
            // 
            // lblLae
            // 
            this.lblLae.AutoSize = true;
            this.lblLae.Location = new System.Drawing.Point(49, 199);
            this.lblLae.Name = "lblLae";
            this.lblLae.Size = new System.Drawing.Size(53, 12);
            this.lblLae.TabIndex = 12;
            this.lblLae.Text = "锚固长度";
            // 
            // CountLaeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 260);
            this.Controls.Add(this.lblLae);
            this.Controls.Add(this.btnCount);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.cbRMaterial);
            this.Controls.Add(this.lblRMaterial);
            this.Controls.Add(this.txtRDia);
            this.Controls.Add(this.lblRDia);
            this.Controls.Add(this.cbRGrade);
            this.Controls.Add(this.lblRGrade);
            this.Controls.Add(this.cbKzdj);
            this.Controls.Add(this.lblKzdj);
            this.Controls.Add(this.cbCGrade);
            this.Controls.Add(this.lblCGrade);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CountLaeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "锚固长度";
            this.Load += new System.EventHandler(this.CountLaeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCGrade;
        private System.Windows.Forms.ComboBox cbCGrade;
        private System.Windows.Forms.ComboBox cbKzdj;
        private System.Windows.Forms.Label lblKzdj;
        private System.Windows.Forms.ComboBox cbRGrade;
        private System.Windows.Forms.Label lblRGrade;
        private System.Windows.Forms.Label lblRDia;
        private System.Windows.Forms.TextBox txtRDia;
        private System.Windows.Forms.ComboBox cbRMaterial;
        private System.Windows.Forms.Label lblRMaterial;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnCount;
        private System.Windows.Forms.Label lblLae;
    }
}
