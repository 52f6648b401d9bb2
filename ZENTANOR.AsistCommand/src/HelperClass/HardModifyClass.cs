/*
 * Applies the concrete grade chosen on a SectionSelectForm to elements the user picks. Execute
 * gathers elements in the way form.createType asks for and keeps only walls, structural columns,
 * structural framing and floors. Then, in one transaction, it writes form.Hard both through
 * SetConcreteGrade and as stored element data under DataEnum.EditHardString.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.AsistCommand.Forms;

namespace ZENTANOR.AsistCommand.HelperClass
{
    /// <summary>
    /// 更改构件混凝土等级类
    /// </summary>
    public class HardModifyClass
    {
        SectionSelectForm form;
        ExternalDataWrapper wrapper;
        public HardModifyClass(ExternalDataWrapper wrapper, SectionSelectForm form)
        {
            this.form = form;
            this.wrapper = wrapper;
        }

        public Result Execute()
        {
            List<Element> allElements = new List<Element>();
            // A cancelled pick returns Result.Cancelled before any transaction starts. A
            // createType other than these three cases leaves the list empty, so the transaction
            // later commits with nothing changed.
            switch (form.createType)
            {
                case CreateStyles.OneByOne:
                    Element theElement = wrapper.UIApp.PickElement("请点选构件：");
                    if (theElement == null)
                    {
                        return Result.Cancelled;
                    }
                    allElements.Add(theElement);
                    break;
                case CreateStyles.More:
                    allElements = wrapper.UIApp.PickElements("请选择构件");
                    if (allElements == null)
                    {
                        return Result.Cancelled;
                    }
                    break;
                case CreateStyles.Rectangle:
                    allElements = wrapper.UIApp.WindowSelectElement("请框选构件");
                    if (allElements == null)
                    {
                        return Result.Cancelled;
                    }
                    break;
            }

            List<int> categoryList = new List<int>();
            categoryList.Add((int)(BuiltInCategory.OST_Walls));//族类别墙
            categoryList.Add((int)(BuiltInCategory.OST_StructuralColumns));//族类别结构柱
            categoryList.Add((int)(BuiltInCategory.OST_StructuralFraming));//族类别结构框架
            categoryList.Add((int)(BuiltInCategory.OST_Floors));//族类别楼板
            // Matching is by integer category id, so an element in any other category, doors for
            // example, is dropped even if it was picked directly.
            allElements.RemoveAll(p => !categoryList.Contains(p.Category.Id.IntegerValue));
            
            // All element edits share this one transaction, so if any element throws, the rollback
            // also undoes edits already made to earlier elements. Execute still returns Succeeded
            // after showing the message.
            Transaction ts = new Transaction(wrapper.Doc,"SetHardData");
            ts.Start();
            try
            {
                foreach (Element el in allElements)
                {
                    el.SetConcreteGrade(form.Hard);
                    el.SetElementData<string>(DataEnum.EditHardString, form.Hard);
                }
                ts.Commit();
            }
            catch
            {
                MessageShow.Show("修改失败！");
                ts.RollBack();
            }

            return Result.Succeeded;
        }
    }
}
