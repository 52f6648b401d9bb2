using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.FaceGrid;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 截面视图
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorFaceViewSection : ExternalCommand
    {
        /// <summary>
        /// Makes a section view of a picked planar face.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            FaceViewSection section = new FaceViewSection();
            return section.Execute(wrapper);
        }
    }
}
