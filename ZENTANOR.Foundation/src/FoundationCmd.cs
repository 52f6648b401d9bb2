/*
 * Defines the Revit external commands that start foundation creation. Each command first runs the
 * shared ExternalCommand setup and stops with Failed if that fails. The plan-view based commands
 * then switch the document to a plan view and pass a FoundationTypes value to
 * FoundationCmds.Execute. ZentanorColumnBar passes StakeBar and ZentanorStakeFound passes
 * SelfColumn_NoStruct. FzDaoJiChu instead opens the AttachFoundation form.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.Foundation.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;


namespace ZENTANOR.Foundation
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for these commands, so any model
    /// change must be wrapped in a transaction by the code they call.
    /// </summary>
    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallBar : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The loop body returns on its first pass, so this works as a single check: when the
            // base setup fails, the command ends before wrapper is read.
            while (base.Execute(commandData, ref message, elements) == Result.Failed)
                return Result.Failed;
            // If the switch to a plan view fails, the command ends with Failed and no creation
            // code runs outside a plan view.
            if (!wrapper.Doc.GoToPlanView())
                return Result.Failed;
            // Wall strip foundations are requested with FoundationTypes.WallBar.
            return FoundationCmds.Execute(wrapper, FoundationTypes.WallBar, commandData, ref message, elements);
        }

    }

    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorColumnBar : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed)
                return Result.Failed;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Failed;
            // The type passed here is StakeBar, even though the class name says column.
            return FoundationCmds.Execute(wrapper, FoundationTypes.StakeBar, commandData, ref message, elements);
        }

    }

    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSupport : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed)
                return Result.Failed;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Failed;
            // Supports are requested with FoundationTypes.Support.
            return FoundationCmds.Execute(wrapper, FoundationTypes.Support, commandData, ref message, elements);
        }

    }

    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSelfColumn : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed)
                return Result.Failed;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Failed;
            return FoundationCmds.Execute(wrapper, FoundationTypes.SelfColumn, commandData, ref message, elements);
        }

    }

    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorStakeFound : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed)
                return Result.Failed;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Failed;
            // The type passed here is SelfColumn_NoStruct, even though the class name says stake.
            return FoundationCmds.Execute(wrapper, FoundationTypes.SelfColumn_NoStruct, commandData, ref message, elements);
        }

    }

    /// <summary>
    /// 附属构建-基础列
    /// </summary>
    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class FzDaoJiChu : ExternalCommand
    {
        /// <summary>
        /// This command makes no plan-view switch before opening its form.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed)
                return Result.Failed;

            var form = new ZENTANOR.Foundation.Forms.AttachFoundation();
            // The form is shown modeless with winImpl as owner, so Succeeded is returned at once
            // and the form's work happens after the command has ended.
            form.Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
