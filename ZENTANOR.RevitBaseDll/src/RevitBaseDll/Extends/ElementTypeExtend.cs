/*
 * Extension methods that look up, test for and create Revit element types. The two existence
 * checks and the symbol-based lookup read the types of one built-in category through GetElements,
 * while the other lookups go through FilterElements. Both creating paths pick a template type,
 * copy it through DuplicateT and then write one parameter on the copy. Because
 * ElementType.Duplicate changes the document, those paths need an open Revit transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    // ElementType
    public static partial class ElementTypeExtend
    {
        /// <summary>
        /// 复制类型并转换为 T
        /// </summary>
        public static T DuplicateT<T>(this ElementType type, string name) where T : ElementType
        {
            // The cast throws InvalidCastException if the copy is not a T; it does not return
            // null.
            return (T)type.Duplicate(name);
        }

        /// <summary>
        /// 复制类型
        /// </summary>
        public static T DuplicateT<T>(this T type, string name) where T : ElementType
        {
            // Here T is inferred from the argument, whereas the overload above needs T written out
            // because T appears only in its return type.
            return (T)type.Duplicate(name);
        }

        // Xx是否存在构件类型
        public static bool ExistElementType(this Document doc, BuiltInCategory cat)
        {
            bool exists = false;
            // A category that GetCategory cannot find gives false without any element query.
            var category = doc.GetCategory(cat);
            if (category != null)
            {
                var eleTypes = doc.GetElements<ElementType>(cat);
                if (eleTypes.Count > 0)
                {
                    exists = true;
                }
            }

            return exists;
        }

        // Xx是否存在构件类型
        public static bool ExistElementType(this Document doc, BuiltInCategory cat, BuiltInParameter para)
        {
            bool exists = false;
            var category = doc.GetCategory(cat);
            if (category != null)
            {
                var eleTypes = doc.GetElements<ElementType>(cat);
                foreach (var et in eleTypes)
                {
                    // The first type whose parameter holds a valid element id is enough. Types
                    // whose parameter gives InvalidElementId are passed over.
                    var etpid = et.GetParameterElementId(para);
                    if (etpid != ElementId.InvalidElementId)
                    {
                        exists = true;
                        break;
                    }
                }
            }

            return exists;
        }

        /// <summary>
        /// 取得构件类型List
        /// 构件不是ElementType(soffit,Roof,等)
        /// </summary>
        /// <returns></returns>
        public static List<ElementType> GetElementType(this Document doc, Type type)
        {
            // Collects the distinct types used by elements of the given class, for classes whose
            // own elements are not ElementType. Elements without a type are skipped.
            var result = new List<ElementType>();
            var eles = doc.FilterElements(type);
            foreach (var ele in eles)
            {
                var eleType = ele.GetElementType() as ElementType;

                if (eleType == null)
                {
                    continue;
                }

                var id = eleType.Id.IntegerValue;

                // Duplicates are found by a linear IsEqual scan, so cost grows with elements times
                // distinct types. The list keeps the order in which each type is first met.
                if (!result.Exists((p) => p.IsEqual(eleType)))
                {
                    result.Add(eleType);
                }
            }

            return result;
        }

        public static ElementType GetElementType(this Document doc, double arrowSize)
        {
            // For arrowSize 2.5 the wanted name is the fixed prefix followed by " - 2.5mm". An
            // exact name match is reused; otherwise a copy is made.
            var elementTypeName = $"探索者对角线 - {arrowSize}mm";
            var results = doc.FilterElements<ElementType>().Where(d => d.Name.Equals(elementTypeName));
            var result = results.GetCount() > 0 ? results.First() : null;
            if (result == null)
            {
                // The template is the first type whose name contains the fixed substring. First
                // throws InvalidOperationException when no such type exists.
                result = doc.FilterElements<ElementType>().Where(d => d.Name.Contains("对角线")).First();
                result = DuplicateT(result, elementTypeName);

                // The same arrowSize that went into the name is written to ARROW_SIZE, so a later
                // call with that size finds this copy by name.
                result.SetParameterMm(BuiltInParameter.ARROW_SIZE, arrowSize);
            }

            return result;
        }

        public static ElementType GetElementType(this Document doc, FamilySymbol newSymbol, BuiltInCategory cat, BuiltInParameter para)
        {
            // result is a type whose para already points at newSymbol. resultP is a fallback
            // template whose para points at another symbol of the same family.
            ElementType result = null;
            ElementType resultP = null;
            var eleTypes = doc.GetElements<ElementType>(cat);
            foreach (var eletype in eleTypes)
            {
                var paraid = eletype.GetParameterElementId(para);
                if (paraid.IsEqual(newSymbol.Id))
                {
                    result = eletype;
                    break;
                }

                // Only the first same-family type is kept, because resultP is no longer null after
                // it.
                if (paraid != ElementId.InvalidElementId && resultP == null)
                {
                    var pSymbol = doc.GetElementT<FamilySymbol>(paraid);
                    if (pSymbol.Family.IsEqual(newSymbol.Family))
                    {
                        resultP = eletype;
                    }
                }
            }

            if (result == null)
            {
                if (resultP == null)
                {
                    // With no same-family template, the category's first type is used. An empty
                    // category makes this index throw ArgumentOutOfRangeException.
                    resultP = eleTypes[0];
                }

                // Family "Door" with symbol "900x2100" gives the name "Door-900x2100". Pointing
                // para at newSymbol lets a later call return this copy from the loop.
                result = DuplicateT(resultP, $"{newSymbol.Family.Name}-{newSymbol.Name}");

                result.SetParameter(para, newSymbol.Id);
            }

            return result;
        }
    }
}
