/*
 * Lets the user pick an element and two points, then places annotation symbols showing elevation
 * text in the active view on the picked element and on similar elements. DrawLevelNote stores the
 * two picked points, their Z window and the dialog's tag direction in fields, then hands off to
 * one handler for floors, family instances or openings. Each handler finds matching elements, runs
 * its own transaction, and per element refills xList, yList and zList before calling
 * CreateLevelNote. CreateLevelNote reads those fields to choose a tag position and gets the symbol
 * from GetLevelTagSymbol. SetLevelTagPa then writes the elevation text.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitFloor.Forms;
using RelationOptions = ZENTANOR.DotNetDll.Geometry.RelationOptions;

namespace ZENTANOR.RevitFloor.Forms
{
    /// <summary>
    /// 选取的楼板、开洞、墙体、柱子自动标注
    /// </summary>
    public class LevelAutoNote
    {
        private ExternalDataWrapper wrapper;
        private XYZ pickPoint1;
        private XYZ pickPoint2;
        /// <summary>
        /// Per-element coordinate buffers: yList is filled only when both picks share X, xList only
        /// when both share Y, and zList always; CreateLevelNote reads them as arguments.
        /// </summary>
        private List<double> xList;
        private List<double> yList;
        private List<double> zList;
        /// <summary>
        /// Vertical window from the two picks; CreateLevelNote tags only elements whose Z range
        /// falls in it or crosses one of its bounds.
        /// </summary>
        private double minZ;
        private double maxZ;
        /// <summary>
        /// Overwritten with the dialog's choice on every DrawLevelNote call before any tag is
        /// placed.
        /// </summary>
        private LevelTagDir tagDir = LevelTagDir.右;
        public LevelAutoNote(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 绘制标高
        /// </summary>
        /// <returns></returns>
        public Result DrawLevelNote()
        {
            Element ele = wrapper.UIApp.PickElement("请选择标注元素：", null, ObjectType.Element);
            // A picked grid ends the command as succeeded without placing tags; null is not a
            // Grid, so null still reaches the cancel check.
            if (ele is Grid) return Result.Succeeded;
            if (ele == null) return Result.Cancelled;
            pickPoint1 = wrapper.UIApp.PickPointT("请选择起始层：");
            if (pickPoint1 == null) return Result.Cancelled;
            pickPoint2 = wrapper.UIApp.PickPointT("请选择终止层：");
            if (pickPoint2 == null) return Result.Cancelled;
            //起始层和终止层的最大最小的Z值
            minZ = pickPoint2.Z > pickPoint1.Z ? pickPoint1.Z : pickPoint2.Z;
            // With picks at Z 3.0 and 0.0, minZ becomes 0.0 and maxZ 3.0, so the order of the two
            // picks does not matter.
            maxZ = pickPoint2.Z > pickPoint1.Z ? pickPoint2.Z : pickPoint1.Z;
            LevelSignForm levelForm = new LevelSignForm();
            // The dialog's result is not checked; its levelTagDir is read however the dialog was
            // closed.
            levelForm.ShowDialog();
            tagDir = levelForm.levelTagDir;
            try
            {
                // The three type checks are independent. Handlers catch exceptions inside their
                // own transactions, so only failures outside one, such as while filtering
                // elements, reach the catch below and return Failed.
                FamilyInstance instance = ele as FamilyInstance;
                //若选取的是族实例
                if (instance != null)
                {
                    DrawFamilyInstanceNote(instance);
                }
                //若选取的是楼板
                Floor floor = ele as Floor;
                if (floor != null)
                {
                    FloorNote(floor);
                }
                Opening opening = ele as Opening;
                if (opening != null)
                {
                    DrawOpeningNote(opening);
                }
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 标注楼板
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        private Result FloorNote(Floor floor)
        {
            //相同名称的楼板
            List<Floor> floors = wrapper.Doc.GetFloor();
            // Keeps every floor whose type name equals the picked floor's type name, including the
            // picked floor itself.
            floors.RemoveAll(p => p.FloorType.Name != floor.FloorType.Name);
            //选取楼板的坐标X，和Y
            List<double> x1 = new List<double>();
            List<double> y1 = new List<double>();
            List<Edge> floorEdge = floor.GetEdges();
            foreach (Edge e in floorEdge)
            {
                Curve cu = e.AsCurve();
                x1.Add(cu.StartPoint().X);
                x1.Add(cu.EndPoint().X);
                y1.Add(cu.EndPoint().Y);
                y1.Add(cu.StartPoint().Y);
            }
            // Distinct and the later Contains compare doubles exactly, so only bit-identical
            // coordinates count as shared.
            x1 = x1.Distinct().ToList();
            y1 = y1.Distinct().ToList();
            //筛选绘制符合条件的楼板
            List<Floor> cFloors = new List<Floor>(floors.ToArray());
            // The floors list is cleared and reused as the output, while the copy in cFloors is
            // iterated.
            floors.Clear();
            foreach (Floor F in cFloors)
            {
                foreach (Edge e in F.GetEdges())
                {
                    Curve cu = e.AsCurve();
                    // A floor is kept when any edge endpoint shares an exact X or Y with the
                    // picked floor. For example, if the picked floor's edges lie at X 0 and 20,
                    // another floor with an edge starting at X 20 is kept. The picked floor always
                    // matches itself.
                    if (x1.Contains(cu.StartPoint().X) || x1.Contains(cu.EndPoint().X) || y1.Contains(cu.StartPoint().Y) || y1.Contains(cu.EndPoint().Y))
                    {
                        floors.Add(F);
                        break;
                    }
                }
            }
            // All floor tags are made in one transaction, so any exception rolls back every tag
            // made in this loop.
            Transaction trans = new Transaction(wrapper.Doc, "CreateLevel");
            trans.Start();
            try
            {
                foreach (Floor f in floors)
                {
                    // The buffers are reset per floor because GetPointList appends to them.
                    xList = new List<double>();
                    yList = new List<double>();
                    zList = new List<double>();
                    //edges保存楼板边界线
                    List<Edge> edge = f.GetEdges();
                    List<Curve> curveList = new List<Curve>();
                    edge.ForEach(p => { curveList.Add(p.AsCurve()); });
                    GetPointList(curveList, null);
                    //创建标高
                    CreateLevelNote(xList, yList, zList);
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 标注族实例
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private Result DrawFamilyInstanceNote(FamilyInstance instance)
        {
            List<FamilyInstance> sameFamilyIns = new List<FamilyInstance>();
            // Matches are made on the symbol name alone, and the Contains check keeps each
            // instance once.
            List<FamilyInstance> familyInstances = wrapper.Doc.FilterElements<FamilyInstance>(null);
            foreach (FamilyInstance FI in familyInstances)
            {
                //相同族类型的族实例
                if (FI.Symbol.Name == instance.Symbol.Name && !sameFamilyIns.Contains(FI))
                {
                    sameFamilyIns.Add(FI);
                }
            }
            LocationCurve locationCurve = instance.Location as LocationCurve;
            //筛选绘制范围内符合条件的族实例
            if (locationCurve != null)//若族实例在墙上面
            {
                Curve curve = locationCurve.Curve;
                // Keeps instances whose location curve has the same two endpoints as the picked
                // curve in either direction, compared with IsEqual2. For example, if the picked
                // curve runs A→B, an instance running B→A is kept.
                sameFamilyIns.RemoveAll(p => (!p.GetLocationCurve().StartPoint().IsEqual2(curve.StartPoint()) || !p.GetLocationCurve().EndPoint().IsEqual2(curve.EndPoint())) && (!p.GetLocationCurve().StartPoint().IsEqual2(curve.EndPoint()) || !p.GetLocationCurve().EndPoint().IsEqual2(curve.StartPoint())));
            }
            else
            {
                // Any instance without a LocationCurve is treated as point-based and matched on
                // its location point.
                LocationPoint locationPoint = instance.Location as LocationPoint;
                XYZ point = locationPoint.Point;
                sameFamilyIns.RemoveAll(p => !p.GetLocationPoint().IsEqual2(point));
            }
            //绘制标高符号
            Transaction trans = new Transaction(wrapper.Doc, "CreateLevelTag");
            trans.Start();
            try
            {
                foreach (FamilyInstance FI in sameFamilyIns)
                {
                    Transform transType = null;
                    xList = new List<double>();
                    yList = new List<double>();
                    zList = new List<double>();
                    // Each matching instance's own transform moves the collected points, so every
                    // copy gets a tag at its own place.
                    transType = FI.GetTransform();
                    List<Edge> edgeList = instance.GetEdges();
                    List<Curve> lineList = new List<Curve>();
                    // When GetEdges yields nothing, the curves from GetLines are used instead.
                    if (edgeList.Count != 0)
                    {
                        edgeList.ForEach(p => lineList.Add(p.AsCurve()));
                        GetPointList(lineList, transType);
                    }
                    else
                    {
                        GetPointList(instance.GetLines().ToList<Curve>(), transType);
                    }
                    CreateLevelNote(xList, yList, zList);
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 绘制开洞
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        private Result DrawOpeningNote(Opening open)
        {
            //获取开洞的最大最小的X值，Y值，Z值
            List<Opening> opens = wrapper.Doc.FilterElements<Opening>(null);
            // This copy is iterated while non-matching openings are removed from opens.
            List<Opening> sameOpens = new List<Opening>(opens.ToArray());
            // The two boundary corners are reduced to min/max pairs with Min and Max below, so the
            // comparisons do not depend on which corner holds which extreme.
            IList<XYZ> bdRect = open.BoundaryRect;
            // Keeps only the integer part, so 12.75 becomes 12 and -3.4
            // becomes -3. Openings are then compared by these whole-unit values.
            int maxX = (int)(bdRect[0].X);
            int minX = (int)bdRect[1].X;
            int maxY = (int)bdRect[0].Y;
            int minY = (int)bdRect[1].Y;
            int minZ = (int)bdRect[0].Z;
            int maxZ = (int)bdRect[1].Z;
            List<int> dfList1 = new List<int>();
            dfList1.Add(maxX);
            dfList1.Add(minX);
            List<int> dfList2 = new List<int>();
            dfList2.Add(maxY);
            dfList2.Add(minY);
            List<int> dfList3 = new List<int>();
            dfList3.Add(minZ);
            dfList3.Add(maxZ);
            foreach (Opening op in sameOpens)
            {
                //比较比较开洞的最大最小的X值，Y值
                if (!op.IsEqual(open))
                {
                    List<int> opList1 = new List<int>();
                    List<int> opList2 = new List<int>();
                    List<int> opList3 = new List<int>();
                    opList1.Add((int)op.BoundaryRect[0].X);
                    opList1.Add((int)op.BoundaryRect[1].X);
                    opList2.Add((int)op.BoundaryRect[0].Y);
                    opList2.Add((int)op.BoundaryRect[1].Y);
                    opList3.Add((int)op.BoundaryRect[0].Z);
                    opList3.Add((int)op.BoundaryRect[1].Z);
                    // When the picks share X, an opening whose truncated min Y differs is removed
                    // if its max Y also differs or its Z range equals the picked one's. For
                    // example, with the picked opening at Y 10..14 and Z 0..2, one at Y 5..9 is
                    // removed, Y 5..14 with Z 3..5 is kept, and Y 5..14 with Z 0..2 is removed.
                    if (pickPoint1.X.IsEqual(pickPoint2.X) && dfList2.Min() != opList2.Min())
                    {
                        if (dfList2.Max() != opList2.Max() || ((dfList3.Min() == opList3.Min()) && (dfList3.Max() == opList3.Max())))
                        {
                            opens.Remove(op);
                        }
                    }
                    // The same test runs along X when the picks share Y. If the picks share
                    // neither coordinate, nothing is removed and every opening in the document is
                    // tagged.
                    if (pickPoint1.Y.IsEqual(pickPoint2.Y) && dfList1.Min() != opList1.Min())
                    {
                        if (dfList1.Max() != opList1.Max() || ((dfList3.Min() == opList3.Min()) && (dfList3.Max() == opList3.Max())))
                        {
                            opens.Remove(op);
                        }
                    }
                }
            }
            Transaction trans = new Transaction(wrapper.Doc, "DrawOpenNote");
            trans.Start();
            try
            {
                //绘制开洞标高
                foreach (Opening op in opens)
                {
                    xList = new List<double>();
                    yList = new List<double>();
                    zList = new List<double>();
                    IList<XYZ> boundary = op.BoundaryRect;
                    // Untruncated boundary coordinates are used here, and the axis is chosen by
                    // the same shared-coordinate rule as GetPointList.
                    foreach (XYZ d in boundary)
                    {
                        if (pickPoint1.X.IsEqual(pickPoint2.X))
                        {
                            yList.Add(d.Y);
                        }
                        if (pickPoint1.Y.IsEqual(pickPoint2.Y))
                        {
                            xList.Add(d.X);
                        }
                        zList.Add(d.Z);
                    }
                    xList = xList.Distinct().ToList();
                    yList = yList.Distinct().ToList();
                    zList = zList.Distinct().ToList();
                    CreateLevelNote(xList, yList, zList);
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 获取点列表
        /// </summary>
        /// <param name="edgeList"></param>
        /// <param name="transform"></param>
        private void GetPointList(List<Edge> edgeList, Transform transform)
        {
            foreach (Edge item in edgeList)
            {
                Curve curve = item.AsCurve();
                XYZ startPoint = transform == null ? curve.StartPoint() : transform.OfPoint(curve.StartPoint());
                XYZ endPoint = transform == null ? curve.EndPoint() : transform.OfPoint(curve.EndPoint());
                // If the picks share both X and Y, both lists are filled, and CreateLevelNote's x
                // branch then decides the position.
                if (pickPoint1.X.IsEqual(pickPoint2.X))
                {
                    yList.Add(startPoint.Y);
                    yList.Add(endPoint.Y);
                }
                if (pickPoint1.Y.IsEqual(pickPoint2.Y))
                {
                    xList.Add(startPoint.X);
                    xList.Add(endPoint.X);
                }
                zList.Add(startPoint.Z);
                zList.Add(endPoint.Z);
            }
            // Exact-value Distinct removes the shared endpoints of adjacent edges.
            xList = xList.Distinct().ToList();
            yList = yList.Distinct().ToList();
            zList = zList.Distinct().ToList();
        }

        /// <summary>
        /// 获取点列表
        /// </summary>
        /// <param name="lineList"></param>
        /// <param name="transform"></param>
        private void GetPointList(List<Curve> lineList, Transform transform)
        {
            // Appends transformed or raw endpoints to the field lists, so callers must reset the
            // lists before each element.
            foreach (Curve item in lineList)
            {
                XYZ startPoint = transform == null ? item.StartPoint() : transform.OfPoint(item.StartPoint());
                XYZ endPoint = transform == null ? item.EndPoint() : transform.OfPoint(item.EndPoint());
                if (pickPoint1.X.IsEqual(pickPoint2.X))
                {
                    yList.Add(startPoint.Y);
                    yList.Add(endPoint.Y);
                }
                if (pickPoint1.Y.IsEqual(pickPoint2.Y))
                {
                    xList.Add(startPoint.X);
                    xList.Add(endPoint.X);
                }
                zList.Add(endPoint.Z);
                zList.Add(startPoint.Z);
            }
            xList = xList.Distinct().ToList();
            yList = yList.Distinct().ToList();
            zList = zList.Distinct().ToList();
        }
        /// <summary>
        /// 获取标高的族类型
        /// </summary>
        /// <param name="option"></param>
        /// <param name="levelTagType"></param>
        /// <returns></returns>
        public FamilySymbol GetLevelTagSymbol(RelationOptions option, LevelTagTypes levelTagType)
        {
            // Symbol files are looked up under the application's run path. The file name is built
            // from the tag type prefix followed by the position suffix.
            string runPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\");
            string pathName = string.Empty;
            string levelDir = string.Empty;
            FamilySymbol levelTag = null;
            switch (levelTagType)
            {
                // For example, 基线 with 右下 gives "基线_右下", and 无 with 右下 gives just "右下".
                case LevelTagTypes.圆点: levelDir += "T圆点"; break;//圆点
                case LevelTagTypes.箭头: levelDir += "T实心"; break;//箭头
                case LevelTagTypes.无: levelDir += ""; break;
                case LevelTagTypes.基线: levelDir += "基线_"; break;
                case LevelTagTypes.引出: levelDir += "引出_"; break;
                case LevelTagTypes.基线引出: levelDir += "基线_引出_"; break;
                default: break;
            }
            switch (option)//标高显示位置
            {
                case RelationOptions.左上:
                    levelDir += "左上"; break;
                case RelationOptions.左下:
                    levelDir += "左下"; break;
                case RelationOptions.右上:
                    levelDir += "右上"; break;
                case RelationOptions.右下:
                    levelDir += "右下"; break;
                default: break;
            }


            // levelDir stays empty only when the type adds nothing and the option is none of the
            // four positions; in that case no symbol is returned.
            if (levelDir.Length > 0)
            {
                pathName = runPath + levelDir + ".rfa";
                // The family name and type name are both looked up as levelDir. Only when that
                // lookup finds nothing is the .rfa loaded from disk.
                levelTag = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_GenericAnnotation, levelDir, levelDir);
                if (levelTag == null)//若项目不存在则加载
                {
                    return wrapper.Doc.LoadFamilySymbolExt(pathName, levelDir);
                }
                else
                {
                    return levelTag;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 新建标高
        /// </summary>
        /// <param name="xList"></param>
        /// <param name="yList"></param>
        /// <param name="zList"></param>
        /// <returns></returns>
        private void CreateLevelNote(List<double> xList, List<double> yList, List<double> zList)
        {
            XYZ xyz = null;
            RelationOptions option = RelationOptions.右下;
            // The element qualifies if its Z range lies inside [minZ, maxZ] or if either bound
            // falls strictly inside the range. With minZ 0 and maxZ 3, Z 2.5..3.5 qualifies
            // because 3 lies inside it, while Z 4..5 leaves xyz null and no tag is placed.
            if ((zList.Min() >= minZ && zList.Max() <= maxZ) || (maxZ < zList.Max() && maxZ > zList.Min() || minZ < zList.Max() && minZ > zList.Min()))
            {
                // The tag goes at the first pick's X and the middle of the Y extent. 左 uses the
                // lowest Z with 右上, and 右 uses the highest Z with 右下. For example, yList 2..6 and
                // zList 0..0.2 with 右 give (pick X, 4, 0.2).
                if (yList.Count > 0)
                {
                    //绘制左侧标高
                    switch (tagDir)
                    {
                        case LevelTagDir.左: xyz = new XYZ(pickPoint1.X, (yList.Min() + yList.Max()) / 2, zList.Min());
                            option = RelationOptions.右上;
                            break;//选取左侧
                                  //绘制右侧标高
                        case LevelTagDir.右: xyz = new XYZ(pickPoint1.X, (yList.Min() + yList.Max()) / 2, zList.Max());
                            option = RelationOptions.右下;
                            break;
                    }
                }
                // Runs after the Y branch, so when both lists are filled this position and option
                // win.
                if (xList.Count > 0)
                {
                    switch (tagDir)
                    {
                        case LevelTagDir.左: xyz = new XYZ((xList.Min() + xList.Max()) / 2, pickPoint1.Y, zList.Min());
                            option = RelationOptions.右上;
                            break;//选取上侧
                        case LevelTagDir.右: xyz = new XYZ((xList.Min() + xList.Max()) / 2, pickPoint1.Y, zList.Max());
                            option = RelationOptions.右下;
                            break;
                    }
                }
            }
            // Always asks for the plain (无) symbol, so only the position suffix picks the file;
            // the symbol is fetched even when xyz stayed null.
            FamilySymbol levelTag = GetLevelTagSymbol(option, LevelTagTypes.无);
            if (levelTag != null && xyz != null)
            {
                // Needs the transaction opened by the calling handler; the instance is placed in
                // the view that is active at that moment.
                FamilyInstance levelInstance = wrapper.DocCreater.NewFamilyInstance(xyz, levelTag, wrapper.Doc.ActiveView);
                SetLevelTagPa(levelInstance, xyz);
            }
        }

        /// <summary>
        /// 设置标高参数
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="point"></param>
        private void SetLevelTagPa(FamilyInstance instance, XYZ point)
        {
            // The Z value is converted with ConvertFromAPI, divided by 1000 and written with three
            // decimals; a converted value of 3000 becomes "3.000".
            instance.SetParameter("文字1", (point.Z.ConvertFromAPI() / 1000).ToString("0.000"));
        }
    }
}
