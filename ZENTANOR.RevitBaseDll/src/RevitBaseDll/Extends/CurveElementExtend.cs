using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 模型线与详图线扩展
    /// </summary>
    public static class CurveElementExtend
    {
        /// <summary>
        /// 设置线样式为同名系统类别的线样式；文档中没有该样式时不变
        /// </summary>
        public static void SetLineStyle(this CurveElement curve, SysLineStyles lineStyle = SysLineStyles.OST_CurvesThinLines)
        {
            BuiltInCategory category;
            if (!Enum.TryParse(lineStyle.ToString(), out category))
            {
                // 自定义线样式（Width2 等）按名称查找
                GraphicsStyle named = curve.Document.FilterElements<GraphicsStyle>().FirstOrDefault(g => g.Name == lineStyle.ToString());
                if (named != null)
                {
                    curve.LineStyle = named;
                }
                return;
            }
            GraphicsStyle style = curve.Document.FilterElements<GraphicsStyle>().FirstOrDefault(g =>
                g.GraphicsStyleCategory != null && g.GraphicsStyleCategory.Id.IntegerValue == (int)category);
            if (style != null)
            {
                curve.LineStyle = style;
            }
        }
    }
}
