using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitSlab.FloorModify;

namespace ZENTANOR.RevitSlab.Floors
{
    /// <summary>
    /// 板重叠检查：逐处列出重叠的板，勾选保留的板；确定时删除未勾选的板。
    /// </summary>
    public class FloorOverlapCheckForm : ModelessForm
    {
        private FloorOverlapOper oper;
        /// <summary>
        /// 各处未勾选（要删除）的板，按 Id
        /// </summary>
        private HashSet<int> deleteIds = new HashSet<int>();
        private int number;
        private Label labCount;
        private CheckedListBox clbFloors;
        private Button btnPre;
        private Button btnNext;
        private Button btnOK;
        private Button btnCancel;

        public FloorOverlapCheckForm(FloorOverlapOper oper)
        {
            this.oper = oper;
            this.InitializeComponent();
            base.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BindData();
        }

        private void BindData()
        {
            List<Element> list = this.oper.elementList[this.number];
            this.labCount.Text = "第 " + (this.number + 1) + " 处，共 " + this.oper.elementList.Count + " 处重叠";
            this.clbFloors.Items.Clear();
            foreach (Element element in list)
            {
                this.clbFloors.Items.Add(element.Name + " (" + element.Id.IntegerValue + ")", !this.deleteIds.Contains(element.Id.IntegerValue));
            }
            this.btnPre.Enabled = this.number > 0;
            this.btnNext.Enabled = this.number < this.oper.elementList.Count - 1;
        }

        private void clbFloors_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int id = this.oper.elementList[this.number][e.Index].Id.IntegerValue;
            if (e.NewValue == CheckState.Checked)
            {
                this.deleteIds.Remove(id);
            }
            else
            {
                this.deleteIds.Add(id);
            }
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            this.number--;
            this.BindData();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.number++;
            this.BindData();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Transaction transaction = new Transaction(base.wrapper.Doc, "DeleteElement");
            transaction.Start();
            try
            {
                this.oper.elementList.SelectMany(p => p).Where(p => this.deleteIds.Contains(p.Id.IntegerValue))
                    .GroupBy(p => p.Id.IntegerValue).ToList().ForEach(p => base.wrapper.Doc.DeleteVer(p.First()));
                transaction.Commit();
            }
            catch
            {
                transaction.RollBack();
            }
            base.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.labCount = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 12), Name = "labCount" };
            this.clbFloors = new CheckedListBox { CheckOnClick = true, Location = new System.Drawing.Point(12, 36), Name = "clbFloors", Size = new System.Drawing.Size(260, 130) };
            this.btnPre = new Button { Location = new System.Drawing.Point(12, 176), Name = "btnPre", Size = new System.Drawing.Size(60, 23), Text = "上一处" };
            this.btnNext = new Button { Location = new System.Drawing.Point(78, 176), Name = "btnNext", Size = new System.Drawing.Size(60, 23), Text = "下一处" };
            this.btnOK = new Button { Location = new System.Drawing.Point(146, 176), Name = "btnOK", Size = new System.Drawing.Size(60, 23), Text = "确定" };
            this.btnCancel = new Button { Location = new System.Drawing.Point(212, 176), Name = "btnCancel", Size = new System.Drawing.Size(60, 23), Text = "取消" };
            this.clbFloors.ItemCheck += this.clbFloors_ItemCheck;
            this.btnPre.Click += this.btnPre_Click;
            this.btnNext.Click += this.btnNext_Click;
            this.btnOK.Click += this.btnOK_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.SuspendLayout();
            this.Controls.AddRange(new Control[] { this.labCount, this.clbFloors, this.btnPre, this.btnNext, this.btnOK, this.btnCancel });
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 211);
            this.Name = "FloorOverlapCheckForm";
            this.Text = "板重叠检查（勾选保留的板）";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
