using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using ZENTANOR.RevitDimension.Dimensions;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// 线长对齐: the dimensions picked in the form are aligned.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorDimLineLengthAlign : DimensionAlignCommand
    {
        protected override void Align(List<Element> dimensions)
        {
            new DimensionsCreateParamsLess(wrapper, DimensionCommandType.LineLengthAlign).DimLineLengthAlign(dimensions);
        }
    }
}
