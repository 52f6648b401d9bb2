/*
 * A list of ArcEdge with lookups that ignore edge sign. IndexOfUnsigned is the single search
 * behind ContainsUnsigned and FindUnsigned, and two properties expose array and read-only views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ArcEdgeSet : List<ArcEdge>
    {
        public bool ContainsUnsigned(ArcEdge arcEdge)
        {
            int index = IndexOfUnsigned(arcEdge);
            return index > -1;
        }

        public ArcEdge FindUnsigned(ArcEdge arcEdge)
        {
            int index = IndexOfUnsigned(arcEdge);
            if (index > -1)
            {
                return this[index];
            }
            return null;
        }

        public int IndexOfUnsigned(ArcEdge arcEdge)
        {
            // When both indices are nonzero, edges match by the absolute value of Index, e.g. -3
            // matches 3; if either is zero, EqualsUnsigned decides. The first match wins and a
            // miss returns -1.
            int index = System.Math.Abs(arcEdge.Index);
            for (int i = 0; i < Count; i++)
            {
                ArcEdge item = this[i];
                if (index == 0 || item.Index == 0)
                {
                    if (item.EqualsUnsigned(arcEdge))
                    {
                        return i;
                    }
                }
                else
                {
                    if (System.Math.Abs(item.Index) == index)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        #region
        public ArcEdge[] ArcEdges
        {
            get
            {
                // Builds a new array on every read.
                return this.ToArray();
            }
        }

        public ArcEdgeReadOnlySet ReadOnlyList
        {
            get
            {
                return new ArcEdgeReadOnlySet(this);
            }
        }
        #endregion
    }
}
