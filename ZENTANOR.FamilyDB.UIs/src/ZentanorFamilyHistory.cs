using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 选中族实例的族在公有族库中的历史版本
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorFamilyHistory : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                FamilyInstance instance = wrapper.UIApp.PickElement("选择族实例", null, Autodesk.Revit.UI.Selection.ObjectType.Element) as FamilyInstance;
                if (instance == null)
                {
                    return Result.Cancelled;
                }
                string strFamilyName = instance.Symbol.Family.Name;
                DbFamilyData family = ManageObjects.SqlDataBase.QueryFamilyDatas(new QueryData { XDataType = XDataTypes.Public, Keywords = strFamilyName })
                    .Find(f => f.FamilyName == strFamilyName);
                if (family == null)
                {
                    message = "族库中没有族：" + strFamilyName;
                    return Result.Failed;
                }
                FamilyHistory form = new FamilyHistory(family);
                form.ShowDialog(winImpl);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
