using System;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.UserControls;

namespace ZENTANOR.RevitGrid.Forms
{
    /// <summary>
    /// 剪裁线剪裁轴线: the grids picked after the boundary line and the side point are cut back
    /// to the line (GridCutManage.GridCutPro), again and again until the user cancels.
    /// </summary>
    public class GridCutNewForm : RevitBaseDll.WinForms.ModelessForm
    {
        #region InitializeComponent
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        private ZENTANOR.RevitBaseDll.UserControls.SelectControl selectControl1;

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
            this.selectControl1 = new ZENTANOR.RevitBaseDll.UserControls.SelectControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.selectControl1);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "轴线选择方式";
            // 
            // selectControl1
            // 
            this.selectControl1.HasFrame = true;
            this.selectControl1.HasMulti = false;
            this.selectControl1.HasSingle = true;
            this.selectControl1.Location = new System.Drawing.Point(16, 13);
            this.selectControl1.Name = "selectControl1";
            this.selectControl1.Size = new System.Drawing.Size(216, 45);
            this.selectControl1.TabIndex = 0;
            // 
            // GridCutNewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 78);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GridCutNewForm";
            this.Text = "剪裁线剪裁轴线";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public GridCutNewForm()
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
                ZENTANOR.RevitGrid.Manages.GridCutManage grid = new ZENTANOR.RevitGrid.Manages.GridCutManage(this.wrapper);
                return grid.GridCutPro(this);
            });
        }

        /// <summary>
        /// True: the grids are picked one at a time; false: by a window.
        /// </summary>
        public bool IsSingle
        {
            get
            {
                return this.selectControl1.SelectStyle == SelectStyle.Single;
            }
        }
    }
}
