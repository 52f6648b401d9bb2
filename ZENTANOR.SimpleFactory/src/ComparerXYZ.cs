/*
 * Orders points by X, then by Y when X values are exactly equal; Z is ignored, so points differing
 * only in Z compare as equal.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.SimpleFactory
{
    public class ComparerXYZ : IComparer<XYZ>
    {
        public int Compare(XYZ x, XYZ y)
        {
            var order = 0;

            // Exact equality on doubles: X values differing by any tiny amount decide the order by
            // X, with Y never consulted.
            if (x.X == y.X)
            {
                if (x.Y > y.Y) order = 1;
                else if (x.Y < y.Y) order = -1;
            }
            else if (x.X > y.X) order = 1;
            else if (x.X < y.X) order = -1;

            return order;
        }
    }
}
