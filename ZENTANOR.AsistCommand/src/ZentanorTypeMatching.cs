/*
 * Gives picked target elements the type of a chosen source element. Execute asks for a source that
 * CanHaveTypeAssigned accepts, keeps it in orgElement, then opens a modeless ElementSelect
 * filtered by AllTypeFilter(orgElement). When that form raises DoDealElement, the handler
 * reassigns every selected element to the source's type id in one transaction.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.AsistCommand
{
    /// <summary>
    /// 构件匹配
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorTypeMatching : ExternalCommand
    {
        /// <summary>
        /// Kept as a field because the handler runs after Execute has returned and reads the source
        /// type from it.
        /// </summary>
        Element orgElement;
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }

            orgElement = wrapper.UIApp.PickElement("请选择源对象图元。", new CanHaveTypeAssigned());
            // A null pick ends the command with Succeeded and no form shown.
            if (orgElement != null)
            {
                ElementSelect frmSect = new ElementSelect(new AllTypeFilter(orgElement), "请选择目标对象图元。");
                frmSect.Show(winImpl);
                frmSect.DoDealElement += new SendElementDeal(frmSect_DoDealElement);
            }
            return Result.Succeeded;
        }

        void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> els = e.SelectElement;
            if (els != null)
            {
                try
                {
                    // A fresh Guid string names the transaction. One failing element rolls back
                    // the type changes already made to the others in the list, and the error is
                    // shown instead of being thrown.
                    using (Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString()))
                    {
                        ts.Start();
                        try
                        {
                            foreach (Element el in els)
                            {
                                el.ChangeTypeId(orgElement.GetTypeId());
                            }
                        
                            ts.Commit();
                        }
                        catch (Exception ex)
                        {
                            ts.RollBack();
                            ex.Show();
                        }
                    }
                }
                catch(Exception ex)
                {
                    ex.Show();
                }
            }
        }
    }
}
