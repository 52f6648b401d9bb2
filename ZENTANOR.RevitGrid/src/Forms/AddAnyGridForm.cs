using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitGrid.Forms
{
    /// <summary>
    /// 任意轴线: each line or arc drawn becomes a grid, lengthened at both ends by the length
    /// given (AddGridManage.CreateAnyGrid), until the user cancels.
    /// </summary>
    public class AddAnyGridForm : RevitBaseDll.WinForms.ModelessForm
    {
        #region InitializeComponent
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoLine;
        private System.Windows.Forms.RadioButton rdoArc;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.TextBox txtLength;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoLine = new System.Windows.Forms.RadioButton();
            this.rdoArc = new System.Windows.Forms.RadioButton();
            this.lblLength = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoArc);
            this.groupBox1.Controls.Add(this.rdoLine);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "绘制方式";
            // 
            // rdoLine
            // 
            this.rdoLine.AutoSize = true;
            this.rdoLine.Checked = true;
            this.rdoLine.Location = new System.Drawing.Point(16, 22);
            this.rdoLine.Name = "rdoLine";
            this.rdoLine.Size = new System.Drawing.Size(47, 16);
            this.rdoLine.TabIndex = 0;
            this.rdoLine.TabStop = true;
            this.rdoLine.Text = "直线";
            this.rdoLine.UseVisualStyleBackColor = true;
            // 
            // rdoArc
            // 
            this.rdoArc.AutoSize = true;
            this.rdoArc.Location = new System.Drawing.Point(120, 22);
            this.rdoArc.Name = "rdoArc";
            this.rdoArc.Size = new System.Drawing.Size(47, 16);
            this.rdoArc.TabIndex = 1;
            this.rdoArc.Text = "弧线";
            this.rdoArc.UseVisualStyleBackColor = true;
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(12, 70);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(89, 12);
            this.lblLength.TabIndex = 1;
            this.lblLength.Text = "两端延长(mm)：";
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(110, 66);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(120, 21);
            this.txtLength.TabIndex = 2;
            this.txtLength.Text = "0";
            // 
            // AddAnyGridForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 98);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AddAnyGridForm";
            this.Text = "任意轴线";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public AddAnyGridForm()
        {
            this.InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitData();
        }

        protected virtual void InitData()
        {
            this.LoadFormData();
            base.ExecuteCommand(() =>
            {
                ZENTANOR.RevitGrid.Manages.AddGridManage grid = new ZENTANOR.RevitGrid.Manages.AddGridManage(this.wrapper);
                return grid.CreateAnyGrid(this);
            });
        }

        #region 基本属性
        /// <summary>
        /// True: a line is drawn; false: an arc.
        /// </summary>
        public bool IsDrawingLine
        {
            get
            {
                return this.rdoLine.Checked;
            }
        }

        /// <summary>
        /// The length added at each end, in millimetres.
        /// </summary>
        public double Length
        {
            get
            {
                return this.txtLength.Text.ToDouble();
            }
        }
        #endregion
    }
}
