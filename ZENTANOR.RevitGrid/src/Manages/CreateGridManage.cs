/*
 * Turns walls or beams picked with a box selection into Revit grids. Create collects the elements,
 * and WallOrBeamCreateGrid splits their location curves into straight lines and arcs. For walls,
 * each curve can first be moved onto its structural layer. Straight segments lying on one common
 * line are merged into a single spanning line, and arcs that share a center and radius are merged
 * into one arc. Each result is extended by the form's Length, and all of them are created as grids
 * inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Creation;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// Gets the document and application through the wrapper passed to its base class, and reads
    /// its settings from the form.
    /// </summary>
    public class CreateGridManage : GridUtil
    {
        /// <summary>
        /// Supplies IsWallAndBeam, which decides whether wall curves are moved to their structural
        /// layer, and Length, which is applied to every curve before a grid is created.
        /// </summary>
        private CreateGridForm form;

        public CreateGridManage(ExternalDataWrapper p_wrapper, CreateGridForm _form)
            : base(p_wrapper)
        {
            this.form = _form;
        }

        public Result Create()
        {
            // A null result means the selection was cancelled, so no transaction is opened.
            List<Element> eleList = Wrapper.UIApp.WindowSelectElement("光标框选墙或梁。", new WallAndBeamSelectionFilter());
            if (eleList == null)
            {
                return Result.Cancelled;
            }

            // The curve is moved to the structural layer only when the form's IsWallAndBeam is
            // false.
            WallOrBeamCreateGrid(eleList, !form.IsWallAndBeam);

            return Result.Succeeded;
        }

        public void WallOrBeamCreateGrid(List<Element> listEle, bool isSWall)
        {
            // The arcs are inserted into the array before the merged lines are appended, so arc
            // grids are created first.
            CurveArray array = new CurveArray();

            List<Curve> trem = new List<Curve>();
            List<Curve> list = new List<Curve>();
            List<Curve> arcList = new List<Curve>();
            GetCurveListByType(listEle, isSWall, list, arcList);
            // LineManage only fills trem, so the merged lines still have to be extended and
            // appended below.
            LineManage(trem, list);
            ArcManage(array, arcList);
            foreach (Curve lc in trem)
            {
                array.Insert(lc.ExtendLengthMm(form.Length), array.Size);
            }
            CreateGrid(array);
        }

        private void GetCurveListByType(List<Element> listEle, bool isSWall, List<Curve> list, List<Curve> arcList)
        {
            try
            {
                Curve tempCurve;
                foreach (var ele in listEle)
                {
                    // The location curve is read for every element, and the structural curve then
                    // replaces it when isSWall is set.
                    tempCurve = ele.Location.GetCurve();
                    if (isSWall)
                    {
                        tempCurve = getWallStruCurve(ele);
                    }
                    if (tempCurve.IsArc())
                    {
                        arcList.Add(tempCurve);
                    }
                    else
                    {
                        list.Add(tempCurve);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception ends the collection loop, but the curves gathered up to that point
                // stay in the lists and are still processed.
                MessageShow.Show(ex.Message);
            }
        }

        private void ArcManage(CurveArray array, List<Curve> arcList)
        {
            try
            {
                // Each pass removes at least one arc, so the loop ends. In the grouped case,
                // RemoveAll always removes tempArc itself because it matches its own test.
                while (arcList.Count > 0)
                {
                    Arc tempArc = arcList[0] as Arc;
                    // The radii are truncated to integers before they are compared, so radii 10.2
                    // and 10.9 fall into the same group. The centers must also be equal.
                    List<Curve> subArcList = arcList.FindAll(p => { return (int)(p as Arc).Radius == (int)tempArc.Radius && (p as Arc).Center.IsEqual(tempArc.Center); });
                    if (subArcList.Count > 1)
                    {
                        Arc otherArc = subArcList[0] as Arc;
                        // The merged arc keeps the first group member's center and radius.
                        Arc arc = GetArc(subArcList, otherArc);
                        array.Insert(arc.ExtendLengthMm(form.Length), array.Size);
                        arcList.RemoveAll(p => { return (int)(p as Arc).Radius == (int)tempArc.Radius && (p as Arc).Center.IsEqual(tempArc.Center); });
                    }
                    else
                    {
                        array.Insert(arcList[0].ExtendLengthMm(form.Length), array.Size);
                        arcList.RemoveAt(0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageShow.Show(ex);
            }
        }

        /// <summary>
        /// Builds one arc spanning the smallest to the largest start or end angle found across the
        /// group. For example, arcs covering 0–30 and 45–90 degrees give one arc from 0 to 90, so
        /// any gaps between them are bridged.
        /// </summary>
        private static Arc GetArc(List<Curve> subArcList, Arc otherArc)
        {
            double? MinAngle = null;
            double? MaxAngle = null;
            foreach (Curve subArc in subArcList)
            {
                Arc tempArc = subArc as Arc;
                if(tempArc != null)
                {
                    double surDegree;
                    double eorDegree;
                    tempArc.GetArcAngle(out  surDegree, out  eorDegree);

                    // The first arc seeds both limits from its own two angles. Later arcs only
                    // widen them through the comparisons below.
                    if (MaxAngle == null)
                    {
                        MaxAngle = surDegree > eorDegree ? surDegree : eorDegree;
                    }
                    if (MinAngle == null)
                    {
                        MinAngle = surDegree < eorDegree ? surDegree : eorDegree;
                    }

                    if (surDegree >= MaxAngle && MaxAngle != null)
                    {
                        MaxAngle = surDegree;
                    }
                    if (eorDegree >= MaxAngle && MaxAngle != null)
                    {
                        MaxAngle = eorDegree;
                    }

                    if (surDegree <= MinAngle && MinAngle != null)
                    {
                        MinAngle = surDegree;
                    }
                    if (eorDegree <= MinAngle && MinAngle != null)
                    {
                        MinAngle = eorDegree;
                    }

                    if (surDegree >= MaxAngle && MaxAngle != null)
                    {
                        tempArc.StartPoint();
                    }
                    if (eorDegree >= MaxAngle && MaxAngle != null)
                    {
                        tempArc.EndPoint();
                    }
                    if (surDegree <= MinAngle && MinAngle != null)
                    {
                        tempArc.StartPoint();
                    }
                    if (eorDegree <= MinAngle && MinAngle != null)
                    {
                        tempArc.EndPoint();
                    }
                }
            }
            // The maximum is never below the minimum once an arc has been seen. This
            // add-and-subtract step swaps the two values without a temporary variable, so MaxAngle
            // ends up holding the smallest angle and MinAngle the largest.
            if (MaxAngle >= MinAngle && MaxAngle != null && MinAngle != null)
            {
                MaxAngle += MinAngle;
                MinAngle = MaxAngle - MinAngle;
                MaxAngle -= MinAngle;
            }

            // The smallest angle is passed first and the largest second, matching the swap above.
            // In the 0–90 example the call receives 0 and then 90.
            Arc tremArc = PubMethodR.NewArc(otherArc.Center, otherArc.Radius, (double)MaxAngle, (double)MinAngle, XYZ.BasisX, XYZ.BasisY);

            return tremArc;
        }

        private void LineManage(List<Curve> trem, List<Curve> list)
        {
            // Hlist gets segments whose ends share an X value (parallel to Y), and Slist gets
            // those whose ends share a Y value (parallel to X). Everything else goes to
            // Nothinglist.
            List<Curve> Hlist = list.FindAll(p => { return p.StartPoint().X.IsEqual(p.EndPoint().X); });
            List<Curve> Slist = list.FindAll(p => { return p.StartPoint().Y.IsEqual(p.EndPoint().Y); });
            List<Curve> Nothinglist = list.FindAll(p => { return (!p.StartPoint().X.IsEqual(p.EndPoint().X) && !p.StartPoint().Y.IsEqual(p.EndPoint().Y)); });

            FindTremList(trem, Hlist, true);
            FindTremList(trem, Slist, false);
            FindTipList(trem, Nothinglist);
        }

        /// <summary>
        /// Merges slanted segments that lie on the same line. The merged line runs from the
        /// highest-Y endpoint to the lowest-Y endpoint of the group.
        /// </summary>
        private static void FindTipList(List<Curve> trem, List<Curve> nothinglist)
        {
            for (int i = 0; i < nothinglist.Count; i++)
            {
                List<Curve> tempList = new List<Curve>();
                Curve item = nothinglist[i];
                tempList.Add(nothinglist[i]);
                for (int j = i + 1; j < nothinglist.Count; j++)
                {
                    Curve curve = nothinglist[j];
                    XYZ startPoint = curve.StartPoint();
                    XYZ endPoint = curve.EndPoint();
                    // This is the 2D cross product of item's two ends taken about each endpoint of
                    // the other curve, rounded to an integer. Both results must be zero, so an
                    // absolute value under about 0.5 counts as collinear. For item (0,0)-(1,1) and
                    // point (2,2), the value is (−2)(−1) − (−2)(−1) = 0.
                    if (Convert.ToInt32((item.StartPoint().X - startPoint.X) * (item.EndPoint().Y - startPoint.Y) - (item.StartPoint().Y - startPoint.Y) * (item.EndPoint().X - startPoint.X)) == 0
                        && Convert.ToInt32((item.StartPoint().X - endPoint.X) * (item.EndPoint().Y - endPoint.Y) - (item.StartPoint().Y - endPoint.Y) * (item.EndPoint().X - endPoint.X)) == 0)
                    {
                        tempList.Add(nothinglist[j]);
                    }
                }
                XYZ maxXyz = null;
                XYZ minXyz = null;
                foreach (Curve curve in tempList)
                {
                    if (maxXyz == null || minXyz == null)
                    {
                        maxXyz = (curve.StartPoint().Y > curve.EndPoint().Y) ? curve.StartPoint() : curve.EndPoint();
                        minXyz = (curve.StartPoint().Y < curve.EndPoint().Y) ? curve.StartPoint() : curve.EndPoint();
                    }
                    else
                    {
                        maxXyz = (curve.StartPoint().Y > maxXyz.Y) ? curve.StartPoint() : maxXyz;
                        maxXyz = (curve.EndPoint().Y > maxXyz.Y) ? curve.EndPoint() : maxXyz;

                        minXyz = (curve.StartPoint().Y < minXyz.Y) ? curve.StartPoint() : minXyz;
                        minXyz = (curve.EndPoint().Y < minXyz.Y) ? curve.EndPoint() : minXyz;
                    }
                    // Every grouped curve is removed from the list, including item at index i.
                    nothinglist.Remove(curve);
                }
                if (tempList.Count > 0)
                {
                    // tempList always contains item, and item was just removed. Stepping i back
                    // lets the loop's increment land on the curve that moved into index i.
                    i--;
                }
                Line line = maxXyz.CreateBound(minXyz);
                trem.Add(line);
            }
        }

        /// <summary>
        /// Hlist is changed inside AddTremList, and the returned index tells this loop where to
        /// continue.
        /// </summary>
        private static void FindTremList(List<Curve> trem, List<Curve> Hlist, bool isY)
        {
            for (int i = 0; i < Hlist.Count; i++)
            {
                Curve lineCurve = Hlist[i];
                List<Curve> tempList = GetLineList(Hlist, i, lineCurve, isY);
                i = AddTremList(trem, Hlist, i, lineCurve, tempList, isY);
            }
        }

        /// <summary>
        /// Merges a group of collinear axis-parallel segments into one line along the shared axis,
        /// from the largest to the smallest coordinate. For example, vertical segments at X=10
        /// spanning Y 0–5, 5–12 and 20–30 become one line at X=10 from Y=30 to Y=0.
        /// </summary>
        private static int AddTremList(List<Curve> trem, List<Curve> Slist, int i, Curve lc, List<Curve> tempList, bool isY)
        {
            if (tempList.Count > 1)
            {
                double max = 0;
                double min = 0;

                bool isMinus = false;
                for (int j = 0; j < tempList.Count; j++)
                {
                    Curve lc1 = tempList[j];
                    double startPoint = lc1.StartPoint().X;
                    double endPoint = lc1.EndPoint().X;
                    if (isY)
                    {
                        startPoint = lc1.StartPoint().Y;
                        endPoint = lc1.EndPoint().Y;
                    }

                    // The first segment seeds both max and min; the later segments only widen the
                    // range.
                    if (max == 0 && min == 0)
                    {
                        max = startPoint;
                        min = startPoint;
                        if (endPoint > startPoint)
                        {
                            max = endPoint;
                        }
                        else
                        {
                            min = endPoint;
                        }
                    }
                    else
                    {
                        max = startPoint > max ? startPoint : max;
                        max = endPoint > max ? endPoint : max;
                        min = startPoint < min ? startPoint : min;
                        min = endPoint < min ? endPoint : min;
                    }
                    // Removing the grouped segments, lc included, keeps them from being grouped
                    // again.
                    Slist.Remove(tempList[j]);
                    isMinus = true;
                }
                if (isMinus)
                {
                    // lc sat at index i and has been removed, so i−1 makes the caller's i++
                    // revisit that index.
                    i = i - 1;
                }
                XYZ startPnt = new XYZ(lc.StartPoint().X, max, lc.StartPoint().Z);
                XYZ endPnt = new XYZ(lc.StartPoint().X, min, lc.StartPoint().Z);
                // For Slist, the fixed coordinate is Y and the range runs along X.
                if (!isY)
                {
                    startPnt = new XYZ(max, lc.StartPoint().Y, lc.StartPoint().Z);
                    endPnt = new XYZ(min, lc.StartPoint().Y, lc.StartPoint().Z);
                }

                Line line = startPnt.CreateBound(endPnt);
                trem.Add(line);
            }
            else
            {
                // A segment with no partner is kept as it is, and i is left unchanged.
                trem.Add(lc);
            }
            return i;
        }

        /// <summary>
        /// Collects lc plus every later segment whose end shares lc's fixed coordinate, which is X
        /// for Hlist and Y for Slist.
        /// </summary>
        private static List<Curve> GetLineList(List<Curve> list, int i, Curve lc, bool isY)
        {
            List<Curve> tempList = new List<Curve>();
            tempList.Add(lc);
            for (int j = i + 1; j < list.Count; j++)
            {
                Curve lc1 = list[j];
                double startPoint = lc.StartPoint().X;
                double endPoint = lc1.EndPoint().X;
                if (!isY)
                {
                    startPoint = lc.StartPoint().Y;
                    endPoint = lc1.EndPoint().Y;
                }
                if (startPoint.IsEqual(endPoint))
                {
                    tempList.Add(list[j]);
                }
            }
            return tempList;
        }

        /// <summary>
        /// All grids are created in one transaction, so one failure rolls back every grid from this
        /// call.
        /// </summary>
        private void CreateGrid(CurveArray array)
        {
            Transaction transaction = new Transaction(Wrapper.Doc, "WallToGrid");
            try
            {
                transaction.Start();
                foreach (Curve curve in array)
                {
                    Curve z = curve.NewZ();
                    // A curve is skipped when NewZ returns null.
                    if (z != null)
                    {
                        Grid grid;
                        // The arc and line overloads of NewGrid are chosen by the curve's actual
                        // type.
                        if (z.IsArc())
                        {
                            grid = Wrapper.UIApp.ActiveUIDocument.Document.Create.NewGrid(z as Arc);
                        }
                        else
                        {
                            grid = Wrapper.UIApp.ActiveUIDocument.Document.Create.NewGrid(z as Autodesk.Revit.DB.Line);
                        }

                        grid.ChangeGridType(RevitBaseDll.GridTitleType.None, true);

                        grid.Name = GridNameManage.GetReferenceGridName();

                        grid.ExtendToAllLevels();
                    }
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.RollBack();
                // The exception is rethrown as a new one that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        private static void GetPointInfoDic(XYZ end, List<ReferenceWithContext> list, Dictionary<double, XYZ> dic)
        {
            foreach (var r in list)
            {
                XYZ point1 = r.GetReference().GlobalPoint;
                PointDistanceInfo PointInfo = end.DistanceInfoTo(point1);
                if (!dic.Keys.Contains(PointInfo.Distance))
                {
                    dic.Add(PointInfo.Distance, point1);
                }
            }
        }

        /// <summary>
        /// For a multi-layer wall, moves the location curve along the wall's Orientation by a
        /// computed offset. Other elements, walls without a compound structure, and walls with only
        /// one layer keep their location curve.
        /// </summary>
        private Curve getWallStruCurve(Element elem)
        {
            Curve curve = elem.Location.GetCurve();

            if((elem is Wall))
            {
                Wall wall = elem as Wall;
                CompoundStructure cs = wall.WallType.GetCompoundStructure();
                if (cs != null && cs.LayerCount > 1)
                {
                    List<CompoundStructureLayer> lc = cs.GetLayers().ToList<CompoundStructureLayer>();
                    bool isWallLeft = true;
                    // The offset starts at half the total wall width, measured from the location
                    // line.
                    double offset = wall.Width / 2;
                    double Lastlgn = 0, toOffset = 0;
                    // The loop stops at the first structural layer that is not at index 0. Lastlgn
                    // then holds the widths of the layers before it, and toOffset holds half of
                    // that layer's width.
                    for (int i = 0; i < lc.Count; i++)
                    {
                        var l = lc[i];
                        if (l.Function == MaterialFunctionAssignment.Structure) //结构 物理结构
                        {
                            toOffset = l.Width / 2;
                            if (i != 0)
                            {
                                break;
                            }
                            else
                            {
                                // When the first layer is structural, the loop keeps running. A
                                // later structural layer would overwrite toOffset and end the
                                // loop.
                                isWallLeft = false;
                            }
                        }
                        Lastlgn += l.Width; //取被核心包含的叠加总墙的宽度
                    }

                    XYZ sPoint = null, ePoint = null;
                    if (!isWallLeft) //判断这个模型是在核心墙的左边还是右边
                    {
                        offset = offset - toOffset;
                    }
                    else
                    {
                        // For layer widths 20, 200 (structure) and 30, the total is 250 and the
                        // offset is 125 − (20 + 100) = 5. If no layer is structural, toOffset
                        // stays 0, Lastlgn is the whole width, and the offset becomes minus half
                        // the width.
                        offset = offset - (Lastlgn + toOffset);
                    }
                    sPoint = curve.StartPoint() + wall.Orientation * offset;
                    ePoint = curve.EndPoint() + wall.Orientation * offset;
                    if (curve.IsLine())
                    {
                        curve = sPoint.CreateBound(ePoint);
                    }
                    else if (curve.IsArc())
                    {
                        Arc arc = curve as Arc;
                        XYZ center = arc.Center;
                        double min = 0;
                        double max = 0;
                        // The arc is rebuilt about its original center, using the shifted start
                        // point's distance as the new radius and the original arc's angles.
                        double r = sPoint.FindDistance2(center);
                        arc.GetArcAngle(out min, out max);
                        curve = PubMethodR.NewArc(arc.Center, r, min, max, XYZ.BasisX, XYZ.BasisY);
                    }
                }
            }

            return curve;
        }

    }
}
