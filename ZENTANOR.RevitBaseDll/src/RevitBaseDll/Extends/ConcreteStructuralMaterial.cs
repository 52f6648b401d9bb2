/*
 * Reads and writes the concrete grade of one family instance. It goes through the instance's
 * "结构材质" material parameter when that parameter exists, where the grade code sits inside the
 * material name, and otherwise through the GetConcreteGrade and SetConcreteGrade extensions. The
 * instance is held in a single field set by the constructor or by ResetFamilyInstance, so one
 * object can be pointed at successive instances.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 梁、柱、板类型的结构材质
    /// </summary>
    public class ConcreteStructuralMaterial : IConcrete
    {
        private ConcreteStructuralMaterial() { }
        public ConcreteStructuralMaterial(FamilyInstance fi)
        {
            ResetFamilyInstance(fi);
        }
        FamilyInstance m_fi;
        public void ResetFamilyInstance(FamilyInstance fi)
        {
            m_fi = fi;
        }
        /// <summary>
        /// Returns 0 in four cases: no instance is set, no material or grade text is found, the
        /// regex does not match, or the "concrete" group is empty. Otherwise it returns the
        /// captured code without its first character, so a captured "C30" yields 30.
        /// </summary>
        public int ConcreteGrade
        {
            get
            {
                int re = 0;
                if (m_fi != null)
                {
                    string strFlexname = "";
                    if (ParameterExtend.ExsitsParameter(m_fi, "结构材质"))//柱可用结构材质
                    {
                        Material mat = m_fi.GetParameterElement("结构材质") as Material;
                        if (mat != null)
                        {
                            strFlexname = mat.Name;
                        }
                    }
                    else
                    {
                        strFlexname = m_fi.GetConcreteGrade();
                        if (strFlexname == null)
                        {
                            strFlexname = "";
                        }
                    }
                    var match = ConcreteCompoundStructure.RegexConcrete.Match(strFlexname);
                    string concrete = "";
                    if (match.Success)
                    {
                        concrete = match.Result("${concrete}");
                    }
                    if (concrete != null && concrete != string.Empty)
                    {
                        re = concrete.Substring(1).ToInt();
                    }
                }
                return re;
            }
        }
        public void SetConcrete(string concrete)
        {
            if (m_fi != null)
            {
                if (ParameterExtend.ExsitsParameter(m_fi, "结构材质"))
                {
                    // The current grade is read first so that the material is swapped only when
                    // the numeric part really changes. A 3-character code such as "C35" given to
                    // an instance whose material holds C30 takes this branch.
                    int oldGrade = ConcreteGrade;
                    if (3 == concrete.Length && oldGrade > 0 && concrete.Substring(1).ToInt() != oldGrade)
                    {
                        Material mate = m_fi.GetParameterElement("结构材质") as Material;
                        // Every [Cc]-plus-two-digits run in the current material name is replaced,
                        // so "Concrete C30" with "C35" becomes "Concrete C35". If no material has
                        // that name, the current one is duplicated under it and the document
                        // regenerated before the parameter is set to it.
                        concrete = System.Text.RegularExpressions.Regex.Replace(mate.Name,
                            "(?<concrete>[Cc]\\d{2})", concrete);
                        Material targetMat = m_fi.Document.GetMaterial(concrete);
                        if (targetMat == null)
                        {
                            targetMat = mate.Duplicate(concrete);
                            m_fi.Document.Regenerate();
                        }
                        m_fi.SetParameter("结构材质", targetMat.Id);
                    }
                    else
                    {
                        // Any other input is treated as a complete material name, and the
                        // parameter changes only when a material of that name is found. An unknown
                        // name leaves the instance as it was.
                        Material targetMat = m_fi.Document.GetMaterial(concrete);
                        if (targetMat != null)
                        {
                            m_fi.SetParameter("结构材质", targetMat.Id);
                        }
                    }
                }
                else
                {
                    m_fi.SetConcreteGrade(concrete);//等级为“（无）”时会报错
                }
            }
        }
    }
}
