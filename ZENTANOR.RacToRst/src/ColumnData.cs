/*
 * Plain data record for one column: the constructor tags it as DataType.Column, and properties
 * carry placement point, angle, height, section kind and section parameters.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RacToRst
{
    public class ColumnData : BaseInputData
    {
        public ColumnData()
        {
            Type = DataType.Column;
        }

        public XYZ LocationPoint { get; set; }
        public double Angle { get; set; }
        public double Height { get; set; }
        public SectionEnum Section { get; set; }
        public List<double> Parameters { get; set; }
    }
}
