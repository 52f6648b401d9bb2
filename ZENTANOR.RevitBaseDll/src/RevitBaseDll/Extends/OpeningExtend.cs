/*
 * Extension methods for Revit openings. They find Opening elements or wall-opening family
 * instances and filter them to those hosted on an element. They also group an opening's boundary
 * curves into loops, compute its 3D bounding box, and read or write its levels, offsets and height
 * through built-in parameters. Several methods resolve elements through
 * ExternalDataWrapper.Current.Doc instead of the opening's own document, so that current document
 * must hold the element. The element-only overloads scan the whole document on every call, then
 * filter by Host with IsEqual.
 */
using System.Collections.Generic;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 开洞处理封装类
    /// </summary>
    public static class OpeningExtend
    {
        #region 开洞信息提取

        /// <summary>
        /// 获取所有开洞对象
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Opening> GetOpening(this Document doc)
        {
          return  doc.FilterElements<Opening>(null);
        }

        /// <summary>
        /// 获取某个对象上开的所有洞
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Opening> GetElementOpening(this Element elem, List<Element> listElement)
        {
            // Unlike GetOpening, an Opening with no host is kept too, so the result holds openings
            // on elem plus every host-less opening in listElement; non-Opening items are ignored.
            List<Opening> list = new List<Opening>();
            foreach (Element item in listElement)
            {
                if (item is Opening)
                {
                    Opening opening = (item as Opening);
                    if (opening.Host != null)
                    {
                        if (opening.Host.IsEqual( elem))
                        {
                            list.Add(opening);
                        }
                    }
                    else
                    {
                        list.Add(opening);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取某个对象上开的所有洞
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Opening> GetOpening(this Element elem)
        {
            // Queries every Opening in the current document on each call; passing a prebuilt list
            // to the overload below avoids repeating this for many elements.
            List<Opening> listOpening = ExternalDataWrapper.Current.Doc.GetOpening();
            return elem.GetOpening(listOpening);
        }
        public static List<Opening> GetOpening(this Element elem, List<Opening> listOpening)
        {
            List<Opening> list = new List<Opening>();
            foreach (Opening  item in listOpening)
            {
                // Host-less openings are skipped here, unlike in GetElementOpening.
                if (item.Host != null)
                {
                    if (item.Host.IsEqual(elem))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取某个对象上开的所有洞
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetFamilyInstanceOpening(this Element elem)
        {
            // Wall openings here are family instances selected by their beam data, not Opening
            // elements.
            List<FamilyInstance> listOpening = ExternalDataWrapper.Current.Doc.GetWallOpening();
            return elem.GetOpening(listOpening);
        }
        public static List<FamilyInstance> GetOpening(this Element elem, List<FamilyInstance> listOpening)
        {
            List<FamilyInstance> list = new List<FamilyInstance>();
            foreach (var item in listOpening)
            {
                if (item.Host != null)
                {
                    if (item.Host.IsEqual(elem))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取项目中所有墙洞开口
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetWallOpening(this Document doc)
        {
            List<FamilyInstance> listElem = doc.FilterElements<FamilyInstance>(null);
            // Keeps only instances whose beam data reads WallOpening, calling GetBeamXData once
            // per family instance in the document.
            listElem.RemoveAll(p => ZentanorBeam.GetBeamXData(p) != BeamTypeEnum.WallOpening);
            return listElem;
        }

        #endregion

        /// <summary>
        /// 计算开洞三维包围盒
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ BoundingBox3D(this Opening instance)
        {
            Document doc = instance.Document;
            // Uses the active view when it is 3D; otherwise it takes the view from doc.Get3DView,
            // measures in it and then hides that view's work plane.
            View3D v3d = doc.ActiveView as View3D;
            BoundingBoxXYZ box = null;
            if (v3d == null)
            {
                v3d = doc.Get3DView();
                box = instance.get_BoundingBox(v3d);
                v3d.HideActiveWorkPlane();
            }
            else
            {
                box = instance.get_BoundingBox(v3d);
            }
            return box;
        }

        /// <summary>
        /// 获取开口边界线
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static List<CurveArray> GetOpeningBorder(this Opening open)
        {
            // The result holds one CurveArray per circle and one per connected group of bound
            // curves.
            List<CurveArray> listCurveArray = new List<CurveArray>();
            CurveArray border = open.BoundaryCurves;
            List<Curve> listCurve = new List<Curve>();
            foreach (Curve item in border)
            {
                // An unbound curve is handled as a circle: it is split by CircleToArcs and stored
                // as its own loop, never joined to other curves.
                if (!item.IsBound)
                {
                    Arc arc = item.GetArc();
                    CurveArray tempArray = arc.CircleToArcs().ToCurveArray();
                    listCurveArray.Add(tempArray);
                    continue;
                    //circle
                }
                else
                {
                    listCurve.Add(item);
                }
            }
            if (listCurve.Count > 0)
            {
                List<Curve> listTemp = new List<Curve>();
                // Grouping is greedy and scans forward once. For example, with curves A, B, C
                // where C links to A and B links only to C, B is tested before C joins, so A and C
                // form one group and B starts its own.
                for (int i = 0; i < listCurve.Count; i++)
                {
                    List<Curve> listChild = new List<Curve>();
                    Curve current = listCurve[i];
                    // ExsitsInlist skips curves already placed in an earlier group, so no curve
                    // seeds a group or joins one twice.
                    bool isFind = current.ExsitsInlist(listTemp);
                    if (!isFind)
                    {
                        listChild.Add(current);
                        for (int k = i + 1; k < listCurve.Count; k++)
                        {
                            Curve next = listCurve[k];
                            isFind = next.ExsitsInlist(listTemp);
                            if (!isFind)
                            {
                                isFind = next.IsLinked(listChild);
                                if (isFind)
                                {
                                    listChild.Add(next);
                                }
                            }
                        }
                        listTemp.AddRange(listChild);
                        listCurveArray.Add(listChild.ToCurveArray());
                    }

                }
            }
            return listCurveArray;
        }

        /// <summary>
        /// 获取开口基面
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static Level GetBaseLevel(this Opening open)
        {
            Level baseLevel = null;
            // An invalid ID, or one resolving to a non-Level element, gives null.
            ElementId elemID = open.GetParameterElementId(BuiltInParameter.WALL_BASE_CONSTRAINT);
            if (elemID != ElementId.InvalidElementId)
            {
                baseLevel = ExternalDataWrapper.Current.Doc.GetElement(elemID) as Level;
            }
            return baseLevel;
        }

        /// <summary>
        /// 设置开口基面
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static void SetBaseLevel(this Opening open, Level level)
        {
            // A null level is ignored and the parameter is left unchanged.
            if (level != null)
            {
                open.SetBaseLevel(level.Id);
            }
        }
        public static void SetBaseLevel(this Opening open, ElementId levelId)
        {
            open.SetParameter(BuiltInParameter.WALL_BASE_CONSTRAINT, levelId);
        }

        /// <summary>
        /// 获取开口顶面
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static Level GetTopLevel(this Opening open)
        {
            Level baseLevel = null;
            // The top level is read from WALL_HEIGHT_TYPE, the built-in parameter Revit uses for a
            // top constraint.
            ElementId elemID = open.GetParameterElementId(BuiltInParameter.WALL_HEIGHT_TYPE);
            if (elemID != ElementId.InvalidElementId)
            {
                baseLevel = ExternalDataWrapper.Current.Doc.GetElement(elemID) as Level;
            }
            return baseLevel;
        }

        /// <summary>
        /// 设置开口顶面
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static void SetTopLevel(this Opening open, Level level)
        {
            if (level != null)
            {
                open.SetTopLevel(level.Id);
            }
        }
        public static void SetTopLevel(this Opening open, ElementId levelId)
        {
            open.SetParameter(BuiltInParameter.WALL_HEIGHT_TYPE, levelId);
        } 

        /// <summary>
        /// 获取开口起点偏移
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static double GetBaseOffset(this Opening open)
        {
            return open.GetParameterDouble( BuiltInParameter.WALL_BASE_OFFSET);
        }

        /// <summary>
        /// 设置开口起点偏移
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static void SetBaseOffset(this Opening open, double dVlaue)
        {
            // Writes the given double through SetParameter with no unit conversion or range check
            // in this method.
            open.SetParameter( BuiltInParameter.WALL_BASE_OFFSET, dVlaue);
        }

        /// <summary>
        /// 获取开口终点偏移
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static double GetTopOffset(this Opening open)
        {
            return open.GetParameterDouble(BuiltInParameter.WALL_TOP_OFFSET);
       }

        /// <summary>
        /// 设置开口终点偏移
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static void SetTopOffset(this Opening open, double dVlaue)
        {
            // Same direct write as SetBaseOffset, but to WALL_TOP_OFFSET.
            open.SetParameter(BuiltInParameter.WALL_TOP_OFFSET, dVlaue);
        }

        /// <summary>
        /// 获取开口高度
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static double GetHeight(this Opening open)
        {
            return open.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM);
        }

        /// <summary>
        /// 设置开口高度
        /// </summary>
        /// <param name="open"></param>
        /// <returns></returns>
        public static void SetHeight(this Opening open, double dVlaue)
        {
            // Writes WALL_USER_HEIGHT_PARAM directly; the level and offset parameters above are
            // not touched.
            open.SetParameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM, dVlaue);
        }
    }
}
