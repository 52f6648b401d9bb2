/*
 * Wall data record tagged DataType.Wall, holding endpoints, bulge, height, width and a list of
 * WallOpening entries.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class WallData : BaseInputData
    {
        public WallData()
        {
            Type = DataType.Wall;
        }
        public XYZ  Start { get;  set; }
        public XYZ End { get; set; }
        public double Bulge { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        /// <summary>
        /// The constructor creates no list, so this stays null until a caller assigns it.
        /// </summary>
        public List<WallOpening> OpeningPoints { get; set; }

    }
}
