/*
 * Treats two RevitAddInItem objects as equal when their AddInId values are equal, so hash-based
 * collections and Distinct can drop duplicates by id. Null equals only null and hashes to 0.
 */
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.RUtility.AddIns
{
    internal class RevitAddInItemComparer : IEqualityComparer<RevitAddInItem>
    {
        public bool Equals(RevitAddInItem x, RevitAddInItem y)
        {
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
            {
                return false;
            }
            return x.AddInId == y.AddInId;
        }

        public int GetHashCode(RevitAddInItem addIn)
        {
            if (object.ReferenceEquals(addIn, null))
            {
                return 0;
            }
            return addIn.AddInId.GetHashCode();
        }
    }
}
