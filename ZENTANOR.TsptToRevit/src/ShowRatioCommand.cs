/*
 * Unhides, in the active view, every generic annotation instance in the document that the view
 * currently hides, in one transaction. It is the counterpart of HideRatioCommand.
 */
#region Namespace

using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

#endregion

namespace ZENTANOR.TsptToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ShowRatioCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            using (Transaction trans = new Transaction(wrapper.Doc, @"ShowRatioCommand"))
            {
                trans.Start();
                try
                {
                    ElementCategoryFilter fec = new ElementCategoryFilter(BuiltInCategory.OST_GenericAnnotation);
                    List<FamilyInstance> allCol = wrapper.Doc.FilterElements<FamilyInstance>(fec);
                    if (allCol.Count > 0)
                    {
                        // Hidden instances are gathered into an ElementSet, the type
                        // UnHideElementsVer is called with here. HideRatioCommand, by contrast,
                        // passes ElementIds to HideElements.
                        var el = new ElementSet();
                        foreach (var f in allCol)
                        {
                            if (f.IsHidden(wrapper.Doc.ActiveView))
                            {
                                el.Insert(f);
                            }
                        }
                        // An empty set skips the unhide call but still reaches the commit.
                        if (el.Size > 0)
                        {
                            wrapper.Doc.ActiveView.UnHideElementsVer(el);
                        }
                        // Commit is reached only when at least one generic annotation exists;
                        // otherwise the using block disposes the uncommitted transaction.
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
