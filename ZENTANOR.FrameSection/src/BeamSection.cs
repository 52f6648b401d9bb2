/*
 * Finds a Revit beam family type for a section kind, as extension methods on the project document.
 * Each overload builds a type label and the path of a family file under the application's run
 * folder. It then passes the document, path, label and parameter dictionary to
 * FrameSections.GetBeamType. The list overload turns its numbers into a dictionary and reuses the
 * dictionary overload.
 */
namespace ZENTANOR.FrameSection
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using ZENTANOR.DotNetDll;

    /// <summary>
    /// 获得梁的族
    /// </summary>
    public static class BeamSection
    {
        # region 关键功能

        /// <summary>
        /// 在Revit项目中检索获得梁族的类型
        /// </summary>
        /// <param name="doc">Revit项目文档</param>
        /// <param name="sect">参数模型类型的枚举，从0 开始</param>
        /// <param name="listPara">一组参数</param>
        /// <returns>返回的梁族</returns>
        public static FamilySymbol GetBeamType(this Document doc, SectionEnum sect, List<double> listPara)
        {
            // Converts the positional numbers into named parameters for this section, so the label
            // and the family type share one dictionary.
            var dicPara = FrameSections.GetSectionPara(sect, listPara);

            return doc.GetBeamType(sect, dicPara);
        }

        /// <summary>
        /// 在Revit项目中检索获得梁族的类型
        /// </summary>
        /// <param name="doc">Revit项目文档</param>
        /// <param name="sect">参数模型类型的枚举，从0 开始</param>
        /// <param name="dicParam">一组字典参数</param>
        /// <returns>返回的梁族</returns>
        public static FamilySymbol GetBeamType(this Document doc, SectionEnum sect, Dictionary<string, object> dicParam)
        {
            #region 根据模型名称和L标签设置型号

            var fileName = FrameSections.GetBeamPath(sect);
            var famName = FrameSections.GetBeamFamily(sect);

            var strLabel = string.Empty;
            // The label follows the dictionary's enumeration order, so values 200 and 400 give
            // "200x400x".
            foreach (var kvp in dicParam)
            {
                strLabel += kvp.Value + "x";
            }

            // Trailing "x" characters are removed and the unit is added, so "200x400x" becomes
            // "200x400 mm"; an empty dictionary gives " mm".
            strLabel = strLabel.TrimEnd('x') + " mm";

            #endregion
            #region 设定族文件的路径

            // fileName and famName are joined with no separator, so any separator between them
            // must come from fileName.
            var strFileName = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\" + fileName + famName + ".rfa");

            #endregion

            return FrameSections.GetBeamType(doc, strFileName, strLabel, dicParam);
        }

        /// <summary>
        /// 在Revit项目中检索获得通过模型名称获得梁族的类型
        /// </summary>
        /// <param name="doc">Revit项目文档</param>
        /// <param name="sect">参数模型类型的枚举，从0 开始</param>
        /// <param name="strModelName">模型名称</param>
        /// <returns>返回的梁族</returns>
        public static FamilySymbol GetBeamType(this Document doc, SectionEnum sect, string strModelName)
        {
            #region 根据模型名称和L标签设置型号

            // The section's name is the key for looking up the model's standard parameters below.
            var strSectionName = SectionDefinition.EnumToName(sect);

            var fileName = FrameSections.GetBeamPath(sect);
            var famName = FrameSections.GetBeamFamily(sect);
            // Here the model name itself becomes the type label instead of a dimension string.
            var strLabel = strModelName;

            #endregion
            #region 设定族文件的路径

            var strFileName = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\" + fileName + famName + ".rfa");

            #endregion
            // Parameters come from the standard steel data for this section name and model name,
            // not from caller input.
            var dicParam = StandardSteelHelper.GetModelParameter(strSectionName, strModelName);

            return FrameSections.GetBeamType(doc, strFileName, strLabel, dicParam);
        }

        #endregion
    }
}
