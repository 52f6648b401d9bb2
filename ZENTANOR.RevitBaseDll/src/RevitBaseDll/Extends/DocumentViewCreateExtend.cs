using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 图纸绘制（模型导入 ZENTANOR.T3ptToRevit 等）用到的视图创建与详图线样式
    /// </summary>
    public static class DocumentViewCreateExtend
    {
        /// <summary> 按包围盒新建剖面视图，视图类型为该名称的剖面类型（没有时由剖面类型复制） </summary>
        public static ViewSection NewViewSection(this Document doc, BoundingBoxXYZ box, string typeName)
        {
            ElementId typeId = doc.GetViewFamilyType(typeName, ViewFamily.Section);
            return VersionAdapter.NewViewSection(doc, box, doc.GetElement(typeId) as ViewFamilyType);
        }

        /// <summary> 在父视图中新建两点之间的详图索引视图，视图类型为空时用第一个详图类型 </summary>
        public static View NewViewCallout(this Document doc, XYZ point1, XYZ point2, ElementId parentViewId, ViewFamilyType viewFamilyType)
        {
            if (viewFamilyType == null)
            {
                viewFamilyType = doc.FilterElements<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == ViewFamily.Detail);
            }
            return ViewSection.CreateCallout(doc, parentViewId, viewFamilyType == null ? ElementId.InvalidElementId : viewFamilyType.Id, point1, point2);
        }

        /// <summary> 以图框族类型新建图纸 </summary>
        public static ViewSheet NewViewSheet(this Document doc, FamilySymbol titleBlock)
        {
            return ViewSheet.Create(doc, titleBlock == null ? ElementId.InvalidElementId : titleBlock.Id);
        }

        /// <summary> 在视图中改变详图线的颜色与线型（线型为同名的线型图案，没有时只改颜色） </summary>
        public static void SetDetailCurveStyle(this Document doc, DetailCurve curve, Color color, LineStyle lineStyle, View view)
        {
            OverrideGraphicSettings settings = view.GetElementOverrides(curve.Id);
            settings.SetProjectionLineColor(color);
            LinePatternElement pattern = LinePatternElement.GetLinePatternElementByName(doc, lineStyle.ToString());
            if (pattern != null)
            {
                settings.SetProjectionLinePatternId(pattern.Id);
            }
            view.SetElementOverrides(curve.Id, settings);
        }
    }
}
