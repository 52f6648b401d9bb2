using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 轴号编辑
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGridNumberEdit : ExternalCommand
    {
        /// <summary>
        /// The grids picked in a window are renamed in the dialog; its renames are kept when it
        /// closes.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            List<Element> grids = wrapper.UIApp.WindowSelectElement("请选择要编辑轴号的轴线", SelectionFilters.Grid);
            if (grids == null || grids.Count == 0)
            {
                return Result.Cancelled;
            }
            using (Transaction trans = new Transaction(wrapper.Doc, "ZentanorGridNumberEdit"))
            {
                trans.Start();
                GridNumberEdit form = new GridNumberEdit(grids.OfType<Grid>().ToList());
                form.ShowDialog(winImpl);
                trans.Commit();
            }
            return Result.Succeeded;
        }
    }
}
