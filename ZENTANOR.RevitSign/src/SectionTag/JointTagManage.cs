/*
 * Lets the user place detail-component joint symbols in the active view, one per pass of a loop:
 * each pass picks two points inside one transaction, builds a line, loads a family chosen by the
 * form's single/double setting, places it along the line and sets its sizes from the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText;

namespace ZENTANOR.RevitSign.SectionTag
{
    public class JointTagManage
    {
        private ExternalDataWrapper wrapper;
        JointTagForm m_Form;

        public JointTagManage(ExternalDataWrapper _wrapper, JointTagForm _form)
        {
            this.wrapper = _wrapper;
            m_Form = _form;
        }
        public Autodesk.Revit.UI.Result Execute()
        {
            // One transaction object is reused, started at the top of each pass and committed or
            // rolled back before the next.
            var ts = new Transaction(wrapper.Doc, "ZentanorCreateJointTag");
            try
            {
                while (true)
                {
                    ts.Start();
                    var list = new List<DetailCurve>();
                    // A work plane is set only when the view has none and is not a drafting view,
                    // so that point picking can work.
                    if (wrapper.Doc.ActiveView.SketchPlane == null && wrapper.Doc.ActiveView.ViewType != ViewType.DraftingView)
                    {
                        wrapper.Doc.ActiveView.SetWorkPlane();
                    }
                    var p1 = wrapper.UIApp.PickPointT("点取剖切线的起点<退出>:");
                    if (p1 == null)
                    {
                        ts.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }
                    if (wrapper.Doc.ActiveView.ViewType != ViewType.ThreeD)
                    {
                        // In non-3D views the detail curves found at the first point are collected
                        // here and deleted only after the second point is picked.
                        list = p1.GetCorssLine();
                    }
                    var p2 = wrapper.UIApp.PickPointT("点取剖切线的终点<退出>: ");
                    if (p2 == null)
                    {
                        ts.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }
                    // Picking the same point twice ends the command normally with Succeeded, not
                    // Cancelled.
                    if (p1.IsEqual(p2))
                    {
                        ts.RollBack();
                        break;
                    }
                    wrapper.Doc.Deletes(list.ToList());
                    var line = PubMethodR.CreateBound(p1, p2);
                    if (line != null)
                    {
                        // Both sides are in API units; if the line is shorter than the form's
                        // length, the pass is rolled back and the loop ends with Succeeded.
                        if (line.Length <m_Form.Length.ConvertToAPI())
                        {
                            MessageShow.Show("折断长度大于剖断线长度");
                            ts.RollBack();
                            break;
                        }
                        var mFamilySymbol = GetSymbol();
                        if (mFamilySymbol != null)
                        {
                            var mFamilyInstance = wrapper.DocCreater.NewFamilyInstance(line, mFamilySymbol, wrapper.Doc.ActiveView);
                            if (mFamilyInstance != null)
                            {
                                mFamilyInstance.SetParameterMm("连接符号长度", m_Form.Length);
                                // The spacing parameter is set only for the double variant, which
                                // uses the 连接符号 family.
                                if (!m_Form.IsSingle)
                                {
                                    mFamilyInstance.SetParameterMm("双线间距", m_Form.Space);
                                }
                            }
                        }
                    }
                    // Committing each pass keeps earlier symbols when a later pick is cancelled.
                    ts.Commit();
                }
            }
            catch (Exception ex)
            {
                // The check prevents rolling back a transaction that was never started or was
                // already committed.
                if (ts.HasStarted())
                {
                    ts.RollBack();
                }
                MessageShow.Show(ex);
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Returns the symbol from the 单剖断线 family for single mode, otherwise from 连接符号, both taken
        /// from the application's 标高符号 family folder.
        /// </summary>
        FamilySymbol GetSymbol()
        {
            var fileName = "单剖断线";
            if (!m_Form.IsSingle)
            {
                fileName = "连接符号";
            }
            string path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\" + fileName + ".rfa");
            return wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_DetailComponents);
        }
    }
}
