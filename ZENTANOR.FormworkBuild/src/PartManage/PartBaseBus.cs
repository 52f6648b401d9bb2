/*
 * Shared helpers for classes that place secondary parts onto formwork panels. GetFormworkElement
 * asks the user, through the wrapper's UI application, to pick panels in one of three modes, then
 * drops any panel whose family instance is facing-flipped. The three spacing methods each branch
 * on the panel type from FormworkBaseBus.GetFwElementType: for BM panels they return N+1 entries
 * of 300, where N is the type's integer parameter "N". For FM panels, the first two read a string
 * list from element data and round each parsed value. The wrapper passed to the constructor is
 * kept so subclasses can reach the document, view and UI.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.PartManage
{
    /// <summary>
    /// 二次杆件创建基类
    /// </summary>
    public class PartBaseBus : FormworkBaseBus
    {
        /// <summary>
        /// Document and UI access used by this class and its subclasses for picking, lookups and
        /// transactions.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public PartBaseBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 获取模板构件
        /// </summary>
        /// <param name="createType"></param>
        /// <returns></returns>
        protected List<Element> GetFormworkElement(CreateStyles createType)
        {
            #region
            // Result list; only panels that pass the flip check below end up here.
            List<Element> eles = new List<Element>();
            List<Element> pickEles = new List<Element>();

            // The same template filter serves every pick mode, so only formwork panels can be
            // chosen.
            ISelectionFilter fwFilter = FormworkBaseBus.TemplateFilter();
            Element pickFormat = null;
            switch (createType)
            {
                case CreateStyles.Single:
                    pickFormat = wrapper.UIApp.PickElement("请选择模板：", fwFilter, ObjectType.Element);//选择模板
                    // A null return means the user cancelled, which callers treat differently from
                    // an empty list.
                    if (pickFormat == null) { return null; }
                    pickEles.Add(pickFormat);
                    break;
                // Both picks must succeed; cancelling the second discards the first and returns
                // null.
                case CreateStyles.Single2://一次两个
                    Element p1 = wrapper.UIApp.PickElement("请选择模板1：", fwFilter, ObjectType.Element);//选择模板1
                    if (p1 == null)
                    { return null; }
                    pickEles.Add(p1);
                    Element p2 = wrapper.UIApp.PickElement("请选择模板2：", fwFilter, ObjectType.Element);//选择模板2
                    if (p2 == null)
                    { return null; }
                    pickEles.Add(p2);
                    break;
                case CreateStyles.Multi:
                    // A window selection that is null or yields nothing is treated as a cancel.
                    pickEles = wrapper.UIApp.WindowSelectElement("请框选模板：", fwFilter);
                    if (pickEles == null || pickEles.Count == 0)
                    { return null; }
                    break;
            }
            // A CreateStyles value not handled above leaves pickEles empty, so the method returns
            // an empty list rather than null. Example: three panels picked with one facing-flipped
            // returns two.
            foreach (Element index in pickEles)
            {
                pickFormat = index;
                // Facing-flipped panels are skipped, so a selection made only of flipped panels
                // gives an empty list.
                bool b = pickFormat.GetFamilyInstance().FacingFlipped;
                if (b)
                { continue; }
                eles.Add(pickFormat);
            }
            return eles;
            #endregion
        }

        /// <summary>
        /// 获取三角背楞所有行距
        /// </summary>
        /// <param name="elemFw"></param>
        /// <returns></returns>
        public List<double> GetBeilengSpaces(Element elemFw)
        {
            // A panel type other than BM or FM returns this list empty.
            List<double> spaces = new List<double>();
            switch (FormworkBaseBus.GetFwElementType(elemFw))
            {
                case ETemplateType.BM:
                    // BM spacing is fixed: with N = 4 the loop runs for i = 0 to 4 and yields five
                    // entries of 300.
                    int n = elemFw.GetElementType().GetParameterInteger("N");
                    for (int i = 0; i < n + 1; i++)
                    {
                        spaces.Add(300);
                    }
                    break;
                case ETemplateType.FM:
                    // Each stored string is parsed and rounded; null or empty data leaves the list
                    // empty.
                    IList<string> bspaces = elemFw.GetElementData<IList<string>>(DataEnum.垂直背楞间距);
                    if (bspaces != null && bspaces.Count > 0)
                    {
                        foreach (string index in bspaces)
                        {
                            spaces.Add(StringExt.ToDouble(index).Round());
                        }
                    }
                    break;
            }
            return spaces;
        }
        /// <summary>
        /// 获取横向方钢所有行距
        /// </summary>
        /// <param name="elemFw"></param>
        /// <returns></returns>
        public List<double> GetHorBeilengSpaces(Element elemFw)
        {
            List<double> spaces = new List<double>();
            switch (FormworkBaseBus.GetFwElementType(elemFw))
            {
                case ETemplateType.BM:
                    // Same fixed N+1 rule as the vertical spacings, e.g. N = 2 gives three entries
                    // of 300.
                    int n = elemFw.GetElementType().GetParameterInteger("N");
                    for (int i = 0; i < n + 1; i++)
                    {
                        spaces.Add(300);
                    }
                    break;
                case ETemplateType.FM:
                    // Horizontal spacings come from their own element-data key, parsed and rounded
                    // one by one.
                    IList<string> bspaces = elemFw.GetElementData<IList<string>>(DataEnum.横向方钢间距);
                    if (bspaces != null && bspaces.Count > 0)
                    {
                        foreach (string index in bspaces)
                        {
                            spaces.Add(StringExt.ToDouble(index).Round());
                        }
                    }
                    break;
            }
            return spaces;
        }
        /// <summary>
        /// 获取小背楞所有行距
        /// </summary>
        /// <param name="elemFw"></param>
        /// <returns></returns>
        public List<double> GetXiaoBeilengSpaces(Element elemFw)
        {
            List<double> spaces = new List<double>();
            switch (FormworkBaseBus.GetFwElementType(elemFw))
            {
                case ETemplateType.BM:
                    // Same N+1 entries of 300 as the other two spacing methods.
                    int n = elemFw.GetElementType().GetParameterInteger("N");
                    for (int i = 0; i < n + 1; i++)
                    {
                        spaces.Add(300);
                    }
                    break;
                case ETemplateType.FM:
                    IDictionary<string, string> dicBspaces = elemFw.GetElementData<string, string>(DataEnum.小背楞间距);
                    if (dicBspaces != null && dicBspaces.Count > 0)
                    {
                    }
                    break;
            }
            return spaces;
        }
    }
}
