/*
 * Extension methods on Revit FamilyInstance, Document and GeometryElement that classify instances
 * by built-in category and structural type, gather instances from a document through element
 * filters, read and write instance parameters such as levels, offsets and justification, and
 * derive beam geometry. Section size comes from the instance's original solids. Faces are pulled
 * from those solids, the first planar face with a chosen normal is found, and its edge loops are
 * measured. Beam center and side curves are then offset from the location curve by half of that
 * measured size. Level lookups and rotation act on ExternalDataWrapper.Current.Doc rather than on
 * the instance's own document, so that wrapper must hold the document being edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Every member is a static extension method. Only the three framing checks guard against a
    /// null instance; the other category checks expect a non-null instance with a category.
    /// </summary>
    public static class FamilyInstanceExtend
    {
        /// <summary>
        ///  检查是否建筑柱
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsAcColumn(this FamilyInstance instance)
        {
            // Compares against the architectural column category only. Structural columns sit in a
            // separate category and are rejected here, which is why IsAllColumn tests both.
            return instance.Category.IsEqual(BuiltInCategory.OST_Columns);
        }
        /// <summary>
        ///  检查是否结构柱
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsStColumn(this FamilyInstance instance)
        {
            return instance.Category.IsEqual(BuiltInCategory.OST_StructuralColumns);
        }

        /// <summary>
        /// True for an instance in either column category. GetRectangleOrCircleSize uses this to
        /// choose the horizontal +Z face for columns instead of the -X face used for other
        /// instances.
        /// </summary>
        public static bool IsAllColumn(this FamilyInstance instance)
        {
            return instance.IsAcColumn() || instance.IsStColumn();
        }

        /// <summary>
        /// 获取族实例的中心线
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static Curve GetLocationCurve(this FamilyInstance instance)
        {
            return instance.Location.GetCurve();
        }

        /// <summary>
        /// 获取族实例的中点位置
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static XYZ GetLocationPoint(this FamilyInstance instance)
        {
            return instance.Location.GetPoint();
        }

        /// <summary>
        /// 获取族实例的旋转角度（弧度值）
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static double GetRotation(this FamilyInstance instance)
        {
            return instance.Location.GetRotation();
        }

        /// <summary>
        /// 设置族实例的旋转角度（弧度值）
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static void SetRotation(this FamilyInstance instance, double dValue,XYZ pt=null)
        {
            // With no pivot given, the instance's location point is used. If that also yields
            // null, the method returns without rotating anything.
            if (pt == null)
	        {
		pt = instance.GetLocationPoint();
	        }
            if (pt != null)
            {
                // The rotation goes through the wrapper's current document, not instance.Document,
                // so the wrapper must hold the document that owns this instance. dValue is in
                // radians per the summary.
                ExternalDataWrapper.Current.Doc.RotateElement(instance, pt, dValue);
            }
            
        }

        /// <summary>
        /// 检查是否结构框架
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsStructuralFraming(this FamilyInstance instance)
        {
            // Null input yields false here and in IsBeam and IsBrace, so these three can take the
            // result of an "as FamilyInstance" cast without a separate check.
            if (instance == null)
            {
                return false;
            }

            return instance.Category.IsEqual(BuiltInCategory.OST_StructuralFraming);
        }

        /// <summary>
        /// 检查是否梁
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsBeam(this FamilyInstance instance)
        {
            if (instance == null)
            {
                return false;
            }

            // Both tests are needed: the framing category alone would also accept braces, which
            // IsBrace separates by the Brace structural type.
            return instance.Category.IsEqual(BuiltInCategory.OST_StructuralFraming) && instance.StructuralType == StructuralType.Beam;
        }

        /// <summary>
        /// 检查是否斜撑
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsBrace(this FamilyInstance instance)
        {
            if (instance == null)
            {
                return false;
            }

            return instance.Category.IsEqual(BuiltInCategory.OST_StructuralFraming) && instance.StructuralType == StructuralType.Brace;
        }

        /// <summary>
        /// 检查门
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsDoor(this FamilyInstance instance)
        {
            return instance.Category.IsEqual(BuiltInCategory.OST_Doors);
        }

        /// <summary>
        /// 检查窗
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsWindow(this FamilyInstance instance)
        {
            return instance.Category.IsEqual(BuiltInCategory.OST_Windows);
        }

        /// <summary>
        /// 检查门窗
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsDoorWindow(this FamilyInstance instance)
        {
            return instance.IsDoor() || instance.IsWindow();
        }

        /// <summary>
        /// 检查结构基础
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsStFoundation(this FamilyInstance instance)
        {
            return instance.Category.IsEqual(BuiltInCategory.OST_StructuralFoundation);
        }

        /// <summary>
        /// 取文档中所有门
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetDoor(this Document doc)
        {
            return doc.GetFamilyInstance(BuiltInCategory.OST_Doors);
        }

        /// <summary>
        /// 取文档中所有所有窗
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetWindow(this Document doc)
        {
            return doc.GetFamilyInstance(BuiltInCategory.OST_Windows);
        }

        /// <summary>
        /// 取文档中所有所有门窗
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetDoorWindow(this Document doc)
        {
            var familyInstances = new List<FamilyInstance>();
            // Doors are added before windows, so a caller that depends on order sees every door
            // first.
            familyInstances.AddRange(doc.GetDoor());
            familyInstances.AddRange(doc.GetWindow());
            return familyInstances;
        }

        /// <summary>
        /// 取文档中所有梁
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetBeam(this Document doc)
        {
            // Filters on structural type alone, with no category filter, so any family instance
            // whose StructuralType is Beam is returned.
            return doc.GetFamilyInstance(StructuralType.Beam);
        }


        /// <summary>
        /// 取文档中所有结构柱
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetStructColumn(this Document doc)
        {
            // Filters on StructuralType.Column only; no category filter is applied.
            return doc.GetFamilyInstance(StructuralType.Column);
        }

        /// <summary>
        /// 取文档中所有结构柱
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetStructColumnPoint(this Document doc)
        {
            // The true argument reaches ElementIsCurveDrivenFilter's inverted flag. Only columns
            // that are not curve driven are kept, so columns placed along a location curve are
            // excluded.
            return doc.GetFamilyInstance(StructuralType.Column, true);
        }

        /// <summary>
        /// 过滤族实例
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="bic"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetFamilyInstance(this Document doc, BuiltInCategory bic)
        {
            var filter = new ElementCategoryFilter(bic);
            // The type argument narrows the result to FamilyInstance objects within the filtered
            // category.
            return doc.FilterElements<FamilyInstance>(filter);
        }

        /// <summary>
        /// 过滤族实例
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="stType">结构类型</param>
        /// <returns></returns>
        public static List<FamilyInstance> GetFamilyInstance(this Document doc, StructuralType stType)
        {

            ElementFilter stFilter = new ElementStructuralTypeFilter(stType);
            return doc.FilterElements<FamilyInstance>(stFilter);
        }

        /// <summary>
        /// 族类型，结构类型过滤
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="stType"></param>
        /// <param name="IsPointLoc"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetFamilyInstance(this Document doc, StructuralType stType, bool IsPointLoc)
        {
            // The bool is the filter's inverted flag: false keeps curve-driven elements, true
            // keeps those that are not. The name IsPointLoc matches the true case.
            ElementFilter curveDrivenFile = new ElementIsCurveDrivenFilter(IsPointLoc);
            ElementFilter stFilter = new ElementStructuralTypeFilter(stType);
            // Logical AND, so an element must pass both the curve-driven test and the structural
            // type test.
            ElementFilter filter = new LogicalAndFilter(curveDrivenFile, stFilter);
            return doc.FilterElements<FamilyInstance>(filter);
        }

        /// <summary>
        /// Keeps instances of the category whose family-and-type key appears in listType.
        /// List.Contains makes the match exact and case-sensitive.
        /// </summary>
        public static List<FamilyInstance> GetFamilyInstance(this Document doc, BuiltInCategory bic, List<string> listType)
        {
            var fis = new List<FamilyInstance>();
            var listfi = doc.GetFamilyInstance(bic);
            foreach (FamilyInstance fi in listfi)
            {
                // The key joins the family name and the type name with a single backslash.
                // Example: family "Door-A" with type "900x2100" gives "Door-A\900x2100".
                string strType = fi.Symbol.Family.Name + "\\" + fi.Symbol.Name;
                if (listType.Contains(strType))
                {
                    fis.Add(fi);
                }
            }
            return fis;
        }

        /// <summary>
        /// 取矩形截面梁尺寸(y-为横截面宽度,z-为横截面高度,x-梁长度)
        /// </summary>
        /// <param name="beam">梁</param>
        /// <returns>y-为横截面宽度,z-为横截面高度</returns>
        public static XYZ GetRectangleBeamSize(this FamilyInstance beam)
        {
            // Only beams (framing category plus the Beam structural type) are accepted. Braces,
            // columns and null-category cases throw InvalidOperationException with no message.
            if (!beam.IsBeam())
            {
                throw new InvalidOperationException();
            }

            Curve curveCenter = beam.Location.GetCurve();
            // X of the result becomes the location curve's length in Revit internal units,
            // replacing the 0 that GetRectangleOrCircleSize leaves in X.
            double lengh = curveCenter.Length;
            XYZ ptSize = beam.GetRectangleOrCircleSize();
            // Y and Z pass through unchanged, so for a round section Y is the radius and Z is -1.
            return new XYZ(lengh, ptSize.Y, ptSize.Z);
        }



        /// <summary>
        /// 取矩形或者圆形的尺寸(x-为底，y-为高(半径)，z-为厚度)
        /// </summary>
        /// <param name="fi">梁、结构柱,结构框架</param>
        /// <returns>x-为底，y-为高(半径)，z-为厚度(0是圆形)</returns>
        public static XYZ GetRectangleOrCircleSize(this FamilyInstance fi)
        {
            // Both values stay 0 when no face with the wanted normal is found or when its loops
            // match neither case, so (0,0,0) is the result for an unmeasurable section.
            double height = 0;
            double width = 0;

            //柱和梁(x方向的面)
            XYZ normal = fi.IsAllColumn() ? XYZ.BasisZ : -XYZ.BasisX;
            // Columns measure the face whose normal is +Z, and other instances the face whose
            // normal is -X, which is taken here as the cross-section. The first matching planar
            // face wins.
            PlanarFace baseFace = fi.GetOriginalPlanarFace(normal);
            if (null != baseFace)
            {
                // Each loop overwrites height and width, so when the face has several loops (a
                // hollow section) the last loop read decides the result.
                foreach (EdgeArray curOutLine in baseFace.EdgeLoops)
                {
                    List<Edge> curEdges = new List<Edge>();
                    foreach (Edge curEdge in curOutLine)
                    {
                        curEdges.Add(curEdge);
                    }

                    // Four edges are treated as a rectangle: edge 1's length goes to Y and edge
                    // 0's to Z, so which side becomes Y depends on the edge order Revit reports.
                    // Example: lengths 0.98, 1.97, 0.98, 1.97 give Y = 1.97 and Z = 0.98.
                    if (curEdges.Count == 4)
                    {
                        height = curEdges[1].AsCurve().Length;
                        width = curEdges[0].AsCurve().Length;
                    }
                    else
                    {
                        // Any other edge count counts as round only when the first edge is an Arc.
                        // Y then becomes its radius and Z is set to -1 as the circle marker;
                        // otherwise the earlier values stay.
                        Arc arc =curEdges[0].AsCurve() as Arc;
                        if (null != arc)
                        {
                            height = arc.Radius;
                            width = -1;
                        }
                    }
                }
            }

            // X is always 0 here; callers that need a length, such as GetRectangleBeamSize, fill
            // it in themselves.
            return new XYZ(0, height, width);
        }
        /// <summary>
        /// 取梁中心线
        /// </summary>
        /// <param name="beam">梁</param>
        /// <returns></returns>
        public static Curve GetBeamCenterCurve(this FamilyInstance beam)
        {
            // Stays null for any justification other than Center, Side1 or Side2, and the caller
            // receives that null.
            Curve line = null;
            Curve curveCenter = beam.Location.GetCurve();
            // Throws for non-beams through GetRectangleBeamSize. Only Y is used, and half of it is
            // the shift from the location line to the center. Example: Y = 1.0 gives len = 0.5.
            XYZ ptSize = beam.GetRectangleBeamSize();
            double len = ptSize.Y / 2;
            // The justification stored on the instance decides whether the location line is
            // shifted and in which direction.
            LateralJustification hJust = beam.GetHJustification();
            switch (hJust)
            {
                case LateralJustification.Center:      //原点在中心
                    line = curveCenter;
                    break;
                case LateralJustification.Side1:       //原点在外皮
                    // Side1 shifts by +len and Side2 by -len through the Offset helper, so the
                    // sign alone picks the side.
                    line = curveCenter.Offset(len);
                    break;
                case LateralJustification.Side2:       //原点在内皮，
                    line = curveCenter.Offset(-len);
                    break;
                default:
                    break;
            }
            return line;
        }

        /// <summary>
        /// 取梁侧面线
        /// </summary>
        /// <param name="beam">梁</param>
        /// <returns></returns>
        public static Curve GetBeamSideCurve(this FamilyInstance beam, SideTypes sideType)
        {
            // Delegates with zero extra offset, so the side curve lies exactly half the section Y
            // away from the location line.
            return beam.GetBeamSideCurve(0, sideType);
        }

        /// <summary>
        /// 取梁侧面线
        /// </summary>
        /// <param name="beam">梁</param>
        /// <returns></returns>
        public static Curve GetBeamSideCurve(this FamilyInstance beam, double offsetExtend, SideTypes sideType)
        {
            Document doc = beam.Document;
            View curView = doc.ActiveView;
            // Non-beams throw InvalidOperationException here, before the side type is checked, so
            // even a non-side request needs a real beam.
            XYZ ptSize = beam.GetRectangleBeamSize();
            //梁中心线
            Curve beamCenter = beam.Location.GetCurve();
            //梁起点终点的方向向量
            XYZ no0 = (beamCenter.EndPoint() - beamCenter.StartPoint()).Normalize();
            // no1 is the start-to-end direction turned a quarter turn by VectorRotate, and no2 is
            // its reverse. A straight beam is moved along no1 for Exterior and along no2 for
            // Interior.
            XYZ no1 = no0.VectorRotate(Math.PI / 2).Normalize();

            XYZ no2 = no1.Revert();

            // Only Exterior and Interior produce an offset; every other side type returns the
            // location curve unchanged.
            switch (sideType)
            {
                case SideTypes.Exterior:
                case SideTypes.Interior:
                    break;
                default: //若不是梁的侧面则不偏移
                    return beamCenter;
            }
            //梁宽为0则不偏移
            if (ptSize.Y == 0)
            {
                // A zero Y means no usable section was measured. The location curve is then
                // returned as is, even when offsetExtend is nonzero.
                return beamCenter;
            }

            #region 若是直线
            //若是直线
            if (beamCenter.IsLine())
            {
                XYZ no = null;
                if (sideType == SideTypes.Exterior)
                {
                    no = no1;
                }
                else
                {
                    no = no2;
                }
                // The shift distance is half the section Y plus offsetExtend after ConvertToAPI.
                // Example: Y = 1.0 and an offsetExtend converting to 0.2 give a 0.7 translation
                // along the chosen direction.
                Transform translation = PubMethodR.CreateTranslation(no * (ptSize.Y / 2 + offsetExtend.ConvertToAPI()));
                // The translated copy comes from VersionAdapter, and the beam's own location curve
                // is left untouched.
                return VersionAdapter.GetTransformedEx(beamCenter, translation);
            }
            #endregion 

            if (beamCenter.IsArc())
            {
                Arc arcCenter = beamCenter.GetArc();
                XYZ startpoint = beamCenter.StartPoint();
                XYZ endpoint = beamCenter.EndPoint();
                XYZ middlepoint = arcCenter.MiddlePoint();
                // This chord runs from the arc's start to its end. Its midpoint is the reference
                // that each arc point is pushed away from or pulled toward.
                Line tempLine = PubMethodR.CreateBound(startpoint, endpoint);
                XYZ tempLineMidPoint = tempLine.MiddlePoint();
                //对于向内向外方向的偏移
                if (sideType == SideTypes.Exterior)
                {
                    // Exterior moves start, end and middle points away from the chord midpoint by
                    // the same distance. Example: start (-1,0,0), end (1,0,0), middle (0,1,0) and
                    // a distance of 0.5 give (-1.5,0,0), (1.5,0,0) and (0,1.5,0).
                    startpoint += (startpoint - tempLineMidPoint).Normalize() * (ptSize.Y / 2 + offsetExtend.ConvertToAPI());
                    endpoint += (endpoint - tempLineMidPoint).Normalize() * (ptSize.Y / 2 + offsetExtend.ConvertToAPI());
                    middlepoint += (middlepoint - tempLineMidPoint).Normalize() * (ptSize.Y / 2 + offsetExtend.ConvertToAPI());
                }
                else
                {
                    // Interior reverses each move and pulls all three points toward the chord
                    // midpoint by the same distance.
                    startpoint -= (startpoint - tempLineMidPoint).Normalize() * (ptSize.Y / 2 + offsetExtend.ConvertToAPI());
                    endpoint -= (endpoint - tempLineMidPoint).Normalize() * (ptSize.Y / 2 + offsetExtend.ConvertToAPI());
                    middlepoint -= (middlepoint - tempLineMidPoint).Normalize() * (ptSize.Y / 2 + offsetExtend.ConvertToAPI());
                }
                // A new arc is built through the three moved points; it is separate from the
                // beam's location.
                return PubMethodR.NewArc(startpoint, endpoint, middlepoint);
            }
            // Location curves that are neither lines nor arcs throw InvalidOperationException.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 取图元原有的实体
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<Solid> GetOriginalSolids(this FamilyInstance instance)
        {
            // The options come from the wrapper's application creator. With references off, faces
            // and edges from these solids carry no Reference for dimensioning or tagging.
            Options options = ExternalDataWrapper.Current.AppCreater.NewGeometryOptions();
            options.ComputeReferences = false;
            // GetOriginalGeometry returns the family geometry before joins and cuts alter the
            // instance, so measured sections follow the family rather than trimmed ends.
            GeometryElement geoElem = instance.GetOriginalGeometry(options);
            // Returns null, not an empty list, when there is no original geometry.
            if (geoElem == null)
            {
                return null;
            }

            List<Solid> solids = geoElem.GetSolids();
            //若实例无法得到实体，则从族定义中找
            if (solids == null || solids.Count == 0)
            {
                // When no solid with faces is found, this falls back to the GetSolids extension on
                // the instance itself. That result is returned even if it is also empty.
                solids = instance.GetSolids();
            }
            return solids;
        }

        /// <summary>
        /// 取图元原有的所有面
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<Face> GetOriginalFaces(this FamilyInstance instance)
        {
            var listFace = new List<Face>();
            var listSol = instance.GetOriginalSolids();
            // Faces are appended solid by solid in the order GetOriginalSolids returns them, and
            // GetOriginalPlanarFace searches in that order.
            foreach (var sol  in listSol)
            {
                listFace.AddRange(sol.Faces.ToList<Face>());
            }
            return listFace;
        }

        /// <summary>
        /// 取族实例给定方向的平面
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="normal"></param>
        /// <returns></returns>
        public static PlanarFace GetOriginalPlanarFace(this FamilyInstance instance, XYZ normal)
        {
            PlanarFace tempPlanarFace = null;

            // Only the first match is returned, so later faces with the same normal are ignored;
            // null means none was found.
            foreach (Face aFace in instance.GetOriginalFaces())
            {
                // 取法向与给定方向一致的平面
                PlanarFace planarFace = aFace as PlanarFace;
                // IsAlmostEqualTo compares within Revit's tolerance, so the face must point the
                // same way as normal; a face pointing the opposite way does not match.
                if (null != planarFace && planarFace.Normal.IsAlmostEqualTo(normal))
                {
                    tempPlanarFace = planarFace;
                    break;
                }
            }
            return tempPlanarFace;
        }

        /// <summary>
        /// 取族实例给定方向的平面
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="normal"></param>
        /// <returns></returns>
        public static List<Curve> GetOriginalPlanarCurve(this FamilyInstance instance, XYZ normal)
        {
            List<Curve> listCurve = new List<Curve>();
            PlanarFace tempPlanarFace = instance.GetOriginalPlanarFace(normal);

            if (tempPlanarFace != null)
            {
                // The curves are read with the instance's transform passed to GetCurves. With no
                // matching face, the empty list is returned rather than null.
                listCurve = tempPlanarFace.GetCurves(instance.GetTransform());
            }
            return listCurve;
        }

        /// <summary>
        /// 取图元原有的所有边
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<Edge> GetOriginalEdges(this FamilyInstance instance)
        {
            var listEdge = new List<Edge>();
            var listSol = instance.GetOriginalSolids();
            // Walks the solids the same way as GetOriginalFaces but collects their edges.
            foreach (var sol in listSol)
            {
                listEdge.AddRange(sol.Edges.ToList<Edge>());
            }
            return listEdge;
        }

        /// <summary>
        /// 取几何图元中所有直线
        /// </summary>
        /// <param name="geoElement"></param>
        /// <returns></returns>
        public static List<Line> GetLines(this GeometryElement geoElement)
        {
            List<Line> lstLines = new List<Line>();

            Line tLine = null;
            // VersionAdapter supplies the geometry objects. One level of GeometryInstance is
            // unpacked through SymbolGeometry, and instances nested deeper are not searched.
            foreach (GeometryObject geoObj in VersionAdapter.GetGemoObjectsVer(geoElement))
            {
                if (geoObj is GeometryInstance)
                {
                    GeometryInstance geoInstance = geoObj as GeometryInstance;
                    if (geoInstance.SymbolGeometry != null)
                    {
                        foreach (GeometryObject symGeo in VersionAdapter.GetGemoObjectsVer(geoInstance.SymbolGeometry))
                        {
                            // Symbol lines are added as SymbolGeometry gives them; this code
                            // applies no instance transform to them.
                            tLine = symGeo as Line;
                            if (tLine != null)
                            {
                                lstLines.Add(tLine);
                            }
                        }
                    }
                }
                else
                {
                    // Only Line objects are kept; arcs and other curves are skipped.
                    tLine = geoObj as Line;
                    if (tLine != null)
                    {
                        lstLines.Add(tLine);
                    }
                }
            }
            return lstLines;
        }

        /// <summary>
        /// 取几何图元中所有实体
        /// </summary>
        /// <param name="geoElement"></param>
        /// <returns></returns>
        public static List<Solid> GetSolids(this GeometryElement geoElement)
        {
            // Null input returns null; any other input returns a list, which may be empty.
            if (geoElement == null)
            {
                return null;
            }
            List<Solid> lstGeoSolids = new List<Solid>();
            Solid geoSolid = null;
            foreach (GeometryObject geoObj in VersionAdapter.GetGemoObjectsVer(geoElement))
            {
                if (geoObj is GeometryInstance)
                {
                    GeometryInstance geoInstance = geoObj as GeometryInstance;
                    if (geoInstance.SymbolGeometry != null)
                    {
                        foreach (GeometryObject symGeo in VersionAdapter.GetGemoObjectsVer(geoInstance.SymbolGeometry))
                        {
                            geoSolid = symGeo as Solid;
                            // Solids without faces are skipped, because geometry can include empty
                            // solids that carry nothing to measure.
                            if (geoSolid != null && geoSolid.Faces != null && geoSolid.Faces.Size > 0)
                            {
                                lstGeoSolids.Add(geoSolid);
                            }
                        }
                    }
                }
                else
                {
                    
                    geoSolid = geoObj as Solid;
                    // Top-level solids go through the same face test.
                    if (geoSolid != null&&geoSolid.Faces!=null&& geoSolid.Faces.Size > 0)
                    {
                        lstGeoSolids.Add(geoSolid);
                    }
                }
            }
            return lstGeoSolids;
        }

        // 族实例扩展起点
        public static void LocationExtendStart(this FamilyInstance fi, double length)
        {
            // Only instances located by a LocationCurve whose curve is a Line are changed.
            // Point-based or arc-based instances are left as they are, with no error.
            LocationCurve locationCurve = fi.Location as LocationCurve;
            if (locationCurve != null)
            {
                Line tLine = locationCurve.Curve as Line;
                if (null != tLine)
                {
                    // Assigning Curve moves the element in the model, which Revit only allows
                    // inside an open transaction. The new line comes from the ExtendStartMm
                    // helper, with length passed as given.
                    locationCurve.Curve = tLine.ExtendStartMm(length);
                }
            }
        }

        // 族实例扩展终点
        public static void LocationExtendEnd(this FamilyInstance fi, double length)
        {
            LocationCurve locationCurve = fi.Location as LocationCurve;
            if (locationCurve != null)
            {
                Line tLine = locationCurve.Curve as Line;
                if (null != tLine)
                {
                    // Works like LocationExtendStart, but the new line comes from ExtendEndMm.
                    locationCurve.Curve = tLine.ExtendEndMm(length);
                }
            }
        }

        // 图元长度扩展
        public static void LocationExtend(this FamilyInstance fi, double length)
        {
            var locationCurve = fi.Location as LocationCurve;
            if (locationCurve != null)
            {
                Line tLine = locationCurve.Curve as Line;
                if (null != tLine)
                {
                    // ExtendLengthMm supplies the new line, and that helper decides how the added
                    // length is placed along the line.
                    locationCurve.Curve = tLine.ExtendLengthMm(length);
                }
            }
        }

        /// <summary>
        /// 设置轴网是否标示梁
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="blnMove"></param>
        public static void SetGridMove(this FamilyInstance beam, bool blnMove)
        {
            int iMove;
            // The parameter is stored as an integer, so the flag is written as 1 or 0.
            if (blnMove == true)
            {
                iMove = 1;
            }
            else
            {
                iMove = 0;
            }
            beam.SetParameter(BuiltInParameter.GRID_MOVE_WITH_MISSING_GRIDS, iMove);
        }

        /// <summary>
        /// 取轴网是否标示梁
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static bool GetGridMove(this FamilyInstance beam)
        {
            // Only a stored value of exactly 1 counts as true; 0 or any other integer returns
            // false.
            if (beam.GetParameterInteger(BuiltInParameter.GRID_MOVE_WITH_MISSING_GRIDS) != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取底部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static Level GetBaseLevel(this FamilyInstance instance)
        {
            Level baseLevel = null;
            // An unset parameter reads as InvalidElementId and yields null. A valid id whose
            // element is not a Level also yields null through the "as" cast.
            var id = instance.GetParameterElementId(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
            if (id != ElementId.InvalidElementId)
            {
                // The id is resolved in the wrapper's current document, so the instance must
                // belong to that document.
                baseLevel = ExternalDataWrapper.Current.Doc.GetElement(id) as Level;
            }
            return baseLevel;
        }

        /// <summary>
        /// 设置底部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="level"></param>
        public static void SetBaseLevel(this FamilyInstance instance, Level level)
        {
            // A null level is ignored and the parameter is left unchanged; the ElementId overload
            // has no such guard.
            if (level != null)
            {
                instance.SetBaseLevel(level.Id);
            }
        }

        /// <summary>
        /// 设置底部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="levelId"></param>
        public static void SetBaseLevel(this FamilyInstance instance, ElementId levelId)
        {
            instance.SetParameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, levelId);
        }

        /// <summary>
        /// 取顶部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static Level GetTopLevel(this FamilyInstance instance)
        {
            Level baseLevel = null;
            // Same lookup as GetBaseLevel, applied to the top level parameter.
            var id = instance.GetParameterElementId(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
            if (id != ElementId.InvalidElementId)
            {
                baseLevel = ExternalDataWrapper.Current.Doc.GetElement(id) as Level;
            }
            return baseLevel;
        }

        /// <summary>
        /// 设置顶部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="level"></param>
        public static void SetTopLevel(this FamilyInstance instance, Level level)
        {
            if (level != null)
            {
                instance.SetTopLevel(level.Id);
            }
        }

        /// <summary>
        /// 设置顶部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="levelId"></param>
        public static void SetTopLevel(this FamilyInstance instance, ElementId levelId)
        {
            instance.SetParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, levelId);
        }

        /// <summary>
        /// 取基础偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static double GetBaseOffset(this FamilyInstance instance)
        {
            // Returns the raw double from the parameter helper; no unit conversion happens here.
            return instance.GetParameterDouble(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
        }

        /// <summary>
        /// 设置基础偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dVlaue"></param>
        public static void SetBaseOffset(this FamilyInstance instance, double dVlaue)
        {
            instance.SetParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, dVlaue);
        }

        /// <summary>
        /// 取顶部偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static double GetTopOffset(this FamilyInstance instance)
        {
            return instance.GetParameterDouble(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
        }

        /// <summary>
        /// 设置顶部偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dVlaue"></param>
        public static void SetTopOffset(this FamilyInstance instance, double dVlaue)
        {
            instance.SetParameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, dVlaue);
        }

        /// <summary>
        /// 取参照标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static Level GetRefLevel(this FamilyInstance instance)
        {
            Level baseLevel = null;
            // Same lookup as GetBaseLevel, applied to the reference level parameter.
            var id = instance.GetParameterElementId(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
            if (id != ElementId.InvalidElementId)
            {
                baseLevel = ExternalDataWrapper.Current.Doc.GetElement(id) as Level;
            }
            return baseLevel;
        }

        /// <summary>
        /// 设置参照标高
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="level"></param>
        public static void SetRefLevel(this FamilyInstance instance, Level level)
        {
            if (level != null)
            {
                instance.SetRefLevel(level.Id);
            }
        }

        /// <summary>
        /// 设置参照标高
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="levelId"></param>
        public static void SetRefLevel(this FamilyInstance instance, ElementId levelId)
        {
            instance.SetParameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, levelId);
        }

        /// <summary>
        /// 取起点偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static double GetStartOffset(this FamilyInstance instance)
        {
            // This pair and the end pair below pass values straight to and from the parameter
            // helpers with no conversion.
            return instance.GetParameterDouble(BuiltInParameter.START_EXTENSION);
        }

        /// <summary>
        /// 设置起点偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dVlaue"></param>
        public static void SetStartOffset(this FamilyInstance instance, double dVlaue)
        {
            instance.SetParameter(BuiltInParameter.START_EXTENSION, dVlaue);
        }

        /// <summary>
        /// 取终点偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static double GetEndOffset(this FamilyInstance instance)
        {
            return instance.GetParameterDouble(BuiltInParameter.END_EXTENSION);
        }

        /// <summary>
        /// 设置终点偏移
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dVlaue"></param>
        public static void SetEndOffset(this FamilyInstance instance, double dVlaue)
        {
            instance.SetParameter(BuiltInParameter.END_EXTENSION, dVlaue);
        }

        /// <summary>
        /// 取原点在那
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static LateralJustification GetHJustification(this FamilyInstance beam)
        {
            // The stored integer is cast to LateralJustification without checking that it is a
            // defined member. GetBeamCenterCurve switches on this value.
            return (LateralJustification)beam.GetParameterInteger(BuiltInParameter.HOOK_HOR_JUSTIFICA);
        }

        /// <summary>
        /// 设置原点在那
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="just"></param>
        public static void SetHJustification(this FamilyInstance beam, LateralJustification just)
        {
            // Forwards the enum's integer value to the int overload, which writes the parameter.
            beam.SetHJustification((int)just);
        }

        /// <summary>
        /// 设置原点在那
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="just"></param>
        public static void SetHJustification(this FamilyInstance beam,int just)
        {
            beam.SetParameter(BuiltInParameter.HOOK_HOR_JUSTIFICA, just);
        }
        /// <summary>
        /// 取原点在那
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static ZDirectionJustification GetVJustification(this FamilyInstance beam)
        {
            // Same cast pattern as GetHJustification, applied to the vertical justification
            // parameter.
            return (ZDirectionJustification)beam.GetParameterInteger(BuiltInParameter.HOOK_VERT_JUSTIFICA);
        }


        /// <summary>
        /// 设置原点在那
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="just"></param>
        public static void SetVJustification(this FamilyInstance beam, ZDirectionJustification just)
        {
            beam.SetVJustification((int)just);
        }

        /// <summary>
        /// 设置原点在那
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="just"></param>
        public static void SetVJustification(this FamilyInstance beam, int just)
        {
            beam.SetParameter(BuiltInParameter.HOOK_VERT_JUSTIFICA, just);
        }


        /// <summary>
        /// 取Z偏移量
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static double GetZOffset(this FamilyInstance instance)
        {
            return instance.GetParameterDouble(BuiltInParameter.Z_OFFSET_HOSTED);
        }

        /// <summary>
        ///  设置Z偏移量
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dVlaue"></param>
        public static void SetZOffset(this FamilyInstance instance, double dVlaue)
        {
            instance.SetParameter(BuiltInParameter.Z_OFFSET_HOSTED, dVlaue);
        }
        /// <summary>
        /// 取弯曲角度
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static double GetBendAngle(this FamilyInstance instance)
        {
            // Returns the stored double as is; the summary calls it an angle, and no degree or
            // radian conversion is done here.
            return instance.GetParameterDouble(BuiltInParameter.LINE_BEND_ANGLE);
        }

        /// <summary>
        /// 设置弯曲角度
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dVlaue"></param>
        public static void SetBendAngle(this FamilyInstance instance, double dVlaue)
        {
            instance.SetParameter(BuiltInParameter.LINE_BEND_ANGLE, dVlaue);
        }
    }
}
