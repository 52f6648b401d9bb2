/*
 * Finds a filled-region type by name, or creates it by duplicating the first existing type. The
 * created type gets the "实体填充" fill pattern and the given color.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class FillExtend
    {
        /// <summary>
        /// 获取填充类型，当没有时创建
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="strTypeName">填充类型名称</param>
        public static FilledRegionType GetSolidFillType(this Document doc, string strTypeName, Color color)
        {
            FilledRegionType re = null;
            // The first type in the list serves as the template when the name is not found.
            // Because the lookup is by exact name, an existing type is returned without changing
            // its pattern or color.
            List<FilledRegionType> frtlist = doc.FilterElements<FilledRegionType>();
            if (frtlist != null)
            {
                re = frtlist.Find(p => p.Name == strTypeName);
                if (re == null)
                {
                    re = (frtlist[0] as ElementType).DuplicateT<FilledRegionType>(strTypeName);
                    List<FillPatternElement> fillpatternelementlist = doc.FilterElements<FillPatternElement>();
                    FillPatternElement fp = fillpatternelementlist.Find(p => p.Name == "实体填充");
                    if (fp != null)
                    {
                        re.SetParameter(BuiltInParameter.FILLED_REGION_SOLID_FILL_PARAM, fp.Id);
                    }
                    // The Color is converted by RevitUtils.GetColor to the integer form the
                    // FILL_PATTERN_COLOR parameter takes. Duplicating and setting parameters
                    // change the document, so the caller needs an open transaction.
                    int tempColor = RevitUtils.GetColor(color);
                    re.SetParameter(BuiltInParameter.FILL_PATTERN_COLOR, tempColor);
                }
            }
            return re;
        }
    }
}
