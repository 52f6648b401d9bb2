/*
 * Moves columns in the active view so they line up with a chosen wall, either against a picked
 * vertical wall face or onto the wall's location line, depending on form.alignType. Align picks
 * the reference and hands a transaction that has not been started to one of the two helpers. Each
 * helper starts the transaction and picks columns in a loop until a pick returns null. It moves
 * each column that passes the wall's IsOnSameGridOrIntersect test, then commits. Any exception
 * goes back to Align, which rolls back only a transaction that has started.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;

namespace ZENTANOR.RevitText.AlignTool
{
    /// <summary>
    /// 柱齐墙操作
    /// </summary>
    class ColumnAlignToWallOper:BaseAlignOper
    {
        /// <summary>
        /// 柱齐墙
        /// </summary>
        public override Result Align()
        {
            // The transaction is created here but started inside the chosen helper after the
            // reference pick, so cancelling the first pick leaves nothing open.
            Transaction tran = new Transaction(wrapper.Doc, "ZentanorColumnAlignToWall");

            try
            {
                // BorderAlign works from a face reference on the wall; any other value aligns to
                // the wall's location curve and needs the whole element.
                if (form.alignType == AlignType.BorderAlign)
                {
                    Reference refWall = wrapper.UIApp.PickFaceReference("请选择基准墙的墙边。", SelectionFilters.WallVerticalFace);
                    if (refWall == null)
                        return Result.Cancelled;
                    AlignBeamsForBorder(tran, refWall);
                }
                else
                {
                    Element element = wrapper.UIApp.PickElement("请选择基准墙。", SelectionFilters.Wall, ObjectType.Element);
                    if (element == null)
                        return Result.Cancelled;
                    AlignBeamsForCenter(tran, element);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown before a helper calls Start, such as during a pick or a
                // geometry lookup, leaves the transaction unstarted, so RollBack is called only
                // once it has started.
                if (tran.HasStarted())
                {
                    tran.RollBack();
                }
                ex.Show();
                return Result.Cancelled;
            }
            // Also reached when center mode does nothing because the wall's location is not a
            // straight line.
            return Result.Succeeded;
        }
        /// <summary>
        /// 墙边柱齐
        /// </summary>
        /// <param name="tran">事务</param>
        /// <param name="FixedFaceReference">选中参考面引用</param>
        private void AlignBeamsForBorder(Transaction tran, Reference FixedFaceReference)
        {

            Element element = null;
            FamilyInstance beam = null;

            // The wall is resolved from the same reference so that both its face geometry and its
            // grid relation to each column can be queried.
            Element wall = wrapper.Doc.GetElement(FixedFaceReference);
            Face fixedFace = wall.GetGeometryObjectFromReference(FixedFaceReference) as Face;
            Plane viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            // The picked face's plane cut by the sketch plane gives the wall edge as a line in the
            // view; if the result is not a Line, viewl is null and picked columns are left where
            // they are.
            Line viewl = fixedFace.GetPlane().Intersect(viewPlane) as Line;
            //开始伟大的事业了。
            tran.Start();
            // Repeats until PickElement returns null, so several columns are aligned under one
            // transaction and one commit.
            while (true)
            {
                element = wrapper.UIApp.PickElement("请选择要对齐的柱。", SelectionFilters.AllColumn, ObjectType.Element);
                if (element == null)
                    break;
                beam = element as FamilyInstance;
                bool bSameGrid = wall.IsOnSameGridOrIntersect(beam);
                if (bSameGrid)
                {
                    if (viewl != null)
                    {
                        // Starts at double.MaxValue so the first distance GetMinVector computes is
                        // smaller; minV stays null when no column edge is parallel to the wall
                        // edge, and then no move is made.
                        double minLength = double.MaxValue;//最小距离。
                        XYZ minV = null;
                        var beamCurves = beam.GetOriginalPlanarCurve(viewPlane.Normal);
                        if (beamCurves != null)
                        {
                            if (beamCurves.Count > 0)//对应的方向有线。
                            {
                                CurveArray caMove = new CurveArray();
                                // The column's outline curves are copied at the sketch plane's Z
                                // so they lie in the same plane as viewl before they are compared.
                                beamCurves.ForEach(c => { caMove.Append(c.NewZ(viewPlane.Origin.Z)); });
                                foreach (Curve curve in caMove)
                                {
                                    // Only outline edges parallel to the wall edge are candidates;
                                    // minLength and minV are passed by ref so the chosen offset
                                    // carries over from one edge to the next.
                                    if (curve.IsParallel(viewl))
                                    {
                                        XYZ p = curve.StartPoint().NewZ(viewPlane.Origin.Z);
                                        GetMinVector(viewl, ref minLength, ref minV, p);
                                    }
                                }
                                //移动
                                if (minV != null)
                                {
                                    ElementTransformUtils.MoveElement(wrapper.Doc, beam.Id, minV);
                                    // Regenerating after each move keeps the model current before
                                    // the next column is picked and its geometry read.
                                    wrapper.Doc.Regenerate();
                                }
                            }
                        }
                    }
                }
            }
            tran.Commit();
        }

        /// <summary>
        /// 墙中心柱齐
        /// </summary>
        /// <param name="tran">事务</param>
        /// <param name="FixedElement">选中墙</param>
        private void AlignBeamsForCenter(Transaction tran, Element FixedElement)
        {
            Element beamElement = null;
            FamilyInstance beam = null;
            Plane view = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            Wall wall = FixedElement as Wall;
            LocationCurve lc = wall.Location as LocationCurve;
            // Only a straight location line is handled; for an arc, or a wall with no
            // LocationCurve, the transaction is never started and nothing moves.
            if (lc != null && lc.Curve.IsLine())
            {
                // The wall line is moved to the sketch plane's Z to match the column point taken
                // below.
                Curve line = lc.Curve.NewZ(view.Origin.Z);
                tran.Start();
                while (true)
                {
                    beamElement = wrapper.UIApp.PickElement("请选择要对齐的柱。", SelectionFilters.AllColumn, ObjectType.Element);
                    if (beamElement == null)
                        break;
                    beam = beamElement as FamilyInstance;
                    bool bSameGrid = wall.IsOnSameGridOrIntersect(beam);
                    if (bSameGrid)
                    {
                        XYZ oldLc = beam.Location.GetPoint().NewZ(view.Origin.Z);
                        XYZ p = line.VerticalPoint(oldLc);
                        // With both points at the same Z, the vector from the column's location
                        // point to the point VerticalPoint returns on the wall line has no
                        // vertical part, so the column moves only in plan; for example, a column
                        // at (10, 4) with a wall along the X axis moves by (0, -4) when that point
                        // is (10, 0).
                        XYZ vector = p.Subtract(oldLc);
                        ElementTransformUtils.MoveElement(wrapper.Doc, beam.Id, vector);
                        wrapper.Doc.Regenerate();
                    }
                }
                tran.Commit();
            }
        }
    }
}
