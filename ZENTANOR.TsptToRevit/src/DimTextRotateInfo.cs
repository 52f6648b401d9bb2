/*
 * Holds the layout a leader label needs: which side its text sits on, the tag family file suffix,
 * the tag point, and two leader lengths.
 */
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptToRevit
{
    public class DimTextRotateInfo
    {
        public RelationOptions DimRelation { get; set; }
        public string RfaRotateAngle { get; set; }

        public XYZ DimInsertLoc { get; set; }

        public double TextHighLen { get; set; }

        public double TextLeadLen { get; set; }

        public DimTextRotateInfo()
        { }
    }
}
