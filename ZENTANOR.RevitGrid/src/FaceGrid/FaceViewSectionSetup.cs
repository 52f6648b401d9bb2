using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitGrid.FaceGrid
{
    /// <summary>
    /// 截面视图设置: asks how far the section view of a face reaches in front of it, behind it
    /// and around its outline, in mm; on OK the distances go into the OffsetValue in internal
    /// units, on cancel it keeps what it held.
    /// </summary>
    public class FaceViewSectionSetup : ModelessForm
    {
        private readonly OffsetValue offset;

        public FaceViewSectionSetup(OffsetValue offset)
            : base()
        {
            this.offset = offset;
            InitializeComponent();
            AutoConfigForm();
            txtFront.Text = offset.Front.ConvertFromAPI().ToString();
            txtBehind.Text = offset.Behind.ConvertFromAPI().ToString();
            txtAround.Text = offset.Around.ConvertFromAPI().ToString();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            offset.Front = txtFront.Text.ToDouble().ConvertToAPI();
            offset.Behind = txtBehind.Text.ToDouble().ConvertToAPI();
            offset.Around = txtAround.Text.ToDouble().ConvertToAPI();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region 控件生成

        System.ComponentModel.IContainer components = null;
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
            this.lblFront = new System.Windows.Forms.Label();
            this.txtFront = new System.Windows.Forms.TextBox();
            this.lblBehind = new System.Windows.Forms.Label();
            this.txtBehind = new System.Windows.Forms.TextBox();
            this.lblAround = new System.Windows.Forms.Label();
            this.txtAround = new System.Windows.Forms.TextBox();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFront
            // 
            this.lblFront.AutoSize = true;
            this.lblFront.Location = new System.Drawing.Point(12, 15);
            this.lblFront.Name = "lblFront";
            this.lblFront.Text = "前偏移(mm)：";
            // 
            // txtFront
            // 
            this.txtFront.Location = new System.Drawing.Point(110, 11);
            this.txtFront.Name = "txtFront";
            this.txtFront.Size = new System.Drawing.Size(120, 21);
            this.txtFront.TabIndex = 0;
            // 
            // lblBehind
            // 
            this.lblBehind.AutoSize = true;
            this.lblBehind.Location = new System.Drawing.Point(12, 42);
            this.lblBehind.Name = "lblBehind";
            this.lblBehind.Text = "后偏移(mm)：";
            // 
            // txtBehind
            // 
            this.txtBehind.Location = new System.Drawing.Point(110, 38);
            this.txtBehind.Name = "txtBehind";
            this.txtBehind.Size = new System.Drawing.Size(120, 21);
            this.txtBehind.TabIndex = 1;
            // 
            // lblAround
            // 
            this.lblAround.AutoSize = true;
            this.lblAround.Location = new System.Drawing.Point(12, 69);
            this.lblAround.Name = "lblAround";
            this.lblAround.Text = "轮廓偏移(mm)：";
            // 
            // txtAround
            // 
            this.txtAround.Location = new System.Drawing.Point(110, 65);
            this.txtAround.Name = "txtAround";
            this.txtAround.Size = new System.Drawing.Size(120, 21);
            this.txtAround.TabIndex = 2;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(74, 96);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 3;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(155, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FaceViewSectionSetup
            // 
            this.AcceptButton = this.btnSure;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 128);
            this.Controls.Add(this.lblFront);
            this.Controls.Add(this.txtFront);
            this.Controls.Add(this.lblBehind);
            this.Controls.Add(this.txtBehind);
            this.Controls.Add(this.lblAround);
            this.Controls.Add(this.txtAround);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FaceViewSectionSetup";
            this.Text = "截面视图设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFront;
        private System.Windows.Forms.TextBox txtFront;
        private System.Windows.Forms.Label lblBehind;
        private System.Windows.Forms.TextBox txtBehind;
        private System.Windows.Forms.Label lblAround;
        private System.Windows.Forms.TextBox txtAround;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;
        #endregion
    }
}
