/*
 * Splits Revit elements into curve pieces where other elements cross them, and collects the
 * results for the caller. Split takes each element's own curve and gets candidate cutters from
 * IntersectElement. It turns each candidate into a cutting curve with IntersectElementCurve and
 * feeds those curves one by one through SplitTo. AddToSplitData then decides whether the element
 * and its pieces go into SplitData. Subclasses swap these virtual steps to cut beams by beams and
 * columns, beams or walls by columns, and walls or columns by levels picked in
 * SelectSplitLevelForm. NodeArcTable separately stores a graph whose edges are kept as signed
 * forward and reverse pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 图元打断
    /// 目前能够实现各种梁的打断
    /// </summary>
    public class ElementSplit
    {
        /// <summary>
        /// Filled only when the user confirms the level dialog in Initialize; the level-based
        /// subclasses return these levels as their only cutting candidates.
        /// </summary>
        protected List<Level> BoundingLevels = new List<Level>();
        protected List<ElementSplitData> m_SplitData = new List<ElementSplitData>();


        public ElementSplit()
        {
        }

        /// <summary>
        /// Construction runs the whole split at once, so results are in SplitData when the
        /// constructor returns. Because Initialize is virtual, a subclass override runs before that
        /// subclass's own constructor body.
        /// </summary>
        public ElementSplit(List<Element> elementList, Boolean IsNeedBoundingLevels = false)
        {
            Initialize(elementList, IsNeedBoundingLevels);
        }

        public List<ElementSplitData> SplitData { get { return m_SplitData; } }

        public void Split(List<Element> elementList)
        {
            // Clearing first lets Split be called again without doubling the entries from an
            // earlier run.
            SplitData.Clear();
            foreach (Element elem in elementList)
            {
                Curve elemCurve = SplitElementCurve(elem);

                // The list starts as the element's single curve and is replaced by each SplitTo
                // result, so every later cutter works on the pieces that earlier cutters left. For
                // example, if each of two cutters divides one piece, the list grows from 1 to 2 to
                // 3 pieces.
                List<Curve> splitCurves = new List<Curve>();
                splitCurves.Add(elemCurve);
                List<Element> intersectElements = IntersectElement(elem);
                foreach (Element intersectElement in intersectElements)
                {
                    Curve interCurve = IntersectElementCurve(intersectElement, elem);

                    // A null curve means the candidate does not cut this element, and it is
                    // skipped.
                    if (null != interCurve)
                    {
                        splitCurves = interCurve.SplitTo(splitCurves);
                    }
                }
                AddToSplitData(elem, splitCurves);
            }
        }

        #region Virtual


        protected virtual void Initialize(List<Element> elementList, Boolean IsNeedBoundingLevels)
        {
            if (IsNeedBoundingLevels)
            {
                // The sentinels are replaced by the first box, leaving the lowest Min.Z and the
                // highest Max.Z of all elements. For example, boxes spanning 0..3 and 2..6 give a
                // range of 0..6.
                double lowerOffset = 9999999;
                double topOffset = -9999999;

                foreach (Element elem in elementList)
                {
                    BoundingBoxXYZ bounding = elem.get_BoundingBox(null);
                    if (lowerOffset > bounding.Min.Z)
                    {
                        lowerOffset = bounding.Min.Z;
                    }
                    if (topOffset < bounding.Max.Z)
                    {
                        topOffset = bounding.Max.Z;
                    }
                }

                // Levels are read from the first element's document, so elementList must not be
                // empty.
                List<Level> Levels = elementList[0].Document.GetLevels();
                if (Levels != null)
                {
                    // 移除不在构件高度中的标高
                    Levels.RemoveAll(p => p.Elevation.IsLessEq(lowerOffset)
                        || p.Elevation.IsThanEq(topOffset));
                }

                // When no level lies in the range, no dialog is shown and Split runs with
                // BoundingLevels left empty.
                if (Levels.Count > 0)
                {
                    SelectSplitLevelForm wForm = new SelectSplitLevelForm(Levels);
                    if (wForm.ShowDialog() == DialogResult.OK && wForm.Levels != null)
                    {
                        this.BoundingLevels = wForm.Levels;
                    }
                    else
                    {
                        // Cancelling the dialog skips Split entirely, so SplitData stays empty.
                        return;
                    }
                }
            }
            Split(elementList);
        }

        protected virtual void AddToSplitData(Element elemSplit, List<Curve> splitCurves)
        {
            // A single piece means nothing cut the element, so it is not recorded.
            if (splitCurves.Count > 1)
            {
                this.m_SplitData.Add(new ElementSplitData(elemSplit, splitCurves));
            }
        }

        /// <summary>
        /// 从自身集合内得到打断线
        /// </summary>
        protected virtual Curve SplitElementCurve(Element elem)
        {
            // The base rule needs every element to have a curve-based location.
            return elem.Location.GetCurve();
        }

        /// <summary>
        /// 从相交的构件得到打断线
        /// </summary>
        protected virtual Curve IntersectElementCurve(Element elem, Element elemSplit)
        {
            return elem.Location.GetCurve();
        }

        protected virtual List<Element> IntersectElement(Element elemSplit)
        {
            // Candidates come from the document's GetElements query for this element; subclasses
            // narrow or replace this set.
            return elemSplit.Document.GetElements(elemSplit);
        }

        #endregion Virtual
    }

    /// <summary>
    /// 得到各种梁的和柱打断线
    /// </summary>
    public class BeamSplit : ElementSplit
    {
        /// <summary>
        /// This constructor passes no level flag, so no level dialog appears and cutting relies
        /// only on IntersectElementCurve.
        /// </summary>
        public BeamSplit(List<Element> elementList)
            : base(elementList)
        {
        }

        /// <summary>
        /// Other beams cut with their own location curve. A column cuts with its location curve
        /// when it has one; otherwise it cuts with a vertical line built at the beam's projection
        /// point.
        /// </summary>
        protected override Curve IntersectElementCurve(Element elem, Element elemSplit)
        {
            Curve elemCurve = null;

            FamilyInstance beamElem = elem as FamilyInstance;
            if (beamElem != null)
            {
                if (beamElem.IsBeam())
                {
                    elemCurve = beamElem.Location.GetCurve();
                }
                else if (beamElem.IsAcColumn() || beamElem.IsStColumn())
                {
                    elemCurve = beamElem.GetLocationCurve();
                    if (null == elemCurve)
                    {
                        BoundingBoxXYZ elemBounding = beamElem.get_BoundingBox(null);

                        // Both the beam curve and the column point go through NewZ before the
                        // projection, so the distance is measured after that flattening. The
                        // column counts only when this distance is below the smaller plan side of
                        // its box. For example, a 0.5 by 0.8 column cuts at distance 0.3 but not
                        // at 0.6.
                        IntersectionResult result = SplitElementCurve(elemSplit).NewZ().Project(beamElem.GetLocationPoint().NewZ());
                        XYZ projectPoint = result.XYZPoint;
                        if (result.Distance < Math.Min(elemBounding.LengthX(), elemBounding.LengthY()))
                        {
                            // The cutting line stands at the projected point on the beam and spans
                            // the column box from bottom to top.
                            elemCurve = PubMethodR.CreateBound
                                (new XYZ(projectPoint.X, projectPoint.Y, elemBounding.Min.Z),
                                 new XYZ(projectPoint.X, projectPoint.Y, elemBounding.Max.Z));
                        }
                    }
                }
            }

            // Elements that are neither beams nor columns, or columns too far away, return null
            // here and are skipped by Split.
            return elemCurve;
        }
    }

    /// <summary>
    /// 柱与梁的打断
    /// </summary>
    public class BeamSplitByStColumn : ElementSplit
    {
        public BeamSplitByStColumn()
        {
        }

        public BeamSplitByStColumn(List<Element> elementList)
            : base(elementList)
        {
        }

        protected override void AddToSplitData(Element elemSplit, List<Curve> splitCurves)
        {
            // Every processed beam is recorded, even one left as a single piece, so SplitData has
            // one entry per input element.
            this.m_SplitData.Add(new ElementSplitData(elemSplit, splitCurves));
        }

        /// <summary>
        /// Each column becomes a vertical line from its start Z to its end Z. When the column axis
        /// lies within half its larger plan side of the beam curve, the line moves onto the
        /// projection point on the beam. A column counts only if its Z overlap with the beam's box
        /// exceeds 96% of the beam's box height. For example, a beam box 10 high
        /// needs a zIntersect above 9.6.
        /// </summary>
        protected override Curve IntersectElementCurve(Element elem, Element elemSplit)
        {
            Curve elemCurve = null;
            // This is the beam's own curve, used to find where a column meets it.
            Curve curveSplit = SplitElementCurve(elemSplit);

            BoundingBoxXYZ spBounding = elemSplit.get_BoundingBox(null);

            FamilyInstance elemColumn = elem as FamilyInstance;
            if (elemColumn != null)
            {
                if (elemColumn.IsStColumn() || elemColumn.IsAcColumn())
                {
                    BoundingBoxXYZ elemBounding = elemColumn.get_BoundingBox(null);
                    // A slanted column keeps its location curve; a point-based column becomes a
                    // vertical line over its box height at its insertion point.
                    elemCurve = elemColumn.GetLocationCurve();
                    if (null == elemCurve)
                    {
                        XYZ pointOri = elemColumn.GetLocationPoint();
                        elemCurve = PubMethodR.CreateBound(
                            new XYZ(pointOri.X, pointOri.Y, elemBounding.Min.Z),
                            new XYZ(pointOri.X, pointOri.Y, elemBounding.Max.Z));
                    }

                    // 投影点
                    XYZ projectPoint = curveSplit.Project(elemCurve.StartPoint()).XYZPoint;

                    double width = Math.Max(elemBounding.LengthX(), elemBounding.LengthY());

                    // 认为柱与梁在附近相交
                    if (elemCurve.Distance(projectPoint) < width / 2)
                    {
                        // The column line is shifted onto the beam curve but keeps its original
                        // bottom and top Z.
                        elemCurve = PubMethodR.CreateBound
                                (new XYZ(projectPoint.X, projectPoint.Y, elemCurve.StartPoint().Z),
                                 new XYZ(projectPoint.X, projectPoint.Y, elemCurve.EndPoint().Z));
                    }
                }
            }

            double zIntersect = 0;
            if (null != elemCurve)
            {
                // The Z overlap is the lower of the two tops minus the higher of the two bottoms.
                // For example, a beam box spanning 3..4 and a column spanning 0..3.5 overlap by
                // 0.5.
                zIntersect = Math.Min(spBounding.Max.Z, elemCurve.EndPoint().Z)
                   - Math.Max(spBounding.Min.Z, elemCurve.StartPoint().Z);
            }

            // This also rejects non-columns: their zIntersect stays 0, which never exceeds 0.96
            // times a box height that is not negative.
            if (zIntersect <= 0.96 * (spBounding.Max.Z - spBounding.Min.Z))
            {
                return null;
            }

            return elemCurve;

        }

    }

    /// <summary>
    /// Cuts walls by columns with the same projection and 96% Z-overlap rule as
    /// BeamSplitByStColumn; the nearness test also counts the wall's thickness.
    /// </summary>
    public class WallSplitByStColumn : ElementSplit
    {
        public WallSplitByStColumn()
        {
        }

        public WallSplitByStColumn(List<Element> elementList)
            : base(elementList)
        {
        }

        protected override void AddToSplitData(Element elemSplit, List<Curve> splitCurves)
        {
            // Every processed wall is recorded, whether or not it was cut.
            this.m_SplitData.Add(new ElementSplitData(elemSplit, splitCurves));
        }

        protected override Curve IntersectElementCurve(Element elem, Element elemSplit)
        {
            Curve elemCurve = null;
            Curve curveSplit = SplitElementCurve(elemSplit);

            BoundingBoxXYZ spBounding = elemSplit.get_BoundingBox(null);

            FamilyInstance elemColumn = elem as FamilyInstance;
            if (elemColumn != null)
            {
                if (elemColumn.IsStColumn() || elemColumn.IsAcColumn())
                {
                    BoundingBoxXYZ elemBounding = elemColumn.get_BoundingBox(null);
                    elemCurve = elemColumn.GetLocationCurve();
                    if (null == elemCurve)
                    {
                        XYZ pointOri = elemColumn.GetLocationPoint();
                        elemCurve = PubMethodR.CreateBound(
                            new XYZ(pointOri.X, pointOri.Y, elemBounding.Min.Z),
                            new XYZ(pointOri.X, pointOri.Y, elemBounding.Max.Z));
                    }

                    // 投影点
                    XYZ projectPoint = curveSplit.Project(elemCurve.StartPoint()).XYZPoint;

                    // Half of the larger column side plus the wall width sets the nearness limit,
                    // and elemSplit must be a Wall for the cast. For example, a 0.6 by 0.4 column
                    // beside a 0.2 wall gives a width of 0.8, so a column within 0.4 of the wall
                    // curve counts.
                    double width = Math.Max(elemBounding.LengthX(), elemBounding.LengthY()) + (elemSplit as Wall).Width;

                    // 认为柱与墙在附近相交
                    if (elemCurve.Distance(projectPoint) < width / 2)
                    {
                        elemCurve = PubMethodR.CreateBound
                                (new XYZ(projectPoint.X, projectPoint.Y, elemCurve.StartPoint().Z),
                                 new XYZ(projectPoint.X, projectPoint.Y, elemCurve.EndPoint().Z));
                    }
                }
            }

            double zIntersect = 0;
            if (null != elemCurve)
            {
                zIntersect = Math.Min(spBounding.Max.Z, elemCurve.EndPoint().Z)
                   - Math.Max(spBounding.Min.Z, elemCurve.StartPoint().Z);
            }

            if (zIntersect <= 0.96 * (spBounding.Max.Z - spBounding.Min.Z))
            {
                return null;
            }

            return elemCurve;

        }
    }

    /// <summary>
    /// 墙用标高分割
    /// </summary>
    public class WallSplit : WallSplitByStColumn
    {
        /// <summary>
        /// Holds the candidate labels that IntersectElement accepts; it stays null when the
        /// single-argument constructor is used.
        /// </summary>
        private List<string> selectType;

        public WallSplit(List<Element> elementList)
            : base(elementList)
        {
        }

        /// <summary>
        /// The parameterless base constructor is chosen here so that selectType is set before
        /// Initialize runs; the base constructor taking a list would start splitting first.
        /// </summary>
        public WallSplit(List<Element> elementList, List<string> selectType)
        {
            this.selectType = selectType;

            Initialize(elementList, false);
        }


        protected override void Initialize(List<Element> elementList, Boolean IsNeedBoundingLevels)
        {
            List<Element> selectElementList = null;
            // Both shown constructors pass false, so Split gets the full list directly. When the
            // flag is set, only elements with at least one level strictly inside their box height
            // are split, and the dialog offers the distinct union of those levels.
            if (IsNeedBoundingLevels)
            {
                double lowerOffset = 9999999;
                double topOffset = -9999999;

                List<Level> Ls = elementList[0].Document.GetLevels();
                List<Level> totalLevels = new List<Level>();
                selectElementList = new List<Element>();
                foreach (Element elem in elementList)
                {
                    BoundingBoxXYZ bounding = elem.get_BoundingBox(null);

                    lowerOffset = 9999999;
                    topOffset = -9999999;

                    if (lowerOffset > bounding.Min.Z)
                    {
                        // Rounding through "F4" text compares heights at four decimals. For
                        // example, a box bottom of 3.00004 becomes 3.0, so a level at 3.0 is not
                        // counted as inside.
                        lowerOffset = Convert.ToDouble(bounding.Min.Z.ToString("F4"));
                    }
                    if (topOffset < bounding.Max.Z)
                    {
                        topOffset = Convert.ToDouble(bounding.Max.Z.ToString("F4"));
                    }
                    if (Ls != null)
                    {
                        List<Level> levels = Ls.Where(p => { return Convert.ToDouble(p.Elevation.ToString("F4")) > lowerOffset
                            && Convert.ToDouble(p.Elevation.ToString("F4")) < topOffset; }).ToList();
                        if (levels.Count > 0)
                        {
                            selectElementList.Add(elem);

                            totalLevels.AddRange(levels);
                        }
                    }
                }

                totalLevels = totalLevels.Distinct().ToList();
                if (totalLevels.Count > 0)
                {
                    SelectSplitLevelForm wForm = new SelectSplitLevelForm(totalLevels);
                    if (wForm.ShowDialog() == DialogResult.OK && wForm.Levels != null)
                    {
                        this.BoundingLevels = wForm.Levels;
                    }
                }
                else
                {
                    // The message is shown when no selected element has a level inside its height.
                    TaskDialog.Show("revit", "所选图元不能被打断！");
                }
            }

            // selectElementList stays null when level selection is off; then every input element
            // is split.
            if (selectElementList == null)
            {
                Split(elementList);
            }
            else
            {
                Split(selectElementList);
            }
        }

        protected override void AddToSplitData(Element elemSplit, List<Curve> splitCurves)
        {
            // Unlike its base, this class records only walls that were actually cut.
            if (splitCurves.Count > 1)
            {
                this.m_SplitData.Add(new ElementSplitData(elemSplit, splitCurves));
            }
        }

        protected override Curve IntersectElementCurve(Element elem, Element elemSplit)
        {
            // Columns are tried first with the inherited wall-by-column rule.
            Curve elemCurve = base.IntersectElementCurve(elem, elemSplit);

            if (null == elemCurve && elem is Wall)
            {
                BoundingBoxXYZ elemBounding = elem.get_BoundingBox(null);
                BoundingBoxXYZ spBounding = elemSplit.get_BoundingBox(null);
                // The candidate wall must start at or above the split wall's box bottom, with a
                // 0.01 tolerance, and end at or below its top. For example, a candidate spanning
                // 0.005..3 inside a wall spanning 0..10 qualifies.
                if (elemBounding.Min.Z >= spBounding.Min.Z || Math.Abs(elemBounding.Min.Z - spBounding.Min.Z) < 0.01)
                {
                    if (elemBounding.Max.Z <= spBounding.Max.Z)
                    {
                        // The candidate's LocationCurveH curve is moved by NewZ to the Z of the
                        // split wall's curve start, so both curves lie at the same height.
                        elemCurve = (elem as Wall).LocationCurveH().NewZ(SplitElementCurve(elemSplit).StartPoint().Z);
                    }
                }
            }

            return elemCurve;
        }

        protected override List<Element> IntersectElement
            (Element elemSplit)
        {
            List<Element> selectElementList = base.IntersectElement(elemSplit);

            // Candidates are matched by the same "Category Name ID:Id" text that selectType holds.
            // selectType is null when the single-argument constructor is used, and then no name filter applies.
            return selectElementList.Where(m => m.Category != null && (selectType == null || selectType.Contains(m.Category.Name + " " + m.Name + " ID:" + m.Id))).ToList();
        }
    }

    public class WallSplitByLevel : ElementSplit
    {
        /// <summary>
        /// Passing true makes Initialize ask which levels inside the walls' height range to split
        /// at.
        /// </summary>
        public WallSplitByLevel(List<Element> elementList)
            : base(elementList, true)
        {
        }

        /// <summary>
        /// 从自身集合内得到打断线
        /// </summary>
        protected override Curve SplitElementCurve(Element elem)
        {
            Wall wall = elem as Wall;

            if (null != wall)
            {
                // Walls are split along the curve from LocationCurveV; for any other element this
                // returns null.
                return wall.LocationCurveV();
            }

            return null;
        }

        protected override Curve IntersectElementCurve(Element elem, Element elemSplit)
        {
            Curve elemCurve = null;

            // Only Level candidates give a height; anything else gets 0, which is used as the test
            // height.
            double bounding_z = elem is Level ? (elem as Level).Elevation : 0;

            Curve curve = SplitElementCurve(elemSplit);
            double sp_bounding_min_z = curve.StartPoint().Z;
            double sp_bounding_max_z = curve.EndPoint().Z;

            // The level must lie strictly between the Z of the curve's start and end, so a level
            // at the wall's base or top does not cut it. For example, with a curve spanning 0..9,
            // a level at 3 cuts and levels at 0 or 9 do not.
            if (bounding_z > sp_bounding_min_z && bounding_z < sp_bounding_max_z)
            {
                // On a vertical curve, the point nearest to (0, 0, z) lies at height z. A 10-unit
                // horizontal line along X from that point then serves as the cutter at the level.
                XYZ intersect_pt = curve.Project(new XYZ(0, 0, bounding_z)).XYZPoint;
                elemCurve = PubMethodR.CreateBound(intersect_pt, new XYZ(intersect_pt.X + 10, intersect_pt.Y, intersect_pt.Z));
            }

            return elemCurve;
        }

        protected override List<Element> IntersectElement
            (Element elemSplit)
        {
            // Candidates are only the levels chosen in the dialog, not elements from the document.
            List<Element> result = new List<Element>();

            if (BoundingLevels != null)
            {
                BoundingLevels.ForEach(p => result.Add(p));
            }

            return result;
        }
    }

    public class ColumnSplit : ElementSplit
    {
        /// <summary>
        /// Passing true makes Initialize ask which levels inside the columns' height range to split
        /// at.
        /// </summary>
        public ColumnSplit(List<Element> elementList)
            : base(elementList, true)
        {
        }

        /// <summary>
        /// 从自身集合内得到打断线
        /// </summary>
        protected override Curve SplitElementCurve(Element elem)
        {
            Curve elemCurve = null;

            FamilyInstance columnElem = elem as FamilyInstance;
            // elem is cast without a check, so it must be a FamilyInstance. A point-based column
            // becomes a vertical line over its box height, and other columns fall back to their
            // location curve.
            XYZ locationPoint = columnElem.GetLocationPoint();
            if (null != locationPoint)
            {
                BoundingBoxXYZ elemBounding = elem.get_BoundingBox(null);
                elemCurve = PubMethodR.CreateBound(new XYZ(locationPoint.X, locationPoint.Y, elemBounding.Min.Z),
                    new XYZ(locationPoint.X, locationPoint.Y, elemBounding.Max.Z)); ;
            }
            else
            {
                elemCurve = columnElem.GetLocationCurve();
            }

            return elemCurve;
        }

        protected override Curve IntersectElementCurve(Element elem, Element elemSplit)
        {
            Curve elemCurve = null;
            // A floor cuts at its box mid-height, and a level cuts at its elevation.
            if (elem is Floor || elem is Level)
            {
                double bounding_z;
                if (elem is Floor)
                {
                    BoundingBoxXYZ bounding = elem.get_BoundingBox(null);
                    bounding_z = (bounding.Min.Z + bounding.Max.Z) / 2;
                }
                else
                {
                    bounding_z = (elem as Level).Elevation;
                }
                Curve curve = SplitElementCurve(elemSplit);
                double sp_bounding_min_z = curve.StartPoint().Z;
                double sp_bounding_max_z = curve.EndPoint().Z;

                if (bounding_z > sp_bounding_min_z && bounding_z < sp_bounding_max_z)
                {
                    // The cut point is placed by height, taking the same fraction of the curve
                    // length. For example, a curve of length 12 spanning Z 0..12 with a level at 3
                    // is evaluated at 12 × 3 / 12 = 3.
                    XYZ intersect_pt = curve.Evaluate(((curve.Length * (bounding_z - sp_bounding_min_z)) / (sp_bounding_max_z - sp_bounding_min_z)), false);
                    // A 10-unit horizontal line along X through the cut point serves as the
                    // cutting curve, as in WallSplitByLevel.
                    elemCurve = PubMethodR.CreateBound(intersect_pt, new XYZ(intersect_pt.X + 10, intersect_pt.Y, intersect_pt.Z));
                }
            }
            else if (elem is FamilyInstance)
            {
                FamilyInstance Beam = elem as FamilyInstance;

                if (null != Beam)
                {
                    // A beam cuts the column with its location curve.
                    if (Beam.IsBeam())
                    {
                        elemCurve = Beam.GetLocationCurve();
                    }
                }
            }

            return elemCurve;
        }
        protected override List<Element> IntersectElement
            (Element elemSplit)
        {
            // As in WallSplitByLevel, only the levels picked in the dialog are offered as
            // candidates.
            List<Element> result = new List<Element>();

            if (BoundingLevels != null)
            {
                BoundingLevels.ForEach(p => result.Add(p));
            }

            return result;
        }
    }

    /// <summary>
    /// 构件打断数据
    /// </summary>
    public class ElementSplitData
    {
        private Element m_Element;
        private List<Curve> m_Curves = new List<Curve>();

        /// <summary>
        /// The list passed in is stored as given, so the caller and this object share the same
        /// curve list.
        /// </summary>
        public ElementSplitData(Element element, List<Curve> curves)
        {
            this.m_Element = element;
            this.m_Curves = curves;
        }

        public Element Element { get { return this.m_Element; } }

        public List<Curve> Curves { get { return this.m_Curves; } }
    }

    /// <summary>
    /// 有向图拓扑数据结构类,主要功能是构建拓扑关系又称邻接矩阵
    /// </summary>
    public class NodeArcTable
    {
        // 边线集合
        private ArcEdgeSet _edgeLines;
        // 顶点集合
        private List<NodePoint> _vertexs;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NodeArcTable()
            : this(null)
        {
        }

        /// <summary>
        /// 构造函数,可以带有图的顶点集合
        /// </summary>
        /// <param name="vertexPoints">顶点集合</param>
        public NodeArcTable(IEnumerable<NodePoint> vertexPoints)
        {
            // Each supplied vertex goes through AddVertex, so repeated points are dropped and
            // indices are given in order.
            _edgeLines = new ArcEdgeSet();
            _vertexs = new List<NodePoint>();

            if (vertexPoints != null)
            {
                foreach (NodePoint item in vertexPoints)
                {
                    AddVertex(item);
                }
            }
        }

        /// <summary>
        /// 添加顶点
        /// </summary>
        /// <param name="data">顶点数据</param>
        /// <returns>添加成功返回true;添加失败返回false往往是因为该点在集合中已经已经存在</returns>
        public Boolean AddVertex(NodePoint data)
        {
            // Duplicates are detected with List.Contains, which relies on NodePoint's equality.
            if (Contains(data))
            {
                return false;
            }

            // 索引赋值
            data.Index = _vertexs.Count + 1;
            // Index is the 1-based position at insertion; for example, the third vertex added gets
            // 3.
            _vertexs.Add(data);

            return true;
        }

        /// <summary>
        /// 添加顶点,不做重复性检查
        /// </summary>
        public Boolean AddVertexUnCheck(NodePoint data)
        {
            // 索引赋值
            data.Index = _vertexs.Count + 1;
            // Skipping the Contains check lets equal points be stored twice, each with its own
            // index.
            _vertexs.Add(data);

            return true;
        }

        /// <summary>
        /// 添加顶点
        /// </summary>
        /// <param name="datas">将多个顶点添加到集合中</param>
        public void AddVertexs(params NodePoint[] datas)
        {
            if(datas==null)
            {
                return;
            }
            // A null array is ignored, and each item then goes through the duplicate check.
            foreach (NodePoint item in datas)
            {
                AddVertex(item);
            }
        }

        /// <summary>
        /// 添加顶点,不做重复性检查
        /// </summary>
        public void AddVertexsUnCheck(params NodePoint[] datas)
        {
            if(datas==null)
            {
                return;
            }
            foreach (NodePoint item in datas)
            {
                // 索引赋值
                item.Index = _vertexs.Count + 1;
                _vertexs.Add(item);
            }
        }

        /// <summary>
        /// 检查顶点数据是否存在重复数据
        /// </summary>
        /// <param name="data">需要测试的数据</param>
        public Boolean Contains(NodePoint data)
        {
            return _vertexs.Contains(data);
        }

        /// <summary>
        /// This is a linear scan that returns the first vertex whose point IsEqual to p under
        /// XYZOptions.Z, or null when none matches.
        /// </summary>
        public NodePoint Find(XYZ p)
        {
            foreach (var item in _vertexs)
            {
                if (item.Vertex.IsEqual(p, XYZOptions.Z))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 添加图的边信息
        /// </summary>
        /// <param name="start">起始顶点数据</param>
        /// <param name="end">结束顶点数据</param>
        public void AddEdge(NodePoint start, NodePoint end)
        {
            AddEdgeHelper(start, end, null, true);
        }

        /// <summary>
        /// 添加图的边信息
        /// </summary>
        /// <param name="start">起始顶点数据</param>
        /// <param name="end">结束顶点数据</param>
        /// <param name="curve">曲线</param>
        public void AddEdge(NodePoint start, NodePoint end, Curve curve)
        {
            AddEdgeHelper(start, end, curve, true);
        }

        /// <summary>
        /// 添加图的边信息，不做重复性检查
        /// </summary>
        /// <param name="start">起始顶点数据</param>
        /// <param name="end">结束顶点数据</param>
        public void AddEdgeUnCheck(NodePoint start, NodePoint end)
        {
            AddEdgeHelper(start, end, null, false);
        }

        /// <summary>
        /// 添加图的边信息，不做重复性检查
        /// </summary>
        /// <param name="start">起始顶点数据</param>
        /// <param name="end">结束顶点数据</param>
        /// <param name="curve">曲线</param>
        public void AddEdgeUnCheck(NodePoint start, NodePoint end, Curve curve)
        {
            AddEdgeHelper(start, end, curve, false);
        }

        /// <summary>
        /// 添加边集合
        /// </summary>
        /// <param name="start">起始顶点数据</param>
        /// <param name="end">结束顶点数据</param>
        private void AddEdgeHelper(NodePoint start, NodePoint end, Curve curve, Boolean check)
        {
            // Missing endpoints are added without a second check, since Contains has just been
            // run.
            if (!Contains(start))
            {
                AddVertexUnCheck(start);
            }

            if (!Contains(end))
            {
                AddVertexUnCheck(end);
            }

            // Each edge is stored as a pair: forward from start to end, flagged true, and reverse
            // from end to start, flagged false. Both share the same curve.
            ArcEdge f = new ArcEdge(start, end, true);
            ArcEdge r = new ArcEdge(end, start, false);

            f.Curve = curve;
            r.Curve = curve;

            // 边数量
            int Count = _edgeLines.Count / 2 + 1;
            // Count is the number of stored pairs plus one. The forward edge gets +Count and the
            // reverse edge gets -Count; for example, after two edges (four entries) the next pair
            // gets 3 and -3.
            if (check)
            {
                // With checking on, a direction already in the set is neither stored again nor
                // attached to its vertex.
                if (!_edgeLines.Contains(f))
                {
                    // 边索引赋值
                    f.Index = Count;
                    _edgeLines.Add(f);
                    // 给构件加信息
                    start.AddArcInfo(f);
                }
            }
            else
            {
                // 边索引赋值
                f.Index = Count;
                _edgeLines.Add(f);
                // 给构件加信息
                start.AddArcInfo(f);
            }

            if (check)
            {
                if (!_edgeLines.Contains(r))
                {
                    // 边索引赋值
                    r.Index = -Count;
                    _edgeLines.Add(r);
                    // 给构件加信息
                    end.AddArcInfo(r);
                }
            }
            else
            {
                // 边索引赋值
                r.Index = -Count;
                _edgeLines.Add(r);
                // 给构件加信息
                end.AddArcInfo(r);
            }
        }

        /// <summary>
        /// 添加多个点
        /// </summary>
        /// <param name="vertexPoints">顶点集合</param>
        public void AddRang(params NodePoint[] vertexPoints)
        {
            AddVertexs(vertexPoints);
        }

        /// <summary>
        /// 重置所有的边集合的访问次数
        /// </summary>
        public void Reset()
        {
            // Resetting every edge lets a new traversal start with fresh visit state.
            foreach (var item in this._edgeLines)
            {
                item.Reset();
            }
        }

        /// <summary>
        /// 得到图的所有顶点
        /// </summary>
        public NodePoint[] NodePoints
        {
            // ToArray returns a new array, so changing it does not change the graph's vertex list.
            get { return _vertexs.ToArray(); }
        }
        /// <summary>
        /// 得到图的所有边
        /// </summary>
        public ArcEdge[] ArcEdges
        {
            get
            {
                return _edgeLines.ToArray();
            }
        }
    }
}
