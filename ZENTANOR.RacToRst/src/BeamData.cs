/*
 * Plain data record for one beam: the constructor tags it as DataType.Beam, and settable
 * properties carry endpoints, bulge, section kind and section parameters.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RacToRst
{
    public class BeamData : BaseInputData
    {
        public BeamData()
        {
            Type = DataType.Beam;
        }

        public XYZ Start { get; set; }
        public XYZ End { get;  set; }
        public double Bulge { get; set; }
        public SectionEnum Section { get; set; }
        public List<double> Parameters { get; set; }
    }
}
