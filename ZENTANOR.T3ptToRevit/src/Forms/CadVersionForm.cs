using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;

namespace ZENTANOR.T3ptToRevit.Forms
{
    /// <summary>
    /// CAD版本选择窗口：列出已安装的施工图软件版本，Path 为所选版本的路径
    /// </summary>
    public class CadVersionForm : Form
    {
        private ComboBox cmbVersion;
        private Button btnSure;
        private Button btnCancel;
        private Dictionary<string, string> versions;

        public CadVersionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 所选版本的路径；未选时为空
        /// </summary>
        public string Path { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            versions = TssdDetectionClass.GetVersionDict();
            foreach (string name in versions.Keys)
            {
                cmbVersion.Items.Add(name);
            }
            if (cmbVersion.Items.Count > 0)
            {
                cmbVersion.SelectedIndex = cmbVersion.Items.Count - 1;
            }
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            if (cmbVersion.SelectedItem != null)
            {
                Path = versions[cmbVersion.SelectedItem.ToString()];
            }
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
            this.cmbVersion = new ComboBox();
            this.btnSure = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.cmbVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVersion.Location = new System.Drawing.Point(12, 12);
            this.cmbVersion.Name = "cmbVersion";
            this.cmbVersion.Size = new System.Drawing.Size(220, 20);
            this.btnSure.Location = new System.Drawing.Point(76, 44);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.Text = "确定";
            this.btnSure.Click += new EventHandler(btnSure_Click);
            this.btnCancel.Location = new System.Drawing.Point(157, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 78);
            this.Controls.Add(this.cmbVersion);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CadVersionForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CAD版本";
            this.ResumeLayout(false);
        }
    }
}
