using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.Extends;

namespace ZENTANOR.RacWall.Walls
{
    /// <summary>
    /// Members take values 0 to 7 in declaration order, so Custom is 7.
    /// </summary>
    public enum MaterialType
    {
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        Custom
    }
    public struct LayerInfo
    {
        public string Function;

        public string Material;

        public double Thick;
    }
}
