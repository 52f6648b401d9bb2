/*
 * A dialog that reads one offset number into the public value field and reports the outcome
 * through DialogResult. OK means the text parsed, and No means Cancel or text that does not parse.
 * Retry means the box was left empty while the constructor flag allows that. With the flag off,
 * empty input shows a message and keeps the form open.
 */
#region
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll.Extends;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;

#endregion

namespace ZENTANOR.RevitGrid.Forms
{
    public class GridOffsetForm : ModelessForm
    {
        /// <summary>
        /// Written by TryParse in btnSure_Click: the parsed number on OK, 0 when parsing fails.
        /// </summary>
        public double value;
        /// <summary>
        /// Decides whether empty input closes with Retry or is refused with a message.
        /// </summary>
        bool isNull;
        public GridOffsetForm(bool _isNull)
            : base()
        {
            isNull = _isNull;
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 窗体Load事件及初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void GridOffsetForm_Load(object sender, System.EventArgs e)
        {

            AutoConfigForm();
            txtOffset.Focus();
        }


        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void btnSure_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only text counts as empty; "  " with the flag set closes with Retry.
            if (!string.IsNullOrEmpty(txtOffset.Text.Trim()))
            {
                this.DialogResult = DialogResult.OK;

                // Parses the untrimmed text; "12.5" closes with OK and value 12.5, while "abc"
                // closes with No.
                if (!double.TryParse(txtOffset.Text, out value))
                {
                    this.DialogResult = DialogResult.No;
                }
                this.Close();
            }
            else
            {
                if (isNull)
                {
                    this.DialogResult = DialogResult.Retry;
                    this.Close();
                }

                else
                {
                    // The form stays open so a value can still be entered.
                    MessageShow.Show(lblLength.Text + "不能为空!");
                    txtOffset.Focus();
                }
            }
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
            this.btnSure = new System.Windows.Forms.Button();
            this.lblLength = new System.Windows.Forms.Label();
            this.txtOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(116, 39);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 3;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(12, 15);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(65, 12);
            this.lblLength.TabIndex = 0;
            this.lblLength.Text = "偏移距离：";
            // 
            // txtOffset
            // 
            this.txtOffset.EnableContextMenu = true;
            this.txtOffset.EnablePaste = true;
            this.txtOffset.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtOffset.isintegral = false;
            this.txtOffset.IsNegativeNumber = false;
            this.txtOffset.Isreadonly = true;
            this.txtOffset.Location = new System.Drawing.Point(83, 11);
            this.txtOffset.MaxValue = null;
            this.txtOffset.MinValue = null;
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.PointNumber = -1;
            this.txtOffset.Size = new System.Drawing.Size(159, 21);
            this.txtOffset.TabIndex = 1;
            this.txtOffset.Text = "0";
            this.txtOffset.Value = 0D;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(197, 39);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(255, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "mm";
            // 
            // GridOffsetForm
            // 
            this.AcceptButton = this.btnSure;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 66);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtOffset);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.btnSure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GridOffsetForm";
            this.Text = "请输入偏移距离";
            this.Load += new System.EventHandler(this.GridOffsetForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private NumericTextBox txtOffset;
        #endregion
    }
}
