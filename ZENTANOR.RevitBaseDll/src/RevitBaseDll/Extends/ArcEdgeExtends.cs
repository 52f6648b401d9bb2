/*
 * Searches arc-edge arrays while ignoring the sign of each edge's Index, so indices 3 and -3 count
 * as the same edge.
 */
using System;
using System.Linq;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ArcEdgeExtends
    {
        public static bool ContainsUnsigned(this ArcEdge[] arcEdges, ArcEdge target)
        {
            return arcEdges.FindIndexUnsigned(target) > -1;
        }
        public static int FindIndexUnsigned(this ArcEdge[] arcEdges, ArcEdge target)
        {
            int intTargetIndex = Math.Abs(target.Index);
            // If either Index is 0, EqualsUnsigned decides the match. Otherwise a target Index of
            // -3 matches an element with Index 3. The result is -1 when nothing matches.
            int a = Array.FindIndex<ArcEdge>(arcEdges, delegate(ArcEdge temp)
            {
                if (target.Index == 0 || temp.Index == 0)
                    return target.EqualsUnsigned(temp);
                else if (Math.Abs(temp.Index) == intTargetIndex)
                    return true;
                else
                    return false;
            });
            return a;
        }
    }
}
