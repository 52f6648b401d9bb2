/*
 * Merges two parallel slab rebar detail components into a single continuous bar. The user picks a
 * start bar, an end bar and a placement point, and those picks set the new bar's line. Inside one
 * transaction, the code finds the floors that line crosses and the same-kind bars lying on them.
 * GetCount then decides whether the new bar's parameters are copied from the start bar or entered
 * in a dialog. Finally it places the new instance and deletes the bars it replaces.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Slab
{
    /// <summary>
    /// 拉通钢筋（插入钢筋族）
    /// </summary>
    class DrawOutSteel
    {
        /// <summary>
        /// Supplies the UI application, the document and the creation object that Excute uses; it
        /// is set only by the constructor.
        /// </summary>
        protected ExternalDataWrapper wrapper;

        public DrawOutSteel(ExternalDataWrapper _wrapper, bool _isPositive)
        {
            this.wrapper = _wrapper;
            this.isPositive = _isPositive;
        }

        /// <summary>
        /// Selects positive or negative bars for every step: pick prompts and filters, the
        /// family-name filter, the final bar's total-length parameters and which bars get deleted.
        /// </summary>
        private bool isPositive = true;


        /// <summary>
        /// Returns Cancelled when any pick, the parallel check or the dialog is abandoned, and
        /// Succeeded otherwise.
        /// </summary>
        public Autodesk.Revit.UI.Result Excute()
        {
            Element eleStart=null;
            if (isPositive == true)
                eleStart = UIApplicationExtend.PickElement(wrapper.UIApp, "请选择所要拉通的起始正筋：",
                    SelectionFilters.PositiveSteel, ObjectType.Element);
            else
                eleStart = UIApplicationExtend.PickElement(wrapper.UIApp, "请选择所要拉通的起始负筋：",
                    SelectionFilters.NegativeSteel, ObjectType.Element);
            if (eleStart == null)
                return Result.Cancelled;
            Element eleEnd = null;
            if (isPositive == true)
                eleEnd = UIApplicationExtend.PickElement(wrapper.UIApp, "请选择所要拉通的终止正筋：",
                    SelectionFilters.PositiveSteel, ObjectType.Element);
            else
                eleEnd = UIApplicationExtend.PickElement(wrapper.UIApp, "请选择所要拉通的终止负筋：",
                    SelectionFilters.NegativeSteel, ObjectType.Element);
            if (eleEnd == null)
                return Result.Cancelled;
            LocationCurve locStart = eleStart.Location as LocationCurve;//起始钢筋位置信息
            LocationCurve locEnd = eleEnd.Location as LocationCurve;//终止钢筋位置信息
            // The two bars must be parallel before a placement point is asked for, because both
            // bars' ends are later projected onto one line drawn along the start bar's direction.
            if (locEnd.Curve.IsParallel(locStart.Curve) == false)
            {
                MessageShow.Show("选择的起始筋跟终止筋必须平行！");
                return Result.Cancelled;
            }
            XYZ pPickPoint = UIApplicationExtend.PickPointT(wrapper.UIApp, "光标点取放置点");
            if(pPickPoint==null)
                return Result.Cancelled;
            Line lineStart=locStart.GetLine();
            Line lineEnd = locEnd.GetLine();
            // This is the line the new bar lies on: it passes through the picked point along the
            // start bar's direction and is lengthened at both ends so the projections of the bar
            // ends can meet it.
            Line line = pPickPoint.PointToLine(lineStart.UnitVector()).ExtendStart(1000).ExtendEnd(1000) as Line;
            // A fresh Guid gives each run's transaction a distinct name.
            Transaction tr = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            tr.Start();
            try
            {
                List<Element> elelistfloor = new List<Element>();//获取到相交的楼板

                //计算起始筋位置信息，交点
                lineStart.Offset(lineStart.UnitVector().Normalize(), lineStart.Distance(lineEnd.EndPoint()));
                lineStart.DisjiontUnite(lineEnd);
                Line lineCreate;
                //直线是同方向
                if (lineStart.UnitVector().Normalize().IsSameDirection(lineEnd.UnitVector().Normalize()))
                {
                    //1跟2
                    if (lineStart.StartPoint().FindDistance2(lineEnd.EndPoint()) > lineStart.EndPoint().FindDistance2(lineEnd.StartPoint()))
                    {
                        // Each chosen end is turned into a line through that end, bounded and
                        // lengthened, and its intersection with the placement line becomes one end
                        // of the new bar.
                        XYZ pStart = lineStart.GetVUnboundLine(lineStart.StartPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        XYZ pEnd = lineEnd.GetVUnboundLine(lineEnd.EndPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        lineCreate = pStart.CreateBound(pEnd);
                    }
                    else//1跟1
                    {
                        XYZ pStart = lineEnd.GetVUnboundLine(lineEnd.StartPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        XYZ pEnd = lineStart.GetVUnboundLine(lineStart.EndPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        lineCreate = pStart.CreateBound(pEnd);
                    }

                }
                else
                {
                    //2跟2
                    if (lineStart.StartPoint().FindDistance2(lineEnd.StartPoint()) > lineStart.EndPoint().FindDistance2(lineEnd.EndPoint()))
                    {
                        XYZ pStart = lineStart.GetVUnboundLine(lineStart.StartPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        XYZ pEnd = lineEnd.GetVUnboundLine(lineEnd.StartPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        lineCreate = pStart.CreateBound(pEnd);
                    }
                    else//1跟1
                    {
                        XYZ pStart = lineEnd.GetVUnboundLine(lineEnd.EndPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        XYZ pEnd = lineStart.GetVUnboundLine(lineStart.EndPoint()).LineToBound()
                            .ExtendStart(1000).ExtendEnd(1000).GetIntersection(line);
                        lineCreate = pStart.CreateBound(pEnd);
                    }
                }

                // Collects every floor that the new bar's line, pulled in by 5 mm at each end,
                // crosses or lies inside. The 5 mm pull-in keeps a floor whose edge the bar only
                // touches at an end out of the list.
                foreach (Element item in wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors))
                {
                    List<Curve> lines = (item as Floor).GetBoundarys();
                    if (LineExtend.LineIntersectPolygon(lineCreate.ExtendStartMm(-5).ExtendEndMm(-5) as Line, lines) ||
                        LineExtend.LineInPolygon(lineCreate.ExtendStartMm(-5).ExtendEndMm(-5) as Line, lines))
                        elelistfloor.Add(item);
                }
                List<Element> listInstance = wrapper.Doc.FilterElements(BuiltInCategory.OST_DetailComponents);//获取到详图构件
                // Components with no family symbol are dropped first, so the Name checks below
                // never read a missing symbol.
                listInstance.RemoveAll(p => p.GetFamilySymbol() == null);
                if (isPositive == true)
                    listInstance.RemoveAll(p => !p.GetFamilySymbol().Name.Contains("板正筋"));
                else
                    listInstance.RemoveAll(p => !p.GetFamilySymbol().Name.Contains("板负筋"));


                // The new bar uses the start bar's type, so it is the same positive or negative
                // family.
                FamilySymbol instanceType = eleStart.GetFamilySymbol();//通过获取起始筋创建新的钢筋族
                List<Element> elementList;
                // elementList receives the bars that are parallel to the new line and lie on the
                // collected floors; the positive branch later deletes them.
                int count = GetCount(listInstance, elelistfloor, eleStart, lineCreate, out elementList);
                FamilyInstance instance = null;

                // A count of 1 means those bars disagree with the start bar in spacing, grade or
                // diameter, so the user enters the values. Cancelling rolls back the whole
                // transaction.
                if (count == 1)
                {
                    RanSteel dialog = new RanSteel(false,isPositive);
                    dialog.ShowDialog();
                    if (dialog.isCancle == true)
                    {
                        tr.RollBack();
                        return Result.Cancelled;

                    }
                        
                    else
                    {
                        instance = wrapper.DocCreater.NewFamilyInstance(lineCreate, instanceType, wrapper.Doc.ActiveView);
                        instance.SetParameter("钢筋编号", dialog.Num);
                        instance.SetParameter("等级", dialog.steelLevel);
                        instance.SetParameter("直径", dialog.Diameter);
                        instance.SetParameter("间距", dialog.Space);
                        // The two checkboxes choose one display flag: both ticked sets 编号文字, one
                        // ticked sets 编号 or 文字, and neither sets none.
                        if (dialog.ChbNum == true && dialog.ChbText == true)
                        {
                            instance.SetParameter("编号文字", 1);
                        }
                        else if (dialog.ChbNum == true && dialog.ChbText == false)
                        {
                            instance.SetParameter("编号", 1);
                        }
                        else if (dialog.ChbNum == false && dialog.ChbText == true)
                        {
                            instance.SetParameter("文字", 1);
                        }
                        if (isPositive == false && dialog.ChbLable == true)
                        {
                            instance.SetParameter("总长度值", 1);
                            // The total length is the new line's length passed through
                            // ConvertFromAPI and rounded to a whole number, then stored as text.
                            instance.SetParameter("总长度", Math.Round(lineCreate.Length.ConvertFromAPI()).ToString());
                        }
                    }

                }
                else
                {
                    // When every matched bar agrees with the start bar, or none matched, all
                    // values and display flags are copied from the start bar.
                    instance = wrapper.DocCreater.NewFamilyInstance(lineCreate, instanceType, wrapper.Doc.ActiveView);
                    instance.SetParameter("钢筋编号", eleStart.GetParameterString("钢筋编号"));
                    instance.SetParameter("等级", eleStart.GetParameterString("等级"));
                    instance.SetParameter("直径", eleStart.GetParameterString("直径"));
                    instance.SetParameter("间距", eleStart.GetParameterString("间距"));
                    instance.SetParameter("编号文字", eleStart.GetParameterInteger("编号文字"));
                    instance.SetParameter("文字", eleStart.GetParameterInteger("文字"));
                    instance.SetParameter("编号", eleStart.GetParameterInteger("编号"));
                    if (isPositive == false)
                    {
                        instance.SetParameter("总长度值", eleStart.GetParameterInteger("总长度值"));
                        instance.SetParameter("总长度", Math.Round(lineCreate.Length.ConvertFromAPI()).ToString());
                    }
                }
                // Positive bars remove every bar GetCount collected, which can include the picked
                // ones. Negative bars remove only the two picked bars.
                if (isPositive == true)
                {
                    foreach (FamilyInstance item in elementList)
                    {
                        wrapper.Doc.Delete(item.Id);
                    }
                }
                else
                {
                    wrapper.Doc.Delete(eleStart.Id);
                    wrapper.Doc.Delete(eleEnd.Id);

                }
                tr.Commit();
            }
            catch (Exception ex)
            {
                // A failure is shown and all changes are undone, and control then falls through to
                // return Succeeded.
                MessageShow.Show(ex);
                tr.RollBack();
            }
            return Result.Succeeded;
        }


        /// <summary>
        /// Gathers the distinct bars in instanceList that are parallel to line and, after the same
        /// 5 mm pull-in, cross or lie in any given floor. Returns 0 if none are found or if all of
        /// them match eleStart's 间距, 等级 and 直径, and returns 1 otherwise. Example: of three
        /// collected bars, two match and one differs, so 2 ≠ 3 and the result is 1.
        /// </summary>
        private int GetCount(List<Element> instanceList, List<Element> floors, Element eleStart, Line line,out List<Element> elementList)
        {
            int result = 0;
            List<Element> list = new List<Element>();
            foreach (Element item in instanceList)
            {
                Line line1 = ((item.Location as LocationCurve).GetLine() as Curve).ExtendStartMm(-5).ExtendEndMm(-5) as Line;
                foreach (Floor floor in floors)
                {
                    if (LineExtend.LineIntersectPolygon(line1, floor.GetBoundarys()) ||
                        LineExtend.LineInPolygon(line1, floor.GetBoundarys()))
                    {
                        // The Contains check stops a bar that spans several floors from being
                        // added once per floor.
                        if (line1.IsParallel(line, false) && list.Contains(item) == false)
                        {
                            list.Add(item);
                        }
                    }

                }
            }
            elementList = list;
            if (list.Count > 0)
            {
                List<Element> equally = list.FindAll(delegate (Element p) { return p.GetParameterString("间距") == eleStart.GetParameterString("间距")
                    &&p.GetParameterString("等级") == eleStart.GetParameterString("等级") 
                    &&p.GetParameterString("直径") == eleStart.GetParameterString("直径"); });
                if (equally.Count == list.Count)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }


            }
            return result;
        }


    }
}
