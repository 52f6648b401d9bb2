/*
 * Revit external commands for formwork tasks, each deriving from ExternalCommand and stopping
 * early when the base Execute reports Cancelled. After that check, each one either opens a form or
 * hands wrapper to a manager class and returns that manager's Result. Modeless forms get winImpl
 * as owner. Exceptions become message text plus stack trace with Result.Failed, which Revit shows
 * to the user. The column command instead reports errors itself, because its work runs in an event
 * handler.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.FormworkBuild.BeilengManage;
using ZENTANOR.FormworkBuild.PartManage;
using ZENTANOR.FormworkBuild.TempDispose;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;


namespace ZENTANOR.FormworkBuild
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction around the command, so any model
    /// change has to start its own; the same pair of attributes is on every command in this file.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorColumnTem: ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;

            ElementSelect select = new ElementSelect(SelectionFilters.AllColumn, "柱");
            // The selection form gets winImpl as owner, and the column work is driven by its
            // DoDealElement event. Execute reports Succeeded once the handler is attached,
            // whatever is chosen later.
            select.Show(winImpl);
            select.DoDealElement += new SendElementDeal(select_DoDealElement);
            return Result.Succeeded;
        }

        private void select_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> lstElem = e.SelectElement;
            // The selection form is closed before the null check, so it goes away even when
            // nothing was selected.
            e.SelectForm.Close();
            if (lstElem != null)
            {
                try
                {
                    // Errors go to MessageShow because this handler has no message parameter to
                    // hand back to Revit.
                    ColumnTem form = new ColumnTem(lstElem);
                    form.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageShow.Show(ex);
                }
            }
        }
        
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorElevatorTem: ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                ElevatorTem tem = new ElevatorTem();
                // ShowDialog blocks until the form closes, so Succeeded is returned only after the
                // user is done with it.
                tem.ShowDialog();
            }
            catch (Exception ex)
            {
                // Message and stack trace are joined with a space into Revit's message, and
                // returning Failed makes Revit display it.
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorTemplateCommute : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                TemplateCommuteManage manage = new TemplateCommuteManage(wrapper);
                // The manager's own Result is passed straight back, so the manager decides the
                // command's outcome.
                return manage.TemplateCommute();
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
        }
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorTemplateCombin : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                TemplateCombinManage manage = new TemplateCombinManage(wrapper);
                // Same pattern as the commute command: wrapper goes in and the manager's Result
                // comes out.
                return manage.TemplateCombin();
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
        }
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorTemplateExtend : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                TemplateExtendForm form = new TemplateExtendForm();
                // Show is modeless, so Succeeded is returned while the form stays open; the extend
                // work itself starts from the form's OnLoad.
                form.Show(winImpl);
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorJiaoBeileng : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                CreateBeilengForm form = new CreateBeilengForm(true);
                // Opened modeless like the extend form, so the command succeeds as soon as the
                // form appears.
                form.Show(winImpl);
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorEditJiaoBeileng : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                // This manager also receives winImpl alongside wrapper, and its Execute result
                // becomes the command's result.
                EditJiaoTemplateManage manage = new EditJiaoTemplateManage(wrapper, winImpl);
                return manage.Execute();
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
        }
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorEditBigBeileng : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                // Same shape as the corner-template edit command, with EditBigTemplateManage in
                // place of EditJiaoTemplateManage.
                EditBigTemplateManage manage = new EditBigTemplateManage(wrapper, winImpl);
                return manage.Execute();
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
        }
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorFormWorkRfaCmd : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            try
            {
                bool result;
                // The out flag from ShowFamilyManager is never read. The command reports Succeeded
                // whatever it holds and fails only on an exception.
                FamilyNavigater.ShowFamilyManager(XDataTypes.Local, DbClassGroups.FormWork, out result);
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }


}
