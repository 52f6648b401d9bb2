using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.StreamDesign
{
    /// <summary>
    /// 流水段划分：选定一个流水段，区域内（按梁定位线中点判断）的梁名记入该段
    /// </summary>
    public class Partition : Form
    {
        private readonly List<Curve> area;
        private ListBox lstSegment;

        public Partition(List<string> segments, CurveArray curveArray)
        {
            this.area = curveArray.Cast<Curve>().ToList();
            InitializeComponent(segments);
        }

        private void InitializeComponent(List<string> segments)
        {
            this.lstSegment = new ListBox { Name = "lstSegment", Location = new System.Drawing.Point(12, 32), Size = new System.Drawing.Size(260, 160) };
            this.lstSegment.Items.AddRange(segments.ToArray());
            if (this.lstSegment.Items.Count > 0) this.lstSegment.SelectedIndex = 0;
            Button btnConfirm = new Button { Name = "btnConfirm", Text = "确定", Location = new System.Drawing.Point(116, 200) };
            Button btnCancle = new Button { Name = "btnCancle", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(197, 200) };
            btnConfirm.Click += btnConfirm_Click;
            this.Controls.Add(new Label { Text = "区域归入流水段：", AutoSize = true, Location = new System.Drawing.Point(12, 12) });
            this.Controls.AddRange(new Control[] { lstSegment, btnConfirm, btnCancle });
            this.CancelButton = btnCancle;
            this.ClientSize = new System.Drawing.Size(284, 234);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "流水段划分";
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            string segment = lstSegment.SelectedItem as string;
            if (segment != null)
            {
                Document doc = ExternalDataWrapper.Current.Doc;
                List<string> beams = new List<string>();
                foreach (FamilyInstance beam in doc.GetFamilyInstance(BuiltInCategory.OST_StructuralFraming))
                {
                    LocationCurve location = beam.Location as LocationCurve;
                    if (location != null && location.Curve.Evaluate(0.5, true).PointInPolygon(area))
                    {
                        beams.Add(beam.Name);
                    }
                }
                SchemeDataSave.SData.dic[segment] = beams;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
