/*
 * Four Revit external commands each pass one BitActions value to BitAnswerAgent.ExecuteCommand and
 * then report success to Revit. The classes differ only in that value: Active, Revoke,
 * UpdateReActive and ShowInfo. None of them opens a transaction, and an exception from the agent
 * call is not caught, so it leaves Execute unhandled.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using TR = Autodesk.Revit.UI.Result;

namespace ZENTANOR.RevitInitSetup
{
    /// <summary>
    /// 激活
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBitanswerActive : IExternalCommand
    {
        private ExternalDataWrapper wrapper;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The wrapper is rebuilt from the command data Revit passes in on every run of the
            // command.
            wrapper = new ExternalDataWrapper(commandData);
            // Only the BitActions value passed here sets this command apart from the other three
            // in this file.
            DotNetDll.Security2.BitAnswerAgent.ExecuteCommand(DotNetDll.Security2.BitActions.Active);
            // Succeeded is returned without checking any outcome of the agent call, so Revit
            // records the command as completed unless the call throws.
            return TR.Succeeded;
        }
    }

    /// <summary>
    /// 撤回
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBitanswerRevoke : IExternalCommand
    {
        private ExternalDataWrapper wrapper;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            wrapper = new ExternalDataWrapper(commandData);
            DotNetDll.Security2.BitAnswerAgent.ExecuteCommand(DotNetDll.Security2.BitActions.Revoke);
            return TR.Succeeded;
        }
    }

    /// <summary>
    /// 归还
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBitanswerUpdateGiveback : IExternalCommand
    {
        private ExternalDataWrapper wrapper;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            wrapper = new ExternalDataWrapper(commandData);
            DotNetDll.Security2.BitAnswerAgent.ExecuteCommand(DotNetDll.Security2.BitActions.UpdateReActive);
            return TR.Succeeded;
        }
    }

    /// <summary>
    /// 配置
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBitanswerConfig : IExternalCommand
    {
        private ExternalDataWrapper wrapper;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            wrapper = new ExternalDataWrapper(commandData);
            DotNetDll.Security2.BitAnswerAgent.ExecuteCommand(DotNetDll.Security2.BitActions.ShowInfo);
            return TR.Succeeded; 
        }
    }
}
