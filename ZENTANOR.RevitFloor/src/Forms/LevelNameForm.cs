/*
 * A fixed-size dialog that asks for one level name, read and written through LevelName with
 * surrounding whitespace trimmed. The OK button, also the form's AcceptButton so Enter triggers
 * it, sets DialogResult to OK before closing. OnClosed turns every other way of closing into
 * Cancel, so a caller reading DialogResult after the form closes can tell a confirmed name from an
 * abandoned one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitFloor.Forms
{
    public class LevelNameForm : ModelessForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 标高名称
        /// </summary>
        private System.Windows.Forms.TextBox txtLevelName;
        /// <summary>
        /// 确定按钮
        /// </summary>
        public System.Windows.Forms.Button btnOk;
        /// <summary>
        /// 取消按钮
        /// </summary>
        public System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// 标高名称
        /// </summary>
        public System.Windows.Forms.Label label1;
        /// <summary>
        /// 标高名称
        /// </summary>
        public String LevelName
        {
            get { return this.txtLevelName.Text.Trim(); }
            // The assigned value must not be null, because Trim is called on it directly.
            set { this.txtLevelName.Text = value.Trim(); }
        }

        public LevelNameForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Covers the Cancel button and the title-bar close alike, since neither of them sets
            // DialogResult itself.
            if(this.DialogResult!=DialogResult.OK) this.DialogResult=DialogResult.Cancel;
            base.OnClosed(e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Set before Close so that OnClosed sees OK and leaves it unchanged.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #region Windows Form Designer generated code
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtLevelName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "标高名称";
            // 
            // txtLevelName
            // 
            this.txtLevelName.Location = new System.Drawing.Point(72, 10);
            this.txtLevelName.Name = "txtLevelName";
            this.txtLevelName.Size = new System.Drawing.Size(200, 21);
            this.txtLevelName.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(116, 37);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(197, 37);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LevelNameForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 63);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtLevelName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "LevelNameForm";
            this.Text = "附加标高名称";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
