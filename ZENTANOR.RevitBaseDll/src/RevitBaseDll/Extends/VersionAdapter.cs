using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 不同Revit版本之间API差异的适配：各方法以当前版本的API完成同一操作
    /// </summary>
    public static class VersionAdapter
    {
        /// <summary> 曲线端点，0为起点，1为终点 </summary>
        public static XYZ GetEndPointVer(this Curve curve, int index)
        {
            return curve.GetEndPoint(index);
        }

        /// <summary> 草图平面所在的平面 </summary>
        public static Plane GetPlaneVer(this SketchPlane sketchPlane)
        {
            return sketchPlane.GetPlane();
        }

        /// <summary> 新建草图平面 </summary>
        public static SketchPlane NewSketchPlaneVer(this Autodesk.Revit.Creation.Document docCreater, Plane plane)
        {
            return docCreater.NewSketchPlane(plane);
        }

        /// <summary> 新建剖面视图：视图类型为空时用第一个剖面视图类型 </summary>
        public static ViewSection NewViewSection(Document doc, BoundingBoxXYZ box, ViewFamilyType viewFamilyType)
        {
            if (viewFamilyType == null)
            {
                viewFamilyType = doc.FilterElements<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == ViewFamily.Section);
            }
            return ViewSection.CreateSection(doc, viewFamilyType == null ? ElementId.InvalidElementId : viewFamilyType.Id, box);
        }

        /// <summary> 新建有界直线 </summary>
        public static Line NewLineBoundVer(this Autodesk.Revit.Creation.Application appCreater, XYZ start, XYZ end)
        {
            return Line.CreateBound(start, end);
        }

        /// <summary> 新建组 </summary>
        public static Group NewGroupVer(this Autodesk.Revit.Creation.Document docCreater, IEnumerable<Element> elements)
        {
            return docCreater.NewGroup(elements.Select(e => e.Id).ToList());
        }

        /// <summary> 新建组 </summary>
        public static Group NewGroupVer(this Autodesk.Revit.Creation.Document docCreater, ElementSet elements)
        {
            return docCreater.NewGroup(elements.Cast<Element>().Select(e => e.Id).ToList());
        }

        /// <summary> 几何元素包含的几何对象 </summary>
        public static IEnumerable<GeometryObject> GetGemoObjectsVer(this GeometryElement geoElement)
        {
            return geoElement;
        }

        /// <summary> 变换后的曲线 </summary>
        public static Curve GetTransformedEx(this Curve curve, Transform transform)
        {
            return curve.CreateTransformed(transform);
        }

        /// <summary> 平移变换 </summary>
        public static Transform GetTransform(this XYZ vector)
        {
            return Transform.CreateTranslation(vector);
        }

        /// <summary> 构件所在的标高 </summary>
        public static Level GetLevel(this Element element)
        {
            return element.Document.GetElement(element.LevelIdEx()) as Level;
        }

        /// <summary> 构件所在标高的Id：LevelId 无效时取标高参数 </summary>
        public static ElementId LevelIdEx(this Element element)
        {
            if (element.LevelId != null && element.LevelId != ElementId.InvalidElementId)
            {
                return element.LevelId;
            }
            foreach (BuiltInParameter bip in new[] { BuiltInParameter.FAMILY_LEVEL_PARAM, BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, BuiltInParameter.WALL_BASE_CONSTRAINT })
            {
                Parameter parameter = element.get_Parameter(bip);
                if (parameter != null && parameter.StorageType == StorageType.ElementId)
                {
                    return parameter.AsElementId();
                }
            }
            return ElementId.InvalidElementId;
        }

        /// <summary> 在视图中隐藏构件 </summary>
        public static void HideElementsVer(this View view, IEnumerable<Element> elements)
        {
            view.HideElements(elements.Select(e => e.Id).ToList());
        }

        /// <summary> 在视图中隐藏构件 </summary>
        public static void HideElementsVer(this View view, ElementSet elements)
        {
            view.HideElementsVer(elements.Cast<Element>());
        }

        /// <summary> 在视图中取消隐藏构件 </summary>
        public static void UnHideElementsVer(this View view, IEnumerable<Element> elements)
        {
            view.UnhideElements(elements.Select(e => e.Id).ToList());
        }

        /// <summary> 在视图中取消隐藏构件 </summary>
        public static void UnHideElementsVer(this View view, ElementSet elements)
        {
            view.UnHideElementsVer(elements.Cast<Element>());
        }

        /// <summary> 沿方向观察的三维视图 </summary>
        public static View3D CreateView3dVer(Document doc, XYZ direction)
        {
            View3D view = View3D.CreateIsometric(doc, GetViewFamilyTypeId(doc, ViewFamily.ThreeDimensional));
            XYZ forward = (-direction).Normalize();
            XYZ up = XYZ.BasisZ - forward.Multiply(forward.DotProduct(XYZ.BasisZ));
            view.SetOrientation(new ViewOrientation3D(XYZ.Zero, up.GetLength() < 1e-9 ? XYZ.BasisY : up, forward));
            return view;
        }

        /// <summary> 按标高创建平面视图（结构专业为结构平面，其余为楼层平面），并设置视图名称、专业与样板 </summary>
        public static ViewPlan CreateViewPlanVer(this Document doc, string viewName, Level level, ViewDisciplineT discipline, string templateName = null)
        {
            return doc.CreateViewPlanVer(viewName, level, discipline, discipline == ViewDisciplineT.Structural ? ViewTypeT.StructuralPlan : ViewTypeT.FloorPlan, templateName);
        }

        /// <summary> 按标高创建指定类型的平面视图，并设置视图名称、专业与样板 </summary>
        public static ViewPlan CreateViewPlanVer(this Document doc, string viewName, Level level, ViewDisciplineT discipline, ViewTypeT viewType, string templateName = null)
        {
            ViewFamily family = viewType == ViewTypeT.CeilingPlan || viewType == ViewTypeT.FloorPlanTop ? ViewFamily.CeilingPlan
                : viewType == ViewTypeT.StructuralPlan ? ViewFamily.StructuralPlan : ViewFamily.FloorPlan;
            ViewPlan view = ViewPlan.Create(doc, GetViewFamilyTypeId(doc, family), level.Id);
            if (!string.IsNullOrEmpty(viewName))
            {
                view.Name = viewName;
            }
            view.SetDiscipline(discipline);
            if (!string.IsNullOrEmpty(templateName))
            {
                View template = doc.FilterElements<View>().FirstOrDefault(v => v.IsTemplate && v.Name == templateName);
                if (template != null)
                {
                    view.ViewTemplateId = template.Id;
                }
            }
            return view;
        }

        /// <summary> 按曲线与标高创建墙（墙类型取默认类型） </summary>
        public static Wall CreateWallVer(this Document doc, Curve curve, Level level, bool structural)
        {
            return Wall.Create(doc, curve, level.Id, structural);
        }

        /// <summary> 按曲线、墙类型、标高、高度与偏移创建墙 </summary>
        public static Wall CreateWallVer(this Document doc, Curve curve, WallType wallType, Level level, double height, double offset, bool flip, bool structural)
        {
            return Wall.Create(doc, curve, wallType.Id, level.Id, height, offset, flip, structural);
        }

        /// <summary> 按名称取视图类型（没有时由该视图族的类型复制一个），返回其Id </summary>
        public static ElementId GetViewFamilyType(this Document doc, string typeName, ViewFamily family)
        {
            ViewFamilyType type = doc.FilterElements<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == family && t.Name == typeName);
            if (type == null)
            {
                ViewFamilyType first = doc.FilterElements<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == family);
                if (first == null)
                {
                    return ElementId.InvalidElementId;
                }
                type = first.Duplicate(typeName) as ViewFamilyType;
            }
            return type.Id;
        }

        private static ElementId GetViewFamilyTypeId(Document doc, ViewFamily family)
        {
            ViewFamilyType type = doc.FilterElements<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == family);
            return type == null ? ElementId.InvalidElementId : type.Id;
        }
    }
}
