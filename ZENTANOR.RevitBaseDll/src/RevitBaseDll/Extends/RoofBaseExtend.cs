/*
 * Reads roof thicknesses and finds or creates roof types in a Revit document. Structural thickness
 * comes from the type's compound structure, and overall thickness comes from the type's built-in
 * thickness parameter; each has an Mm overload. Listing helpers collect placed roofs, their
 * distinct types, or all roof types within a category. GetRoofType with a thickness builds a name
 * and searches for it through FindRoofType, which uses the set built by GetRoofTypeSet. If no type
 * matches, it duplicates the single-layer type returned by GetBasicRoofType and resizes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;
using Autodesk.Revit.DB.Structure;
namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class RoofBaseExtend
    {
        public static double GetRoofStructThick(this RoofBase roof)
        {
            // Footprint roofs report 0 without reading their type.
            if (roof is FootPrintRoof)
                return 0;
            return GetRoofStructThick(roof.RoofType);
        }
        public static double GetRoofStructThickMm(this RoofBase roof)
        {
            // The Mm overloads pass the internal value through ConvertFromAPI.
            return GetRoofStructThick(roof).ConvertFromAPI();
        }
        public static double GetRoofStructThick(this RoofType roofType)
        {
            var cs = roofType.GetCompoundStructure();
            return cs.GetStructureThick();

        }
        public static double GetRoofStructThickMm(this RoofType roofType)
        {
            return GetRoofStructThick(roofType).ConvertFromAPI();
        }

        public static double GetRoofThick(this RoofBase roof)
        {
            return GetRoofThick(roof.RoofType);
        }
        public static double GetRoofThickMm(this RoofBase roof)
        {
            return GetRoofThick(roof).ConvertFromAPI();
        }
        public static double GetRoofThick(this RoofType roofType)
        {
            // Types that lack the built-in thickness parameter report 0.
            if (roofType.ExsitsParameter(BuiltInParameter.ROOF_ATTR_THICKNESS_PARAM))
                return roofType.GetParameterDouble(BuiltInParameter.ROOF_ATTR_THICKNESS_PARAM);
            else
                return 0;
        }
        public static double GetRoofThickMm(this RoofType roofType)
        {
            return GetRoofThick(roofType).ConvertFromAPI();
        }

        public static List<RoofBase> GetRoof(this Document doc)
        {
            return doc.FilterElements<RoofBase>();
        }
        public static List<RoofType> GetRoofType(this Document doc)
        {
            List<RoofType> listRoofType = new List<RoofType>();
            var listRoof = doc.GetRoof();
            foreach (RoofBase roof in listRoof)
            {
                // Only types of placed roofs are listed, each once, in first-seen order. IsEqual
                // decides which types are duplicates.
                var ex = listRoofType.Exists(p => p.IsEqual(roof.RoofType));
                if (!ex)
                    listRoofType.Add(roof.RoofType);
            }
            return listRoofType;
        }
        public static List<RoofType> GetRoofType(this Document doc, Category cat)
        {
            // Draws from every roof type in the document, placed or not, and keeps those whose
            // Category matches cat.
            var listRoofType = doc.GetRoofTypeSet().ToList<RoofType>();
            return GetRoofType(listRoofType, cat);

        }
        public static List<RoofType> GetRoofType(List<RoofType> listRoofType, Category cat)
        {
            List<RoofType> listRoofType2 = new List<RoofType>();
            foreach (var item in listRoofType)
            {
                if (item.Category.IsEqual(cat))
                    listRoofType2.Add(item);
            }
            return listRoofType2;
        }
        public static List<Category> GetRoofCategory(this Document doc)
        {
            var listRoofType = doc.GetRoofTypeSet().ToList<RoofType>();
            return GetRoofCategory(listRoofType);
        }
        public static List<Category> GetRoofCategory(List<RoofType> listRoofType)
        {
            List<Category> listCategory = new List<Category>();
            foreach (var type in listRoofType)
            {
                // Categories are deduplicated with IsEqual before the list is sorted.
                var ex = listCategory.Exists(p => p.IsEqual(type.Category));
                if (!ex)
                    listCategory.Add(type.Category);
            }
            listCategory.Sort();
            return listCategory;
        }

        public static RoofType GetRoofType(this Document doc, double dThick)
        {
            return GetRoofType(doc, "", dThick);
        }
        public static RoofType GetRoofType(this Document doc, string strSymbolName, double dThick)
        {
            RoofType rType = null;
            // An empty name is built from the thickness, so a dThick of 120 gives "屋顶 120 mm".
            if (strSymbolName.Length == 0)
                strSymbolName = "屋顶 " + dThick + " mm";
            // A type found by name is returned as it is; its layers are not resized.
            rType = doc.FindRoofType(strSymbolName); //查找屋顶族类型

            if (rType == null) //复制一个屋顶族类型
            {
                ElementType rootType = doc.GetBasicRoofType();

                // If no single-layer base type exists, nothing is created and null is returned.
                if (rootType == null)
                    return null;
                // Duplicating the type and writing its structure both modify the document, so the
                // caller must have a Revit transaction open.
                rType = rootType.DuplicateT<RoofType>(strSymbolName);
                var cs = rType.GetCompoundStructure();
                if (cs != null)
                {
                    // Every layer is set to dThick converted with ConvertToAPI. The base type has
                    // exactly one layer, so the new type's total thickness equals dThick.
                    for (int ii = 0; ii < cs.LayerCount; ii++)
                    {
                        cs.SetLayerWidth(ii, dThick.ConvertToAPI());
                    }
                    // Changes to cs reach the type only after the structure is written back.
                    rType.SetCompoundStructure(cs);
                }
            }
            return rType;
        }
        public static RoofTypeSet GetRoofTypeSet(this Document doc)
        {
            // Builds a fresh set from all RoofType elements on every call, so each lookup sees the
            // document's current types.
            RoofTypeSet rSet = null;
            rSet = new RoofTypeSet();
            List<RoofType> col = doc.FilterElements<RoofType>();
            foreach (RoofType symbol in col)
            {
                rSet.Insert(symbol);
            }
            return rSet;
        }
        /// <summary>
        /// 查找指定名称的屋顶族类型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static RoofType FindRoofType(this Document doc, string strTypeName)
        {
            RoofType rType = null;
            RoofTypeSet rSet = doc.GetRoofTypeSet();
            foreach (RoofType type in rSet)
            {

                // The name comparison is exact and case-sensitive. The first match wins, and null
                // means no type has that name.
                if (type.Name == strTypeName)
                {
                    rType = type;
                    break;
                }
            }
            return rType;
        }
        /// <summary>
        /// 获取一个基本类型的屋顶族类型
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static RoofType GetBasicRoofType(this Document doc)
        {
            RoofTypeSet rSet = doc.GetRoofTypeSet();
            foreach (RoofType type in rSet)
            {
                var thicknessParam = type.GetParameterObject(BuiltInParameter.ROOF_ATTR_THICKNESS_PARAM);
                // Picks the first type that has the thickness parameter and exactly one layer.
                // This lets GetRoofType size a new type by setting that single layer.
                if (thicknessParam != null && type.GetCompoundStructure().LayerCount == 1)
                    return type;
            }
            return null;
        }
    }
}
