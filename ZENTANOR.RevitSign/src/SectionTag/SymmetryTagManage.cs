/*
 * Places a symmetry-symbol detail family along a line between two picked points in the active
 * view, repeating until the user cancels. Each pass restarts the same Transaction and makes sure a
 * work plane exists. It then picks the start point, draws temporary cross lines at it outside 3D
 * views, picks the end point, deletes those lines and inserts the family returned by GetSymbol. A
 * cancelled pick or a repeated point rolls back and ends the loop. An exception rolls back that
 * pass, shows the error, and the loop asks again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.RevitSign.SectionTag
{
    /// <summary>
    /// 绘制对称符号
    /// </summary>
    public class SymmetryTagManage
    {
        private ExternalDataWrapper wrapper;
        public SymmetryTagManage(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }
        public Result Execute()
        {
            // One Transaction object serves every pass; each pass ends in Commit or RollBack, so
            // Start can be called again on the next pass.
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateSymmetryTag");
            while (true)
            {
                try
                {
                    trans.Start();
                    List<DetailCurve> curves = new List<DetailCurve>();
                    if (wrapper.Doc.ActiveView.SketchPlane == null && wrapper.Doc.ActiveView.ViewType != ViewType.DraftingView)
                    {
                        wrapper.Doc.ActiveView.SetWorkPlane();
                    }
                    var point = wrapper.UIApp.PickPointT("点取对称符号的起点<退出>:");
                    if (point == null)
                    {
                        trans.RollBack(); break;
                    }
                    //捕捉点的十字交点，以应对捕捉不到线段而只能捕捉到端点情况，方便数值计算
                    if (wrapper.Doc.ActiveView.ViewType != ViewType.ThreeD)
                    {
                        // In 3D views curves stays empty, so the delete below removes nothing.
                        curves = point.GetCorssLine();
                    }
                    var pointE = wrapper.UIApp.PickPointT("点取对称符号的终点<退出>: ");
                    if (pointE == null)
                    {
                        trans.RollBack(); break;
                    }
                    // Two equal points cannot form a line, so this is handled like a cancel.
                    if (point.IsEqual(pointE))
                    {
                        trans.RollBack(); break;
                    }
                    wrapper.Doc.Deletes(curves.ToList<Element>());//删掉十字线
                    var line = point.CreateBound(pointE);
                    if (line != null)
                    {
                        var sym = GetSymbol();
                        if (sym != null)
                        {
                            wrapper.DocCreater.NewFamilyInstance(line, sym, wrapper.Doc.ActiveView);
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans.HasStarted())
                    {
                        trans.RollBack();
                    }
                    MessageShow.Show(ex);
                }
            }
            return Result.Succeeded;
        }

        private FamilySymbol GetSymbol()
        {
            string path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\对称符号.rfa");
            return wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_DetailComponents);
        }
    }
}
