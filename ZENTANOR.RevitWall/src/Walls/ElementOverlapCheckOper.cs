/*
 * Finds groups of overlapping walls in the document. If there are none it says so; otherwise it
 * switches to a 3D view and opens a modal form, which receives this object and so can read the
 * groups in elementList. The command returns Succeeded in both cases.
 */
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitWall.Walls
{
    /// <summary>
    /// 墙重叠检查
    /// </summary>
    public class ElementOverlapCheckOper
    {
        private ExternalDataWrapper wrapper;
        public List<List<Element>> elementList = new List<List<Element>>();
        public ElementOverlapCheckOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Autodesk.Revit.UI.Result Execute()
        {
            elementList = wrapper.Doc.GetOverlapElements(BuiltInCategory.OST_Walls);
            if (elementList.Count == 0)
            {
                MessageShow.Show("项目中无重叠墙");
            }
            else
            {
                wrapper.Doc.Set3DView();
                ElementOverlapCheckForm form = new ElementOverlapCheckForm(this);
                form.ShowDialog();
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
