/*
 * Holds a named grid line's endpoints and bulge, tagged with the Grid type.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class GridRacData : BaseRacData
    {
        public GridRacData()
        {
            Type = RacDataType.Grid;
        }
        
        public string GridName { get; set; }
        public XYZ Start { get; set; }
        public XYZ End { get; set; }
        public double Bulge { get; set; }
    }
}
