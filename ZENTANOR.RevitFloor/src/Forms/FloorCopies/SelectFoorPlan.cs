using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitFloor.Forms.FloorCopies
{
    /// <summary>
    /// 选择目标楼层平面: the floor plans of the level list other than the active one, to check
    /// those the elements are copied to.
    /// </summary>
    public class SelectFoorPlan : BaseForm
    {
        private CheckedListBox chkPlans;
        private Button btnOK;
        private Button btnCancel;
        private readonly List<ViewPlan> plans;

        public SelectFoorPlan(FloorPlanLevelInfos levelInfos, ViewPlan activeView)
        {
            InitializeComponent();
            this.plans = levelInfos.FloorPlans.Where(p => p != null && p.Id != activeView.Id).ToList();
            foreach (ViewPlan plan in this.plans)
            {
                this.chkPlans.Items.Add(plan.Name);
            }
        }

        /// <summary>The checked floor plans, in the order of the list.</summary>
        public ViewPlan[] SelectFloorPlans
        {
            get { return this.chkPlans.CheckedIndices.Cast<int>().Select(i => this.plans[i]).ToArray(); }
        }

        private void InitializeComponent()
        {
            this.chkPlans = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.chkPlans.CheckOnClick = true;
            this.chkPlans.Location = new Point(12, 12);
            this.chkPlans.Name = "chkPlans";
            this.chkPlans.Size = new Size(220, 228);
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
            this.Controls.Add(this.chkPlans);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectFoorPlan";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择目标楼层";
            this.ResumeLayout(false);
        }
    }
}
