/*
 * Reads floor and floor-type thickness, layer count, structural flag and level offset, lists and
 * filters the floors, floor types and categories in a document, and creates or reuses named floor
 * types. Nearly every type query starts from GetFloorTypeSet, which gathers every FloorType
 * element in the document. The creating overloads look a type up by exact name first and only
 * duplicate a basic type when no match exists. The methods that duplicate, delete or set
 * parameters, and GetBoundarys, change the document, so they need an open transaction. Thickness
 * values stay in Revit internal units unless a method ends in Mm, which passes the value through
 * ConvertFromAPI.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using Autodesk.Revit.DB;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZENTANOR.DotNetDll;

    /// <summary>
    /// 楼板类扩展方法
    /// </summary>
    public static class FloorExtend
    {
        #region FloorType

        /// <summary>
        /// 返回楼板结构厚度
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        public static double GetFloorStructThick(this Floor floor)
        {
            // Structural thickness belongs to the type, so the floor delegates to its FloorType's
            // compound structure.
            return floor.FloorType.GetFloorStructThick();
        }

        /// <summary>
        /// 返回楼板结构厚度(mm)
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        public static double GetFloorStructThickMm(this Floor floor)
        {
            // Same value as GetFloorStructThick, converted by ConvertFromAPI; the summary names
            // the result as millimetres.
            return floor.GetFloorStructThick().ConvertFromAPI();
        }

        /// <summary>
        /// 返回楼板结构厚度
        /// </summary>
        /// <param name="floorType"></param>
        /// <returns></returns>
        public static double GetFloorStructThick(this FloorType floorType)
        {
            // The structure's thickness comes from the GetStructureThick extension on the compound
            // structure.
            CompoundStructure structure = floorType.GetCompoundStructure();

            return structure.GetStructureThick();
        }
        public static double GetFloorStructThickMm(this FloorType floorType)
        {
            return floorType.GetFloorStructThick().ConvertFromAPI();
        }

        /// <summary>
        /// 返回楼板建筑厚度
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        public static double GetFloorThick(this Floor floor)
        {
            return floor.FloorType.GetFloorThick();
        }
        public static double GetFloorThickMm(this Floor floor)
        {
            return floor.GetFloorThick().ConvertFromAPI();
        }

        /// <summary>
        /// 返回楼板厚度
        /// </summary>
        /// <param name="floorType"></param>
        /// <returns></returns>
        public static double GetFloorThick(this FloorType floorType)
        {
            // Unlike the structural variant, this reads the type's default-thickness built-in
            // parameter rather than summing layers.
            return floorType.GetParameterDouble(BuiltInParameter.FLOOR_ATTR_DEFAULT_THICKNESS_PARAM);
        }
        public static double GetFloorThickMm(this FloorType floorType)
        {
            return floorType.GetFloorThick().ConvertFromAPI();
        }

        /// <summary>
        /// 获取楼板类型图层的数量
        /// </summary>
        /// <param name="floorType"></param>
        /// <returns></returns>
        public static int GetLayerCount(this FloorType floorType)
        {
            // Stays 0 when the type has no compound structure, so callers get a count instead of a
            // null reference.
            int count = 0;
            CompoundStructure structure = floorType.GetCompoundStructure();
            if (structure != null)
            {
                count = structure.LayerCount;
            }
            return count;
        }

        /// <summary>
        /// 判断楼板类型是否为单一结构类型的(即类型只有1层)
        /// </summary>
        /// <param name="floorType"></param>
        /// <returns></returns>
        public static bool IsOneLayer(this FloorType floorType)
        {
            bool isOne = false;
            // Only exactly one layer counts; a type with no compound structure reports 0 layers
            // and gives false.
            if (floorType.GetLayerCount() == 1) isOne = true;

            return isOne;
        }

        /// <summary>
        /// 返回模型中的楼板构件
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Floor> GetFloor(this Document doc)
        {
            // A null filter argument to FilterElements yields every Floor instance in the
            // document.
            return doc.FilterElements<Floor>(null);
        }

        /// <summary>
        /// 返回模型中的楼板构件(listType - 族名称\类型名称 的集合)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="listType"></param>
        /// <returns></returns>
        public static List<Floor> GetFloor(this Document doc, List<string> listType)
        {
            List<Floor> listFloor = new List<Floor>();
            List<Floor> types = doc.GetFloor();
            foreach (Floor floor in types)
            {
                // The key is the category name, a backslash and the type name, e.g.
                // "Floors\Generic 150"; List.Contains compares it exactly and case-sensitively
                // with the entries in listType.
                string typeName = floor.Category.Name + "\\" + floor.FloorType.Name;
                if (listType.Contains(typeName))
                {
                    listFloor.Add(floor);
                }
            }

            return listFloor;
        }

        /// <summary>
        /// 返回文档中的基础楼板或者非基础楼板类型集合
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="blnFoundation">是否基础楼板</param>
        /// <returns></returns>
        public static List<FloorType> GetFloorType(this Document doc, bool blnFoundation)
        {
            List<FloorType> list = new List<FloorType>();

            FloorTypeSet allType = doc.GetFloorTypeSet();
            foreach (FloorType type in allType)
            {
                // True keeps only foundation slab types and false keeps only the others, so the
                // two calls split the type set between them.
                if (blnFoundation)
                {
                    if (type.IsFoundationSlab)
                    {
                        list.Add(type);
                    }
                }
                else
                {
                    if (!type.IsFoundationSlab)
                    {
                        list.Add(type);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 返回模型中的楼板类型(文档中载入的类型使用后的类型也返回)
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FloorType> GetFloorType(this Document doc)
        {
            List<FloorType> floorTypes = new List<FloorType>();

            List<Floor> floors = doc.GetFloor();
            foreach (Floor floor in floors)
            {
                //通过楼板构件获取楼板类型
                bool isExisted = floorTypes.Exists(p => p.IsEqual(floor.FloorType));
                if (!isExisted)
                {
                    floorTypes.Add(floor.FloorType);
                }
            }

            return floorTypes;
        }

        /// <summary>
        /// 返回模型中的楼板类型(文档中载入的类型使用后的类型也返回)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="cat">指定的楼板类型种类</param>
        /// <returns></returns>
        public static List<FloorType> GetFloorType(this Document doc, Category cat)
        {
            List<FloorType> listSrc = doc.GetFloorTypeSet().ToList<FloorType>();
            return GetFloorType(listSrc, cat);
        }

        /// <summary>
        /// 返回模型中的楼板类型(文档中载入的类型使用后的类型也返回)
        /// </summary>
        /// <param name="listFloorType">楼板类型集合</param>
        /// <param name="cat">指定的楼板类型种类</param>
        /// <returns></returns>
        public static List<FloorType> GetFloorType(List<FloorType> listFloorType, Category cat)
        {
            List<FloorType> floorTypes = new List<FloorType>();
            foreach (FloorType type in listFloorType)
            {
                // Types are kept when their category matches cat under IsEqual; an empty input
                // list gives an empty result.
                if (type.Category.IsEqual(cat))
                {
                    floorTypes.Add(type);
                }
            }

            return floorTypes;
        }

        /// <summary>
        /// 返回模型中的楼板类别(文档中载入的类型使用后的类型也返回)
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Category> GetFloorCategory(this Document doc)
        {
            List<FloorType> listSrc = doc.GetFloorTypeSet().ToList<FloorType>();
            return GetFloorCategory(listSrc);
        }

        /// <summary>
        /// 获取类型集合中的楼板类别
        /// </summary>
        /// <param name="listFloorType"></param>
        /// <returns></returns>
        public static List<Category> GetFloorCategory(List<FloorType> listFloorType)
        {
            List<Category> floorCategory = new List<Category>();
            foreach (FloorType type in listFloorType)
            {
                // Categories are deduplicated with IsEqual, since many types share one category.
                bool isExisted = floorCategory.Exists(p => p.IsEqual(type.Category));
                if (!isExisted)
                {
                    floorCategory.Add(type.Category);
                }
            }

            // Ordinal name order gives a stable, culture-independent order for display lists.
            floorCategory.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.Ordinal));

            return floorCategory;
        }

        /// <summary>
        /// 返回模型中指定厚度的楼板类型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dThick">厚度mm</param>
        /// <returns></returns>
        public static FloorType GetFloorType(this Document doc, double dThick)
        {
            // The name is the prefix, the thickness and " mm", e.g. 120 gives "混凝土板 120 mm"; the
            // number is formatted by the current culture, so fractional values may show a comma
            // separator.
            string strSymbolName = "混凝土板 " + dThick + " mm";
            return doc.GetFloorType(strSymbolName, dThick);
        }

        /// <summary>
        /// 返回模型中指定厚度的楼板类型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="strSymbolName">符号名字</param>
        /// <param name="dThick">厚度mm</param>
        /// <returns></returns>
        public static FloorType GetFloorType(this Document doc, string strSymbolName, double dThick)
        {
            FloorType basicType = doc.GetBasicFloorType();
            // Without a non-foundation single-layer type there is nothing to duplicate, so null is
            // returned.
            if (basicType == null) return null;

            return doc.GetFloorType(basicType, strSymbolName, dThick);
        }

        public static FloorType GetFloorType(this Document doc, FloorType basicType,
            string strSymbolName, List<CompoundStructureLayer> listLayer)
        {
            FloorType floorType = null;

            // An existing type with this exact name is returned as it is, without checking its
            // layers against listLayer.
            floorType = doc.FindFloorType(strSymbolName);
            if (floorType == null)
            {
                CompoundStructure strutOld;
                // The new type is created by duplicating basicType under the requested name before
                // its structure is replaced.
                floorType = basicType.DuplicateT(strSymbolName);
                try
                {
                    strutOld = floorType.GetCompoundStructure();
                    if (strutOld != null)
                    {
                        strutOld.SetLayers(listLayer);
                        // All layers except the last become exterior shell layers; with 3 layers
                        // in listLayer, 2 are marked exterior.
                        strutOld.SetNumberOfShellLayers(ShellLayerType.Exterior, strutOld.LayerCount - 1);
                        floorType.SetCompoundStructure(strutOld);
                    }
                }
                catch
                {
                    // Any failure while rebuilding the structure deletes the half-made duplicate,
                    // so no mis-built type is left under the requested name.
                    doc.Delete(floorType.Id);
                    floorType = null;
                }
            }

            return floorType;
        }

        /// <summary>
        /// 返回模型中指定厚度的楼板类型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="basicType"></param>
        /// <param name="strSymbolName">符号名字</param>
        /// <param name="dThick">厚度mm</param>
        /// <returns></returns>
        public static FloorType GetFloorType(this Document doc, FloorType basicType, 
            string strSymbolName, double dThick)
        {
            FloorType floorType = null;

            // Reuse by name means a second call with the same name but another thickness returns
            // the first type unchanged.
            floorType = doc.FindFloorType(strSymbolName);
            if (floorType == null)
            {
                CompoundStructure strutOld;
                floorType = basicType.DuplicateT(strSymbolName);
                try
                {
                    strutOld = floorType.GetCompoundStructure();
                    if (strutOld != null)
                    {
                        for (int mm = 0; mm < strutOld.LayerCount; mm++)
                        {
                            // Every layer gets the full converted thickness; a one-layer basic
                            // type ends up exactly dThick thick, while a 2-layer one would total 2
                            // × dThick.
                            strutOld.SetLayerWidth(mm, dThick.ConvertToAPI());
                        }
                        floorType.SetCompoundStructure(strutOld);
                    }
                }
                catch
                {
                    doc.Delete(floorType.Id);
                    floorType = null;
                }
            }

            return floorType;
        }

        /// <summary>
        /// 寻找指定名称的楼板类型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static FloorType FindFloorType(this Document doc, string strTypeName)
        {
            FloorType findType = null;
            FloorTypeSet allType = doc.GetFloorTypeSet();
            foreach (FloorType type in allType)
            {
                // The name match is exact and case-sensitive, and the first match in set order
                // wins.
                if (type.Name == strTypeName)
                {
                    findType = type;
                    break;
                }
            }

            return findType;
        }

        /// <summary>
        /// 查找模型中指定轮廓和满足条件的楼板
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="array">需要判断的楼板轮廓</param>
        /// <param name="predicate">附加的判断属性(类型、楼层、尺寸等信息)</param>
        /// <returns></returns>
        public static ElementId ExistsFloorByLocation(this Document doc, CurveArray array, Predicate<Element> predicate)
        {
            List<Floor> ids = doc.FilterElements<Floor>(null);
            if (ids != null && ids.Count > 0)
            {
                CurveArray arrayRound;
                foreach (Floor floor in ids)
                {
                    arrayRound = floor.GetSlabProfile();
                    if (arrayRound != null)
                    {
                        // The profile is raised by the floor's height-above-level parameter before
                        // comparing, so array must carry that same Z.
                        arrayRound = arrayRound.AddZ(floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM));
                        if (arrayRound.IsEqual(array))
                        {
                            // A null predicate accepts any floor whose profile matches; otherwise
                            // the first matching floor that also passes the predicate is returned.
                            if (predicate == null || predicate(floor))
                            {
                                return floor.Id;
                            }
                        }
                    }
                }
            }

            // Null, not ElementId.InvalidElementId, signals that no floor matched.
            return null;
        }

        /// <summary>
        /// 返回文档中的类型集合
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static FloorTypeSet GetFloorTypeSet(this Document doc)
        {
            FloorTypeSet types = null;

            types = new FloorTypeSet();
            // Every FloorType element is gathered, foundation slabs included; the other type
            // queries filter this set further.
            List<FloorType> listTypes = doc.FilterElements<FloorType>(null);
            foreach (FloorType type in listTypes)
            {
                types.Insert(type);
            }

            return types;
        }

        /// <summary>
        /// 返回文档中的类型集合
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FloorType> GetFloorTypes(this Document doc)
        {
            List<FloorType> listTypes = new List<FloorType>();
            FloorTypeSet types = doc.GetFloorTypeSet();
            foreach (FloorType type in types)
            {
                // Same result as GetFloorType(doc, false), returned as a List.
                if (!type.IsFoundationSlab)
                {
                    listTypes.Add(type);
                }
            }

            return listTypes;
        }

        /// <summary>
        /// 返回文档中的基本楼板类型
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static FloorType GetBasicFloorType(this Document doc)
        {
            FloorTypeSet types = doc.GetFloorTypeSet();
            foreach (FloorType type in types)
            {
                // The first non-foundation type whose compound structure has one layer is the
                // template for the thickness-named types above.
                if (!type.IsFoundationSlab && type.GetCompoundStructure().LayerCount == 1)
                {
                    return type;
                }
            }

            return null;
        }

        #endregion

        #region Floor

        /// <summary>
        /// 判断楼板是否为结构楼板(非为建筑楼板)
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        public static bool IsStruct(this Floor floor)
        {
            int isStruc = floor.GetParameterInteger(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL);
            // The flag is stored as an integer; only the value 1 counts as structural.
            return (1 == isStruc);
        }

        public static void SetStruct(this Floor floor)
        {
            // Making a floor structural sets both the structural flag and the structural usage
            // parameter to 1.
            floor.SetParameter(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL, 1);
            floor.SetParameter(BuiltInParameter.STRUCTURAL_USAGE_PARAM, 1);
        }

        public static void SetNonStruct(this Floor floor)
        {
            // Only the structural flag is cleared; the structural usage parameter is left
            // unchanged.
            floor.SetParameter(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL, 0);
        }

        /// <summary>
        /// 返回楼板构件的底边转角线集合
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        public static List<Curve> GetBoundarys(this Floor floor)
        {
            List<Curve> lines = new List<Curve>();
            SlabShapeEditor editor = floor.SlabShapeEditor;
            // Enabling shape editing changes the floor, and the regenerate makes its creases
            // available before they are read.
            editor.Enable();
            floor.Document.Regenerate();

            foreach (SlabShapeCrease shape in editor.SlabShapeCreases)
            {
                // Each crease curve is cloned so the returned list holds copies of the editor's
                // curves.
                lines.Add(shape.Curve.Clone());
            }
            return lines;
        }

        /// <summary>
        /// 返回指定方向的Reference
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="curves"></param>
        /// <param name="faceNormal"></param>
        public static ReferenceArray GetEdgeReferenceArray(this Floor floor, CurveArray curves, XYZ faceNormal)
        {
            ReferenceArray ra = new ReferenceArray();
            PlanarFace face = null;
            // Only the first planar face whose normal matches faceNormal is used; if none matches,
            // the result stays empty.
            foreach (Face f in floor.GetFaces())
            {
                PlanarFace pf = f as PlanarFace;
                if (null != pf
                    && pf.Normal.IsAlmostEqualTo(faceNormal))
                {
                    face = pf;
                    break;
                }
            }

            if (null != face)
            {
                foreach (EdgeArray edgeLoop in face.EdgeLoops)
                {
                    foreach (Edge edge in edgeLoop)
                    {
                        Curve curve = edge.AsCurve();
                        foreach (Curve c in curves)
                        {
                            // Edges are matched by midpoint with Z set to 0, so a face edge
                            // matches a curve at another height with the same plan position; the
                            // break adds each edge at most once.
                            if (curve.MiddlePoint().NewZ(0).IsAlmostEqualTo(c.MiddlePoint().NewZ(0)))
                            {
                                ra.Append(edge.Reference);
                                break;
                            }
                        }
                    }
                }
            }
            return ra;
        }

        /// <summary>
        /// 楼板偏移
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        public static double LevelOffset(this Floor floor)
        {
            // The value is in internal units, the same one ExistsFloorByLocation adds to the
            // profile Z.
            return floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
        }

        /// <summary>
        /// 楼板偏移
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="dValue"></param>
        public static void LevelOffset(this Floor floor, double dValue)
        {
            floor.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, dValue);
        }

        /// <summary>
        /// 判断楼板是否可以合并
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="listFloor"></param>
        /// <returns></returns>
        public static bool CanCombine(this Floor floor, List<Floor> listFloor)
        {
            // A null or empty list means there is nothing to conflict with, so the floor can
            // combine.
            if (listFloor == null || listFloor.Count == 0)
            {
                return true;
            }

            foreach (Floor floor1 in listFloor)
            {
                // One compatible floor in the list is enough for true.
                if (floor1.CanCombine(floor))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Two floors can combine only when type, level and height offset are all equal; the checks
        /// stop at the first difference.
        /// </summary>
        public static bool CanCombine(this Floor floor1, Floor floor2)
        {
            if (!floor1.FloorType.IsEqual(floor2.FloorType))
            {
                return false;
            }
            // The level is read through VersionAdapter.GetLevel and compared with IsEqual.
            if (!VersionAdapter.GetLevel(floor1).IsEqual(VersionAdapter.GetLevel(floor2)))
            {
                return false;
            }
            if (!floor1.LevelOffset().IsEqual(floor2.LevelOffset()))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
