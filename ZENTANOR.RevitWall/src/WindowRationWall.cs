/*
 * Holds a window area and a wall area and derives their window-to-wall ratio.
 */
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 窗墙比
    /// </summary>
    public class WindowRationWall
    {
        public WindowRationWall(double wallArea = 0, double windowArea = 0)
        {
            this.WindowArea = windowArea;
            this.WallArea = wallArea;
        }
        /// <summary>
        /// 窗墙比
        /// </summary>
        public double Ratio
        {
            get
            {
                double d = 0;
                // Wall areas at or below 0.0001 give 0 instead of dividing by a near-zero value.
                // Otherwise the ratio is taken as a percentage, passed through Round and scaled
                // back, so the rounding acts on the percent value.
                if (this.WallArea > 0.0001)
                {
                    d = 100 * this.WindowArea / WallArea;
                    d = d.Round();
                    d *= 0.01;
                }
                return d;
            }
        }
        /// <summary>
        /// 窗户总面积
        /// </summary>
        public double WindowArea { get; set; }
        /// <summary>
        /// 外墙面积
        /// </summary>
        public double WallArea { get; set; }


    }
}
