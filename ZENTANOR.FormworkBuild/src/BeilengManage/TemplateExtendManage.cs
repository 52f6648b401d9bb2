/*
 * Extends picked templates one at a time until the user cancels. The form's SelectType chooses the
 * target: a fixed length, or an edge, line or point that is turned into a reference curve. For
 * each template, a location line is built from its location point along HandOrientation with its
 * width as length. The length path shifts and resizes the instance directly. The other paths
 * intersect that line with the reference curve and move the nearer end onto the intersection. Each
 * extension runs in its own transaction, resizes the symbol through SetTemplateSymbol and removes
 * the template's beileng. TemplateCurveSelectionFilter limits line picks to grids, model or detail
 * curves and reference planes.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 模板延伸管理类
    /// </summary>
    public class TemplateExtendManage
    {
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Read on every pick for SelectType and Length, so changes made on the form apply to the
        /// next template.
        /// </summary>
        private TemplateExtendForm m_Form;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_wrapper"></param>
        /// <param name="_form"></param>
        public TemplateExtendManage(ExternalDataWrapper _wrapper, TemplateExtendForm _form)
        {
            wrapper = _wrapper;
            m_Form = _form;
        }

        /// <summary>
        /// 模板延伸
        /// </summary>
        /// <returns></returns>
        public Result TemplateExtend()
        {
            // The loop leaves only by returning Cancelled, either on an empty template pick or on
            // a failed reference pick. Exceptions are shown and picking resumes.
            while (true)
            {
                Element element = wrapper.UIApp.PickElement("请选择需延伸的模板：", FormworkBaseBus.TemplateFilter(),
                    ObjectType.Element);
                if (element == null) { return Result.Cancelled; }

                // One transaction per template, so an error undoes only the current extension.
                Transaction trans = new Transaction(wrapper.Doc, "ZentanorTemplateExtend");
                try
                {
                    FamilyInstance fi = element as FamilyInstance;
                    XYZ locationPoint = fi.GetLocationPoint();
                    // A template without a location point is skipped silently and the user is
                    // asked again.
                    if (locationPoint != null)
                    {
                        double width = BeilengCommon.GetTemplateWidth(fi);
                        // The width is converted to API units so the line's length matches the
                        // template's current width along its hand direction.
                        Line locLine = locationPoint.PointToLine(fi.HandOrientation, width.ConvertToAPI(), false);
                        if (m_Form.SelectType == ESelectType.Length)
                        {
                            trans.Start();
                            TemplateExtend(fi, locLine);
                            trans.Commit();
                        }
                        else
                        {
                            Curve curve;
                            bool success = GetReferenceCurve(locLine, out curve);
                            // The transaction starts only after the reference pick succeeds, so
                            // the interactive picks happen with no transaction open.
                            if (success)
                            {
                                trans.Start();
                                TemplateExtend(fi, locLine, curve);
                                trans.Commit();
                            }
                            else { return Result.Cancelled; }
                        }
                    }
                }
                catch (Exception e)
                {
                    if (trans.HasStarted()) { trans.RollBack(); }
                    e.Show();
                }
            }
        }

        /// <summary>
        /// 模板延伸（按长度）
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="locLine"></param>
        private void TemplateExtend(FamilyInstance fi, Line locLine)
        {
            // A zero length changes nothing, and the caller commits an empty transaction.
            double length = m_Form.Length.ConvertToAPI();
            if (!length.IsEqual(0))
            {
                var sp = locLine.StartPoint();
                var ep = locLine.EndPoint();
                List<XYZ> list = new List<XYZ>() { sp, ep };
                // Sorting makes sp and ep independent of the line's own direction. The list keeps
                // both original ends for computing the move offset below.
                list.Sort(new XYZComparer());
                sp = list[0];
                ep = list[1];
                XYZ dire = ep.Subtract(sp).Normalize();

                // Both signs lengthen the template. With sorted ends (0,0) and (1,0), a length of
                // 0.5 gives ep (1.5,0), and a length of -0.5 gives sp (-0.5,0).
                if (length > 0) ep += dire * length;
                else sp += dire * length;

                // When the sorted direction opposes HandOrientation, the instance origin sits at
                // list[1], so the ends are swapped and the move is measured from list[1]. The
                // instance moves only if the end at its origin was the one extended; otherwise the
                // offset is zero and only the width grows.
                if (!dire.IsEqual(fi.HandOrientation))
                {
                    var temp = ep;
                    ep = sp;
                    sp = temp;
                    wrapper.Doc.MoveElement(fi.Id, sp.Subtract(list[1]));
                }
                else
                {
                    wrapper.Doc.MoveElement(fi.Id, sp.Subtract(list[0]));
                }
                // The new width is the distance between the new ends, converted back from API
                // units and rounded. The height is kept.
                double len = sp.FindDistance(ep).ConvertFromAPI().Round();
                BeilengCommon.SetTemplateSymbol(fi, len, BeilengCommon.GetTemplateHeight(fi));
                BeilengCommon.DeleteBeileng(wrapper.Doc, fi.Id);
            }
        }

        /// <summary>
        /// 模板延伸（按线/边延伸）
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="locLine"></param>
        /// <param name="curve"></param>
        private void TemplateExtend(FamilyInstance fi, Line locLine, Curve curve)
        {
            if (fi != null && locLine != null && curve != null)
            {
                // Both curves are flattened and stretched by 100000 so that a short or distant
                // reference still meets the template line.
                XYZ xyzIntersection = ((Curve)locLine.NewZ()).ExtendLength(100000).GetIntersection(curve.NewZ().ExtendLength(100000));
                if (xyzIntersection != null)
                {
                    XYZ xyzLine_One = locLine.StartPoint();
                    XYZ xyzLine_Two = locLine.EndPoint();
                    // The intersection is lifted to the template's elevation so that the move
                    // below does not change its height.
                    xyzIntersection = xyzIntersection.NewZ(xyzLine_One.Z);

                    double curveLength;
                    // The end nearer the intersection is replaced. With ends at 0 and 2, an
                    // intersection at -1 moves the origin by -1 and gives width 3. An intersection
                    // at 3 keeps the origin and gives width 3, and one at 0.5 moves the origin and
                    // shrinks the width to 1.5.
                    if (xyzLine_One.FindDistance(xyzIntersection) < xyzLine_Two.FindDistance(xyzIntersection))
                    {
                        wrapper.Doc.MoveElement(fi.Id, xyzIntersection.Subtract(xyzLine_One));
                        curveLength = xyzLine_Two.FindDistance(xyzIntersection).ConvertFromAPI().Round();
                        BeilengCommon.SetTemplateSymbol(fi, curveLength, BeilengCommon.GetTemplateHeight(fi));
                    }
                    else
                    {
                        curveLength = xyzLine_One.FindDistance(xyzIntersection).ConvertFromAPI().Round();
                        BeilengCommon.SetTemplateSymbol(fi, curveLength, BeilengCommon.GetTemplateHeight(fi));
                    }
                    BeilengCommon.DeleteBeileng(wrapper.Doc, fi.Id);
                }
                else
                {
                    "所选线/边与模型边不平行".Show();
                }
            }
        }

        /// <summary>
        /// 获取延伸参照线
        /// </summary>
        /// <param name="line"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool GetReferenceCurve(Line line, out Curve result)
        {
            // Stays false unless a pick succeeds, and result stays null in that case; the Length
            // type falls through every case and returns false.
            bool isOK = false;
            result = null;

            switch (m_Form.SelectType)
            {
                case ESelectType.Edge:
                    Reference reference = wrapper.UIApp.PickEdgeReference("请选择模板延伸位置（边）：", null);
                    if (reference == null) { break; }

                    Element elem = wrapper.Doc.GetElementT<Element>(reference.ElementId);
                    if (elem == null) { break; }

                    // The edge curve is in the element's own coordinates, so it is mapped to model
                    // coordinates with the element's transform.
                    Edge edgePicked = wrapper.Doc.GetElement(reference).GetGeometryObjectFromReference(reference) as Edge;
                    if (edgePicked != null)
                    {
                        result = edgePicked.AsCurve();
                        Transform tf = elem.GetTransformToModel();

                        result = BeilengCommon.TranOfCurve(tf, result);
                        // When NewZ of the edge curve returns null, the edge's start point is
                        // treated like a picked point and replaced by a perpendicular through it.
                        if (result != null && result.NewZ() == null)
                        {
                            PointToLine(line, result.StartPoint(), out result);
                        }
                        isOK = true;
                    }
                    break;
                case ESelectType.Curve:
                    Element picked = wrapper.UIApp.PickElement("请选择模板延伸位置（线）", new TemplateCurveSelectionFilter(), ObjectType.Element);
                    if (picked != null)
                    {
                        // Each accepted element type is turned into a curve; any other element
                        // leaves result null while isOK is still set.
                        if (picked is Grid)
                        {
                            Grid grid = picked as Grid;
                            result = grid.Curve;
                        }
                        else if (picked is ModelCurve)
                        {
                            ModelCurve mc = picked as ModelCurve;
                            LocationCurve lc = mc.Location as LocationCurve;
                            if (lc != null) result = lc.Curve;
                        }
                        else if (picked is DetailCurve)
                        {
                            DetailCurve dc = picked as DetailCurve;
                            LocationCurve lc = dc.Location as LocationCurve;
                            if (lc != null) result = lc.Curve;
                        }
                        else if (picked is ReferencePlane)
                        {
                            ReferencePlane refPlane = picked as ReferencePlane;
                            // The reference plane is cut with the active view's plane, whose
                            // normal is ViewDirection through the view Origin. A 10000-long line
                            // along the cut is used as the reference.
                            Plane plane = new Plane(wrapper.Doc.ActiveView.ViewDirection, wrapper.Doc.ActiveView.Origin);
                            Line line2 = refPlane.Plane.Intersect(plane);
                            result = line2.Origin.PointToLine(line2.Direction, 10000, false);
                        }
                        isOK = true;
                    }
                    break;
                case ESelectType.Point:
                    // A cancelled point pick gives null, and PointToLine then returns false.
                    XYZ xyz = wrapper.UIApp.PickPointT("请选择模板延伸位置：");
                    isOK = PointToLine(line, xyz, out result);
                    break;
            }
            return isOK;
        }

        /// <summary>
        /// 点到直线的垂承线
        /// </summary>
        /// <param name="line"></param>
        /// <param name="point"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static bool PointToLine(Line line, XYZ point, out Curve result)
        {
            bool isOK = false;
            result = null;

            if (point != null)
            {
                // The picked point and the line are both flattened before VerticalPoint is taken,
                // so elevation does not affect the result.
                XYZ xyz = line.NewZ().VerticalPoint(point.NewZ());
                // No reference is produced when that point coincides with the template line's
                // start point.
                if (xyz.IsEqual2(line.StartPoint()) == false)
                {
                    // Rotating the flattened direction by 90 degrees gives a perpendicular in
                    // plan. Its 10000 length lets it cross the extended location line in
                    // TemplateExtend.
                    XYZ lineDir = line.NewZ().UnitVector().VectorRotate(Math.PI / 2);
                    result = xyz.PointToLine(lineDir, 10000, false);
                    isOK = true;
                }
            }
            return isOK;
        }
    }

    /// <summary>
    /// 延伸参照线图元过滤器
    /// </summary>
    public class TemplateCurveSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Only grids, model curves, detail curves and reference planes can be picked, which
            // matches the types GetReferenceCurve converts.
            return (elem is Grid) || (elem is ModelCurve) || (elem is DetailCurve) || (elem is ReferencePlane);
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            // Every reference is accepted; filtering is done by element type alone.
            return true;
        }
    }
}
