/*
 * Wraps a Revit compound structure and its document so the concrete grade of the core layer's
 * material can be read and changed. The grade comes from a "C" or "c" plus two-digit token in the
 * material name, found with the shared regex. Setting a grade either rewrites that token in the
 * current material's name, duplicating the material when no material of that name exists, or looks
 * up a material by the given name. ConcreteGrade assumes a structure and document were set through
 * the constructor or ResetCompoundStructure.
 */
using System;
using System.Text.RegularExpressions;

using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends {
    public class ConcreteCompoundStructure : IConcrete {
        private Document m_Doc;
        private ConcreteCompoundStructure() {
        }
        public ConcreteCompoundStructure(CompoundStructure compoundStructure, Document doc) {
            CompoundStructure = compoundStructure;
            m_Doc = doc;
        }
        public void ResetCompoundStructure(CompoundStructure compoundStructure, Autodesk.Revit.DB.Document doc) {
            CompoundStructure = compoundStructure;
            m_Doc = doc;
        }
        /// <summary>
        /// Returns 0 when there is no core layer, no valid material id or no match. For example, a
        /// material named "Concrete C30" yields token "C30"; Substring(1) gives "30", so the grade
        /// is 30.
        /// </summary>
        public int ConcreteGrade {
            get {
                int grade = 0; string concrete = "";
                int index = CompoundStructure.GetCoreIndex();
                if (index > -1) {
                    ElementId id = CompoundStructure.GetMaterialId(index);
                    if (id.IntegerValue != ElementId.InvalidElementId.IntegerValue) {
                        Element ele = m_Doc.GetElement(id);
                        Match matchc = RegexConcrete.Match(ele.Name);
                        if (matchc.Success) {
                            concrete = matchc.Result("${concrete}");
                        }
                        if (concrete != null && concrete != string.Empty)
                            grade = concrete.Substring(1).ToInt();
                    }
                }
                return grade;
            }
        }
        public void SetConcrete(string concrete) {
            if ((CompoundStructure != null) && (m_Doc != null)) {
                int index = CompoundStructure.GetCoreIndex();//找到核心层索引
                if (index < 0) {
                    return;
                }
                int grade = ConcreteGrade;//核心层材质混凝土等级
                //混凝土等级不同，提取核心层原有材质，替换材质中等级信息，设置核心层材质
                if ((concrete.Length == 3) && (grade > 0) && (concrete.Substring(1).ToInt() != grade)) {
                    ElementId eleId = CompoundStructure.GetMaterialId(index);
                    Material material = m_Doc.GetElement(eleId) as Material;
                    concrete = Regex.Replace(material.Name, @"(?<concrete>[Cc]\d{2})", concrete);
                    Material matHave = m_Doc.GetMaterial(concrete);
                    if (null == matHave) {//如果文件中没有混凝土等级按要求的材质则复制一份
                        matHave = material.Duplicate(concrete);
                        m_Doc.Regenerate();
                    }
                    CompoundStructure.SetMaterialId(index, matHave.Id);
                } else {
                    Material mat = m_Doc.GetMaterial(concrete);
                    if (mat != null)
                        CompoundStructure.SetMaterialId(index, mat.Id);
                }
            }
        }
        public CompoundStructure CompoundStructure { get; private set; }
        /// <summary>
        /// Matches any "C" or "c" followed by two digits, even inside longer numbers, so "C305"
        /// yields "C30".
        /// </summary>
        public static Regex RegexConcrete = new Regex(@"(?<concrete>[Cc]\d{2})");
    }
}
