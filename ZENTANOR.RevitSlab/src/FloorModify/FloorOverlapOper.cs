/*
 * Collects groups of overlapping floors in the document. If there are none, it shows a message.
 * Otherwise it switches to a 3D view and opens a modal check form that receives this object, and
 * the form can read the groups from the public elementList. It returns Succeeded in both cases.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitSlab.Floors;

namespace ZENTANOR.RevitSlab.FloorModify
{
    public class FloorOverlapOper
    {
        private RevitBaseDll.Extends.ExternalDataWrapper wrapper;
        public List<List<Element>> elementList = new List<List<Element>>();
        public FloorOverlapOper(RevitBaseDll.Extends.ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        /// <summary>
        /// 执行函数
        /// </summary>
        public Autodesk.Revit.UI.Result Execute()
        {
            elementList = wrapper.Doc.GetOverlapElements(BuiltInCategory.OST_Floors);
            if (elementList.Count == 0)
            {
                "项目中无重叠板".Show();
            }
            else
            {
                wrapper.Doc.Set3DView();
                FloorOverlapCheckForm form = new FloorOverlapCheckForm(this);
                form.ShowDialog();
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
