using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.SimpleFactory
{
    public class ComparerLine : IComparer<Line>
    {
        public int Compare(Line x, Line y)
        {
            var order = 0;

            // Vertical lines (start X equals end X) are ordered after the others; two vertical
            // lines are ordered by start-point Y alone.
            var xVertical = x.StartPoint().X == x.EndPoint().X;
            var yVertical = y.StartPoint().X == y.EndPoint().X;
            if (xVertical != yVertical) order = xVertical ? 1 : -1;
            else if (xVertical)
            {
                if (x.StartPoint().Y > y.StartPoint().Y) order = 1;
                else if (x.StartPoint().Y < y.StartPoint().Y) order = -1;
            }
            else if (x.StartPoint().X > y.StartPoint().X) order = 1;
            else if (x.StartPoint().X < y.StartPoint().X) order = -1;

            // Returns 0 when the compared start coordinates are equal; end points decide nothing
            // else.
            return order;
        }
    }
}
