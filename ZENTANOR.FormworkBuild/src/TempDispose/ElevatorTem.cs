using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.FormworkBuild.TempDispose
{
    /// <summary>
    /// 电梯井模板：框选井道内边（两对角点），井道四边依次按直墙模板布置，背楞朝向井道内侧
    /// </summary>
    public class ElevatorTem : ModelessForm
    {
        public ElevatorTem()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label lblTip = new Label { Text = "确定后框选电梯井道内边的两个对角点，井道四边依次布置模板。", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(300, 36) };
            Button btnConfirm = new Button { Name = "btnConfirm", Text = "确定", Location = new System.Drawing.Point(156, 56) };
            Button btnCancle = new Button { Name = "btnCancle", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(237, 56) };
            btnConfirm.Click += btnConfirm_Click;
            this.Controls.Add(lblTip);
            this.Controls.Add(btnConfirm);
            this.Controls.Add(btnCancle);
            this.CancelButton = btnCancle;
            this.ClientSize = new System.Drawing.Size(324, 90);
            this.Name = "ElevatorTem";
            this.Text = "电梯井模板";
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.Hide();
            PickedBox box = wrapper.UIApp.PickBox("请框选电梯井道内边：");
            if (box != null)
            {
                double z = box.Min.Z;
                XYZ[] corners =
                {
                    new XYZ(box.Min.X, box.Min.Y, z), new XYZ(box.Max.X, box.Min.Y, z),
                    new XYZ(box.Max.X, box.Max.Y, z), new XYZ(box.Min.X, box.Max.Y, z)
                };
                XYZ center = (corners[0] + corners[2]) / 2;
                for (int i = 0; i < corners.Length; i++)
                {
                    Line side = Line.CreateBound(corners[i], corners[(i + 1) % corners.Length]);
                    // 背楞朝向井道中心
                    XYZ dir = (center - side.VerticalPoint(center)).Normalize();
                    double length = Math.Round(side.Length.ConvertFromAPI(), 1);
                    TemDispose form = new TemDispose(length, false, side, dir);
                    form.ShowDialog();
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
