/*
 * Places inside-corner formwork family instances at wall corners in the active Revit document. The
 * two dialog loops collect a creation mode and two side lengths, and CreateBoard then gathers the
 * walls in one of three ways: picking two walls, using two existing formwork pieces, or a picked
 * box. DealCreateLocation turns those walls into a list of distinct wall-pair intersection points
 * and works out one or more direction pairs at each point. For each pair it calls CreateSingle,
 * which uses the side-line crossings from GetWallInterPoint to find the insertion point, then
 * places, rotates and parameterises the family and records its host walls. All elements are
 * created inside the one transaction that CreateBoard opens, so DealCreateLocation and
 * CreateSingle only work while a transaction is open.
 */
using System;
using System.IO;
using System.Linq;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using Autodesk.Revit.Creation;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.FormworkBuild.PartManage
{
    /// <summary>
    /// 墙角模
    /// </summary>
    public class CornerBoardXCreateBus : PartBaseBus
    {
        public CornerBoardXCreateBus(ExternalDataWrapper wrapper) : base(wrapper) { }

        #region"墙角模"
                /// <summary>
        /// 创建墙角模
        /// </summary>
        public void CreateCornerBoard()
        {
            // The dialog is shown again after every placement and the loop ends only when it is
            // closed without OK. This entry always asks for the standard family (blnVectial true)
            // with no opposite piece.
            while (true)
            {
                CornerBoardCreate frm = new CornerBoardCreate();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    CreateBoard(frm.CreateType, frm.SideLength1, frm.SideLength2, true, false);
                }
                else
                    return;
            }
        }
        /// <summary>
        /// Same repeat-until-cancel loop, but blnVectial is false so the adjustable families are
        /// used. The dialog's IsMatch choice decides whether an opposite outside-corner piece is
        /// also placed.
        /// </summary>
        public void CreateCornerBoardX()
        {
            while (true)
            {
                CornerBoardXCreate frm = new CornerBoardXCreate();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    CreateBoard(frm.CreateType, frm.SideLength1, frm.SideLength2, false, frm.IsMatch);
                }
                else
                    return;
            }
        }

        /// <summary>
        /// The family is loaded before the transaction starts. Cancelling any pick rolls back and
        /// returns. Any exception rolls back and shows its message and stack trace. A createType
        /// outside the three cases leaves all inputs null, so DealCreateLocation falls to its last
        /// branch and uses every wall in the active view with no box filter.
        /// </summary>
        public void CreateBoard(ZENTANOR.RevitBaseDll.CreateStyles createType, double dSideLen1, double dSideLen2, bool blnVectial, bool blnMatch)
        {
            //加载阴角模族
            FormworkBaseBus.LoadPartRfa(DbClassGroups.ConcreteFormYingJiao);

            Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts.Start();
            try
            {
                List<Reference> listRef = null;
                PickedBox box = null;
                List<Element> listFw = null;
                switch (createType)
                {
                    case ZENTANOR.RevitBaseDll.CreateStyles.光标选指墙角:
                        listRef = new List<Reference>();
                        Reference refer1 = wrapper.UIApp.PickReference("请选择一面墙体：", SelectionFilters.Wall, ObjectType.Element);
                        if (refer1 == null)
                        {
                            ts.RollBack();
                            return;
                        }
                        listRef.Add(refer1);
                        Reference refer2 = wrapper.UIApp.PickReference("请选择另一面墙体：", SelectionFilters.Wall, ObjectType.Element);
                        if (refer2 == null)
                        {
                            ts.RollBack();
                            return;
                        }
                        listRef.Add(refer2);
                        break;
                    case ZENTANOR.RevitBaseDll.CreateStyles.依据模板墙角:
                        // DealCreateLocation reads listFw[0] and listFw[1], so this list must hold
                        // at least two formwork elements.
                        listFw = GetFormworkElement(createType);
                        break;
                    case ZENTANOR.RevitBaseDll.CreateStyles.光标框选带角墙:
                        box = wrapper.UIApp.PickBox("光标框选墙角区域。");
                        if (box == null)
                        {
                            ts.RollBack();
                            return;
                        }
                        break;
                }
                // Early returns inside DealCreateLocation still reach Commit, which then commits a
                // transaction with no changes.
                DealCreateLocation(listRef, listFw, box, dSideLen1, dSideLen2, blnVectial, blnMatch);
                ts.Commit();
            }
            catch (Exception ex)
            {
                ts.RollBack();
                MessageShow.Show(ex.Message + ex.StackTrace + "创建失败!");
            }
        }
        /// <summary>
        /// 计算安装位置
        /// </summary>
        public void DealCreateLocation(List<Reference> listRef, List<Element> listFw, PickedBox pickedObject, double dSideLen1, double dSideLen2, bool blnVectial, bool blnMatch)
        {
            // The branch is chosen by which input is non-null, checked in this order: picked
            // references, then formwork elements, then the box or whole-view case. Only the first
            // two branches set vectorA and vectorB.
            List<Element> listWall = null;
            XYZ vectorA = null;
            XYZ vectorB = null;
            if (listRef != null)
            {
                List<XYZ> listPoint = new List<XYZ>();
                listWall = new List<Element>();
                foreach (Reference refer in listRef)
                {
                    Element wall = wrapper.Doc.GetElement(refer);
                    listWall.Add(wall);
                    listPoint.Add(refer.GlobalPoint);
                }
                Wall wall1 = listWall[0] as Wall;
                Wall wall2 = listWall[1] as Wall;

                // Each wall location line is lengthened by that wall's width, so two walls that
                // stop short of each other at a corner can still intersect.
                Line line1 = ((Element)wall1).Location.GetLine().ExtendLength(wall1.Width).GetLine();
                Line line2 = ((Element)wall2).Location.GetLine().ExtendLength(wall2.Width).GetLine();
                XYZ interPoint = line1.GetIntersection(line2);
                if (interPoint == null)
                {
                    return;
                }
                // The picked points are dropped onto their wall lines, so each vector runs from
                // the corner toward the side of the wall the user clicked. This picks one arm of
                // each wall when a wall runs past the corner.
                XYZ p1 = line1.VerticalPoint(listPoint[0].NewZ());
                XYZ p2 = line2.VerticalPoint(listPoint[1].NewZ());
                vectorA = p1.Subtract(interPoint);
                vectorB = p2.Subtract(interPoint);
            }
            else if (listFw != null)
            {
                //获得对应的模板的边界
                Line line1 = GetFormworkLine(listFw[0]);
                Line line2 = GetFormworkLine(listFw[1]);
                // Only right-angled formwork pairs are handled.
                if (!line1.IsVertical(line2))
                {
                    //如果模板不垂直，放弃
                    return;
                }
                // Both formwork edges are extended by 1000 mm so that pieces ending before the
                // corner still meet.
                XYZ interPoint = line1.ExtendLengthMm(1000).GetIntersection(line2.ExtendLengthMm(1000));
                if (interPoint == null)
                {
                    return;
                }
                XYZ p1 = line1.GetProjectPt(interPoint, false);
                XYZ p2 = line2.GetProjectPt(interPoint, false);
                // Both arm lengths are in millimetres and must be at least 400. An arm of 350 mm,
                // for example, stops the whole run.
                double dLength1 = p1.FindDistance2(interPoint).ConvertFromAPI();
                double dLength2 = p2.FindDistance2(interPoint).ConvertFromAPI();
                if (dLength1 < 400 || dLength2 < 400)
                {
                    //如果宽度不够，反馈中止
                    return;
                }
                // Only walls visible in the active view are matched against the two formwork
                // pieces. If either piece has no matching wall, nothing is created.
                List<Element> listRealWall = wrapper.Doc.GetElements(wrapper.ActiveView, ElementFilters.Wall);
                Wall realWall1 = GetFormworkWall(listFw[0], listRealWall);
                if (realWall1 == null)
                {
                    return;
                }
                Wall realWall2 = GetFormworkWall(listFw[1], listRealWall);
                if (realWall2 == null)
                {
                    return;
                }
                listWall = new List<Element>();
                listWall.Add(realWall1);
                listWall.Add(realWall2);

                vectorA = p1.Subtract(interPoint);
                vectorB = p2.Subtract(interPoint);
                //通过方向确定边长对应题目
                double dAngle = vectorA.GetAngle2(vectorB);
                // The arm lengths measured here replace the dialog values. When the
                // direction-dependent angle from A to B equals π/2 they stay in order; for the
                // mirrored turn they swap, so side length 1 keeps the same turning sense.
                if (dAngle.IsEqual(Math.PI / 2))
                {
                    dSideLen1 = dLength1;
                    dSideLen2 = dLength2;
                }
                else
                {
                    dSideLen1 = dLength2;
                    dSideLen2 = dLength1;
                }
            }
            else
            {
                //按选框区域获取
                listWall = wrapper.Doc.GetElements(wrapper.ActiveView, ElementFilters.Wall);
            }
            
            XPointInfoArray listPoint2 = new XPointInfoArray();
            //获取范围内所有墙上点，缓存
            foreach (Element wall in listWall)
            {
                // Each wall yields its intersections with the other listed walls; a corner already
                // reported by the other wall of the same pair is kept only once.
                XPointInfoArray listWallPoint = wall.GetXPointInfos(listWall);
                foreach (XPointInfo wallInfo in listWallPoint)
                {
                    if (!ContainsXPoint(listPoint2, wallInfo))
                    {
                        listPoint2.Add(wallInfo);
                    }
                }
            }
            // With a box, only the intersection points inside the picked region are kept.
            if (pickedObject != null)
            {
                listPoint2 = listPoint2.GetFixboxXPointInfoArray(pickedObject);
            }
            foreach (XPointInfo info in listPoint2)
            {
                Wall wall1 = info.Element1 as Wall;
                Wall wall2 = info.Element2 as Wall;
                XYZ interPoint = info.Point;
                Line line1 = info.Curve1.GetLine();
                Line line2 = info.Curve2.GetLine();
                List<XYZ> listVectorA = new List<XYZ>();
                List<XYZ> listVectorB = new List<XYZ>();
                //得到方向,注意共点 ， 根据直线长度确定方向
                Line l1 = XYZExtend.NewLine(interPoint, line1.StartPoint());
                Line l2 = XYZExtend.NewLine(interPoint, line1.EndPoint());
                Line l3 = XYZExtend.NewLine(interPoint, line2.StartPoint());
                Line l4 = XYZExtend.NewLine(interPoint, line2.EndPoint());
                double dSum = wall1.Width + wall2.Width;
                if (l1 != null && l1.Length.IsThan(dSum))
                {
                    listVectorA.Add(l1.Direction);
                }
                if (l2 != null &&  l2.Length.IsThan(dSum))
                {
                    listVectorA.Add(l2.Direction);
                }
                if (l3 != null && l3.Length.IsThan(dSum))
                {
                    listVectorB.Add(l3.Direction);
                }
                if (l4 != null && l4.Length.IsThan(dSum))
                {
                    listVectorB.Add(l4.Direction);
                }

                bool blnMatchPoint = blnMatch;
                // The opposite piece needs exactly one arm on each wall. This is decided from the
                // measured arms before any picked direction replaces them below.
                if (listVectorA.Count != 1 || listVectorB.Count != 1)
                {
                    blnMatchPoint = false; //如果是半墙体，不创建对侧阴角模
                }
                // In the pick and formwork modes the single chosen direction pair replaces the
                // measured arms, so each corner gets one piece.
                if (vectorA != null)
                {
                    //由模板安装方向确定该位置的方向
                    listVectorA.Clear();
                    listVectorA.Add(vectorA);
                    listVectorB.Clear();
                    listVectorB.Add(vectorB);
                }
                
                // These side-line crossings are the candidate insertion points that CreateSingle
                // searches along the corner bisector.
                List<XYZ> listPt = GetWallInterPoint(wall1, wall2); //得到相交墙体所有连接点
                foreach (XYZ dirA in listVectorA)  
                {
                    foreach (XYZ dirB in listVectorB)
                    {
                        // Only wall1's width is passed on; CreateSingle uses it as the wall
                        // thickness of the opposite piece.
                        CreateSingle(dirA, dirB, interPoint, listPt, blnMatchPoint, wall1.Width, dSideLen1, dSideLen2, blnVectial, wall1, wall2);
                    }
                }
            }
        }
        /// <summary>
        /// 创建单个安装件
        /// </summary>
        public void CreateSingle(XYZ vectA, XYZ vectB, XYZ ptInter, List<XYZ> listPt, bool blnMatch,double dWidth, double dSideLen1, double dSideLen2, bool blnVectial, Wall wall1, Wall wall2)
        {
            XYZ ptA = vectA;
            XYZ ptB = vectB;
            double dRotateAngle = 0; //安装时旋转角度
            // dJoinAngle is the angle between the two arms. dOneAngle depends on direction, and
            // comparing it with π below decides which arm the bisector is rotated from. For a 90°
            // corner, dOutAngle = π + (π − π/2)/2 = 5π/4.
            double dJoinAngle = ptA.GetAngle(ptB); //两面墙体夹角
            double dOneAngle = ptA.GetAngle2(ptB);
            double dOutAngle = Math.PI + ( Math.PI - dJoinAngle) / 2;  //下方阳角角度
            XYZ vect = new XYZ();
            if (blnVectial)
            {
                // The standard family handles right-angled corners only; any other angle places
                // nothing.
                if (!dJoinAngle.IsEqual(Math.PI / 2))
                {
                    //非垂直情况，不放置墙角模
                    return;
                }
                if (dOneAngle.IsLess(Math.PI))
                {
                    dRotateAngle = ptA.QuadrantAngle(null) + Math.PI/2;
                    // Rotating an arm by half the join angle gives the bisector direction that the
                    // insertion point is searched along.
                    vect = vectA.VectorRotate(dJoinAngle / 2);
                }
                else
                {
                    dRotateAngle = ptA.QuadrantAngle(null);
                    vect = vectB.VectorRotate(dJoinAngle / 2);
                }
            }
            else
            {
                if (dOneAngle.IsLess(Math.PI))
                {
                    // The adjustable family's rotation is taken relative to the outside-corner
                    // angle dOutAngle rather than a fixed quarter turn.
                    dRotateAngle = ptA.QuadrantAngle(null) - dOutAngle;
                    vect = vectA.VectorRotate(dJoinAngle / 2);
                }
                else
                {
                    dRotateAngle = ptA.QuadrantAngle(null) + dOneAngle - dOutAngle;
                    vect = vectB.VectorRotate(dJoinAngle / 2);
                }
            }
            
            // A 1000 mm line from the corner along the bisector collects the side-line crossings
            // that lie on it, with Z flattened before the test.
            Line linetemp = vect.VectorToLine(ptInter, 1000d.ConvertToAPI(),true);
            XYZ ptIns = null;
            XYZ ptIns2 = null;
           //由点的相对位置得到对应点
            List<XYZ> listIns = new List<XYZ>();
            foreach(XYZ pt in listPt) {
                if (linetemp.NewZ().IsOnCurve(pt))
                {
                    listIns.Add(pt);
                }
            }
            // If no crossing lies on the bisector, no instance is placed for this direction pair.
            if (listIns.Count == 0)
            {
                return;
            }
            // After sorting along the reversed line, ptIns and ptIns2 are the two ends of the run
            // of hits. They coincide when there is only one hit.
            listIns.Sort(new CurveXYZComparer(linetemp.Reverse()));
            ptIns = listIns[0];
            ptIns2 = listIns[listIns.Count - 1];
            // Vertical rotation axis through the insertion point; the point one unit above gives
            // the axis a length.
            Line line = XYZExtend.NewLine(ptIns, new XYZ(ptIns.X, ptIns.Y, ptIns.Z + 1));
            //加载族文件
            if (blnVectial)
            {
                string familyDir = Path.Combine(FormworkBaseBus.m_RfaPath, "标准阴角模.rfa");
                FamilySymbol symbol = wrapper.Doc.GetFamilySymbol(familyDir, BuiltInCategory.OST_SpecialityEquipment);
                if (symbol == null)
                {
                    return;
                }
                var inst = wrapper.DocCreater.NewFamilyInstance(ptIns, symbol, StructuralType.NonStructural);
                if (inst != null)
                {
                    // Instances are created unrotated and then turned about the vertical axis
                    // through their insertion point.
                    ElementTransformUtils.RotateElement(wrapper.Doc, inst.Id, line, dRotateAngle);
                    inst.SetParameter("墙夹角", dJoinAngle);
                    inst.SetParameterMm("边长1", dSideLen1);
                    inst.SetParameterMm("边长2", dSideLen2);
                    SetHostWall(inst, wall1, wall2);
                }
            }
            else
            {
                // Both adjustable symbols must resolve before anything is placed, even when no
                // opposite piece is requested.
                string familyDirTemp = Path.Combine(FormworkBaseBus.m_RfaPath, "可调阴角模.rfa");
                FamilySymbol symbolTemp = wrapper.Doc.GetFamilySymbol(familyDirTemp, BuiltInCategory.OST_SpecialityEquipment);
                if (symbolTemp == null)
                {
                    return;
                }
                string familyDir = Path.Combine(FormworkBaseBus.m_RfaPath, "可调阳角模.rfa");
                FamilySymbol symbol = wrapper.Doc.GetFamilySymbol(familyDir, BuiltInCategory.OST_SpecialityEquipment);
                if (symbol == null)
                {
                    return;
                }
                var instTemp = wrapper.DocCreater.NewFamilyInstance(ptIns, symbolTemp, StructuralType.NonStructural);
                if (instTemp != null)
                {
                    ElementTransformUtils.RotateElement(wrapper.Doc, instTemp.Id, line, dRotateAngle);
                    instTemp.SetParameter("墙夹角", dJoinAngle);
                    instTemp.SetParameterMm("边长1", dSideLen1);
                    instTemp.SetParameterMm("边长2", dSideLen2);
                    SetHostWall(instTemp, wall1, wall2);
                }

                // The opposite piece goes at the other end of the sorted hits with the same
                // rotation. It also carries the wall thickness.
                if (blnMatch)
                {
                    //反向创建一个
                    line = XYZExtend.NewLine(ptIns2, new XYZ(ptIns2.X, ptIns2.Y, ptIns2.Z + 1));
                    var inst = wrapper.DocCreater.NewFamilyInstance(ptIns2, symbol, StructuralType.NonStructural);
                    if (inst != null)
                    {
                        ElementTransformUtils.RotateElement(wrapper.Doc, inst.Id, line, dRotateAngle);
                        inst.SetParameter("墙厚", dWidth);
                        inst.SetParameter("墙夹角", dJoinAngle);
                        inst.SetParameterMm("对侧阴角模边长1", dSideLen1);
                        inst.SetParameterMm("对侧阴角模边长2", dSideLen2);
                        SetHostWall(inst, wall1, wall2);
                    }
                }
            }
        }
        /// <summary>
        /// Two entries count as the same corner when their points are almost equal and they join
        /// the same pair of walls, in either order.
        /// </summary>
        private bool ContainsXPoint(XPointInfoArray list, XPointInfo info)
        {
            foreach (XPointInfo existing in list)
            {
                if (existing.Point.IsAlmostEqualTo(info.Point)
                    && ((existing.Element1.Id == info.Element1.Id && existing.Element2.Id == info.Element2.Id)
                     || (existing.Element1.Id == info.Element2.Id && existing.Element2.Id == info.Element1.Id)))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Host walls are stored on the instance as the two element ids joined by a comma, wall1
        /// first.
        /// </summary>
        private void SetHostWall(FamilyInstance inst,Wall wall1, Wall wall2)
        {

            string wallid = wall1.Id.IntegerValue.ToString() + "," + wall2.Id.IntegerValue.ToString();
            inst.SetElementData<string>(DataEnum.阴角主体墙, wallid);
        }
        #endregion

        /// <summary>
        /// Collects the side curves of both walls and intersects every pair once (i &lt; j), after
        /// extending the first curve by 3 × wall1's width and the second by 3 × wall2's width.
        /// Points already in the list are skipped. For a right-angled L corner, the side lines of
        /// the two walls meet at the four corners of the overlap rectangle around the centre-line
        /// crossing, and the bisector in CreateSingle is tested against these points.
        /// </summary>
        public List<XYZ> GetWallInterPoint(Wall wall1, Wall wall2)
        {
            List<Line> listLine1 = new List<Line>();
            listLine1.AddRange(wall1.GetSideCurves());
            listLine1.AddRange(wall2.GetSideCurves());
            List<XYZ> listPt = new List<XYZ>();
            for (int i = 0; i < listLine1.Count; i++)
            {
                Line l1 = listLine1[i].ExtendLength(3 * wall1.Width).GetLine();
                for (int j = i + 1; j < listLine1.Count; j++)
                {
                    Line l2 = listLine1[j].ExtendLength(3 * wall2.Width).GetLine();
                    XYZ ptInt = l1.GetIntersection(l2);
                    if (ptInt != null)
                    {
                        if (!ptInt.ExsitsInlist(listPt))
                        {
                            listPt.Add(ptInt);
                        }
                    }
                }
            }
            return listPt;
        }
    }
}
