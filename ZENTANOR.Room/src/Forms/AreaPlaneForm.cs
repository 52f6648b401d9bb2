using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.Room.Forms
{
    /// <summary>
    /// 创建面积平面：为所选面积方案在勾选的各标高上创建面积平面
    /// </summary>
    public class AreaPlaneForm : ModelessForm
    {
        public AreaPlaneForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (AreaScheme scheme in wrapper.Doc.FilterElements<AreaScheme>(null))
            {
                cmbScheme.Items.Add(scheme.CreateKeyValueItem());
            }
            if (cmbScheme.Items.Count > 0)
            {
                cmbScheme.SelectedIndex = 0;
            }
            foreach (Level level in wrapper.Doc.GetLevels())
            {
                chkLevels.Items.Add(level.CreateKeyValueItem());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            AreaScheme scheme = cmbScheme.GetTagItemT<AreaScheme>();
            if (scheme == null || chkLevels.CheckedItems.Count == 0)
            {
                MessageShow.Show("请选择面积方案和标高！");
                return;
            }
            Transaction trans = new Transaction(wrapper.Doc, "CreateAreaPlan");
            trans.Start();
            try
            {
                foreach (ZENTANOR.DotNetDll.KeyValueEntity item in chkLevels.CheckedItems)
                {
                    ViewPlan.CreateAreaPlan(wrapper.Doc, scheme.Id, ((Level)item.Tag).Id);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.RollBack();
                MessageShow.Show(ex);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region 界面
        private ComboBox cmbScheme;
        private CheckedListBox chkLevels;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "面积方案", Location = new System.Drawing.Point(12, 15), AutoSize = true });
            this.cmbScheme = new ComboBox { Name = "cmbScheme", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(72, 12), Size = new System.Drawing.Size(160, 20) };
            this.Controls.Add(new Label { Text = "标高", Location = new System.Drawing.Point(12, 42), AutoSize = true });
            this.chkLevels = new CheckedListBox { Name = "chkLevels", CheckOnClick = true, Location = new System.Drawing.Point(72, 40), Size = new System.Drawing.Size(160, 148) };
            this.btnOK = new Button { Name = "btnOK", Text = "确定", Location = new System.Drawing.Point(76, 196), Size = new System.Drawing.Size(75, 23) };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new System.Drawing.Point(157, 196), Size = new System.Drawing.Size(75, 23) };
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.cmbScheme);
            this.Controls.Add(this.chkLevels);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 231);
            this.Name = "AreaPlaneForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "创建面积平面";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
