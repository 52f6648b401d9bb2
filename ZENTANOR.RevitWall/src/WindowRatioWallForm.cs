/*
 * Computes window-to-wall ratios for the exterior walls of the active Revit document, split into
 * east, south, west and north sectors, and shows them in four read-only text boxes. Each direction
 * method passes every wall to SearchAndCompute with its compass vector, two angular offsets read
 * from the combo boxes through GetOffset, and its own boundary test. The two offsets set how far
 * the sector reaches counterclockwise and clockwise from that vector, so neighbouring sectors
 * share boundaries. The defaults of north 60/60, east 30/60, south 30/30 and west 60/30 add up to
 * exactly 360 degrees.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.RevitWall
{
    public partial class WindowRatioWallForm : DotNetDll.WinForms.BaseForm
    {
        private ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper m_Wrapper;

        /// <summary>
        /// Keyed by the same strings GetOffset receives, so a key typed differently there falls
        /// into its catch and yields a zero offset.
        /// </summary>
        private Dictionary<string, ComboBox> m_cbos = new Dictionary<string, ComboBox>();


        public WindowRatioWallForm(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper)
        {
            InitializeComponent();
            m_Wrapper = wrapper;

            m_cbos.Add("EastOffsetNorth", cboEastOffsetNorth);
            m_cbos.Add("EastOffsetSouth", cboEastOffsetSouth);
            m_cbos.Add("SouthOffsetEast", cboSouthOffsetEast);
            m_cbos.Add("SouthOffsetWest", cboSouthOffsetWest);
            m_cbos.Add("WestOffsetSouth", cboWestOffsetSouth);
            m_cbos.Add("WestOffsetNorth", cboWestOffsetNorth);
            m_cbos.Add("NorthOffsetWest", cboNorthOffsetWest);
            m_cbos.Add("NorthOffsetEast", cboNorthOffsetEast);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.LoadFormData();

            this.StartPosition = FormStartPosition.Manual;
            // Places the dialog in the top-right corner of the primary screen's working area, 5
            // pixels in from the right and top edges.
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - this.Size.Width - 5, 5);

            // Runs the calculation once on open with null arguments, which the handler never
            // reads.
            btnCompute_Click(null, null);
        }

        private void WindowRatioWallForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //保存窗体数据
            SaveFormData();
        }
        

        /// <summary>
        /// 重新计算窗墙比
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            using (var transaction = new Transaction(m_Wrapper.Doc, "ComputeWindowRatioWall"))
            {
                transaction.Start();
                try
                {
                    FilteredElementCollector collector = new FilteredElementCollector(m_Wrapper.Doc);
                    var walls = collector.OfClass(typeof(Wall)).WhereElementIsNotElementType().ToList<Wall>();
                    // Keeps only walls whose type has the Exterior function, so interior walls
                    // never enter any ratio.
                    walls.RemoveAll(p => p.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) != (int)WallFunction.Exterior);

                    tbEast.Text = EastRatio(walls, GetOffset("EastOffsetNorth"), GetOffset("EastOffsetSouth")).ToString();
                    this.AddZeroText(tbEast);

                    tbSouth.Text = SouthRatio(walls, GetOffset("SouthOffsetEast"), GetOffset("SouthOffsetWest")).ToString();
                    this.AddZeroText(tbSouth);

                    tbWest.Text = WestRatio(walls, GetOffset("WestOffsetSouth"), GetOffset("WestOffsetNorth")).ToString();
                    this.AddZeroText(tbWest);

                    tbNorth.Text = NorthRatio(walls, GetOffset("NorthOffsetWest"), GetOffset("NorthOffsetEast")).ToString();
                    this.AddZeroText(tbNorth);
                }
                catch (Exception ex)
                {
                    MessageShow.Show(ex);
                }
            }
        }

        /// <summary>
        /// Pads short results to two decimals: "0" becomes "0.00" and "0.5" becomes "0.50". Strings
        /// of four or more characters, such as "0.25" or "0.3333", stay as they are.
        /// </summary>
        private void AddZeroText(TextBox tb)
        {
            if (tb.Text.Length == 1)
                tb.Text += ".00";
            else if (tb.Text.Length < 4)
                tb.Text += "0";
        }

        private double EastRatio(List<Wall> walls, double eastOffsetNorth, double eastOffsetSouth)
        {
            WindowRationWall result = new WindowRationWall(0, 0);
            // The upper bound is inclusive and the lower bound is strict. A north-east wall at
            // exactly +45 degrees is therefore counted here and not under north.
            Func<double, double, double, bool> IsInside = (right, angle, left) => right < angle && angle <= left;

            walls.ForEach(p => { SearchAndCompute(p, XYZ.BasisX, eastOffsetNorth, eastOffsetSouth, IsInside, ref result); });

            return result.Ratio;
        }

        /// <summary>
        /// 南窗墙比
        /// </summary>
        private double SouthRatio(List<Wall> walls, double southOffsetEast, double southOffsetWest)
        {
            WindowRationWall result = new WindowRationWall(0, 0);
            Func<double, double, double, bool> IsInside = (right, angle, left) => (right <= angle && angle <= left);

            walls.ForEach(p => { SearchAndCompute(p, -XYZ.BasisY, southOffsetEast, southOffsetWest, IsInside, ref result); });

            return result.Ratio;
        }

        /// <summary>
        /// 西窗墙比
        /// </summary>
        private double WestRatio(List<Wall> walls, double westOffsetSouth, double westOffsetNorth)
        {
            WindowRationWall result = new WindowRationWall(0, 0);
            Func<double, double, double, bool> IsInside = (right, angle, left) => (right <= angle && angle < left);

            walls.ForEach(p => { SearchAndCompute(p, -XYZ.BasisX, westOffsetSouth, westOffsetNorth, IsInside, ref result); });

            return result.Ratio;
        }

        /// <summary>
        /// 北窗墙比
        /// </summary>
        private double NorthRatio(List<Wall> walls, double northOffsetWest, double northOffsetEast)
        {
            WindowRationWall result = new WindowRationWall(0, 0);
            Func<double, double, double, bool> IsInside = (right, angle, left) => right < angle && angle < left;

            walls.ForEach(p => { SearchAndCompute(p, XYZ.BasisY, northOffsetWest, northOffsetEast, IsInside, ref result); });

            return result.Ratio;
        }


        private void SearchAndCompute(Wall wall, XYZ direction, double left, double right, Func<double, double, double, bool> IsInside,
            ref WindowRationWall result)
        {
            // Gives the counterclockwise angle about Z from the sector direction to the wall's
            // facing direction. An exact match is taken as 0.
            double angle = direction.IsAlmostEqualTo(wall.Orientation)
                ? 0
                : direction.AngleOnPlaneTo(wall.Orientation, XYZ.BasisZ);
            // Shifts angles above π into the negative range, so clockwise turns read as negative.
            // For example, 7π/4 becomes -π/4.
            if (angle > Math.PI)
                angle -= 2 * Math.PI;

            // The right offset is negated because it bounds the clockwise side. For the north
            // sector with 60-degree offsets, angles from -π/3 up to π/3 qualify, with both ends
            // excluded.
            if (IsInside(-right, angle, left))
            {
                double wallArea = wall.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED);
                result.WallArea += wallArea;

                // A curtain wall counts its whole area as glazing, so it adds the same amount to
                // both totals.
                if (wall.WallType.Kind == WallKind.Curtain)
                {
                    result.WindowArea += wallArea;
                }
                else
                {
                    // Each window's area is added to the wall total as well as the window total,
                    // so the denominator holds the wall area plus its windows.
                    var subElements = wall.GetSubElement(BuiltInCategory.OST_Windows);
                    foreach (var item in subElements)
                    {
                        double area = item.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED);
                        result.WallArea += area;
                        result.WindowArea += area;
                    }
                }
            }
        }

        private double GetOffset(string cboName)
        {
            double offset = 0;
            try
            {
                // Converts the combo text from degrees to radians; 60 gives about 1.047. Any
                // failure, from the key lookup or from the conversion, leaves the offset at 0.
                offset = m_cbos[cboName].Text.ToDouble() * Math.PI / 180;
            }
            catch (Exception)
            {
                offset = 0;
            }
            return offset;
        }
    }
}
