using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitDimension.Dimensions;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// A dimension command whose operation opens no transaction of its own: it runs in one.
    /// </summary>
    public abstract class DimensionTransactionCommand : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        protected abstract void Dimension();

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            using (Transaction trans = new Transaction(wrapper.Doc, GetType().Name))
            {
                trans.Start();
                Dimension();
                trans.Commit();
            }
            return Result.Succeeded;
        }
    }
}
