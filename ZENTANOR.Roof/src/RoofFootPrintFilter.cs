/*
 * Limits Revit element picking to the boundary sources enabled in a RoofCreateTypes flag set:
 * walls, structural framing family instances, grids and reference planes. AllowReference resolves
 * a picked reference through the stored document and defers to AllowElement. FilterName<T> drops
 * Revit elements whose name contains the "_ZENTANOR" marker and lets everything else through.
 */
using Autodesk.Revit.UI.Selection;
using System;
using ZENTANOR.Roof.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 选择边界线筛选器
    /// </summary>
    public class RoofFootPrintFilter : ISelectionFilter
    {
        private Document doc;
        private RoofCreateTypes createType;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="doc">当前文档</param>
        /// <param name="createType">创建屋顶类型</param>
        public RoofFootPrintFilter(Document doc,RoofCreateTypes createType)
        {
            this.doc = doc;
            this.createType = createType;
        }

        /// <summary>
        /// 允许选择的元素
        /// </summary>
        /// <param name="elem">elem</param>
        /// <returns>bool</returns>
        public bool AllowElement(Element elem)
        {
            // Each source is tested on its own, and the first match accepts; with Wall | Grid, a
            // Wall or a Grid passes, while a ReferencePlane falls through to false.
            if((createType & RoofCreateTypes.Wall) == RoofCreateTypes.Wall)
            { 
                if(elem is Wall)
                {
                    return true;
                }
            }
            
            // The beam source accepts family instances in structural framing.
            if((createType & RoofCreateTypes.Beam) == RoofCreateTypes.Beam)
            {
                FamilyInstance fi = elem as FamilyInstance;
                if(fi != null)
                {
                    // The category is compared by its integer id against the built-in structural
                    // framing category.
                    int intId = fi.Category.Id.IntegerValue;
                    if (intId == (int)BuiltInCategory.OST_StructuralFraming)
                    {
                        return true;
                    }
                }
            }

            if((createType & RoofCreateTypes.Grid) == RoofCreateTypes.Grid)
            {
                if (elem is Grid)
                {
                    return true;
                }
            }

            if((createType & RoofCreateTypes.Plan) == RoofCreateTypes.Plan)
            {
                if(elem is ReferencePlane)
                {
                    return true;
                }
            }

            // Reached when no enabled source matches, including when createType is 0.
            return false;
        }

        /// <summary>
        /// 允许选择的引用
        /// </summary>
        /// <param name="reference">reference</param>
        /// <param name="position">XYZ</param>
        /// <returns>bool</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            // A null reference is refused, as is one that does not resolve to an element in the
            // document given to the constructor.
            if(reference == null)
            {
                return false;
            }

            Element elem = doc.GetElement(reference);
            if(elem == null)
            {
                return false;
            }

            return this.AllowElement(elem);
        }
    }

    /// <summary>
    /// 名称过滤
    /// </summary>
    /// <typeparam name="T">T</typeparam>
    public class FilterName<T>:IFilterName<T> where T : class
    {
        /// <summary>
        /// 过滤掉名称中带有指定标记的类型
        /// </summary>
        /// <param name="item">元素</param>
        /// <returns>bool</returns>
        public bool IsPass(T item)
        {
            // A case-sensitive match anywhere in the name, so "Roof_ZENTANOR" is rejected, while
            // items that are not Elements always pass.
            if (item is Element && (item as Element).Name.IndexOf("_ZENTANOR") > -1)
            {
                return false;
            }

            return true;
        }
    }
}
