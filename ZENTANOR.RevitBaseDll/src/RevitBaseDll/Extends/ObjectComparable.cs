/*
 * Wraps a BoundingBoxXYZ so that boxes can be sorted by comparing their minimum corners
 * lexicographically.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public partial class ObjectComparable : IComparable<ObjectComparable>
    {
        public ObjectComparable(BoundingBoxXYZ data)
        {
            Data = data;

        }

        public BoundingBoxXYZ Data { get; private set; }

        /// <summary>
        /// 按包围盒最小点比较：先 X，再 Y，再 Z
        /// </summary>
        public int CompareTo(ObjectComparable other)
        {
            // Compares exact double values with no tolerance. For example, minimums (0,5,0) and
            // (0,3,9) tie on X, and the first is larger because 5 > 3.
            XYZ a = Data.Min, b = other.Data.Min;
            int c = a.X.CompareTo(b.X);
            if (c == 0) c = a.Y.CompareTo(b.Y);
            if (c == 0) c = a.Z.CompareTo(b.Z);
            return c;
        }


        public static void Test()
        {
            List<ObjectComparable> ts = new List<ObjectComparable>();
            ts.Min();
        }
    }
}
