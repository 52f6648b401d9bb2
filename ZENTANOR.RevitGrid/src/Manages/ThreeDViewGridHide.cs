/*
 * Removes what ThreeDViewGrid added. It gathers all curve elements and text notes and keeps the
 * ModelCurves and TextNotes whose Signal data equals "3DGrid". These are deleted together in one
 * transaction, and untagged curves and notes are left alone. With no match the transaction commits
 * without changes.
 */
#region usings
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
#endregion
namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// Description of ThreeDViewGridHide.
    /// </summary>
    public class ThreeDViewGridHide
    {
        /// <summary>
        /// 撤销三维视图轴网内容
        /// </summary>
        /// <param name="wrapper"></param>

        public Result Execute(ExternalDataWrapper wrapper)
        {

            // Both lists are gathered before the transaction starts.
            List<Element> eleList = wrapper.Doc.GetElements(typeof(CurveElement));
            List<Element> texlist = wrapper.Doc.GetElements(typeof(TextNote));

            Transaction tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            tran.Start();

            List<Element> datalist = new List<Element>();
            foreach (var item in eleList)
            {
                // CurveElement also covers other curve kinds; only ModelCurve instances are
                // checked for the tag.
                ModelCurve curve = item as ModelCurve;
                if (curve != null)
                {
                    var data = curve.GetElementData<string>(DataEnum.Signal);
                    if (data == "3DGrid")
                    {
                        datalist.Add(item);
                    }
                }

            }

            foreach (var item in texlist)
            {
                TextNote note = item as TextNote;
                if (note != null)
                {
                    var data = item.GetElementData<string>(DataEnum.Signal);
                    if (data == "3DGrid")
                    {
                        datalist.Add(item);
                    }
                }

            }
            // Delete is called once with all ids and skipped when nothing matched.
            if (datalist.Count > 0)
            {
                var eles = datalist.Select(m => m.Id).ToList();
                wrapper.Doc.Delete(eles);
            }

            tran.Commit();

            return Result.Succeeded;
        }
    }
}
