using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitDimension.Dimensions;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// 立面标高标注
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSectionLevelDimension : DimensionTransactionCommand
    {
        protected override void Dimension()
        {
            new SectionDimension(wrapper).LevelDimension();
        }
    }
}
