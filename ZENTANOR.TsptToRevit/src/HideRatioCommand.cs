/*
 * Hides, in the active view, every generic annotation instance in the document that the view can
 * hide and does not already hide. The work is done in one transaction. ShowRatioCommand is its
 * counterpart.
 */
#region Namespace

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

#endregion

namespace ZENTANOR.TsptToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class HideRatioCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            using (Transaction trans = new Transaction(wrapper.Doc, @"HideRatioCommand"))
            {
                trans.Start();
                try
                {
                    ElementCategoryFilter fec = new ElementCategoryFilter(BuiltInCategory.OST_GenericAnnotation);
                    // Generic annotation family instances are collected from the whole document.
                    // CanBeHidden and IsHidden then decide, element by element against the active
                    // view, which ids go into the hide list.
                    List<FamilyInstance> allCol = wrapper.Doc.FilterElements<FamilyInstance>(fec);
                    if (allCol.Count > 0)
                    {
                        View view = wrapper.Doc.ActiveView;
                        var el = allCol.Where(f => f.CanBeHidden(view) && !f.IsHidden(view)).Select(f => f.Id).ToList();
                        // Only ids that can still be hidden in the active view are passed, and any
                        // exception from the call rolls back.
                        if (el.Count > 0)
                        {
                            view.HideElements(el);
                        }
                        // Commit sits inside the count check, so with no generic annotations the
                        // transaction is never committed and is disposed by the using block.
                        trans.Commit();
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    return Result.Cancelled;
                }
            }

            return Result.Succeeded;
        }
        #endregion
    }
}
