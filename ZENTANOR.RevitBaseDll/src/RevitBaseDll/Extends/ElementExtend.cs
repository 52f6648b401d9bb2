/*
 * Extension methods on Revit elements, categories and element ids compare identities and read
 * types, families, geometry, location curves and slab outlines. They also copy, move or delete an
 * element together with the openings and family instances attached to it. The geometry helpers
 * build on each other: GetSolids feeds GetSolid, GetFaces, GetEdges and GetPlanarFace, which in
 * turn feed the slab-profile and grid-overlap checks. Several methods read the document, UI
 * application or application creation object from ExternalDataWrapper.Current rather than from the
 * element, so that shared context has to be populated before they run. Methods that call
 * Document.Delete, ElementTransformUtils or the creation API change the model, and Revit allows
 * that only inside an open transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 元素的拓展类
    /// </summary>
    public static class ElementExtend
    {
        #region IsEqual 判断两元素是否相等

        /// <summary>
        /// 判断两元素是否相等
        /// </summary>
        /// <param name="elem1"></param>
        /// <param name="elem2"></param>
        /// <returns></returns>
        public static bool IsEqual(this Element elem1, Element elem2)
        {
            // Equality is by element id only, so two Element objects fetched separately for the
            // same model element compare equal; both arguments are dereferenced, so neither may be
            // null.
            return elem1.Id.IsEqual(elem2.Id);
        }

        /// <summary>
        /// 判断元素的Id和指定Id是否相等
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="intId"></param>
        /// <returns></returns>
        public static bool IsEqual(this Element elem, int intId)
        {
            // Compares the raw integer id, e.g. an element whose id is 12345 matches intId 12345
            // and nothing else.
            return elem.Id.IntegerValue == intId;
        }

        /// <summary>
        /// 判断两类别是否相等
        /// </summary>
        /// <param name="cat1"></param>
        /// <param name="cat2"></param>
        /// <returns></returns>
        public static bool IsEqual(this Category cat1, Category cat2)
        {
            // Categories are compared by id through the ElementId overload below, not by name, so
            // two categories with the same name but different ids are unequal.
            return cat1.Id.IsEqual(cat2.Id);
        }

        /// <summary>
        /// 判断类别的Id和BuiltInCategory是否相等
        /// </summary>
        /// <param name="cat"></param>
        /// <param name="bic"></param>
        /// <returns></returns>
        public static bool IsEqual(this Category cat, BuiltInCategory bic)
        {
            // A built-in category's id integer equals the enum's integer value, so casting the
            // enum yields the number to compare against.
            return cat.Id.IntegerValue == (int)bic;
        }

        /// <summary>
        /// 判断ElementId是否相等
        /// </summary>
        /// <param name="elemId1"></param>
        /// <param name="elemId2"></param>
        /// <returns></returns>
        public static bool IsEqual(this ElementId elemId1, ElementId elemId2)
        {
            // Compares integer values rather than object references, so two distinct ElementId
            // instances that point at the same element are equal.
            return elemId1.IntegerValue == elemId2.IntegerValue;
        }
        #endregion

        #region GetCategory 获取元素的类别。
        /// <summary>
        /// 获取元素的类别
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static BuiltInCategory GetCategory(this Element elem)
        {
            // Callers get (BuiltInCategory)(-1) when the element has no category, so they should
            // test for that value rather than expect an exception or null.
            BuiltInCategory result = (BuiltInCategory)(-1);

            if (null != elem.Category)
            {
                // A category whose id is not a built-in value still casts without error, giving an
                // enum value with no named member.
                result = (BuiltInCategory)elem.Category.Id.IntegerValue;
            }

            return result;
        }
        #endregion

        #region GetFamilySymbol get a family symbol the given element is an instance of.
        /// <summary>
        /// get a family symbol the given element is an instance of.
        /// 如果为FamilySymbol本身，则返回自身
        /// 获取元素所属的族层类
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static FamilySymbol GetFamilySymbol(this Element elem)
        {
            FamilySymbol result = null;

            // A type passed in is returned unchanged, so the method accepts both family types and
            // family instances.
            if (elem is FamilySymbol)
            {
                return elem as FamilySymbol;
            }

            // Only FamilyInstance elements yield a symbol; walls, floors and other elements that
            // are not family instances fall through to null.
            FamilyInstance fi = elem.GetFamilyInstance();
            if (null != fi)
            {
                result = fi.Symbol;
            }

            return result;
        }
        #endregion

        #region GetFamily 获取族
        /// <summary>
        /// 得到类型所属的族
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Family GetFamily(this Element elem)
        {
            Family result = null;

            // Going through GetFamilySymbol means the method accepts a family type or a family
            // instance, and returns null for anything else.
            FamilySymbol fs = elem.GetFamilySymbol();
            if (null != fs)
            {
                result = fs.Family;
            }

            return result;
        }
        #endregion

        #region GetFamilyInstance 是FamilyInstance，则转换为FamilyInstance
        /// <summary>
        /// 是FamilyInstance，则转换为FamilyInstance
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static FamilyInstance GetFamilyInstance(this Element elem)
        {
            // A plain cast with as, so elements of any other class give null instead of an
            // exception.
            return elem as FamilyInstance;
        }

        /// <summary>
        /// 是否为族实例
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static bool IsFamilyInstance(this Element elem)
        {
            return elem.GetFamilyInstance() != null;
        }
        #endregion

        #region GetElementInfo 获取类别及类型名称
        /// <summary>
        /// 获取类别及类型名称
        /// </summary>
        /// <param name="elem"></param>
        public static void GetElementInfo(this Element elem, out string strCatName, out string strTypeName)
        {
            //进行初始化
            strCatName = "";
            // Both outputs start empty, so a type that is not matched below leaves the caller with
            // two empty strings rather than null.
            strTypeName = "";

            // The switch compares the exact runtime type name, so subclasses not listed (the roof
            // ones are) and any other types fall to default and leave both outputs empty. For family instances, the family name
            // is returned in the category slot, and for walls the wall kind is returned there.
            switch (elem.GetType().Name)
            {
                case "ContFooting":
                    ContFooting contFooting = elem as ContFooting;
                    // ContFooting has no direct type property here, so its type is read through
                    // GetElementType, which looks the type id up in the element's document.
                    ElementType etContFooting = contFooting.GetElementType();
                    strCatName = etContFooting.Category.Name;
                    strTypeName = etContFooting.Name;
                    break;

                case "FamilyInstance":
                    FamilyInstance fi = elem as FamilyInstance;
                    FamilySymbol fsFI = fi.GetFamilySymbol();
                    strCatName = fsFI.Family.Name;
                    strTypeName = fsFI.Name;
                    break;

                case "Floor":
                    Floor f = elem as Floor;
                    FloorType fTy = f.FloorType;
                    strCatName = fTy.Category.Name;
                    strTypeName = fTy.Name;
                    break;

                case "Wall":
                    Wall w = elem as Wall;
                    WallType wTy = w.WallType;
                    // Kind is the wall type's WallKind enum, so the category slot gets enum text
                    // such as Basic, Curtain or Stacked rather than a category name.
                    strCatName = wTy.Kind.ToString();
                    strTypeName = wTy.Name;
                    break;

                // The three labels share one branch because each class derives from RoofBase and
                // exposes RoofType through it.
                case "RoofBase":
                case "FootPrintRoof":
                case "ExtrusionRoof":
                    RoofBase rBase = elem as RoofBase;
                    RoofType rTy = rBase.RoofType;
                    strCatName = rTy.Category.Name;
                    strTypeName = rTy.Name;
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region GetSolid 获取实体的第一个Solid
        /// <summary>
        /// 获取元素的实体
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Solid GetSolid(this Element elem)
        {
            Solid solid = null;

            // Takes the first solid in the order GetSolids returns them; when the element has
            // several solids the others are ignored, and with none the result is null.
            List<Solid> listSolid = elem.GetSolids();

            if (listSolid != null && listSolid.Count > 0)
            {
                solid = listSolid[0];
            }

            return solid;
        }
        #endregion

        #region GetSolids 获取元素的所有3d实体，是FamilyInstanceExtend.GetSolids的重载
        /// <summary>
        /// 获取元素的所有3d实体
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Solid> GetSolids(this Element elem)
        {
            Options optionsSolid = new Options();
            // ComputeReferences asks Revit to attach geometry references, which later dimensioning
            // or face hosting can use.
            optionsSolid.ComputeReferences = true;

            // A null element yields an empty list rather than an exception; GetSolid, GetFaces and
            // GetEdges rely on this to return null or empty results.
            if (elem == null)
            {
                return new List<Solid>();
            }

            // An element that has no geometry for these options returns null here, which is turned
            // into an empty list below.
            GeometryElement ge = elem.get_Geometry(optionsSolid);

            if (ge == null)
            {
                return new List<Solid>();
            }

            // Flattening the geometry tree into a list of solids is delegated to the
            // GeometryElement overload.
            return ge.GetSolids();
        }

        /// <summary>
        /// 获取元素的所有曲线
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Line> GetLines(this Element elem)
        {
            // Unlike GetSolids, the options come from the application creation object in
            // ExternalDataWrapper.Current, so this overload depends on that context being set.
            Options options = ExternalDataWrapper.Current.AppCreater.NewGeometryOptions();
            options.ComputeReferences = true;
            GeometryElement ge1 = elem.get_Geometry(options);
            if (ge1 == null)
            {
                return new List<Line>();
            }
            // Returns an empty list when the element has no geometry; otherwise line extraction is
            // delegated to the GeometryElement overload.
            return ge1.GetLines();
        }
        #endregion

        #region 获取元素的所有的Face
        /// <summary>
        /// 获取元素的所有的Face
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Face> GetFaces(this Element elem)
        {
            List<Face> listFace = new List<Face>();

            // Faces of every solid are appended in solid order; an element with no solids or no
            // geometry gives an empty list, never null.
            List<Solid> listSolid = elem.GetSolids();

            if (listSolid == null || listSolid.Count == 0)
            {
                return listFace;
            }

            foreach (Solid solid1 in listSolid)
            {
                listFace.AddRange(solid1.Faces.ToList<Face>());
            }

            return listFace;
        }

        /// <summary>
        /// 获取对象表面某方向的平面Face，平面的法向量与参数顶平行
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="normal"></param>
        /// <returns></returns>
        public static PlanarFace GetPlanarFace(this Element elem, XYZ normal)
        {
            PlanarFace pfResult = null;

            List<Face> listFace = elem.GetFaces();

            PlanarFace pfFace = null;
            // Returns the first planar face, in GetFaces order, whose normal almost equals the
            // given vector. Direction matters: with normal (0,0,1) a top face matches but a bottom
            // face with normal (0,0,-1) does not. Null is returned when no face matches.
            foreach (Face solidFace in listFace)
            {
                //如果是planarface，且面的法向量与给定方向向量相同
                pfFace = solidFace as PlanarFace;
                // IsAlmostEqualTo compares within Revit's tolerance, so a normal of
                // (0,0,0.9999999) still matches (0,0,1).
                if (null != pfFace && pfFace.Normal.IsAlmostEqualTo(normal))
                {
                    pfResult = pfFace;
                    break;
                }
            }

            return pfResult;
        }
        #endregion

        #region 获取元素的Edge数组，主要用于获取3D模型的草图曲线
        /// <summary>
        /// 获取元素的Edge数组，主要用于获取3D模型的草图曲线
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Edge> GetEdges(this Element elem)
        {
            List<Edge> listEdge = new List<Edge>();

            //得到图元的实体
            List<Solid> listSolid = elem.GetSolids();

            if (listSolid == null || listSolid.Count == 0)
            {
                return listEdge;
            }

            foreach (Solid solid1 in listSolid)
            {
                //得到实体的边
                listEdge.AddRange(solid1.Edges.ToList<Edge>());
            }

            return listEdge;
        }
        #endregion

        #region GetAnalyticalCurve 如果结构对象的分析模型为单曲线，则返回一条曲线
        /// <summary>
        /// 如果结构对象的分析模型为单曲线，则返回一条曲线
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Curve GetAnalyticalCurve(this Element elem)
        {
            Curve curve = null;

            Autodesk.Revit.DB.Structure.AnalyticalModel aModel = elem.GetAnalyticalModel();

            // Elements without an analytical model, and models made of several curves, both give
            // null; only a single-curve model returns its curve.
            if (aModel != null && aModel.IsSingleCurve())
            {
                curve = aModel.GetCurve();
            }

            return curve;
        }
        #endregion

        #region 获取表面某方向平面的图元动曲线数组，优先获得族信息，如果没有，则获得表面平面
        /// <summary>
        /// 获取表面某方向平面的图元动曲线数组，优先获得族信息，如果没有，则获得表面平面
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="normal">表面方向</param>
        /// <returns></returns>
        public static List<Curve> GetPlanarFaceCurve(this Element elem, XYZ normal)
        {
            List<Curve> listCurve = new List<Curve>();

            // Family instances delegate to GetOriginalPlanarCurve with the requested normal. Other
            // elements use their first face whose normal is +Z, whatever normal was passed, and
            // collect that face's curves through GetCurves(null).
            if (elem.IsFamilyInstance())
            {
                listCurve = elem.GetFamilyInstance().GetOriginalPlanarCurve(normal);
            }
            else
            {
                Face face = elem.GetPlanarFace(XYZ.BasisZ);
                if (face != null)
                {
                    listCurve = face.GetCurves(null);
                }
            }

            // The result is empty, not null, when the element is not a family instance and has no
            // upward planar face.
            return listCurve;
        }
        #endregion

        #region GetCurve 获取Curve
        /// <summary>
        /// 获取元素的Location属性代表的Curve
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Curve GetCurve(this Element elem)
        {
            Curve curve = null;

            // Grids hold their curve on the Grid itself rather than in Location, which is why they
            // are handled separately.
            if (elem is Grid)
            {
                curve = (elem as Grid).Curve;
            }
            else//elem是梁或墙或柱
            {
                // Location is read without a null check, so this branch expects the element to
                // have a Location.
                curve = elem.Location.GetCurve();
            }

            return curve;
        }
        #endregion

        #region GetCurves 获取元素的分析模型的曲线
        /// <summary>
        /// 获取元素的分析模型的曲线
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static CurveArray GetCurves(this Element elem)
        {
            CurveArray caResult = new CurveArray();

            //获取分析模型
            Autodesk.Revit.DB.Structure.AnalyticalModel analytical = elem.GetAnalyticalModel();

            // Returns null rather than an empty array when there is no analytical model;
            // GetSlabProfile uses that null to switch to its geometry-based fallback.
            if (analytical == null)
            {
                return null;
            }

            // Only the active analytical curves are taken, and they are copied into a new
            // CurveArray in the order the model returns them.
            IList<Curve> listCurve = analytical.GetCurves(Autodesk.Revit.DB.Structure.AnalyticalCurveType.ActiveCurves);

            foreach (Curve curve in listCurve)
            {
                caResult.Append(curve);
            }

            return caResult;
        }
        #endregion

        #region 得到楼板的轮廓
        /// <summary>
        /// 得到楼板的轮廓
        /// </summary>
        /// <param name="slab"></param>
        /// <returns></returns>
        public static CurveArray GetCurves(this Element slab, List<Opening> listOpen)
        {
            // This overload builds a slab outline and removes the outline curves that belong to
            // openings, so the result traces only the slab's own edges.
            CurveArray caResult = new CurveArray();

            //处理结构墙洞口
            List<Curve> listOpenCurve = new List<Curve>();

            foreach (Opening open in listOpen)
            {
                // Boundary curves of every opening are pooled into one list; openings whose
                // BoundaryCurves is null add nothing.
                if (open.BoundaryCurves != null)
                {
                    listOpenCurve.AddRange(open.BoundaryCurves.ToList());
                }
            }

            //得到楼板的轮廓，将z值调高

            CurveArray floorbarScketch = slab.GetSlabProfile();

            // The outline is passed through tiltedFloor, which raises outline endpoints to the
            // slab's edge heights when the largest face is not level.
            floorbarScketch = tiltedFloor(slab, floorbarScketch);

            // With no opening curves the adjusted outline is returned as it is. Otherwise each
            // outline curve for which ExsitsInlist2 returns true against the opening curves is
            // skipped. For example, a four-edge outline that shares one edge with an opening keeps
            // three curves.
            if (listOpenCurve.Count == 0)
            {
                caResult = floorbarScketch;
            }
            else
            {
                foreach (Curve curve in floorbarScketch)
                {
                    if (curve.ExsitsInlist2(listOpenCurve))
                    {
                        continue;
                    }

                    caResult.Append(curve);
                }
            }

            return caResult;
        }
        #endregion

        #region 楼板倾斜问题的处理
        /// <summary>
        /// 楼板倾斜问题的处理
        /// </summary>
        /// <param name="slab"></param>
        /// <returns></returns>
        private static CurveArray tiltedFloor(Element slab, CurveArray caElement)
        {
            // judge turns true as soon as one edge of the largest face has first and second
            // tessellation points at different heights, which marks the slab as not level.
            bool judge = false;

            List<Face> listFace = slab.GetFaces();

            // The face with the largest area is taken as the slab's main face; Find returns the
            // first face whose area IsEqual to that maximum under the library's tolerance.
            double maxArea = listFace.Max(p => p.Area);

            Face faceOutBack = listFace.Find(p => p.Area.IsEqual(maxArea));

            EdgeArrayArray edgeArrays = faceOutBack.EdgeLoops;

            foreach (EdgeArray edgeArray in edgeArrays)
            {
                foreach (Edge edge in edgeArray)
                {
                    IList<XYZ> listXYZPoints = edge.Tessellate();

                    // Only the first two tessellation points of each edge are compared, so a level
                    // edge has equal Z at both and does not set judge.
                    if (!listXYZPoints[0].Z.IsEqual(listXYZPoints[1].Z))
                    {
                        judge = true;

                        break;
                    }
                }

                if (judge)
                {
                    break;
                }
            }

            // When every checked edge is level, the outline is returned untouched.
            if (!judge)
            {
                return caElement;
            }

            // For a tilted slab, every edge of every solid is tested against every outline curve,
            // so the work grows with edges times curves.
            List<Edge> listEdge = slab.GetEdges();

            foreach (Edge edge in listEdge)
            {
                IList<XYZ> listPoint = edge.Tessellate();

                // Edges that tessellate to fewer than two points are skipped because the checks
                // below read indices 0 and 1.
                if (listPoint == null || listPoint.Count < 2)
                {
                    continue;
                }

                for (int i = 0; i < caElement.Size; i++)
                {
                    Curve curve = caElement[i];

                    XYZ start = curve.StartPoint();
                    XYZ end = curve.EndPoint();

                    // The four checks run one after another on the updated curve, but each
                    // compares the start and end captured before any change. A point matched by
                    // IsEqual2 is only ever raised: a start at Z 0 matched to an edge point at Z
                    // 0.5 moves to Z 0.5, while a start at Z 0.8 stays where it is.
                    if (start.IsEqual2(listPoint[0]) && start.Z < listPoint[0].Z)
                    {
                        curve = curve.NewStartPoint(start.NewZ(listPoint[0].Z));
                    }

                    if (start.IsEqual2(listPoint[1]) && start.Z < listPoint[1].Z)
                    {
                        curve = curve.NewStartPoint(start.NewZ(listPoint[1].Z));
                    }

                    if (end.IsEqual2(listPoint[0]) && end.Z < listPoint[0].Z)
                    {
                        curve = curve.NewEndPoint(end.NewZ(listPoint[0].Z));
                    }

                    if (end.IsEqual2(listPoint[1]) && end.Z < listPoint[1].Z)
                    {
                        curve = curve.NewEndPoint(end.NewZ(listPoint[1].Z));
                    }

                    // caElement is modified in place and returned, so the array the caller passed
                    // in is the same object that comes back.
                    caElement[i] = curve;
                }
            }

            return caElement;
        }
        #endregion

        #region GetSlabProfile 得到楼板的轮廓
        /// <summary>
        /// 获取板的轮廓
        /// </summary>
        /// <param name="slab"></param>
        /// <returns></returns>
        public static CurveArray GetSlabProfile(this Element slab)
        {
            CurveArray caResult = new CurveArray();

            // Analytical-model curves win when the element has an analytical model; the empty
            // array created just above is then replaced.
            caResult = slab.GetCurves();

            if (null != caResult)
            {
                return caResult;
            }

            // The fallback reads the element's faces, so a slab without an analytical model still
            // gets an outline from its geometry.
            List<Face> listFace = slab.GetFaces();

            //查找法向为Z方向的第一个平面的所有边线
            caResult = new CurveArray();

            foreach (Face face in listFace)
            {
                PlanarFace pf = face as PlanarFace;

                if (null == pf)
                {
                    continue;
                }

                // Only planar faces whose normal IsEqual to +Z qualify, which keeps upward-facing
                // faces and skips bottoms and sides.
                if (!pf.Normal.IsEqual(XYZ.BasisZ))
                {
                    continue;
                }

                // Every loop of that face is taken, inner loops included, so the edges of holes
                // are appended together with the outer boundary.
                EdgeArrayArray edgeArrayArray = pf.EdgeLoops;

                foreach (EdgeArray edgeArray in edgeArrayArray)
                {
                    foreach (Edge edge in edgeArray)
                    {
                        caResult.Append(edge.AsCurve());
                    }
                }

                // The loop stops after the first qualifying face; if no face points up, the result
                // is an empty array.
                break;
            }

            return caResult;
        }
        #endregion

        #region GetElementHeight 得到构件高度
        /// <summary>
        /// 得到构件高度
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static double GetElementHeight(this Element elem)
        {
            double height = 0;
            // The bottom value returned through out is discarded, and only the height is passed
            // back.
            return elem.GetElementHeight(out height);
        }

        public static double GetElementHeight(this Element elem, out double dBottom)
        {
            double height = 0;

            dBottom = 0;

            // get_BoundingBox(null) gives the model bounding box, which does not depend on any
            // view; elements without one return 0 for both height and bottom.
            BoundingBoxXYZ BoungdingBox1 = elem.get_BoundingBox(null);

            if (BoungdingBox1 != null)
            {
                dBottom = BoungdingBox1.Min.Z.ConvertFromAPI().Round();
                // Height is the box's Z extent, converted from internal units and rounded.
                // Following the millimetre conversion described further down, a box from 0 to 10
                // internal units gives about 3048.
                height = (BoungdingBox1.Max.Z - BoungdingBox1.Min.Z).ConvertFromAPI().Round();
            }

            return height;
        }
        #endregion

        #region GetColumnLocationPoint 得到钢柱定位点
        /// <summary>
        /// 得到钢柱定位点
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static XYZ GetColumnLocationPoint(this FamilyInstance elem)
        {
            XYZ location = new XYZ(0, 0, 0);

            // A null instance returns the origin (0,0,0) instead of throwing.
            if (elem != null)
            {
                //获取定位点信息

                location = elem.GetLocationPoint();

                // Only Z is replaced: X and Y stay from the location point, and Z becomes the
                // bounding box bottom.
                BoundingBoxXYZ box = elem.get_BoundingBox(null);

                if (null != box)
                {
                    //为了防止小数点后几位引起点位的错误，将坐标转换为毫米并取整，然后再转换为英尺
                    //取包围盒的最小Z值

                    Double dZ = DoubleExtend.ConvertToAPI(box.Min.Z.ConvertFromAPI().Round());

                    // NewZ sets the location point's Z to this value.
                    location = location.NewZ(dZ);
                }
            }

            return location;
        }
        #endregion

        #region GetSubElement

        #region 获取指定类别的子构件
        /// <summary>
        /// 获取指定类别的子构件
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="bic"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetSubElement(this Element elem, BuiltInCategory bic)
        {
            List<FamilyInstance> listSubEle = null;

            // Searches the document held by ExternalDataWrapper.Current rather than elem.Document.
            // It keeps instances of the given category whose Host id equals this element's id.
            listSubEle = FamilyInstanceExtend.GetFamilyInstance(ExternalDataWrapper.Current.Doc, bic).Where(f => f.Host != null && f.Host.Id == elem.Id).ToList();

            return listSubEle;
        }
        #endregion

        #region 获取子构件
        /// <summary>
        /// 获取子构件
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Element> GetSubElement(this Element elem)
        {
            List<Element> listSubEle = new List<Element>();

            //一个图元可能包含的子图元包括：门、窗、洞口、管道等

            List<FamilyInstance> listSubEle1 = null;

            // Family instances are kept when they are hosted on this element directly or through a
            // face reference. Where tests each instance once, so one that meets both conditions is
            // still added only once.
            listSubEle1 = elem.Document.FilterElements<FamilyInstance>().Where(f => (f.Host != null && f.Host.Id == elem.Id)
                || (f.HostFace != null && f.HostFace.ElementId == elem.Id)).ToList();

            //获取洞口
            List<Opening> listSubEle2 = elem.GetOpening();

            // Hosted family instances come first in the result and openings from GetOpening
            // follow.
            listSubEle1.ForEach(P =>
            {
                listSubEle.Add(P);
            });

            listSubEle2.ForEach(P =>
            {
                listSubEle.Add(P);
            });

            return listSubEle;
        }
        #endregion

        #region 获取表面启动当前图元的定位线所在的图元集合
        /// <summary>
        /// 获取表面定位线启动当前图元的图元集合
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static List<Element> GetIntersectElements(this Element elem)
        {
            // Candidates come from the document's GetElements overload for this element, and the
            // element itself is then removed by id so that only other elements remain.
            List<Element> listEleMay = elem.Document.GetElements<Element>(elem);

            listEleMay.RemoveAll(p => p.IsEqual(elem));

            return listEleMay;
        }
        #endregion

        #region  获得一个图元的碰撞区域内的所有图元
        /// <summary>
        /// 获得一个图元的碰撞区域内的所有图元
        /// </summary>
        public static List<Element> GetIntersectElements(this Element element, BuiltInCategory category, bool excludeSelf = false)
        {
            FilteredElementCollector collector = new FilteredElementCollector(element.Document);
            ElementIntersectsElementFilter elementFilter = new ElementIntersectsElementFilter(element);
            ElementCategoryFilter categoryFilter = new ElementCategoryFilter(category);

            // Both filters go on one collector, so results must be in the category and also
            // geometrically intersect the element. The category filter is a quick filter and the
            // intersection filter a slow one, so the cheap test runs first.
            collector.WherePasses(categoryFilter);
            collector.WherePasses(elementFilter);

            List<Element> listElements = collector.ToList();

            // excludeSelf defaults to false, so by default the source element is not removed from the
            // results.
            if (excludeSelf)
            {
                listElements.RemoveAll(p => p.IsEqual(element));
            }

            return listElements;
        }
        #endregion

        #region 复制构件的子构件：包括门、窗、洞口等
        /// <summary>
        /// 复制构件的子构件到本构件
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="target"></param>
        public static void SubElementTo(this Element origin, Element target)
        {
            // New openings and instances are created in the target's document, whichever document
            // origin belongs to.
            Document doc = target.Document;

            //处理洞口
            List<Opening> listOpen = origin.GetOpening();
            foreach (Opening open in listOpen)
            {
                // Rectangular openings on a wall target are recreated from the two corner points
                // in BoundaryRect. Every other case, including rectangular openings on targets
                // that are not walls, is recreated from BoundaryCurves with the boolean argument
                // set to true.
                if (open.IsRectBoundary && target is Wall)
                {
                    doc.Create.NewOpening(target as Wall, open.BoundaryRect[0], open.BoundaryRect[1]);
                }
                else
                {
                    doc.Create.NewOpening(target, open.BoundaryCurves, true);
                }
            }

            //处理其它子构件
            List<Element> listEle = origin.GetSubElement();

            List<FamilyInstance> listFam = new List<FamilyInstance>();

            foreach (Element ele in listEle)
            {
                // Openings returned by GetSubElement are not FamilyInstance objects, so this
                // filter keeps them from being created a second time.
                if (ele is FamilyInstance)
                {
                    listFam.Add(ele as FamilyInstance);
                }
            }

            //复制表面构件
            foreach (FamilyInstance fam in listFam)
            {
                // Only instances whose Host is origin are copied; face-hosted instances that
                // GetSubElement also collected fail this test and are skipped.
                if (fam.Host != null && fam.Host.Id == origin.Id)
                {
                    // Instances without a location point cannot be placed and are skipped.
                    XYZ p = fam.GetLocationPoint();

                    if (p == null)
                    {
                        continue;
                    }

                    // Each copy is placed at the original's point with the same symbol and
                    // structural type, so the target must already occupy the place where the
                    // copies belong.
                    doc.Create.NewFamilyInstance(p, fam.Symbol, target, fam.StructuralType);
                }
            }
        }
        #endregion

        #region 删除子图元
        /// <summary>
        /// 删除子图元
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="subCurve">重剪切线，本代码将仅删除本条线线以外的图元</param>
        public static List<ElementId> SubElementDelete(this Element origin, Curve subCurve)
        {
            List<ElementId> listResult = new List<ElementId>();

            List<Element> listEle = origin.GetSubElement();

            BoundingBoxXYZ boundingBox = null;

            XYZ boxCenterPoint = null;

            Curve curveCopy = null;

            foreach (Element ele in listEle)
            {
                // A null curve deletes every sub-element; Delete relies on this to clear openings
                // and hosted instances before removing the host.
                if (null == subCurve)
                {
                    listResult.Add(ele.Id);

                    origin.Document.Delete(ele.Id);

                    continue;
                }

                //获取图元的包围盒中心点，在截图线上的构建将被保留
                boundingBox = ele.get_BoundingBox(null);

                // The centre of each sub-element's model bounding box stands for its position on
                // the curve.
                boxCenterPoint = (boundingBox.Min + boundingBox.Max) / 2d;

                //复制曲线并改为无界曲线，以便判断中心点是否在曲线范围内

                curveCopy = subCurve.Clone();

                curveCopy.MakeUnbound();

                // Equal distances to the unbounded copy and to the bounded curve mean the centre
                // projects within the curve's extent, so the element is kept. For a line from
                // (0,0,0) to (10,0,0), a centre at (5,3,0) measures 3 both ways and stays, while
                // one at (15,3,0) measures 3 against about 5.83 and is deleted.
                if (curveCopy.Distance(boxCenterPoint).IsEqual(subCurve.Distance(boxCenterPoint)))
                {
                    continue;
                }

                // The returned list holds the ids this method asked to delete, not the further
                // elements Revit may remove along with them.
                listResult.Add(ele.Id);

                origin.Document.Delete(ele.Id);
            }

            return listResult;
        }
        #endregion

        #region 构件复制，含子图元
        /// <summary>
        /// 构件复制，含子图元
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Element CopyWithSub(this Element elem, XYZ offset)
        {
            List<ElementId> listCopys = new List<ElementId>();

            // The list of new ids is discarded, and only the copied main element is returned.
            return elem.CopyWithSub(offset, out listCopys);
        }

        /// <summary>
        /// 构件复制，含子图元
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="listCopys">复制的元素Id列表</param>
        public static Element CopyWithSub(this Element elem, XYZ offset, out List<ElementId> listCopys)
        {
            Element copyMainEle = null;

            Document doc = elem.Document;

            List<ElementId> li = new List<ElementId>();

            li.Add(elem.Id);

            //获得以面为主体的子图元，与主构件一起复制
            List<Element> listSubCopy = doc.GetElements(elem.get_BoundingBox(null)).Where(p =>
            {
                FamilyInstance fi = p as FamilyInstance;

                return fi != null && fi.HostFace != null && fi.HostFace.ElementId == elem.Id;
            }).ToList();

            foreach (Element sub in listSubCopy)
            {
                li.Add(sub.Id);
            }

            // The main element and its face-hosted instances are copied in one CopyElements call
            // with the same offset.
            ICollection<ElementId> oldCopys1 = ElementTransformUtils.CopyElements(doc, li, offset);

            // Regenerating updates the model after the copy before the new elements are read
            // below.
            doc.Regenerate();

            // The id list is reused: it now collects the new ids, which are handed back through
            // listCopys.
            li.Clear();

            foreach (ElementId newCopy in oldCopys1)
            {
                //返回复制后元素的ElementId    
                li.Add(newCopy);

                Element newEle = doc.GetElement(newCopy);

                // The copied main element is taken to be the first new element whose category id
                // matches the source's category id; if none matches, null is returned even though
                // copies were made.
                if (null == copyMainEle && newEle.Category.Id.IntegerValue == elem.Category.Id.IntegerValue)
                {
                    copyMainEle = newEle;
                }
            }

            listCopys = li;

            return copyMainEle;
        }
        #endregion

        #region 构件复制
        /// <summary>
        /// 构件复制
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Element Copy(this Element elem, XYZ offset)
        {
            // A null element returns null without touching any document.
            if (null == elem)
            {
                return null;
            }

            Document doc = elem.Document;

            // CopyElement can return more than one id when dependent elements are copied too; only
            // the first id becomes the result.
            ICollection<ElementId> oldCopys1 = ElementTransformUtils.CopyElement(doc, elem.Id, offset);

            Element copyEle = null;

            //取第一个复制结果
            foreach (ElementId newCopy in oldCopys1)
            {
                copyEle = doc.GetElement(newCopy);

                break;
            }

            return copyEle;
        }
        #endregion

        #region 构件删除
        /// <summary>
        /// 构件删除
        /// </summary>
        /// <param name="elem"></param>
        public static ICollection<ElementId> Delete(this Element elem)
        {
            if (null == elem)
            {
                return null;
            }

            //首先要删除与之相关的子构件

            elem.SubElementDelete(null);

            // The return value is what Document.Delete reports for the host, which includes
            // elements Revit deletes along with it.
            return elem.Document.Delete(elem.Id);
        }
        #endregion

        #region 构件平移，含子图元
        /// <summary>
        /// 构件平移，含子图元
        /// </summary>
        /// <param name="elem"></param>
        public static void MoveWithSub(this Element elem, XYZ offset)
        {
            Document doc = elem.Document;

            List<ElementId> li = new List<ElementId>();

            li.Add(elem.Id);

            //获得子构件
            List<Element> listSubCopy = doc.GetElements(elem.get_BoundingBox(null)).Where(p =>
            {
                FamilyInstance fi = p as FamilyInstance;

                return fi != null && fi.HostFace != null && fi.HostFace.ElementId == elem.Id;
            }).ToList();

            foreach (Element sub in listSubCopy)
            {
                li.Add(sub.Id);
            }

            //主体构件与子构件一起移动
            ElementTransformUtils.MoveElements(elem.Document, li, offset);
        }
        #endregion

        #endregion

        #region 标注调整
        /// <summary>
        /// 当连续标注的前两段中有长度不大于350的段时，
        /// 在两段相邻的一侧加空格前后缀，使标注文字错开，增加视图的可阅读性。
        /// </summary>
        /// <param name="newDimension"></param>
        public static void DimensionDodeg(this Dimension newDimension)
        {
            if (0 < newDimension.NumberOfSegments)
            {
                DimensionSegment dimension1 = newDimension.Segments[0];

                // The first two segments are always read, so the dimension is expected to have at
                // least two segments.
                DimensionSegment dimension2 = newDimension.Segments[1];

                // The 350 threshold goes through the same conversion to internal units that the
                // rest of the library uses for millimetre values.
                Double dPDM = DoubleExtend.ConvertToAPI(350);

                // The adjustment runs when the first segment is at or below 350, or the second is
                // below 350 without being equal to it. For example, segments of 300 and 800
                // trigger it, while 400 and 350 do not.
                if (dimension1.Value.Value.IsEqual(dPDM) || dimension1.Value.Value < dPDM || (!dimension2.Value.Value.IsEqual(dPDM) && dimension2.Value.Value < dPDM))
                {
                    // Equal origin X means the segments run vertically, so Y decides which one
                    // comes first. Otherwise X decides.
                    if (dimension1.Origin.X.IsEqual(dimension2.Origin.X))
                    {
                        // The first segment by position gets five spaces after its text and the
                        // other gets five spaces before, which pushes the two labels apart where
                        // they meet.
                        if (dimension1.Origin.Y < dimension2.Origin.Y)
                        {
                            dimension1.Suffix = "     ";
                            dimension2.Prefix = "     ";
                        }
                        else
                        {
                            dimension1.Prefix = "     ";
                            dimension2.Suffix = "     ";
                        }
                    }
                    else
                    {
                        if (dimension1.Origin.X < dimension2.Origin.X)
                        {
                            dimension1.Suffix = "     ";
                            dimension2.Prefix = "     ";
                        }
                        else
                        {
                            dimension1.Prefix = "     ";
                            dimension2.Suffix = "     ";
                        }
                    }
                }
            }
        }
        #endregion

        #region 赋值
        #region 材料

        /// <summary>
        /// 设置结构材料，以前用的是修改构件的材料参数，要用Id来进行设置
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="strValue"></param>
        public static void SetConcreteGrade(this Element elem, string strValue)
        {
            // On first use the text parameter is bound as a shared parameter to the element's
            // category, using the file and group named in the call with the final flag false. The
            // value is written afterwards. The category cast expects the element to have a
            // category.
            if (!ParameterExtend.ExsitsParameter(elem, "砼等级"))
            {
                ExtendForSharedParameter.BindSharedParameter(
                    ExternalDataWrapper.Current.UIApp,
                    "砼等级",
                    (BuiltInCategory)elem.Category.Id.IntegerValue,
                    ParameterType.Text,
                    "ZentanorSharedParameters.txt",
                    "ZentanorParameters",
                    false
                );
            }

            ParameterExtend.SetParameter(elem, "砼等级", strValue);
        }

        /// <summary>
        /// 获取结构材料，以前用的是修改构件的材料参数，要用Id来进行设置
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static string GetConcreteGrade(this Element elem)
        {
            // Reads the same parameter name that SetConcreteGrade writes, returning its value as a
            // string.
            return ParameterExtend.GetParameterString(elem, "砼等级");
        }
        #endregion

        #region 标记
        /// <summary>
        /// 设置构件标记
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="strValue"></param>
        public static void SetSign(this Element elem, string strValue)
        {
            if (!ParameterExtend.ExsitsParameter(elem, "截面标识"))
            {
                BuiltInCategory eleBic = (BuiltInCategory)elem.Category.Id.IntegerValue;

                bool b = true;

                // Unlike the grade and material setters, this binding passes true for the final
                // BindSharedParameter argument.
                ExtendForSharedParameter.BindSharedParameter(
                    ExternalDataWrapper.Current.UIApp,
                    "截面标识",
                    eleBic,
                    ParameterType.Text,
                    "ZentanorSharedParameters.txt",
                    "ZentanorParameters",
                    b
                );
            }

            //如果标记无内容，用名称填充
            if (string.IsNullOrEmpty(strValue))
            {
                // An empty or null value is replaced by the element's name, so the parameter is
                // never written blank.
                strValue = elem.Name;
            }

            ParameterExtend.SetParameter(elem, "截面标识", strValue);
        }
        #endregion

        #region TSZ对象的材料赋值 SetZentanorMaterial，及得到对象材料
        /// <summary>
        /// TSZ对象的材料参数赋值
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="mat"></param>
        public static void SetZentanorMaterial(this Element elem, string strValue)
        {
            // Binds the text parameter to the element's category on first use, the same way as
            // SetConcreteGrade, and then writes the value.
            if (!ParameterExtend.ExsitsParameter(elem, "材料"))
            {
                ExtendForSharedParameter.BindSharedParameter(
                    ExternalDataWrapper.Current.UIApp,
                    "材料",
                    (BuiltInCategory)elem.Category.Id.IntegerValue,
                    ParameterType.Text,
                    "ZentanorSharedParameters.txt",
                    "ZentanorParameters",
                    false
                 );
            }

            ParameterExtend.SetParameter(elem, "材料", strValue);
        }
        /// <summary>
        /// 得到构件的材料
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static string GetZentanorMaterial(this Element elem)
        {
            // Reads the same parameter name that SetZentanorMaterial writes.
            return ParameterExtend.GetParameterString(elem, "材料");
        }
        #endregion

        #region 结构材料赋值
        /// <summary>
        /// 得到构件的结构材料
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Material GetStMaterial(this Element elem)
        {
            Material mat = null;

            ElementId eleId = ParameterExtend.GetParameterElementId(elem, BuiltInParameter.STRUCTURAL_MATERIAL_PARAM);

            // The id is resolved in ExternalDataWrapper.Current.Doc. A null or invalid id gives
            // null, and so does an id that resolves to something other than a Material.
            if (null != eleId && eleId != ElementId.InvalidElementId)
            {
                mat = ExternalDataWrapper.Current.Doc.GetElement(eleId) as Material;
            }

            return mat;
        }
        /// <summary>
        /// 结构构件材料赋值，用Id赋值
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="mat"></param>
        public static void SetStMaterial(this Element elem, Material mat)
        {
            // A null material is ignored and the parameter stays as it was.
            if (null != mat)
            {
                elem.SetStMaterial(mat.Id);
            }
        }
        /// <summary>
        /// 结构构件材料赋值，用Id赋值
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="eleId"></param>
        public static void SetStMaterial(this Element elem, ElementId eleId)
        {
            // Writes the material's element id into the built-in structural material parameter
            // rather than a name.
            ParameterExtend.SetParameter(elem, BuiltInParameter.STRUCTURAL_MATERIAL_PARAM, eleId);
        }
        #endregion
        #endregion

        #region GetElementType Gets the ElementType for the Element.

        /// <summary>
        /// 获取元素的类型，不论其是实例还是类，均返回类型，如墙面类型
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static ElementType GetElementType(this Element element)
        {
            ElementId idType = element.GetTypeId();

            // Elements without a valid type id return null, and so does a type id that resolves to
            // something other than an ElementType.
            if (idType != null && idType != ElementId.InvalidElementId)
            {
                Element eleType = element.Document.GetElement(idType);

                return eleType as ElementType;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// 获取连接模型的变换矩阵
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Transform GetTransformToModel(this Element element)
        {
            Transform linkToWorld = Transform.Identity;

            // Instance covers family instances and link instances, whose GetTransform maps their
            // coordinates into the host model; every other element gets the identity transform.
            if (element is Autodesk.Revit.DB.Instance)
            {
                linkToWorld = (element as Autodesk.Revit.DB.Instance).GetTransform();
            }

            return linkToWorld;
        }

        /// <summary>
        /// 获取当前构件与列表中构件的连接点列
        /// 改方法主要是为Geometry.Extend.XPointInfoExtend.GetXPoints方法服务
        /// </summary>
        /// <param name="element">当前构件</param>
        /// <param name="listElement">连接钢柱集合</param>
        /// <returns></returns>
        public static XPointInfoArray GetXPointInfos(this Element element, IList<Element> listElement)
        {
            XPointInfoArray listPoint = new XPointInfoArray();
            // Every element in the list except the current one, matched by id, is paired with the
            // current element, and all the points XPointInfo.Create returns for each pair are
            // appended in list order.
            foreach (Element link in listElement)
            {
                if (!link.IsEqual(element))
                {
                    XPointInfo[] xps = XPointInfo.Create(link, element);
                    listPoint.AddRange(xps);
                }
            }
            return listPoint;
        }

        #region 重点轴网上和重叠柱子

        /// <summary>
        /// 轴网在构件正上面或重叠则返回true
        /// </summary>
        public static bool IsOnSameGridOrIntersect(this Element FixedElement, Element MoveElement)
        {
            bool isExist = false;

            // A quick check comes first: if MoveElement is among the elements GetElements finds
            // for FixedElement in the current document, the method returns true without the grid
            // test.
            List<Element> elements = ExternalDataWrapper.Current.Doc.GetElements(FixedElement);

            foreach (Element ele in elements)
            {
                if (ele.IsEqual(MoveElement))
                {
                    return true;
                }
            }

            // The outlines of both elements that face along the active view's sketch plane normal
            // are flattened to the plane's Z, so the grid test below is done in one plane.
            Plane viewPlane = ExternalDataWrapper.Current.Doc.ActiveView.SketchPlane.GetPlaneVer();

            List<Line> list = new List<Line>();

            List<Curve> fixeds = FixedElement.GetPlanarFaceCurve(viewPlane.Normal);

            List<Curve> moves = MoveElement.GetPlanarFaceCurve(viewPlane.Normal);

            if (null != fixeds && fixeds.Count > 0)
            {
                CurveArray caFixed = new CurveArray();
                CurveArray caMove = new CurveArray();

                fixeds.ForEach(P => caFixed.Append(P.NewZ(viewPlane.Origin.Z)));

                moves.ForEach(P => caMove.Append(P.NewZ(viewPlane.Origin.Z)));

                // Straight grids crossing the fixed element's outline are gathered, with arc grids
                // ignored, and Contains keeps each line from being added twice.
                List<Grid> listGrid = GridExtend.GetGrids(ExternalDataWrapper.Current.Doc);

                foreach (Grid grid in listGrid)
                {
                    if (grid.Curve.IsLine())
                    {
                        Line line = grid.Curve.ToLine().NewZ(viewPlane.Origin.Z);

                        if (line.LineIntersectPolygon(caFixed.ToList()) && !list.Contains(line))
                        {
                            list.Add(line);
                        }
                    }
                }

                // The result is true when any gathered grid also crosses the moving element's
                // outline; an empty fixed outline leaves it false.
                foreach (Line line in list)
                {
                    if (line.LineIntersectPolygon(caMove.ToList()))
                    {
                        isExist = true;
                        break;
                    }
                }
            }

            return isExist;
        }

        /// <summary>
        /// 返回同时穿过两构件的轴网，没有则返回null
        /// </summary>
        public static Grid GetIntersectGrid(this Element FixedElement, Element MoveElement)
        {
            // Uses the same flattening as IsOnSameGridOrIntersect, but without the overlap
            // pre-check, and returns the first straight grid in GridExtend.GetGrids order that
            // crosses both outlines.
            Plane viewPlane = ExternalDataWrapper.Current.Doc.ActiveView.SketchPlane.GetPlaneVer();

            List<Curve> fixeds = FixedElement.GetPlanarFaceCurve(viewPlane.Normal);

            List<Curve> moves = MoveElement.GetPlanarFaceCurve(viewPlane.Normal);

            if (null != fixeds && fixeds.Count > 0)
            {
                CurveArray caFixed = new CurveArray();
                CurveArray caMove = new CurveArray();

                fixeds.ForEach(P => caFixed.Append(P.NewZ(viewPlane.Origin.Z)));

                moves.ForEach(P => caMove.Append(P.NewZ(viewPlane.Origin.Z)));

                List<Grid> listGrid = GridExtend.GetGrids(ExternalDataWrapper.Current.Doc);

                foreach (Grid grid in listGrid)
                {
                    if (grid.Curve.IsLine())
                    {
                        Line line = grid.Curve.ToLine().NewZ(viewPlane.Origin.Z);

                        if (line.LineIntersectPolygon(caFixed.ToList()) && line.LineIntersectPolygon(caMove.ToList()))
                        {
                            return grid;
                        }
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
