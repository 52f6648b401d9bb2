using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitWall.RetainingWalls
{
    partial class XuanBiFSetup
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
            this.labelLwidth = new System.Windows.Forms.Label();
            this.Lwidth = new System.Windows.Forms.Label();
            this.cboH = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbohn = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbob1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbob2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cbob3 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.cbon = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.gbCode = new System.Windows.Forms.GroupBox();
            this.cboCode = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.rbCodeHand = new System.Windows.Forms.RadioButton();
            this.rbCodeSystem = new System.Windows.Forms.RadioButton();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.gbCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLwidth
            // 
            this.labelLwidth.AutoSize = true;
            this.labelLwidth.BackColor = System.Drawing.Color.Transparent;
            this.labelLwidth.Location = new System.Drawing.Point(255, 57);
            this.labelLwidth.Name = "labelLwidth";
            this.labelLwidth.Size = new System.Drawing.Size(17, 12);
            this.labelLwidth.TabIndex = 75;
            this.labelLwidth.Text = "mm";
            // 
            // Lwidth
            // 
            this.Lwidth.AutoSize = true;
            this.Lwidth.Location = new System.Drawing.Point(190, 56);
            this.Lwidth.Name = "Lwidth";
            this.Lwidth.Size = new System.Drawing.Size(11, 12);
            this.Lwidth.TabIndex = 74;
            this.Lwidth.Text = "H";
            // 
            // cboH
            // 
            this.cboH.FormattingEnabled = true;
            this.cboH.Location = new System.Drawing.Point(207, 53);
            this.cboH.MaxValue = null;
            this.cboH.MinValue = null;
            this.cboH.Name = "cboH";
            this.cboH.NumberOnly = false;
            this.cboH.Size = new System.Drawing.Size(47, 20);
            this.cboH.TabIndex = 73;
            this.cboH.Tag = "长度";
            this.cboH.Text = "2000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(255, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 81;
            this.label3.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(184, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 80;
            this.label4.Text = "hn";
            // 
            // cbohn
            // 
            this.cbohn.FormattingEnabled = true;
            this.cbohn.Location = new System.Drawing.Point(207, 79);
            this.cbohn.MaxValue = null;
            this.cbohn.MinValue = null;
            this.cbohn.Name = "cbohn";
            this.cbohn.NumberOnly = false;
            this.cbohn.Size = new System.Drawing.Size(47, 20);
            this.cbohn.TabIndex = 79;
            this.cbohn.Tag = "长度";
            this.cbohn.Text = "200";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(255, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 84;
            this.label5.Text = "mm";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(184, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 83;
            this.label6.Text = "b1";
            // 
            // cbob1
            // 
            this.cbob1.FormattingEnabled = true;
            this.cbob1.Location = new System.Drawing.Point(207, 105);
            this.cbob1.MaxValue = null;
            this.cbob1.MinValue = null;
            this.cbob1.Name = "cbob1";
            this.cbob1.NumberOnly = false;
            this.cbob1.Size = new System.Drawing.Size(47, 20);
            this.cbob1.TabIndex = 82;
            this.cbob1.Tag = "长度";
            this.cbob1.Text = "210";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(255, 135);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 87;
            this.label7.Text = "mm";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(184, 134);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 86;
            this.label8.Text = "b2";
            // 
            // cbob2
            // 
            this.cbob2.FormattingEnabled = true;
            this.cbob2.Location = new System.Drawing.Point(207, 131);
            this.cbob2.MaxValue = null;
            this.cbob2.MinValue = null;
            this.cbob2.Name = "cbob2";
            this.cbob2.NumberOnly = false;
            this.cbob2.Size = new System.Drawing.Size(47, 20);
            this.cbob2.TabIndex = 85;
            this.cbob2.Tag = "长度";
            this.cbob2.Text = "250";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(255, 161);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 90;
            this.label9.Text = "mm";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(184, 160);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 89;
            this.label10.Text = "b3";
            // 
            // cbob3
            // 
            this.cbob3.FormattingEnabled = true;
            this.cbob3.Location = new System.Drawing.Point(207, 157);
            this.cbob3.MaxValue = null;
            this.cbob3.MinValue = null;
            this.cbob3.Name = "cbob3";
            this.cbob3.NumberOnly = false;
            this.cbob3.Size = new System.Drawing.Size(47, 20);
            this.cbob3.TabIndex = 88;
            this.cbob3.Tag = "长度";
            this.cbob3.Text = "540";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(190, 186);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 95;
            this.label14.Text = "n";
            // 
            // cbon
            // 
            this.cbon.FormattingEnabled = true;
            this.cbon.Location = new System.Drawing.Point(207, 183);
            this.cbon.MaxValue = null;
            this.cbon.MinValue = null;
            this.cbon.Name = "cbon";
            this.cbon.NumberOnly = false;
            this.cbon.Size = new System.Drawing.Size(47, 20);
            this.cbon.TabIndex = 94;
            this.cbon.Tag = "长度";
            this.cbon.Text = "0.20";
            // 
            // gbCode
            // 
            this.gbCode.AccessibleName = " ";
            this.gbCode.Controls.Add(this.cboCode);
            this.gbCode.Controls.Add(this.rbCodeHand);
            this.gbCode.Controls.Add(this.rbCodeSystem);
            this.gbCode.Location = new System.Drawing.Point(170, 245);
            this.gbCode.Name = "gbCode";
            this.gbCode.Size = new System.Drawing.Size(116, 69);
            this.gbCode.TabIndex = 96;
            this.gbCode.TabStop = false;
            this.gbCode.Text = "编号";
            // 
            // cboCode
            // 
            this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.Location = new System.Drawing.Point(11, 42);
            this.cboCode.MaxValue = null;
            this.cboCode.MinValue = null;
            this.cboCode.Name = "cboCode";
            this.cboCode.NumberOnly = false;
            this.cboCode.Size = new System.Drawing.Size(100, 20);
            this.cboCode.TabIndex = 3;
            this.cboCode.Tag = "长度";
            // 
            // rbCodeHand
            // 
            this.rbCodeHand.AutoSize = true;
            this.rbCodeHand.Location = new System.Drawing.Point(64, 20);
            this.rbCodeHand.Name = "rbCodeHand";
            this.rbCodeHand.Size = new System.Drawing.Size(47, 16);
            this.rbCodeHand.TabIndex = 2;
            this.rbCodeHand.Text = "手动";
            this.rbCodeHand.UseVisualStyleBackColor = true;
            // 
            // rbCodeSystem
            // 
            this.rbCodeSystem.AutoSize = true;
            this.rbCodeSystem.Checked = true;
            this.rbCodeSystem.Location = new System.Drawing.Point(11, 20);
            this.rbCodeSystem.Name = "rbCodeSystem";
            this.rbCodeSystem.Size = new System.Drawing.Size(47, 16);
            this.rbCodeSystem.TabIndex = 0;
            this.rbCodeSystem.TabStop = true;
            this.rbCodeSystem.Text = "系统";
            this.rbCodeSystem.UseVisualStyleBackColor = true;
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Image = global::ZENTANOR.RevitWall.Properties.Resources.xb1;
            this.picPlanView.Location = new System.Drawing.Point(0, 2);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(164, 312);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 72;
            this.picPlanView.TabStop = false;
            // 
            // XuanBiFSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 319);
            this.Controls.Add(this.gbCode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cbon);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cbob3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbob2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbob1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbohn);
            this.Controls.Add(this.labelLwidth);
            this.Controls.Add(this.Lwidth);
            this.Controls.Add(this.cboH);
            this.Controls.Add(this.picPlanView);
            this.Name = "XuanBiFSetup";
            this.Text = "悬臂式（一）挡土墙";
            this.gbCode.ResumeLayout(false);
            this.gbCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.Label labelLwidth;
        private System.Windows.Forms.Label Lwidth;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbohn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbob1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbob2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbob3;
        private System.Windows.Forms.Label label14;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbon;
        private System.Windows.Forms.GroupBox gbCode;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboCode;
        public RadioButton rbCodeHand;
        public RadioButton rbCodeSystem;
    }
}
