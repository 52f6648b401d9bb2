using System.Windows.Forms;
namespace ZENTANOR.RevitSlab.FloorModify
{
    partial class FloorSlopeForm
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
            this.chkUseAngle = new System.Windows.Forms.RadioButton();
            this.chkUseDz = new System.Windows.Forms.RadioButton();
            this.cboAngle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.labelAngle = new System.Windows.Forms.Label();
            this.cboDz = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.labelDz = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkUseAngle
            // 
            this.chkUseAngle.AutoSize = true;
            this.chkUseAngle.Location = new System.Drawing.Point(115, 12);
            this.chkUseAngle.Name = "chkUseAngle";
            this.chkUseAngle.Size = new System.Drawing.Size(83, 16);
            this.chkUseAngle.TabIndex = 3;
            this.chkUseAngle.Text = "绕板边旋转";
            this.chkUseAngle.UseVisualStyleBackColor = true;
            // 
            // chkUseDz
            // 
            this.chkUseDz.AutoSize = true;
            this.chkUseDz.Checked = true;
            this.chkUseDz.Location = new System.Drawing.Point(24, 13);
            this.chkUseDz.Name = "chkUseDz";
            this.chkUseDz.Size = new System.Drawing.Size(71, 16);
            this.chkUseDz.TabIndex = 2;
            this.chkUseDz.TabStop = true;
            this.chkUseDz.Text = "升降板边";
            this.chkUseDz.UseVisualStyleBackColor = true;
            this.chkUseDz.CheckedChanged += new System.EventHandler(this.chkUseDz_CheckedChanged);
            // 
            // cboAngle
            // 
            this.cboAngle.FormattingEnabled = true;
            this.cboAngle.Items.AddRange(new object[] {
            "-45",
            "-30",
            "-15",
            "15",
            "30",
            "45",
            "60",
            "75"});
            this.cboAngle.Location = new System.Drawing.Point(72, 35);
            this.cboAngle.MaxValue = null;
            this.cboAngle.MinValue = null;
            this.cboAngle.Name = "cboAngle";
            this.cboAngle.NumberOnly = false;
            this.cboAngle.Size = new System.Drawing.Size(126, 20);
            this.cboAngle.TabIndex = 10;
            this.cboAngle.Text = "30";
            this.cboAngle.TextChanged += new System.EventHandler(this.cboAngle_TextChanged);
            // 
            // labelAngle
            // 
            this.labelAngle.AutoSize = true;
            this.labelAngle.Location = new System.Drawing.Point(13, 38);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Size = new System.Drawing.Size(53, 12);
            this.labelAngle.TabIndex = 9;
            this.labelAngle.Text = "旋转角度";
            // 
            // cboDz
            // 
            this.cboDz.FormattingEnabled = true;
            this.cboDz.Items.AddRange(new object[] {
            "-500",
            "-300",
            "-100",
            "100",
            "200",
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "1000",
            "1100",
            "1200",
            "1300",
            "1400",
            "1500",
            "1600"});
            this.cboDz.Location = new System.Drawing.Point(72, 34);
            this.cboDz.MaxValue = null;
            this.cboDz.MinValue = null;
            this.cboDz.Name = "cboDz";
            this.cboDz.NumberOnly = false;
            this.cboDz.Size = new System.Drawing.Size(126, 20);
            this.cboDz.TabIndex = 12;
            this.cboDz.Text = "200";
            // 
            // labelDz
            // 
            this.labelDz.AutoSize = true;
            this.labelDz.Location = new System.Drawing.Point(19, 37);
            this.labelDz.Name = "labelDz";
            this.labelDz.Size = new System.Drawing.Size(47, 12);
            this.labelDz.TabIndex = 11;
            this.labelDz.Text = "ΔZ偏移";
            // 
            // FloorSlopeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(208, 69);
            this.Controls.Add(this.labelDz);
            this.Controls.Add(this.labelAngle);
            this.Controls.Add(this.chkUseAngle);
            this.Controls.Add(this.chkUseDz);
            this.Controls.Add(this.cboAngle);
            this.Controls.Add(this.cboDz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FloorSlopeForm";
            this.Text = "板倾斜";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RadioButton chkUseAngle;
        private RadioButton chkUseDz;
        public DotNetDll.WinForms.ComboBoxEx cboAngle;
        private Label labelAngle;
        public DotNetDll.WinForms.ComboBoxEx cboDz;
        private Label labelDz;
    }
}
