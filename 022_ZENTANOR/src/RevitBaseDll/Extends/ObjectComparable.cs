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
        /// Only calls Min on an empty list and returns nothing; it does not read any data.
        /// </summary>
        public static void Test()
        {
            List<ObjectComparable> ts = new List<ObjectComparable>();
            ts.Min();
        }
    }
}
