using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitWall.Walls
{
    /// <summary>
    /// 拆墙：列出与墙相交的柱和墙（“类别 名称 ID:编号”），勾选按哪些构件拆分。
    /// </summary>
    public class SelectSplitTypeForm : Form
    {
        private CheckedListBox clbTypes;
        private Button btnOK;
        private Button btnCancel;

        public SelectSplitTypeForm(List<Element> breakElements)
        {
            InitializeComponent();
            foreach (Element element in breakElements)
            {
                clbTypes.Items.Add(element.Category.Name + " " + element.Name + " ID:" + element.Id, true);
            }
        }

        /// <summary>
        /// 勾选的拆分构件
        /// </summary>
        public List<string> SplitTypes
        {
            get { return clbTypes.CheckedItems.Cast<string>().ToList(); }
        }

        /// <summary>
        /// 全部拆分构件
        /// </summary>
        public List<string> AllSplitTypes
        {
            get { return clbTypes.Items.Cast<string>().ToList(); }
        }

        private void InitializeComponent()
        {
            this.clbTypes = new CheckedListBox { CheckOnClick = true, Location = new Point(12, 12), Name = "clbTypes", Size = new Size(260, 150) };
            this.btnOK = new Button { DialogResult = DialogResult.OK, Location = new Point(116, 172), Name = "btnOK", Size = new Size(75, 23), Text = "确定" };
            this.btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(197, 172), Name = "btnCancel", Size = new Size(75, 23), Text = "取消" };
            this.SuspendLayout();
            this.Controls.AddRange(new Control[] { this.clbTypes, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 207);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "SelectSplitTypeForm";
            this.Text = "选择拆分构件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
