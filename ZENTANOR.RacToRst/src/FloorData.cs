/*
 * Floor data record tagged DataType.Floor, holding a width, one boundary CurveArray and a list of
 * CurveArrays for openings.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class FloorData:BaseInputData
    {
        public FloorData()
        {
            Type = DataType.Floor;
        }

        public double Width { get; set; }
        public CurveArray FloorCurves { get; set; }
        public List<CurveArray> OpeningCurves { get; set; }
    }
}
