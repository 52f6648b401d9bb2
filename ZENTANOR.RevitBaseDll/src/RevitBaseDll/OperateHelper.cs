/*
 * Splits each given column into several columns at cut heights inside its span, all within one
 * Revit transaction. For a column with a point location it collects cut heights in three ways:
 * where FamilyInstance analytical curves meet the column's analytical line, where floors sit, and
 * at level elevations inside the column. It sorts and thins these heights. It then creates one new
 * column per adjacent pair of heights, with the same type, plan point and rotation, and deletes
 * the original. A column left with no cut is not changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll
{
    public class OperateHelper
    {

        /// <summary>
        /// 通过启用分析模型拓展下柱子的API
        /// </summary>
        /// <param name="wrapper"></param>
        /// <param name="listElement"></param>
        /// <returns></returns>
        public static Result ExecuteSplitColumn(ExternalDataWrapper wrapper, List<Element> listElement)
        {
            // The transaction is named with a fresh GUID and covers every column, so the list is
            // split all-or-nothing.
            Transaction Transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            Transaction.Start();


            try
            {
                foreach (var item in listElement)
                {
                    double Angle = 0;
                    // GetPoint also returns the rotation through Angle, and every replacement
                    // column reuses it; an element for which it gives no point is skipped.
                    XYZ XYZ = item.Location.GetPoint(out Angle);
                    if (XYZ != null)
                    {
                        List<Level> LevelList = wrapper.Doc.GetLevels();//获取标高的集合，用于后续判断有多少标高在柱子的中间
                        FamilySymbol EleType = item.GetFamilySymbol();
                        Line ColumnLine = item.GetAnalyticalCurve() as Line;
                        XYZ Start = ColumnLine.StartPoint();
                        XYZ End = ColumnLine.EndPoint();
                        // MinZ and MaxZ come from the analytical line's start and end, so the
                        // start is taken as the bottom of the column.
                        double MinZ = Start.Z, MaxZ = End.Z;
                        List<Element> ProtoElement = wrapper.Doc.GetElements(item);
                        List<XYZ> ListForColumn = new List<XYZ>();// 用于存放有绊脚梁、悬挂梁的Z点集合  
                        foreach (var xItem in ProtoElement)
                        {
                            // The elements from GetElements are compared with the column itself,
                            // which adds no cut.
                            if (!xItem.IsEqual(item))//若不是柱本身
                            {
                                XYZ InterSection = new XYZ();
                                bool flagForIntersection = false;
                                // Matching is on the runtime type name, so only FamilyInstance and
                                // Floor elements add heights; all others are ignored.
                                switch (xItem.GetType().Name)
                                {
                                    case "FamilyInstance":
                                        //获取分析曲线，计算与柱子的交点
                                        Curve co = xItem.GetAnalyticalCurve();
                                        flagForIntersection = ColumnLine.GetIntersection(co, out InterSection);
                                        break;
                                    case "Floor":
                                        CurveArray Ca = xItem.GetCurves();
                                        // A floor adds the Z of its first boundary curve's start
                                        // point, placed on the column axis at the start point's X
                                        // and Y.
                                        double Z = (Ca[0].StartPoint().Z);
                                        InterSection = new XYZ(Start.X, Start.Y, Z);
                                        flagForIntersection = true;
                                        break;
                                    default:

                                        break;
                                }
                                if (flagForIntersection)
                                {
                                    // ExsitsInlist stops a point from being recorded twice when
                                    // several elements meet the column at the same place.
                                    if (!XYZExtend.ExsitsInlist(InterSection,ListForColumn))
                                    {
                                        ListForColumn.Add(InterSection);
                                    }
                                }
                            }
                        }

                        ListForColumn.Sort(new XYZComparerZ());//按Z坐标从小到大排序

                        List<double> NewZList = new List<double>();//存放最终分割柱子需要的坐标
                        NewZList.Add(MinZ);
                        NewZList.Add(MaxZ);

                        foreach (var Pt in ListForColumn)
                        {
                            // Only heights that pass the IsThan and IsLess checks against the ends
                            // are added, so the start and end heights stay the first and last
                            // entries after sorting.
                            if (Pt.Z.IsThan(MinZ) && Pt.Z.IsLess(MaxZ))
                            {
                                NewZList.Add(Pt.Z);
                            }           
                        }
                        foreach (var Level in LevelList)//找到标高线，再次添加
                        {
                            // Contains compares doubles exactly, so a level is skipped here only
                            // when its elevation matches a collected height exactly; values that
                            // are close but not equal are thinned by the loop below.
                            if (Level.Elevation.IsThan(MinZ) && Level.Elevation.IsLess(MaxZ) && !NewZList.Contains(Level.Elevation))
                            {
                                NewZList.Add(Level.Elevation);
                            }
                        }
                        NewZList.Sort();//按Z坐标从小到大排序
                        // Cuts closer than 400 in converted units to the previous cut or to the
                        // column top are dropped, so the segments cover the whole column and none
                        // is shorter than 400, e.g. cuts at 0, 3000 and 3200 give one 0–3200 piece.
                        for (int k = 1; k < NewZList.Count - 1;)
                        {
                            if ((NewZList[k] - NewZList[k - 1]).ConvertFromAPI() < 400 || (NewZList[NewZList.Count - 1] - NewZList[k]).ConvertFromAPI() < 400)
                            {
                                NewZList.RemoveAt(k);
                            }
                            else
                            {
                                k++;
                            }
                        }
                        // With no cuts left, only the two end heights remain and the column is not
                        // touched; for example, heights 0, 3000 and 6000 give two columns, 0 to
                        // 3000 and 3000 to 6000, and the original is deleted.
                        if (NewZList.Count != 2)//任何柱子至少有起止点两个z值
                        {
                            for (int i = 0; i < NewZList.Count - 1; i++)
                            {
                                MinZ = NewZList[i];
                                MaxZ = NewZList[i + 1];
                                double BaseOffset = 0;
                                double TopOffset = 0;
                                // GetLevel picks a level for each end height and returns the rest
                                // of the height as an offset, so each piece is placed by a level
                                // plus an offset.
                                ElementData NewEleData = new ElementData()
                                {
                                    EleType = EleType,
                                    Point2D = XYZ.ToUV(),
                                    BaseLevel = LevelList.GetLevel(MinZ, out BaseOffset),
                                    TopLevel = LevelList.GetLevel(MaxZ, out TopOffset),
                                    BaseOffset = BaseOffset,//起点标高
                                    TopOffset = TopOffset,//终点标高
                                    Angle = Angle
                                };
                                ElementDataExtend.NewColumn(NewEleData);
                            }
                            // The original is deleted only when pieces were created, and in the
                            // same transaction, so a later failure restores it too.
                            wrapper.Doc.Delete(item.Id);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, for example a column whose analytical curve is not a Line, rolls
                // back every column already split and returns Failed.
                Transaction.RollBack();
                return Result.Failed;
            }
            // Commit is outside the try, so an exception from it is not caught here.
            Transaction.Commit();
            return Result.Succeeded;
        }
    }


}
