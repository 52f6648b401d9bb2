/*
 * Defines Revit pick filters that accept elements by kind, category or type. Each class answers
 * AllowElement on its own and keeps no shared state; the two filters built from a sample element
 * compare every candidate against it.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ElementSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Accepts Opening elements, door family instances by category, and family instances whose
        /// family name contains the fixed text; all other elements are rejected.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            bool isDoor = false;
            bool isOpening = false;
            if (elem is FamilyInstance)
            {
                FamilyInstance fi = elem as FamilyInstance;
                if (fi.Category.IsEqual(BuiltInCategory.OST_Doors))
                {
                    isDoor = true;
                }
                else if (fi.Symbol.Family.Name.Contains("洞口"))
                {
                    isOpening = true;
                }
            }
            if (elem is Opening || isDoor || isOpening)
            {
                return true;
            }
            return false;
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    public class AllElementSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return true;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }

    /// <summary>
    /// Accepts elements in the sample's category whose type id differs from the sample's type, so
    /// elements of the sample's own type are left out.
    /// </summary>
    public class AllTypeFilter : ISelectionFilter
    {
        private Element m_Element;

        public AllTypeFilter(Element elem)
        {
            this.m_Element = elem;
        }

        public bool AllowElement(Element elem)
        {
            if (this.m_Element.Category.IsEqual(elem.Category)
                && !this.m_Element.GetTypeId().IsEqual(elem.GetTypeId()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returning false rejects every reference pick, so only whole elements can be selected
        /// with this filter.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

    /// <summary>
    /// Accepts any element whose category equals the sample element's category, including the
    /// sample itself.
    /// </summary>
    public class SameCategory : ISelectionFilter
    {
        private Element m_Element;

        public SameCategory(Element elem)
        {
            this.m_Element = elem;
        }
        public bool AllowElement(Element elem)
        {
            return this.m_Element.Category.IsEqual(elem.Category);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }

    /// <summary>
    /// 允许赋予类型的元素
    /// </summary>
    public class CanHaveTypeAssigned : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem.CanHaveTypeAssigned();
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
