/*
 * Holds a wall's endpoints, midpoint, bulge, height, width and opening outlines, plus an integer
 * RacID, tagged Wall.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class WallRacData : BaseRacData
    {
        public WallRacData()
        {
            Type = RacDataType.Wall;
        }

        public int RacID { get; set; }
        public XYZ Start { get; set; }
        public XYZ End { get; set; }
        public XYZ Middle { get; set; }
        public double Bulge { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        /// <summary>
        /// Each inner list holds one opening's points; the outer list is null until assigned.
        /// </summary>
        public List<List<XYZ>> OpeningPoints { get; set; }
    }
}
