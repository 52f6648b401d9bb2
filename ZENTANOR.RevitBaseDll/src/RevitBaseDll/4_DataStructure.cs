/*
 * Comparers for points and curves: XYZ points can be ordered along one axis, in a corner-to-corner
 * sequence, or by position along a given arc or line, and points, curves, elements and walls can
 * be matched for equality. Orderings hand off to CompareTo extension overloads that take an
 * XYZOptions or XYXSequenceOptions value. The geometric equality comparers return a constant hash,
 * so hashed collections fall back on pairwise tolerance checks, while the element and wall
 * comparers hash by element id.
 */
namespace ZENTANOR.RevitBaseDll
{
    using System;
    using System.Collections.Generic;

    using Autodesk.Revit.DB;

    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.DotNetDll;

    /// <summary>
    /// 排序条件
    /// </summary>
    public class XYZComparerOption : IComparer<XYZ>
    {
        /// <summary>
        /// Set once in the constructor and passed unchanged to CompareTo on every comparison, so
        /// one class covers any XYZOptions value.
        /// </summary>
        private XYZOptions whereToCompare;

        public XYZComparerOption(XYZOptions whereToCompare)
        {
            this.whereToCompare = whereToCompare;
        }

        public int Compare(XYZ pt1, XYZ pt2)
        {
            return pt1.CompareTo(pt2, this.whereToCompare);
        }
    }


    /// <summary>
    /// 按照X由小到大排序
    /// </summary>
    public class XYZComparerX : IComparer<XYZ>
    {
        public int Compare(XYZ pt1, XYZ pt2)
        {
            return pt1.CompareTo(pt2, XYZOptions.X);
        }
    }

    /// <summary>
    /// 按照Y由小到大排序
    /// </summary>
    public class XYZComparerY : IComparer<XYZ>
    {
        public int Compare(XYZ pt1, XYZ pt2)
        {
            return pt1.CompareTo(pt2, XYZOptions.Y);
        }
    }

    /// <summary>
    /// 按照Z由小到大排序
    /// </summary>
    public class XYZComparerZ : IComparer<XYZ>
    {
        public int Compare(XYZ pt1, XYZ pt2)
        {
            return pt1.CompareTo(pt2, XYZOptions.Z);
        }
    }

    /// <summary>
    /// 从左下到右上排序
    /// </summary>
    public class XYZComparer : IComparer<XYZ>
    {
        /// <summary>
        /// Implemented explicitly, so Compare can only be called through an IComparer&lt;XYZ&gt;
        /// reference, as List.Sort does.
        /// </summary>
        int IComparer<XYZ>.Compare(XYZ first, XYZ second)
        {
            return first.CompareTo(second, XYXSequenceOptions.LeftBottomRightTop);
        }
    }
    /// <summary>
    /// 从右下到左上排序
    /// </summary>
    public class XYZComparer2 : IComparer<XYZ>
    {
        int IComparer<XYZ>.Compare(XYZ first, XYZ second)
        {
            return first.CompareTo(second, XYXSequenceOptions.RightBottomLeftTop);
        }
    }



    /// <summary>
    /// 按曲线段，沿曲线方向排序
    /// </summary>
    public class CurveXYZComparer : IComparer<XYZ>
    {
        /// <summary>
        /// Held for the comparer's lifetime; Compare checks its type on every call.
        /// </summary>
        private Curve m_Curve;

        public CurveXYZComparer(Curve curve)
        {
            m_Curve = curve;
        }

        /// <summary>
        /// Points are keyed by their position relative to m_Curve: the GetStartAngle value for arcs
        /// and the FindDistance2 value from the start point for lines, with smaller keys sorting
        /// first.
        /// </summary>
        public int Compare(XYZ x, XYZ y)
        {
            if (m_Curve.IsArc())
            {
                Arc arc = m_Curve.GetArc();
                double angle1 = arc.GetStartAngle(x);
                double angle2 = arc.GetStartAngle(y);
                // Angles within the IsEqual tolerance tie, so coincident points compare as 0.
                if (angle1.IsEqual(angle2))
                {
                    return 0;
                }
                if (angle1 > angle2)
                {
                    return 1;
                }
                return -1;
            }
            if (m_Curve.IsLine())
            {
                Line line = m_Curve.GetLine();
                // For a line, points whose FindDistance2 values are 3 and 7 sort in that order;
                // the key is measured from the line's start, not its end.
                double distance1 = line.StartPoint().FindDistance2(x);
                double distance2 = line.StartPoint().FindDistance2(y);
                if (distance1.IsEqual(distance2))
                {
                    return 0;
                }
                if (distance1 > distance2)
                {
                    return 1;
                }
                return -1;
            }
            // Any curve that is neither arc nor line makes every pair tie, so the sort gives no
            // meaningful order.
            return 0;
        }
    }

    /// <summary>
    /// GetHashCode is constant, so Distinct or HashSet compares every pair with the tolerance
    /// check; points equal within tolerance are treated as one.
    /// </summary>
    public class XYZEqualComparer : IEqualityComparer<XYZ>
    {
        public bool Equals(XYZ x, XYZ y)
        {
            return x.IsEqual(y);
        }

        public int GetHashCode(XYZ obj)
        {
            return 0;
        }
    }

    /// <summary>
    /// 判断两条曲线是否相等
    /// </summary>
    public class CurveEqualComparer : IEqualityComparer<Curve>
    {
        bool IEqualityComparer<Curve>.Equals(Curve x, Curve y)
        {
            return x.IsEqual(y);
        }

        /// <summary>
        /// A constant hash puts every curve in one bucket, so the tolerance-based IsEqual decides
        /// equality, at the cost of a linear scan per lookup.
        /// </summary>
        int IEqualityComparer<Curve>.GetHashCode(Curve obj)
        {
            return 0;
        }
    }


    /// <summary>
    /// Same as CurveEqualComparer except equality goes through the IsEqual2 extension.
    /// </summary>
    public class CurveEqualComparer2 : IEqualityComparer<Curve>
    {
        bool IEqualityComparer<Curve>.Equals(Curve x, Curve y)
        {
            return x.IsEqual2(y);
        }

        int IEqualityComparer<Curve>.GetHashCode(Curve obj)
        {
            return 0;
        }
    }

    
    public class ElementEqualComparer : IEqualityComparer<Element>
    {
        bool IEqualityComparer<Element>.Equals(Element el1, Element el2)
        {
            // Matches by element id, and the hash uses the same id, so two wrappers of the same
            // element end up in the same hash bucket.
            return (el1.Id.IntegerValue == el2.Id.IntegerValue);
        }

        int IEqualityComparer<Element>.GetHashCode(Element element)
        {
            return element.Id.IntegerValue;
        }
    }
    


    /// <summary>
    /// 判断两个立体是否为同一个
    /// </summary>
    public class WallEqualComparer : IEqualityComparer<Wall>
    {
        /// <summary>
        /// The hash is the element id, so a HashSet or Distinct only calls IsEqual on walls that
        /// share an id.
        /// </summary>
        bool IEqualityComparer<Wall>.Equals(Wall x, Wall y)
        {
            return x.IsEqual(y);
        }

        int IEqualityComparer<Wall>.GetHashCode(Wall obj)
        {
            return obj.Id.IntegerValue;
        }
    }

}
