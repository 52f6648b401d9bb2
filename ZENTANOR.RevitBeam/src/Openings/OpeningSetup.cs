using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.Openings
{
    /// <summary>
    /// 墙洞口：在点取的墙上，以点取处为中心开矩形洞口（宽、高与洞底距墙底的高度按毫米输入），
    /// 过梁可随后布置在洞口上。对话框打开后即反复点取开洞，直到取消。
    /// </summary>
    public class OpeningSetup : ModelessForm
    {
        private Label lblWidth;
        private NumericTextBox txtWidth;
        private Label lblHeight;
        private NumericTextBox txtHeight;
        private Label lblSill;
        private NumericTextBox txtSill;

        public OpeningSetup()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 洞口宽度（毫米）
        /// </summary>
        public double OpeningWidth { get { return txtWidth.Text.ToDouble(); } }

        /// <summary>
        /// 洞口高度（毫米）
        /// </summary>
        public double OpeningHeight { get { return txtHeight.Text.ToDouble(); } }

        /// <summary>
        /// 洞底距墙底的高度（毫米）
        /// </summary>
        public double SillHeight { get { return txtSill.Text.ToDouble(); } }

        protected override void InitializeData()
        {
            base.InitializeData();
            LoadFormData();
            ExecuteCommand(Create);
        }

        /// <summary>
        /// 点取墙上一点，开一个洞口
        /// </summary>
        public Result Create()
        {
            Reference reference = wrapper.UIApp.PickPointReference("请点取开洞口的墙<结束>:", SelectionFilters.Wall);
            if (reference == null)
            {
                return Result.Cancelled;
            }
            Wall wall = wrapper.Doc.GetElement(reference) as Wall;
            Curve curve = wall.Location.GetCurve();
            // The opening is centred on the foot of the picked point on the wall line, and its
            // bottom is measured from the wall's base (level plus base offset).
            XYZ center = curve.VerticalPoint(reference.GlobalPoint);
            XYZ half = curve.GetEndPoint(1).Subtract(curve.GetEndPoint(0)).Normalize() * (OpeningWidth / 2).ConvertToAPI();
            double bottom = wall.GetLevel().Elevation + wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET) + SillHeight.ConvertToAPI();
            XYZ start = (center - half).NewZ(bottom);
            XYZ end = (center + half).NewZ(bottom + OpeningHeight.ConvertToAPI());
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateOpening");
            trans.Start();
            try
            {
                wrapper.DocCreater.NewOpening(wall, start, end);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.RollBack();
                MessageShow.Show(ex);
            }
            return Result.Succeeded;
        }

        private NumericTextBox AddRow(string name, string text, string value, ref Label label, int top)
        {
            label = new Label { AutoSize = true, Location = new System.Drawing.Point(12, top + 3), Name = "lbl" + name, Text = text };
            NumericTextBox box = new NumericTextBox { Location = new System.Drawing.Point(100, top), Name = "txt" + name, Size = new Size(100, 21), Text = value };
            this.Controls.Add(label);
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtWidth = AddRow("Width", "洞口宽度(mm)", "1000", ref lblWidth, 12);
            this.txtHeight = AddRow("Height", "洞口高度(mm)", "1500", ref lblHeight, 40);
            this.txtSill = AddRow("Sill", "洞底高度(mm)", "900", ref lblSill, 68);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(212, 100);
            this.Name = "OpeningSetup";
            this.Text = "墙洞口";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
