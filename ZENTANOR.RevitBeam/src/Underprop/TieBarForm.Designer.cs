using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.Underprop
{
    partial class TieBarForm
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
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbSteelType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSectionParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDistance = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbSteelParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbSteelType);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.cmbSectionParam);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.cmbDistance);
            this.groupBox5.Controls.Add(this.cmbSteelParam);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Location = new System.Drawing.Point(196, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.groupBox5.Size = new System.Drawing.Size(194, 160);
            this.groupBox5.TabIndex = 19;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "截面参数";
            // 
            // cmbSteelType
            // 
            this.cmbSteelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSteelType.FormattingEnabled = true;
            this.cmbSteelType.Location = new System.Drawing.Point(75, 48);
            this.cmbSteelType.MaxValue = null;
            this.cmbSteelType.MinValue = null;
            this.cmbSteelType.Name = "cmbSteelType";
            this.cmbSteelType.NumberOnly = false;
            this.cmbSteelType.Size = new System.Drawing.Size(99, 20);
            this.cmbSteelType.TabIndex = 4;
            this.cmbSteelType.SelectedIndexChanged += new System.EventHandler(this.cmbSteelType_SelectedIndexChanged);
            this.cmbSteelType.TextChanged += new System.EventHandler(this.cmbSteelType_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "型钢类别";
            // 
            // cmbSectionParam
            // 
            this.cmbSectionParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSectionParam.FormattingEnabled = true;
            this.cmbSectionParam.Location = new System.Drawing.Point(75, 74);
            this.cmbSectionParam.MaxValue = null;
            this.cmbSectionParam.MinValue = null;
            this.cmbSectionParam.Name = "cmbSectionParam";
            this.cmbSectionParam.NumberOnly = false;
            this.cmbSectionParam.Size = new System.Drawing.Size(99, 20);
            this.cmbSectionParam.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "截面型号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "d";
            // 
            // cmbDistance
            // 
            this.cmbDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistance.FormattingEnabled = true;
            this.cmbDistance.Location = new System.Drawing.Point(75, 100);
            this.cmbDistance.MaxValue = null;
            this.cmbDistance.MinValue = null;
            this.cmbDistance.Name = "cmbDistance";
            this.cmbDistance.NumberOnly = false;
            this.cmbDistance.Size = new System.Drawing.Size(99, 20);
            this.cmbDistance.TabIndex = 8;
            // 
            // cmbSteelParam
            // 
            this.cmbSteelParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSteelParam.FormattingEnabled = true;
            this.cmbSteelParam.Location = new System.Drawing.Point(75, 22);
            this.cmbSteelParam.MaxValue = null;
            this.cmbSteelParam.MinValue = null;
            this.cmbSteelParam.Name = "cmbSteelParam";
            this.cmbSteelParam.NumberOnly = false;
            this.cmbSteelParam.Size = new System.Drawing.Size(99, 20);
            this.cmbSteelParam.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "钢材型号";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picPlanView);
            this.groupBox2.Location = new System.Drawing.Point(10, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 165);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览图";
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPlanView.Location = new System.Drawing.Point(3, 17);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(174, 145);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPlanView.TabIndex = 20;
            this.picPlanView.TabStop = false;
            // 
            // TieBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 184);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Name = "TieBarForm";
            this.Text = "刚性系杆参数设置";
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox5;
        private ComboBoxEx cmbSectionParam;
        private Label label3;
        private Label label4;
        private ComboBoxEx cmbDistance;
        private ComboBoxEx cmbSteelParam;
        private Label label5;
        private GroupBox groupBox2;
        private PictureBox picPlanView;
        private ComboBoxEx cmbSteelType;
        private Label label1;
    }
}
