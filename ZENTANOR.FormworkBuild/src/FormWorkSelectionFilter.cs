using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.FormworkBuild
{
    /// <summary>
    /// 筛选选择族类型
    /// </summary>
    public class FormWorkSelectionFilter : ISelectionFilter
    {
        public FormWorkSelectionFilter(ETemplateType eType)
        {
            // The field initialiser has already created the list, so the single type is added to
            // it.
            this.m_ClassType.Add(eType);
        }

        public FormWorkSelectionFilter(List<ETemplateType> listType)
        {
            // The caller's list is kept by reference, so later changes to it change what the
            // filter accepts.
            this.m_ClassType = listType;
        }
        /// <summary>
        /// Only elements of the given template types are selectable by mouse cursor.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            // Elements whose "构件类别" parameter does not parse as an ETemplateType come back as
            // Invalid and are rejected unless Invalid is in the list.
            ETemplateType eType = FormworkBaseBus.GetFwElementType(elem);
            return this.m_ClassType.Contains(eType);
        }
        /// <summary>
        /// All references are selectable by mouse cursor.
        /// </summary>
        public bool AllowReference(Autodesk.Revit.DB.Reference reference, XYZ position)
        {
            // Only AllowElement narrows picking; every reference on an accepted element passes.
            return true;
        }

        /// <summary>
        /// 族类型
        /// </summary>
        private List<ETemplateType> m_ClassType = new List<ETemplateType>();
    }
}
