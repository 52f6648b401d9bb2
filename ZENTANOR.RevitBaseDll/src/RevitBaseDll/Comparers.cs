using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll
{
    /// <summary>
    /// 为Grid对象排序的类
    /// </summary>
    /// <remarks>
    /// 先按照Y坐标排序，在按照X坐标排序
    /// </remarks>
    public class ComparerGrid : IComparer<Grid>
    {
        /// <summary>
        /// Orientation is decided for x and y alike, by exact equality of start and end Y; horizontal
        /// grids sort before the others. Grids of one orientation are compared on that axis using only their start points.
        /// </summary>
        public int Compare(Grid x, Grid y)
        {
            // Stays 0 when the compared coordinates are equal, so such grids sort as equal.
            int xyResult = 0;

            bool xHorizontal = x.Curve.StartPoint().Y == x.Curve.EndPoint().Y;
            bool yHorizontal = y.Curve.StartPoint().Y == y.Curve.EndPoint().Y;
            if (xHorizontal != yHorizontal)
            { return xHorizontal ? -1 : 1; }

            // 若x.Cuve.StatPoint.Y等于x.Curve.EndPoint.Y。（Grid为横向）
            if (xHorizontal)
            {
                if (x.Curve.StartPoint().Y > y.Curve.StartPoint().Y)
                { xyResult = 1; }
                else if (x.Curve.StartPoint().Y < y.Curve.StartPoint().Y)
                { xyResult = -1; }
            }
            // 若x.Cuve.StatPoint.X等于x.Curve.EndPoint.X。（Grid为纵向）
            else
            {
                if (x.Curve.StartPoint().X > y.Curve.StartPoint().X)
                { xyResult = 1; }
                else if (x.Curve.StartPoint().X < y.Curve.StartPoint().X)
                { xyResult = -1; }
            }

            return xyResult;
        }
    }

    /// <summary>
    /// 比较Reference，将ElementId.IntegerValue相同的对象设置为同一对象
    /// </summary>
    /// <remarks>
    /// 比较ElementId.IntegerValue值，将相同值的对象设置为同一个对象
    /// </remarks>
    public class CompareReference : IEqualityComparer<Reference>
    {
        /// <summary>
        /// Reference对象的Equals比较方法
        /// </summary>
        /// <param name="x">Reference对象x</param>
        /// <param name="y">Reference对象y</param>
        /// <returns>返回值为true，则x和y相等。实际操作中，当x，y的ElementId.IntegerValue相等时，返回true</returns>
        public bool Equals(Reference x, Reference y)
        {
            // 方法核心，若相同，则认为两个对象相同
            if (x.ElementId.IntegerValue.Equals(y.ElementId.IntegerValue))
            {
                // Only the element id is compared, so two references to different faces or edges
                // of the same element count as equal. Distinct or a HashSet keeps one of them.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Reference对象的GetHashCode
        /// </summary>
        /// <param name="obj">Reference对象</param>
        /// <returns>Hash值</returns>
        public int GetHashCode(Reference obj)
        {
            // The hash comes from the same ElementId that Equals compares, so references treated
            // as equal also land in the same bucket.
            return obj.ElementId.GetHashCode();
        }
    }

    /// <summary>
    /// 为FamilyInstance（柱）排序（X）
    /// </summary>
    public class CompareColumnX : IComparer<FamilyInstance>
    {
        public int Compare(FamilyInstance instance1, FamilyInstance instance2)
        {
            // Both instances must have a point location. The as cast gives null for curve-based
            // elements, and the next line then throws.
            LocationPoint locA = instance1.Location as LocationPoint;
            LocationPoint locB = instance2.Location as LocationPoint;

            return locA.Point.CompareTo(locB.Point, XYZOptions.X);
        }
    }

    /// <summary>
    /// 为FamilyInstance（柱）排序（Y）
    /// </summary>
    public class CompareColumnY : IComparer<FamilyInstance>
    {
        public int Compare(FamilyInstance instance1, FamilyInstance instance2)
        {
            LocationPoint locA = instance1.Location as LocationPoint;
            LocationPoint locB = instance2.Location as LocationPoint;

            return locA.Point.CompareTo(locB.Point, XYZOptions.Y);
        }
    }

    /// <summary>
    /// 为FamilyInstance（梁）比较（Z）
    /// </summary>
    public class CompareBeamZ : IComparer<FamilyInstance>
    {
        public int Compare(FamilyInstance instance1, FamilyInstance instance2)
        {
            // Both instances must have a curve location. Only the start point's Z is compared, so
            // a sloped beam is ranked by the end that happens to be its start.
            LocationCurve locA = instance1.Location as LocationCurve;
            LocationCurve locB = instance2.Location as LocationCurve;

            return locA.Curve.StartPoint().Z.CompareTo(locB.Curve.StartPoint().Z);
        }
    }

    /// <summary>
    /// Face面比较（先按照层后按照高程）
    /// </summary>
    public class FaceCompare : IComparer<Face>
    {
        /// <summary>
        /// 比较两个Face
        /// </summary>
        /// <param name="face1">Face对象1</param>
        /// <param name="face2">Face对象2</param>
        /// <returns>返回int型结果</returns>
        /// <remarks>先按照层后按照高程进行比较返回，层和高程都相同则去面积</remarks>
        public int Compare(Face face1, Face face2)
        {
            // Delegates to the Face CompareTo extension, so ordering rules live there.
            return face1.CompareTo(face2);
        }
    }

    /// <summary>
    /// Curve比较
    /// </summary>
    public class CurveCompare : IComparer<Curve>
    {
        /// <summary>
        /// 比较两个Curve对象的Length大小
        /// </summary>
        /// <param name="x">Curve参数x</param>
        /// <param name="y">Curve参数y</param>
        /// <returns>返回int型结果表示比较大小</returns>
        public int Compare(Curve x, Curve y)
        {
            // Sorts by ascending length. Equal lengths give 0, so their relative order after
            // List.Sort is not fixed.
            if (x.Length > y.Length)
            { return 1; }
            else if (x.Length < y.Length)
            { return -1; }
            return 0;
        }
    }
}
