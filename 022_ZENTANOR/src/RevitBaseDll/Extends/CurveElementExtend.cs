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
        public static void SetLineStyle(this CurveElement curve, SysLineStyles lineStyle)
        {
            BuiltInCategory category;
            if (!Enum.TryParse(lineStyle.ToString(), out category))
            {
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
