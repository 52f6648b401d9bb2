/*
 * Ties one grid to a deduplicated set of elements attached to it and derives geometry from their
 * point locations. Point-based properties recompute from the set on every call. Only elements with
 * a LocationPoint count. The longest line through those points gives the two end elements, falling
 * back to the grid's own curve when there are too few points. The ZZero variants run the same
 * logic on points passed through NewZ(). Identity follows the grid alone.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 网络交叉信息
    /// </summary>
    public class GridCrossInfo
    {
        public GridCrossInfo(Grid grid)
        {
            Grid = grid;
            // The set is created lazily by the Attachs getter, so it exists only once something
            // reads it.
            attachs = null;
        }
        public Grid Grid { get; private set; }
        private ElementUnRepetitionSet attachs;
        public ElementUnRepetitionSet Attachs
        {
            get
            {
                if (attachs == null) { attachs = new ElementUnRepetitionSet(); }
                return attachs;
            }
        }
        public Element[] AttachElements
        {
            get
            {
                return Attachs.Elements;
            }
        }
        /// <summary>
        /// 获取和轴网对应的所有元素列表点
        /// </summary>
        public XYZ[] AttachElementPoints
        {
            get
            {
                // Elements located by a curve, or with no location, are skipped. The result can
                // therefore hold fewer points than there are attached elements.
                List<XYZ> pts = new List<XYZ>();
                ElementUnRepetitionSet ers = Attachs;
                foreach (Element item in ers)
                {
                    LocationPoint lp = item.Location as LocationPoint;
                    if (lp != null && lp.Point != null)
                    {
                        pts.Add(lp.Point);
                    }
                }
                return pts.ToArray();
            }
        }
        public XYZ[] AttachElementPointsZZero
        {
            get
            {
                List<XYZ> pts = new List<XYZ>();
                ElementUnRepetitionSet ers = Attachs;
                foreach (Element item in ers)
                {
                    LocationPoint lp = item.Location as LocationPoint;
                    if (lp != null && lp.Point != null)
                    {
                        pts.Add(lp.Point.NewZ());
                    }
                }
                return pts.ToArray();
            }
        }

        /// <summary>
        /// 获取最长边
        /// </summary>
        public Curve LongestCurveByAEPoints
        {
            get
            {
                XYZ[] pts = AttachElementPoints;
                // A line needs at least two points. With zero or one point-located element, null
                // is returned and the Default properties fall back to Grid.Curve.
                if (pts == null || pts.Length < 2) { return null; }
                return PointDistanceInfo.CreateLongLine(pts);
            }
        }
        public Curve LongestCurveByAEPointsZZero
        {
            get
            {
                XYZ[] pts = AttachElementPointsZZero;
                if (pts == null || pts.Length < 2) { return null; }
                return PointDistanceInfo.CreateLongLine(pts);
            }
        }
        public ObjectPair<Element> ElementsByLongestCurve
        {
            get
            {
                Curve curve = LongestCurveByAEPoints;
                if (curve == null) { return null; }
                XYZ startPt = curve.StartPoint();
                XYZ endPt = curve.EndPoint();
                // Each attached element whose point equals the line's start becomes First, and
                // each whose point equals its end becomes Second. If several share an endpoint,
                // the last one visited wins.
                ObjectPair<Element> re = new ObjectPair<Element> { };
                ElementUnRepetitionSet ers = Attachs;
                foreach (Element item in ers)
                {
                    LocationPoint lp = item.Location as LocationPoint;
                    if (lp == null || lp.Point == null) { continue; }
                    XYZ pt = lp.Point;
                    if (pt.IsEqual(startPt))
                    {
                        re.First = item;
                    }
                    else if (pt.IsEqual(endPt))
                    {
                        re.Second = item;
                    }
                }
                // Null unless both ends were matched, for example when CreateLongLine returns
                // endpoints that no element's point equals.
                if (re.First != null && re.Second != null)
                {
                    return re;
                }
                return null;
            }
        }
        public ObjectPair<Element> ElementsByLongestCurveZZero
        {
            get
            {
                Curve curve = LongestCurveByAEPointsZZero;
                if (curve == null) { return null; }
                XYZ startPt = curve.StartPoint();
                XYZ endPt = curve.EndPoint();
                ObjectPair<Element> re = new ObjectPair<Element> { };
                ElementUnRepetitionSet ers = Attachs;
                foreach (Element item in ers)
                {
                    LocationPoint lp = item.Location as LocationPoint;
                    if (lp == null || lp.Point == null) { continue; }
                    // Points pass through NewZ() before comparison so that they match the
                    // endpoints of the ZZero line, which was built from the same transformed
                    // points.
                    XYZ pt = lp.Point.NewZ();
                    if (pt.IsEqual(startPt))
                    {
                        re.First = item;
                    }
                    else if (pt.IsEqual(endPt))
                    {
                        re.Second = item;
                    }
                }
                if (re.First != null && re.Second != null)
                {
                    return re;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取最长边，没有时返回轴网曲线
        /// </summary>
        public Curve LongestCurveByAEPointsDefault
        {
            // Either the longest line through the attached points, or the whole grid curve when
            // that line is null.
            get { return LongestCurveByAEPoints ?? Grid.Curve; }
        }
        public Curve LongestCurveByAEPointsZZeroDefault
        {
            get { return LongestCurveByAEPointsZZero ?? Grid.Curve; }
        }

        /// <summary>
        /// Equality depends only on the grid. GetHashCode is derived from the grid's element id.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two infos on the same grid are equal even when their attached sets differ. Equal
            // grids share an Id, so GetHashCode below agrees with this for use in sets and
            // dictionaries.
            GridCrossInfo objInfo = obj as GridCrossInfo;
            if (objInfo == null) { return false; }
            return objInfo.Grid.IsEqual(Grid);
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override int GetHashCode()
        {
            return Grid == null ? 0 : Grid.Id.GetHashCode();
        }
    }
}
