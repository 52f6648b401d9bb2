/*
 * Moves floors up or down by a fixed distance. Execute either picks one floor or window-selects
 * several, depending on the form's CreateType, and passes the selection to UpDownFloor.
 * UpDownFloor adds the form's Distance to each floor's height-offset-from-level parameter inside
 * one transaction. A cancelled pick returns Result.Cancelled before anything is changed.
 */
using System.Collections.Generic;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSlab.FloorModify
{
    /// <summary>
    /// 楼板增减类
    /// </summary>
    public class FloorUpDownOper
    {
        private ExternalDataWrapper wrapper;
        private FloorUpDownForm form;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wrapper"></param>
        /// <param name="form"></param>
        public FloorUpDownOper(ExternalDataWrapper wrapper,FloorUpDownForm form)
        {
            this.wrapper = wrapper;
            this.form = form;
        }

        /// <summary>
        /// 执行外部命令
        /// </summary>
        /// <returns>Result.Succeeded 执行成功;Result.Cancelled 取消</returns>
        public Result Execute()
        {
            // Any CreateType other than One or Frame skips both cases and still returns
            // Result.Succeeded without touching the document.
            switch (form.CreateType)
            {
                case CreateStyles.One:
                    Element e = wrapper.UIApp.PickElement("请选择需要修改的板：", SelectionFilters.Floor, Autodesk.Revit.UI.Selection.ObjectType.Element);
                    if (e == null) return Result.Cancelled;
                    List<Element> listEle = new List<Element>() { e };
                    UpDownFloor(listEle);
                    break;
                case CreateStyles.Frame:
                    List<Element> listEle1 = wrapper.UIApp.WindowSelectElement("请框选需要修改的板：", SelectionFilters.Floor);
                    if (listEle1 == null) return Result.Cancelled;
                    UpDownFloor(listEle1);
                    break;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 楼板增减
        /// </summary>
        /// <param name="floorList">楼板列表</param>
        /// <returns></returns>
        private bool UpDownFloor(List<Element> floorList)
        {
            // All floors share this one transaction, so an exception on any floor rolls back the
            // offsets already changed on the others and makes the method return false.
            Transaction t = new Transaction(wrapper.Doc, "UpDownFloor");
            t.Start();
            try
            {
                foreach (Element ele in floorList)
                {
                    Floor floor = ele as Floor;
                    double height = floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
                    // Adds to the current offset rather than replacing it. An offset h plus a
                    // Distance that converts to d gives h + d, so a negative Distance lowers the
                    // floor.
                    floor.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, form.Distance.ConvertToAPI() + height);
                }
                t.Commit();
            }
            catch
            {
                t.RollBack();
                return false;
            }
            return true;
        }
    }
}
