/*
 * Holds a node's integer id, its Revit XYZ point and the id of its level.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitBaseDll.BIMData
{
    public class DcpNode
    {
        public int Id { get; set; }

        public XYZ Point { get; set; }

        public int LevelId { get; set; }   
    }
}
