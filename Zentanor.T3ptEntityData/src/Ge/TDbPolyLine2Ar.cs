/*
 * Describes an area by one outer polygon, lists of inner and mesh polygons, and a hole flag. Init,
 * run by the constructor, replaces all three with new empty objects; bHole is not reset there.
 */
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Ge
{
    public class TDbPolyLine2Ar
    {
        public TDbPolyLine2Ar()
        {
            Init();
        }

        public void Init()
        {
            OuterPolygon = new TDbPolyLine2();
            aInnerPolygon = new List<TDbPolyLine2>();
            aMeshPolygon = new List<TDbPolyLine2>();
        }

        public TDbPolyLine2 OuterPolygon { get; set; }
        public List<TDbPolyLine2> aInnerPolygon { get; set; }
        public bool bHole { get; set; }
        public List<TDbPolyLine2> aMeshPolygon { get; set; }
    }
}
