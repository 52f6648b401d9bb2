using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitFloor.Forms.FloorCopies
{
    /// <summary>
    /// 选择复制构件: the model elements between the two levels (as FloorFrom finds them), listed
    /// by category; the elements of the checked categories are copied. All start checked.
    /// </summary>
    public class SelectElements : BaseForm
    {
        private CheckedListBox chkCategories;
        private Button btnOK;
        private Button btnCancel;
        private readonly List<IGrouping<string, Element>> groups;

        public SelectElements(ExternalDataWrapper wrapper, FloorPlanLevelInfos levelInfos, Level preLevel, Level nextLevel, ViewDisciplineT viewDisciplineT)
        {
            InitializeComponent();
            this.Elements = preLevel == null || nextLevel == null
                ? new List<Element>()
                : wrapper.Doc.GetAvailablyElements(preLevel, nextLevel, 10, -10, viewDisciplineT);
            this.groups = this.Elements.GroupBy(e => e.Category == null ? string.Empty : e.Category.Name).ToList();
            foreach (IGrouping<string, Element> group in this.groups)
            {
                this.chkCategories.Items.Add(string.Format("{0}({1})", group.Key, group.Count()), true);
            }
        }

        /// <summary>The elements that may be copied.</summary>
        public List<Element> Elements { get; private set; }

        /// <summary>The elements of the checked categories.</summary>
        public List<Element> SelectedElements
        {
            get { return this.chkCategories.CheckedIndices.Cast<int>().SelectMany(i => this.groups[i]).ToList(); }
        }

        private void InitializeComponent()
        {
            this.chkCategories = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.chkCategories.CheckOnClick = true;
            this.chkCategories.Location = new Point(12, 12);
            this.chkCategories.Name = "chkCategories";
            this.chkCategories.Size = new Size(220, 228);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(76, 248);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(157, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(244, 283);
            this.Controls.Add(this.chkCategories);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectElements";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择复制构件";
            this.ResumeLayout(false);
        }
    }
}
