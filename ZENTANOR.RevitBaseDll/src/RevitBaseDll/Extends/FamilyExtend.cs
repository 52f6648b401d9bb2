using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 族扩展：载入族文件，按名称取族类型
    /// </summary>
    public static class FamilyExtend
    {
        /// <summary>
        /// 取文档中与族文件同名（且类别相符）的族，没有时载入该族文件；该族文件已按别的类别载入时取已载入的同名族；都不成功时为 null
        /// </summary>
        public static Family LoadFamilyExt(this Document doc, string familyFileName, BuiltInCategory category = BuiltInCategory.INVALID)
        {
            string name = Path.GetFileNameWithoutExtension(familyFileName);
            Family family = doc.FilterElements<Family>().Find(f => f.Name == name
                && (category == BuiltInCategory.INVALID || f.FamilyCategory == null || f.FamilyCategory.IsEqual(category)));
            if (family == null && !doc.LoadFamily(familyFileName, out family))
            {
                family = doc.FilterElements<Family>().Find(f => f.Name == name);
            }
            return family;
        }

        /// <summary>
        /// 文档中的族
        /// </summary>
        public static List<Family> GetFamilys(this Document doc)
        {
            return doc.FilterElements<Family>();
        }

        /// <summary>
        /// 文档中主体类型为 hostType 的族
        /// </summary>
        public static List<Family> GetFamilys(this Document doc, FamilyHostType hostType)
        {
            return doc.FilterElements<Family>().FindAll(f => f.GetHostType() == hostType);
        }

        /// <summary>
        /// 族的预览图：取其第一个类型的预览图，没有类型时为 null
        /// </summary>
        public static System.Drawing.Bitmap GetPreviewImage(this Family family, System.Drawing.Size size)
        {
            FamilySymbol symbol = family.Symbols.Cast<FamilySymbol>().FirstOrDefault();
            return symbol == null ? null : symbol.GetPreviewImage(size);
        }

        /// <summary>
        /// 文档中某类别的族
        /// </summary>
        public static List<Family> GetFamilys(this Document doc, BuiltInCategory category)
        {
            return doc.FilterElements<Family>().FindAll(f => f.FamilyCategory != null && f.FamilyCategory.IsEqual(category));
        }

        /// <summary>
        /// 按名称取族类型；名称为空时取第一个类型，没有该名称的类型时为 null
        /// </summary>
        public static FamilySymbol GetFamilySymbol(this Family family, string symbolName)
        {
            IEnumerable<FamilySymbol> symbols = family.Symbols.Cast<FamilySymbol>();
            if (string.IsNullOrEmpty(symbolName))
            {
                return symbols.FirstOrDefault();
            }
            return symbols.FirstOrDefault(s => s.Name == symbolName);
        }

        /// <summary>
        /// 取参数值与给定值都相同的族类型，没有时由第一个类型复制（以各值连成的名称命名）并设置这些参数；值以毫米、度给出，长度、角度参数按内部单位（英尺、弧度）存
        /// </summary>
        public static FamilySymbol GetFamilySymbol(this Family family, Dictionary<string, double> parameters)
        {
            FamilySymbol first = family.GetFamilySymbol("");
            Func<string, ParameterType> type = name => first != null && first.GetParameter(name) != null ? first.GetParameter(name).Definition.ParameterType : ParameterType.Invalid;
            return family.GetFamilySymbol(parameters.ToDictionary(p => p.Key, p => (object)(type(p.Key) == ParameterType.Length ? p.Value.ConvertToAPI() : type(p.Key) == ParameterType.Angle ? p.Value * Math.PI / 180 : p.Value)), string.Join("x", parameters.Values));
        }

        /// <summary>
        /// 取参数值与给定值都相同的族类型，没有时由第一个类型复制（以给定名称或各值连成的名称命名）并设置这些参数
        /// </summary>
        public static FamilySymbol GetFamilySymbol(this Family family, Dictionary<string, object> parameters, string name = null)
        {
            FamilySymbol match = family.Symbols.Cast<FamilySymbol>().FirstOrDefault(s => parameters.All(p =>
            {
                Parameter parameter = s.GetParameter(p.Key);
                return parameter != null && object.Equals(Convert.ToString(parameter.GetParameterValue()), Convert.ToString(p.Value));
            }));
            if (match != null)
            {
                return match;
            }
            return family.GetFamilySymbol(name ?? string.Join("x", parameters.Values.Select(v => Convert.ToString(v))), parameters);
        }

        /// <summary>
        /// 按名称取族类型，没有时由第一个类型复制；再设置类型参数（没有或只读的参数跳过）
        /// </summary>
        public static FamilySymbol GetFamilySymbol(this Family family, string symbolName, Dictionary<string, object> parameters)
        {
            FamilySymbol symbol = family.GetFamilySymbol(symbolName);
            if (symbol == null)
            {
                FamilySymbol first = family.GetFamilySymbol("");
                if (first == null)
                {
                    return null;
                }
                symbol = first.DuplicateT<FamilySymbol>(symbolName);
            }
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> pair in parameters)
                {
                    Parameter parameter = symbol.GetParameter(pair.Key);
                    if (parameter != null)
                    {
                        parameter.SetParameterValue(pair.Value);
                    }
                }
            }
            return symbol;
        }

        /// <summary>
        /// 族文件的预览图：与族文件同名的图片（.png、.jpg、.bmp）的路径，没有时为空字符串
        /// </summary>
        public static string GetFamilyImage(Document doc, string familyFilePath)
        {
            foreach (string extension in new[] { ".png", ".jpg", ".bmp" })
            {
                string imagePath = Path.ChangeExtension(familyFilePath, extension);
                if (File.Exists(imagePath))
                {
                    return imagePath;
                }
            }
            return string.Empty;
        }
    }
}
