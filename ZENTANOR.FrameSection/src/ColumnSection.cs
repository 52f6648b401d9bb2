/*
 * Resolves the Revit FamilySymbol for a column cross-section. It builds a family file path under
 * AppBaseInfo.AppRunPath and a type name, then hands both to FrameSections.GetColumnType. The list
 * overload first adjusts the raw values and turns them into a named dictionary through
 * FrameSections.GetSectionPara, then calls the dictionary overload. The dictionary overload joins
 * the values into a name such as "400x600 mm". The string overload uses a standard steel model
 * name as the type name and reads the dimensions from StandardSteelHelper.GetModelParameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FrameSection
{
    public static class ColumnSection
    {
        /// <summary>
        /// 获取族类型
        /// </summary>
        /// <param name="doc">当前文档对象</param>
        /// <param name="sect">截面类型</param>
        /// <param name="listPara">参数值</param>
        /// <returns></returns>
        public static FamilySymbol GetColumnType(this Document doc, SectionEnum sect, List<double> listPara)
        {
            // The switch changes the caller's list in place, so the caller sees the adjusted
            // values after this call returns.
            switch (sect)
            {
                case SectionEnum.SectRectSteelTube:
                    // Index 3 becomes index 2 minus twice index 3. For example, 400 and 20 give
                    // 360. The list must hold at least four values, or the indexer throws
                    // ArgumentOutOfRangeException.
                    listPara[3] = listPara[2] - listPara[3] * 2;
                    break;
                case SectionEnum.SectCircleSteelTube:
                    // Index 2 becomes index 1 minus twice index 2. For example, 300 and 12 give
                    // 276. The list needs at least three values.
                    listPara[2] = listPara[1] - listPara[2] * 2;
                    break;
                case SectionEnum.SectPolygon:
                    // Only a value equal to 6 under DoubleExt.IsEqual selects the hexagon. Any
                    // other count, such as 5 or 8, falls through to the octagon. The list itself
                    // is left unchanged here.
                    if (DoubleExt.IsEqual(listPara[1], (double)6))
                    { sect = SectionEnum.SectHexagon; }
                    else { sect = SectionEnum.SectOctagon; }
                    break;
            }
            //获取正确的截面参数列表
            var dicPara = FrameSections.GetSectionPara(sect, listPara);

            return GetColumnType(doc, sect, dicPara);

        }

        /// <summary>
        /// 获取族类型
        /// </summary>
        /// <param name="doc">当前文档对象</param>
        /// <param name="sect">截面类型</param>
        /// <param name="dicParam">参数值</param>
        /// <returns></returns>
        public static FamilySymbol GetColumnType(this Document doc, SectionEnum sect, Dictionary<string, object> dicParam)
        {
            //获取族文件根路径下的特定文件夹            
            var FamilyPath = FrameSections.GetColumnPath(sect);
            //获取族名
            var FamilyName = FrameSections.GetColumnFamily(sect);
            //参数
            var elemPara = "";
            // Values are appended in the dictionary's enumeration order, each followed by "x". For
            // example, 400 and 600 build "400x600x".
            foreach (var item in dicParam)
            {
                elemPara += item.Value + "x";
            }
            // TrimEnd strips every trailing 'x', not just one, before " mm" is appended.
            // "400x600x" therefore becomes "400x600 mm", and an empty dictionary yields " mm".
            elemPara = elemPara.TrimEnd('x') + " mm";
            //族路径
            string strFamilyPath = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\" + FamilyPath + FamilyName
                + ".rfa");
            //返回结构柱族类型
            return FrameSections.GetColumnType(doc, strFamilyPath, FrameSections.GetColumnType(sect), elemPara, dicParam);
        }

        /// <summary>
        /// 按钢型标准库族类型
        /// </summary>
        /// <param name="doc">当前文档对象</param>
        /// <param name="sect">截面类型</param>
        /// <param name="strModelName">截面规格型号名称</param>
        /// <returns></returns>
        public static FamilySymbol GetColumnType(this Document doc, SectionEnum sect, string strModelName)
        {
            //获取截面类型名称
            string strTypeName = SectionDefinition.EnumToName(sect);
            //获取族文件根路径下的特定文件夹            
            var FamilyPath = FrameSections.GetColumnPath(sect);
            //获取族名
            var FamilyName = FrameSections.GetColumnFamily(sect);
            //参数 
            string elemPara = strModelName;
            //族路径
            string strFamilyPath = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\" + FamilyPath + FamilyName + ".rfa");
            //获取某一钢型指定截面型号下的规格参数
            Dictionary<string, object> dicParamValValues = StandardSteelHelper.GetModelParameter(strTypeName, strModelName);
            //返回钢结构柱族类型
            return FrameSections.GetColumnType(doc, strFamilyPath, FrameSections.GetColumnType(sect), elemPara, dicParamValValues);
        }


    }
}
