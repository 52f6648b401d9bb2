/*
 * Provides two equality comparers for ArcEdge for use in hashed collections and LINQ.
 * ArcEdgeComparer uses the edge's own Equals and GetHashCode, while ArcEdgeComparerUnsigned uses
 * EqualsUnsigned and GetHashCodeUnsigned. Neither handles null: a null x or obj throws.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using System;
    using System.Collections.Generic;

    public class ArcEdgeComparer : IEqualityComparer<ArcEdge>
    {
        #region IEqualityComparer<Edge> 成员

        public bool Equals(ArcEdge x, ArcEdge y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(ArcEdge obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
    public class ArcEdgeComparerUnsigned : IEqualityComparer<ArcEdge>
    {
        #region IEqualityComparer<Edge> 成员

        public bool Equals(ArcEdge x, ArcEdge y)
        {
            return x.EqualsUnsigned(y);
        }

        public int GetHashCode(ArcEdge obj)
        {
            return obj.GetHashCodeUnsigned();
        }

        #endregion
    }
}
