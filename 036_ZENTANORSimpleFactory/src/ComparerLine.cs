using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.SimpleFactory
{
    public class ComparerLine : IComparer<Line>
    {
        public int Compare(Line x, Line y)
        {
            var flag = 0;

            // Only x's own start and end X are compared here; when they match, the lines are
            // ordered by start-point Y alone.
            if (x.StartPoint().X == x.EndPoint().X)
            {
                if (x.StartPoint().Y > y.StartPoint().Y) flag = 1;
                else if (x.StartPoint().Y < y.StartPoint().Y) flag = -1;
            }
            else if (x.StartPoint().X > y.StartPoint().X) flag = 1;
            else if (x.StartPoint().X < y.StartPoint().X) flag = -1;

            // Returns 0 when the compared start coordinates are equal; end points decide nothing
            // else.
            return flag;
        }
    }
}
