/*
 * Orders vectors by z, then y, then x, treating components within ZentanorGeoUtil's 1e-5 tolerance
 * as equal, so sorting groups points layer by layer along z.
 */
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Geometry
{
    public class VectorComparer : IComparer<ZentanorVector>
    {
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an
        /// IComparer&lt;ZentanorVector&gt; reference such as the one List.Sort takes; for example
        /// (5,1,0) sorts before (0,2,0) because z ties and y decides.
        /// </summary>
        int IComparer<ZentanorVector>.Compare(ZentanorVector first, ZentanorVector second)
        {
            if (ZentanorGeoUtil.IsEqual(first.z, second.z))
            {
                if (ZentanorGeoUtil.IsEqual(first.y, second.y))
                {
                    if (ZentanorGeoUtil.IsEqual(first.x, second.x))
                    {
                        return 0;
                    }
                    else if (first.x > second.x)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (first.y > second.y)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (first.z > second.z)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
