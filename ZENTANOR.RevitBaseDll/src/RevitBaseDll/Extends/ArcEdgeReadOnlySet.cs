/*
 * Wraps a list of ArcEdge as a read-only collection and adds lookups where edges whose Index
 * differs only in sign count as the same edge. ContainsUnsigned and FindUnsigned both rest on
 * IndexOfUnsigned, which gives the first match in list order or -1.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections.ObjectModel;

    using Autodesk.Revit.DB;

    using ZENTANOR.RevitBaseDll.Extends;

    public class ArcEdgeReadOnlySet : ReadOnlyCollection<ArcEdge>
    {
        public ArcEdgeReadOnlySet(IList<ArcEdge> list)
            : base(list)
        {
        }



        public bool ContainsUnsigned(ArcEdge arcEdge)
        {
            return this.IndexOfUnsigned(arcEdge) > -1;
        }

        public ArcEdge FindUnsigned(ArcEdge arcEdge)
        {
            int index = this.IndexOfUnsigned(arcEdge);
            if (index > -1)
            {
                // Only the first match is returned, so later duplicates are never reached.
                return base[index];
            }
            // Callers get null rather than an exception when nothing matches.
            return null;
        }

        /// <summary>
        /// Matches by the absolute Index so opposite signs count as the same edge. When either
        /// Index is 0, matching falls back to EqualsUnsigned.
        /// </summary>
        public int IndexOfUnsigned(ArcEdge arcEdge)
        {
            // Example: an Index of -3 or 3 gives 3 here, so a stored edge with Index 3 matches
            // without EqualsUnsigned being called.
            int absIndex = Math.Abs(arcEdge.Index);
            for (int i = 0; i < this.Count; i++)
            {
                ArcEdge edge = base[i];
                if (absIndex == 0 || edge.Index == 0)
                {
                    if (edge.EqualsUnsigned(arcEdge))
                    {
                        return i;
                    }
                }
                else if (Math.Abs(edge.Index) == absIndex)
                {
                    return i;
                }
            }
            return -1;
        }
    }


}
