/*
 * Modeless Revit form that lets the user pick a boundary line shape (straight or arc) and a
 * creation style (box-select or hand-drawn). The constructor stores a kind value. OnLoad uses that
 * value to size the form and preselect a style, then starts a BoundaryLineCreateClass command and
 * passes the form itself to it. Checking a different creation style restarts the command through
 * AnewExecute, and choosing an arc forces hand-drawn mode.
 */
#pragma warning disable
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.Room.Forms;
using C1.Win.C1FlexGrid;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.Room.Forms
{
   public class BoundaryLineForm:ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        #region  控件事件
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioLine;
        private System.Windows.Forms.RadioButton radioArc;
        private System.Windows.Forms.RadioButton radAuto;
        private System.Windows.Forms.RadioButton radManau;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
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
            this.radioLine = new System.Windows.Forms.RadioButton();
            this.radioArc = new System.Windows.Forms.RadioButton();
            this.radAuto = new System.Windows.Forms.RadioButton();
            this.radManau = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioLine
            // 
            this.radioLine.AutoSize = true;
            this.radioLine.Location = new System.Drawing.Point(20, 20);
            this.radioLine.Name = "radioLine";
            this.radioLine.Size = new System.Drawing.Size(47, 16);
            this.radioLine.TabIndex = 0;
            this.radioLine.TabStop = true;
            this.radioLine.Text = "直线";
            this.radioLine.UseVisualStyleBackColor = true;
            this.radioLine.CheckedChanged += new System.EventHandler(this.radion_CheckedChanged);
            // 
            // radioArc
            // 
            this.radioArc.AutoSize = true;
            this.radioArc.Location = new System.Drawing.Point(100, 20);
            this.radioArc.Name = "radioArc";
            this.radioArc.Size = new System.Drawing.Size(47, 16);
            this.radioArc.TabIndex = 1;
            this.radioArc.TabStop = true;
            this.radioArc.Text = "圆弧";
            this.radioArc.UseVisualStyleBackColor = true;
            this.radioArc.CheckedChanged += new System.EventHandler(this.radion_CheckedChanged);
            // 
            // radAuto
            // 
            this.radAuto.AutoSize = true;
            this.radAuto.Location = new System.Drawing.Point(20, 20);
            this.radAuto.Name = "radAuto";
            this.radAuto.Size = new System.Drawing.Size(47, 16);
            this.radAuto.TabIndex = 2;
            this.radAuto.TabStop = true;
            this.radAuto.Text = "框选";
            this.radAuto.UseVisualStyleBackColor = true;
            this.radAuto.CheckedChanged += new System.EventHandler(this.radion_CheckedChanged);
            // 
            // radManau
            // 
            this.radManau.AutoSize = true;
            this.radManau.Location = new System.Drawing.Point(100, 21);
            this.radManau.Name = "radManau";
            this.radManau.Size = new System.Drawing.Size(47, 16);
            this.radManau.TabIndex = 3;
            this.radManau.TabStop = true;
            this.radManau.Text = "手绘";
            this.radManau.UseVisualStyleBackColor = true;
            this.radManau.CheckedChanged += new System.EventHandler(this.radion_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioArc);
            this.groupBox1.Controls.Add(this.radioLine);
            this.groupBox1.Location = new System.Drawing.Point(1, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 41);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "边界线形状";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radManau);
            this.groupBox2.Controls.Add(this.radAuto);
            this.groupBox2.Location = new System.Drawing.Point(1, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(160, 44);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "创建方式";
            // 
            // BoundaryLineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(165, 102);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "BoundaryLineForm";
            this.Text = "绘制边界线";
             this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Kind chosen by the caller. 0 and 1 select the layouts in OnLoad; any other value leaves
        /// size and selection untouched but is still passed to Execute.
        /// </summary>
        private int boundaryKind;
        public BoundaryLineForm(int boundaryKind)
        {
            this.InitializeComponent();
            AutoConfigForm();
            this.boundaryKind = boundaryKind;
        }
        /// <summary>
        /// 获取绘制边界形状，直线或圆弧
        /// </summary>
        public int LineShape
        {
            // Returns 1 whenever the line button is unchecked, including before either shape
            // button has been checked.
            get {if (this.radioLine.Checked) { return 0; } return 1; }
        }
        
       /// <summary>
        /// 获取边界线创建方式
       /// </summary>
        public ZENTANOR.RevitBaseDll.CreateStyles CreateStyle
        {
            // Any state other than hand-drawn being checked reports CurveByRecta, including when
            // neither style button is checked.
            get {
                if (radManau.Checked)
                {
                    return ZENTANOR.RevitBaseDll.CreateStyles.Manual;
                }
                return ZENTANOR.RevitBaseDll.CreateStyles.CurveByRecta;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Setting Checked here raises CheckedChanged, so the handler calls AnewExecute before
            // ExecuteCommand below runs.
            switch (boundaryKind)
            {
                case 0:
                    this.Height = 75;
                    this.radManau.Checked = true;
                    break;
                case 1:
                    this.radAuto.Checked = true;
                    this.Height = 125;
                    break;
            }
            this.ExecuteCommand(() =>
            {
                HelperClass.BoundaryLineCreateClass create = new HelperClass.BoundaryLineCreateClass(this.wrapper, this);
                return create.Execute(this.boundaryKind);
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        private void radion_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdSender = sender as RadioButton;
            // Matches on the displayed captions, so a caption changed in InitializeComponent must
            // also be changed here.
            switch (rdSender.Text)
            {
                case "直线":
                    this.radAuto.Enabled = true;
                    break;
                case "圆弧":
                    {
                        this.radAuto.Enabled = false;
                        // Box-select is unavailable for arcs. Checking hand-drawn also restarts
                        // the command if it was not already checked.
                        this.radManau.Checked = true;
                    }
                    break;
                case "框选":
                case "手绘":
                    {
                        // CheckedChanged also fires on the button that becomes unchecked. This
                        // guard restarts the command only once per switch.
                        if (rdSender.Checked)
                            this.AnewExecute();                        
                    }
                    break;
            }
        }
    }
}
