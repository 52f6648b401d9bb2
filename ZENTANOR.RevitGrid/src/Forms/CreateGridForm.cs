using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitGrid.Forms
{
    /// <summary>
    /// 墙梁生成轴网: the walls and beams picked in a window give grids along their location lines,
    /// or along the structural layers of the walls, lengthened by the length given
    /// (CreateGridManage.Create), until the user cancels.
    /// </summary>
    public class CreateGridForm : RevitBaseDll.WinForms.ModelessForm
    {
        #region InitializeComponent
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoCenter;
        private System.Windows.Forms.RadioButton rdoCore;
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
            this.rdoCenter = new System.Windows.Forms.RadioButton();
            this.rdoCore = new System.Windows.Forms.RadioButton();
            this.lblLength = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoCore);
            this.groupBox1.Controls.Add(this.rdoCenter);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "轴线位置";
            // 
            // rdoCenter
            // 
            this.rdoCenter.AutoSize = true;
            this.rdoCenter.Checked = true;
            this.rdoCenter.Location = new System.Drawing.Point(16, 22);
            this.rdoCenter.Name = "rdoCenter";
            this.rdoCenter.Size = new System.Drawing.Size(83, 16);
            this.rdoCenter.TabIndex = 0;
            this.rdoCenter.TabStop = true;
            this.rdoCenter.Text = "墙梁定位线";
            this.rdoCenter.UseVisualStyleBackColor = true;
            // 
            // rdoCore
            // 
            this.rdoCore.AutoSize = true;
            this.rdoCore.Location = new System.Drawing.Point(120, 22);
            this.rdoCore.Name = "rdoCore";
            this.rdoCore.Size = new System.Drawing.Size(95, 16);
            this.rdoCore.TabIndex = 1;
            this.rdoCore.Text = "墙结构层中线";
            this.rdoCore.UseVisualStyleBackColor = true;
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(12, 70);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(89, 12);
            this.lblLength.TabIndex = 1;
            this.lblLength.Text = "延长长度(mm)：";
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(110, 66);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(120, 21);
            this.txtLength.TabIndex = 2;
            this.txtLength.Text = "0";
            // 
            // CreateGridForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 98);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CreateGridForm";
            this.Text = "墙梁生成轴网";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public CreateGridForm()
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
                ZENTANOR.RevitGrid.Manages.CreateGridManage grid = new ZENTANOR.RevitGrid.Manages.CreateGridManage(this.wrapper, this);
                return grid.Create();
            });
        }

        #region 基本属性
        /// <summary>
        /// True: the grids follow the location lines of the walls and beams; false: the walls'
        /// grids follow the middle of their structural layers.
        /// </summary>
        public bool IsWallAndBeam
        {
            get
            {
                return this.rdoCenter.Checked;
            }
        }

        /// <summary>
        /// The length the grids are lengthened by, in millimetres.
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
