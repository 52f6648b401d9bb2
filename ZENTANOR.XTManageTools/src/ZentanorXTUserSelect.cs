using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.XTManage.Common.Forms;
using ZENTANOR.XTManageTools.DataModel;
namespace ZENTANOR.XTManageTools
{
    /// <summary>
    /// 选择用户: the users of the management centre by department or group.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorXTUserSelect : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            base.Execute(commandData, ref message, elements);
            InitializeData.Initialize(InitializeData.ConnectionString, true);
            new UserSelect().ShowDialog();
            return Result.Succeeded;
        }
    }
}
