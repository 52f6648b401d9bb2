/*
 * Stores a level's integer id, floor number, name, height and elevation, all as plain values.
 */
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.BIMData
{
    public class DcpLevel
    {
        public int Id { get; set; }

        public int FloorNo { get; set; }

        public string Name { get; set; }

        public double Height { get; set; }

        public double Elevation { get; set; }   
    }
}
