/*
 * Holds one compound-structure layer's function name, material name and thickness as plain public
 * fields.
 */
using Autodesk.Revit.DB;

using static ZENTANOR.RevitBaseDll.Extends.CompoundStructureExtend;

namespace ZENTANOR.RevitWall
{
    public struct LayerInfo
    {
        public string Function;
        public string Material;
        public double Thick;
    }

}
