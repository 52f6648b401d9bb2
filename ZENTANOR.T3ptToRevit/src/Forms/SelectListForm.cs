using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZENTANOR.T3ptToRevit.Forms
{
    /// <summary>
    /// 施工图图纸列表：列出施工图文件中的图块名称
    /// </summary>
    public class SelectListForm : Form
    {
        private ListBox lstBox;
        private Button btnSure;
        private Button btnCancel;

        public SelectListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 读入施工图文件（图元的XML）中的图块名称，并列在窗口中
        /// </summary>
        public List<string> OnLoadList(string filePath)
        {
            List<string> result = XDocument.Load(filePath).Descendants("块名").Select(p => p.Value).Distinct().ToList();
            lstBox.Items.Clear();
            result.ForEach(p => lstBox.Items.Add(p));
            return result;
        }

        /// <summary>
        /// 选中的图块
        /// </summary>
        public List<string> SelectedNames
        {
            get { return lstBox.SelectedItems.Cast<object>().Select(p => p.ToString()).ToList(); }
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lstBox = new ListBox();
            this.btnSure = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lstBox.Location = new System.Drawing.Point(12, 12);
            this.lstBox.Name = "lstBox";
            this.lstBox.SelectionMode = SelectionMode.MultiExtended;
            this.lstBox.Size = new System.Drawing.Size(220, 208);
            this.btnSure.Location = new System.Drawing.Point(76, 228);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.Text = "确定";
            this.btnSure.Click += new EventHandler(btnSure_Click);
            this.btnCancel.Location = new System.Drawing.Point(157, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 262);
            this.Controls.Add(this.lstBox);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectListForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "图纸列表";
            this.ResumeLayout(false);
        }
    }
}
