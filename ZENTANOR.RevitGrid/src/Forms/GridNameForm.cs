/*
 * A small dialog with one text box for a grid name. Its OK and Cancel buttons start hidden, so a
 * caller that wants a confirmable dialog must make them visible before showing it. GridName
 * exposes the trimmed text. OK closes the dialog with DialogResult.OK only after CheckName accepts
 * the raw text. OnClosed turns every other way of closing into Cancel.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitGrid.Forms
{
    public class GridNameForm : ModelessForm
    {
        /// <summary>
        /// Disposes the components container only when it has been set; here it stays null, so the
        /// null check is what keeps disposal from throwing.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtGridName = new System.Windows.Forms.TextBox();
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
            this.label1.Text = "分区轴号";
            // 
            // txtGridName
            // 
            this.txtGridName.Location = new System.Drawing.Point(72, 10);
            this.txtGridName.Name = "txtGridName";
            this.txtGridName.Size = new System.Drawing.Size(200, 21);
            this.txtGridName.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(116, 37);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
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
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GridNameForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 63);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtGridName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GridNameForm";
            this.Text = "分区轴号标注";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtGridName;
        public System.Windows.Forms.Button btnOk;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Label label1;

        #endregion

        /// <summary>
        /// Trims on both read and write, so callers never see leading or trailing spaces; assigning
        /// null throws because Trim is called on the value.
        /// </summary>
        public string GridName
        {
            get { return txtGridName.Text.Trim(); }
            set { txtGridName.Text = value.Trim(); }
        }

        public GridNameForm()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Execute only returns Succeeded, so loading runs no document work through
            // ExecuteCommand.
            this.ExecuteCommand(() => Execute());
        }

        protected override void OnClosed(EventArgs e)
        {
            // Any close other than an accepted OK, such as Cancel or the title-bar button, reports
            // Cancel, so ShowDialog callers only see OK or Cancel.
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }

            base.OnClosed(e);
        }

        private Autodesk.Revit.UI.Result Execute()
        {
            return Result.Succeeded;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A rejected name keeps the dialog open so the user can correct it.
            if (this.CheckName())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool CheckName()
        {
            // Checks the untrimmed text against the fixed forbidden characters and reports the
            // first match in list order; for example, "A|B:" is reported for ':' because ':' comes
            // before '|' in the list. Empty text passes here and is left to the caller.
            List<string> wp = new List<string>() { "\\", @":", "{", "}", "[", "]", "|", ";", "<", ">", "?", "`", "~", "\"" };
            string name = txtGridName.Text;
            if (!string.IsNullOrEmpty(name))
            {
                foreach (string str in wp)
                {
                    var i = name.IndexOf(str);
                    if (i != -1)
                    {
                        MessageShow.Show(string.Format("名称不能包含'{0}'", str));
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
