/*
 * Adapts a ContinueFilter chain to Revit's ISelectionFilter, so that a pick only accepts elements
 * the chain accepts.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitText.Text
{
    /// <summary>
    /// 类型标记选择过滤器
    /// </summary>
    public class TypeTagFilter : ISelectionFilter
    {
        // 属性
        private ContinueFilter m_ContinueFilter = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="continueFilter">过滤思路</param>
        public TypeTagFilter(ContinueFilter continueFilter)
        {
            m_ContinueFilter = continueFilter;
        }

        public bool AllowElement(Element elem)
        {
            bool allow = false;
            // A null chain is allowed and causes every element to be rejected.
            if (m_ContinueFilter != null)
            {
                allow = m_ContinueFilter.ProcessRequest(elem);
            }
            return allow;
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            // Every reference is allowed, so AllowElement alone limits the selection.
            return true;
        }
    }

}
