using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 文档扩展：按类型、类别、过滤器、视图与空间位置查找构件，删除构件
    /// </summary>
    public static class DocumentExtend
    {
        #region 过滤构件
        /// <summary>
        /// 文档中类型为 T 的构件（可再按过滤器筛选）
        /// </summary>
        public static List<T> FilterElements<T>(this Document doc, ElementFilter filter = null) where T : class
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            if (filter != null)
            {
                collector.WherePasses(filter);
            }
            return collector.OfType<T>().ToList();
        }

        /// <summary>
        /// 视图中类型为 T 的构件（视图为 null 时取整个文档）
        /// </summary>
        public static List<T> FilterElements<T>(this Document doc, View view, ElementFilter filter = null) where T : class
        {
            FilteredElementCollector collector = view == null ? new FilteredElementCollector(doc) : new FilteredElementCollector(doc, view.Id);
            if (filter != null)
            {
                collector.WherePasses(filter);
            }
            return collector.OfType<T>().ToList();
        }

        /// <summary>
        /// 文档（或视图）中类型为 T 且满足条件的构件
        /// </summary>
        public static List<T> FilterElements<T>(this Document doc, Predicate<T> match, View view = null) where T : class
        {
            return doc.FilterElements<T>(view).FindAll(match);
        }

        /// <summary>
        /// 某类别的构件或构件类型
        /// </summary>
        public static List<Element> FilterElements(this Document doc, BuiltInCategory category, bool isElementType = false)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc).OfCategory(category);
            return (isElementType ? collector.WhereElementIsElementType() : collector.WhereElementIsNotElementType()).ToList();
        }

        /// <summary>
        /// 某类的构件
        /// </summary>
        public static List<Element> FilterElements(this Document doc, Type type)
        {
            return new FilteredElementCollector(doc).OfClass(type).ToList();
        }

        /// <summary>
        /// 通过过滤器的构件
        /// </summary>
        public static List<Element> FilterElements(this Document doc, ElementFilter filter)
        {
            return new FilteredElementCollector(doc).WherePasses(filter).ToList();
        }

        /// <summary>
        /// 通过过滤器且按驱动方式（点或线）筛选的族实例
        /// </summary>
        public static List<FamilyInstance> FilterInstances(this Document doc, IAllowElement elementFilter, DrivenTypes drivenType)
        {
            return doc.FilterElements<FamilyInstance>().FindAll(fi =>
                (elementFilter == null || elementFilter.IsAllow(fi))
                && (drivenType == DrivenTypes.Point ? fi.Location is LocationPoint
                    : drivenType == DrivenTypes.Curve ? fi.Location is LocationCurve : true));
        }

        /// <summary>
        /// 文档中类型为 T 的全部构件
        /// </summary>
        public static List<T> GetElements<T>(this Document doc) where T : Element
        {
            return doc.FilterElements<T>();
        }

        /// <summary>
        /// 某类别中类型为 T 的构件
        /// </summary>
        public static List<T> GetElements<T>(this Document doc, BuiltInCategory category) where T : Element
        {
            return doc.FilterElements<T>(new ElementCategoryFilter(category));
        }

        /// <summary>
        /// 与构件包围盒相交的类型为 T 的构件（不含其自身）
        /// </summary>
        public static List<T> GetElements<T>(this Document doc, Element elem) where T : Element
        {
            return doc.GetElements(elem).OfType<T>().ToList();
        }

        /// <summary>
        /// 某类的构件
        /// </summary>
        public static List<Element> GetElements(this Document doc, Type type)
        {
            return doc.FilterElements(type);
        }

        /// <summary>
        /// 通过过滤器的构件
        /// </summary>
        public static List<Element> GetElements(this Document doc, ElementFilter filter)
        {
            return doc.FilterElements(filter);
        }

        /// <summary>
        /// 视图中（可再按过滤器筛选）的构件
        /// </summary>
        public static List<Element> GetElements(this Document doc, View view, ElementFilter filter = null)
        {
            return doc.FilterElements<Element>(view, filter);
        }

        /// <summary>
        /// 与构件包围盒相交的构件（不含其自身）
        /// </summary>
        public static List<Element> GetElements(this Document doc, Element elem)
        {
            BoundingBoxXYZ box = elem.get_BoundingBox(null);
            if (box == null)
            {
                return new List<Element>();
            }
            return doc.GetElements(box).FindAll(e => e.Id != elem.Id);
        }

        /// <summary>
        /// 包围盒与该区域相交的模型构件
        /// </summary>
        public static List<Element> GetElements(this Document doc, BoundingBoxXYZ box)
        {
            return ModelElements(doc).FindAll(e => Intersects(e.get_BoundingBox(null), box.Min, box.Max));
        }

        /// <summary>
        /// 包围盒包含该点的模型构件，可再按过滤器筛选
        /// </summary>
        public static List<Element> GetElements(this Document doc, XYZ pt, ElementFilter filter = null)
        {
            return doc.GetElements(pt, 0).FindAll(e => filter == null || filter.PassesFilter(e));
        }

        /// <summary>
        /// 该点所在高度的水平面（外扩 offset，同框选区域）截到的模型构件，即该高度上可围成边界的构件，可再按过滤器筛选
        /// </summary>
        public static List<Element> GetElements(this Document doc, XYZ pt, ElementFilter filter, double offset)
        {
            PickedBox plane = new PickedBox(new XYZ(double.MinValue, double.MinValue, pt.Z), new XYZ(double.MaxValue, double.MaxValue, pt.Z));
            return doc.GetElements(plane, filter, offset);
        }

        /// <summary>
        /// 包围盒外扩 offset 后包含该点的模型构件
        /// </summary>
        public static List<Element> GetElements(this Document doc, XYZ pt, double offset)
        {
            XYZ d = new XYZ(offset, offset, offset);
            return ModelElements(doc).FindAll(e => Intersects(e.get_BoundingBox(null), pt - d, pt + d));
        }

        /// <summary>
        /// 视图中的构件（含该视图自有的注释等构件）
        /// </summary>
        public static List<Element> GetElements(this Document doc, ElementId viewId)
        {
            return new FilteredElementCollector(doc, viewId).ToList();
        }

        /// <summary>
        /// 所在标高位于两标高之间（含两端）的构件
        /// </summary>
        public static List<Element> GetElements(this Document doc, Level baseLevel, Level topLevel)
        {
            double bottom = Math.Min(baseLevel.Elevation, topLevel.Elevation), top = Math.Max(baseLevel.Elevation, topLevel.Elevation);
            return new FilteredElementCollector(doc).WhereElementIsNotElementType().Where(e =>
            {
                Level level = doc.GetElement(e.LevelIdEx()) as Level;
                return level != null && level.Elevation >= bottom && level.Elevation <= top;
            }).ToList();
        }

        /// <summary>
        /// 有几何的模型构件（不含构件类型与视图）
        /// </summary>
        public static List<Element> GetGeomElements(this Document doc)
        {
            return ModelElements(doc);
        }

        /// <summary>
        /// 平面上包含全部模型构件、竖向从底标高到顶标高（各加偏移，单位毫米）的范围
        /// </summary>
        public static Outline CreateOutline(this Document doc, Level baseLevel, Level topLevel, double baseOffset, double topOffset)
        {
            List<BoundingBoxXYZ> boxes = ModelElements(doc).ConvertAll(e => e.get_BoundingBox(null));
            double minX = boxes.Count == 0 ? 0 : boxes.Min(b => b.Min.X), minY = boxes.Count == 0 ? 0 : boxes.Min(b => b.Min.Y);
            double maxX = boxes.Count == 0 ? 0 : boxes.Max(b => b.Max.X), maxY = boxes.Count == 0 ? 0 : boxes.Max(b => b.Max.Y);
            return new Outline(new XYZ(minX, minY, baseLevel.Elevation + baseOffset.ConvertToAPI()),
                new XYZ(maxX, maxY, topLevel.Elevation + topOffset.ConvertToAPI()));
        }

        /// <summary>
        /// 文档中的全部构件，includeType 为 true 时包含构件类型
        /// </summary>
        public static List<Element> GetAllElements(this Document doc, bool includeType)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            return (includeType ? collector : collector.WhereElementIsNotElementType()).ToList();
        }

        /// <summary>
        /// 当前视图中的构件
        /// </summary>
        public static List<Element> GetElementsInActiveView(this Document doc)
        {
            return doc.GetElements(doc.ActiveView);
        }

        /// <summary>
        /// 位于两标高之间（按偏移，单位毫米）的模型构件；elementsUp 为从中伸出上标高的构件
        /// </summary>
        public static List<Element> GetAvailablyElements(Document doc, Level baseLevel, Level topLevel, double baseOffset, double topOffset, ViewDisciplineT viewDisciplineT, out List<Element> elementsUp)
        {
            double bottom = baseLevel.Elevation + baseOffset.ConvertToAPI();
            double top = topLevel.Elevation + topOffset.ConvertToAPI();
            List<Element> results = new List<Element>();
            elementsUp = new List<Element>();
            foreach (Element e in ModelElements(doc))
            {
                BoundingBoxXYZ box = e.get_BoundingBox(null);
                if (box.Max.Z >= bottom && box.Min.Z <= top)
                {
                    results.Add(e);
                    if (box.Max.Z > top)
                    {
                        elementsUp.Add(e);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// 位于两标高之间（按偏移，单位毫米）的模型构件
        /// </summary>
        public static List<Element> GetAvailablyElements(this Document doc, Level baseLevel, Level topLevel, double baseOffset, double topOffset, ViewDisciplineT viewDisciplineT)
        {
            List<Element> elementsUp;
            return GetAvailablyElements(doc, baseLevel, topLevel, baseOffset, topOffset, viewDisciplineT, out elementsUp);
        }
        #endregion

        #region 按Id或名称查找
        /// <summary>
        /// 按整数Id取构件
        /// </summary>
        public static Element GetElement(this Document doc, int id)
        {
            return doc.GetElement(new ElementId(id));
        }

        /// <summary>
        /// 内置类别对应的类别，文档中没有时为 null
        /// </summary>
        public static Category GetCategory(this Document doc, BuiltInCategory category)
        {
            return doc.Settings.Categories.get_Item(category);
        }

        /// <summary>
        /// 按Id取构件并转换为 T，不是 T 时为 null
        /// </summary>
        public static T GetElementT<T>(this Document doc, ElementId id) where T : Element
        {
            if (id == null)
            {
                return null;
            }
            return doc.GetElement(id) as T;
        }

        /// <summary>
        /// 文档的路径，未保存的文档为其标题
        /// </summary>
        public static string GetPathNameOrTitle(this Document doc)
        {
            return string.IsNullOrEmpty(doc.PathName) ? doc.Title : doc.PathName;
        }

        /// <summary>
        /// 不带扩展名的文档标题
        /// </summary>
        public static string GetShortTitle(this Document doc)
        {
            return System.IO.Path.GetFileNameWithoutExtension(doc.Title);
        }

        /// <summary>
        /// 按名称查找材质，没有时为 null
        /// </summary>
        public static Material GetMaterial(this Document doc, string name)
        {
            return doc.FilterElements<Material>().Find(m => m.Name == name);
        }

        /// <summary>
        /// 按名称查找线型图案，没有时按给定的划线与空格长度（交替）新建
        /// </summary>
        public static LinePatternElement GetLinePatternByName(this Document doc, string name, List<double> segmentLengths)
        {
            LinePatternElement element = LinePatternElement.GetLinePatternElementByName(doc, name);
            if (element == null)
            {
                LinePattern pattern = new LinePattern(name);
                List<LinePatternSegment> segments = new List<LinePatternSegment>();
                for (int i = 0; i < segmentLengths.Count; i++)
                {
                    segments.Add(new LinePatternSegment(i % 2 == 0 ? LinePatternSegmentType.Dash : LinePatternSegmentType.Space, segmentLengths[i]));
                }
                pattern.SetSegments(segments);
                element = LinePatternElement.Create(doc, pattern);
            }
            return element;
        }

        /// <summary>
        /// 按名称与类别查找族，没有时为 null
        /// </summary>
        public static Family FindFamily(this Document doc, string name, BuiltInCategory category)
        {
            return doc.FilterElements<Family>().Find(f => f.Name == name && (f.FamilyCategory == null || f.FamilyCategory.IsEqual(category)));
        }

        /// <summary>
        /// 某类别中叠放在一起的构件，按重叠处分组：包围盒相互重叠（有体积），墙、梁还须位置线在同一直线上且共有一段长度
        /// （只在端部、角部相接的不算）；一组为彼此相连地重叠的构件，不与其它构件重叠的构件不出现
        /// </summary>
        public static List<List<Element>> GetOverlapElements(this Document doc, BuiltInCategory category)
        {
            List<Element> elements = doc.FilterElements(category).FindAll(e => e.get_BoundingBox(null) != null);
            List<List<Element>> groups = new List<List<Element>>();
            while (elements.Count > 0)
            {
                List<Element> group = new List<Element> { elements[0] };
                elements.RemoveAt(0);
                for (int i = 0; i < group.Count; i++)
                {
                    Element element = group[i];
                    BoundingBoxXYZ box = element.get_BoundingBox(null);
                    List<Element> touching = elements.FindAll(o => Overlaps(box, o.get_BoundingBox(null))
                        && (category != BuiltInCategory.OST_Walls && category != BuiltInCategory.OST_StructuralFraming || LieOnOneLine(element, o)));
                    elements.RemoveAll(touching.Contains);
                    group.AddRange(touching);
                }
                if (group.Count > 1)
                {
                    groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>
        /// 字体、字高（毫米）与宽度系数对应的文字类型，没有时由第一个文字类型复制；文档中没有文字类型时为 null
        /// </summary>
        public static TextNoteType GetTextNodeType(this Document doc, string fontName, double fontSize, double widthFactor)
        {
            string name = string.Format("{0}-{1}-{2}", fontName, fontSize, widthFactor);
            List<TextNoteType> types = doc.FilterElements<TextNoteType>();
            TextNoteType type = types.Find(t => t.Name == name);
            if (type == null && types.Count > 0)
            {
                type = types[0].DuplicateT(name);
                type.SetParameter(BuiltInParameter.TEXT_FONT, fontName);
                type.SetParameter(BuiltInParameter.TEXT_SIZE, fontSize.ConvertToAPI());
                type.SetParameter(BuiltInParameter.TEXT_WIDTH_SCALE, widthFactor);
            }
            return type;
        }

        /// <summary>
        /// 名称对应的文字类型；没有时为 null
        /// </summary>
        public static TextNoteType FindTextNodeType(this Document doc, string name)
        {
            return doc.FilterElements<TextNoteType>().Find(t => t.Name == name);
        }

        /// <summary>
        /// 名称对应的文字类型；没有时为文档的第一个文字类型
        /// </summary>
        public static TextNoteType GetTextNodeType(this Document doc, string name)
        {
            return doc.FindTextNodeType(name) ?? doc.FilterElements<TextNoteType>().FirstOrDefault();
        }

        /// <summary>
        /// 默认的尺寸标注类型
        /// </summary>
        public static DimensionType GetDimensionType(this Document doc)
        {
            return doc.FilterElements<DimensionType>().FirstOrDefault();
        }

        /// <summary>
        /// 按尺寸（毫米）、字体、宽度系数与颜色取尺寸标注类型：名称由这些值组成，没有时由默认类型复制，
        /// 再设置文字大小、字体、宽度系数与线颜色
        /// </summary>
        public static DimensionType CreateDimensionType(this Document doc, double tickSize, double witnessLineExtension, double witnessLineGap,
            double dimensionLineExtension, double textOffset, double textSize, string fontName, double widthFactor, int color)
        {
            string name = string.Join("-", fontName, tickSize, witnessLineExtension, witnessLineGap, dimensionLineExtension, textOffset, textSize, widthFactor, color);
            DimensionType type = doc.FilterElements<DimensionType>().Find(t => t.Name == name);
            if (type == null)
            {
                DimensionType baseType = doc.GetDimensionType();
                if (baseType == null)
                {
                    return null;
                }
                type = baseType.DuplicateT(name);
                type.SetParameter(BuiltInParameter.TEXT_SIZE, textSize.ConvertToAPI());
                type.SetParameter(BuiltInParameter.TEXT_FONT, fontName);
                type.SetParameter(BuiltInParameter.TEXT_WIDTH_SCALE, widthFactor);
                type.SetParameter(BuiltInParameter.LINE_COLOR, color);
            }
            return type;
        }

        /// <summary>
        /// 文档中全部模型构件包围盒的中心
        /// </summary>
        public static XYZ FindDocCenter(this Document doc)
        {
            List<BoundingBoxXYZ> boxes = ModelElements(doc).ConvertAll(e => e.get_BoundingBox(null));
            if (boxes.Count == 0)
            {
                return XYZ.Zero;
            }
            XYZ min = new XYZ(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z));
            XYZ max = new XYZ(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z));
            return (min + max) / 2;
        }
        #endregion

        #region 明细表
        /// <summary>
        /// 新建某类别（面积时为该面积方案）的明细表，按顺序加入与名称相同的字段（类别中没有的参数跳过）
        /// </summary>
        public static ViewSchedule CreateViewSchedule(this Document doc, string name, BuiltInCategory category, IEnumerable<string> fieldNames, ElementId areaSchemeId = null)
        {
            ViewSchedule schedule = areaSchemeId == null
                ? ViewSchedule.CreateSchedule(doc, new ElementId(category))
                : ViewSchedule.CreateSchedule(doc, new ElementId(category), areaSchemeId);
            schedule.Name = name;
            IList<SchedulableField> schedulableFields = schedule.Definition.GetSchedulableFields();
            foreach (string fieldName in fieldNames)
            {
                SchedulableField field = schedulableFields.FirstOrDefault(f => f.GetName(doc) == fieldName);
                if (field != null)
                {
                    schedule.Definition.AddField(field);
                }
            }
            return schedule;
        }
        #endregion

        #region 修改与删除
        /// <summary>
        /// 绕过点的竖直轴旋转构件（弧度）
        /// </summary>
        public static void RotateElement(this Document doc, Element elem, XYZ pt, double angle)
        {
            Line axis = Line.CreateBound(pt, new XYZ(pt.X, pt.Y, pt.Z + 1));
            ElementTransformUtils.RotateElement(doc, elem.Id, axis, angle);
        }

        /// <summary>
        /// 绕轴旋转构件（弧度）
        /// </summary>
        public static void RotateElement(this Document doc, Element elem, Line axis, double angle)
        {
            ElementTransformUtils.RotateElement(doc, elem.Id, axis, angle);
        }

        /// <summary>
        /// 平移构件
        /// </summary>
        public static void MoveElement(this Document doc, ElementId id, XYZ translation)
        {
            ElementTransformUtils.MoveElement(doc, id, translation);
        }

        /// <summary>
        /// 镜像构件（保留原构件）
        /// </summary>
        public static void MirrorElement(this Document doc, ElementId id, Plane plane)
        {
            ElementTransformUtils.MirrorElement(doc, id, plane);
        }

        /// <summary>
        /// 删除构件（null 时跳过）
        /// </summary>
        public static void DeleteVer(this Document doc, Element elem)
        {
            if (elem != null) doc.Delete(elem.Id);
        }

        /// <summary>
        /// 删除构件
        /// </summary>
        public static void DeleteVer(this Document doc, ElementId id)
        {
            doc.Delete(id);
        }

        /// <summary>
        /// 删除一组构件（已删除的跳过）
        /// </summary>
        public static void Deletes<T>(this Document doc, IEnumerable<T> elements) where T : Element
        {
            List<ElementId> ids = elements.Where(e => e != null).Select(e => e.Id).ToList();
            doc.Deletes(ids);
        }

        /// <summary>
        /// 删除一组构件（已删除的跳过）
        /// </summary>
        public static void Deletes(this Document doc, ElementSet elements)
        {
            doc.Deletes(elements.Cast<Element>());
        }

        /// <summary>
        /// 按Id删除一组构件（已删除的跳过）
        /// </summary>
        public static void Deletes(this Document doc, ICollection<ElementId> ids)
        {
            List<ElementId> remain = ids.Where(id => doc.GetElement(id) != null).Distinct().ToList();
            if (remain.Count > 0)
            {
                doc.Delete(remain);
            }
        }
        #endregion

        /// <summary>
        /// 有包围盒的模型构件（不含构件类型与视图）
        /// </summary>
        private static List<Element> ModelElements(Document doc)
        {
            return new FilteredElementCollector(doc).WhereElementIsNotElementType()
                .Where(e => !(e is View) && e.get_BoundingBox(null) != null).ToList();
        }

        private static bool Overlaps(BoundingBoxXYZ a, BoundingBoxXYZ b)
        {
            const double tolerance = 1e-9;
            return a.Min.X < b.Max.X - tolerance && a.Max.X > b.Min.X + tolerance
                && a.Min.Y < b.Max.Y - tolerance && a.Max.Y > b.Min.Y + tolerance
                && a.Min.Z < b.Max.Z - tolerance && a.Max.Z > b.Min.Z + tolerance;
        }

        /// <summary>
        /// 两构件的位置线在同一直线（圆弧）上且共有一段长度：一条线的端点或中点落在另一条线上端点以外处；没有位置线时为 true
        /// </summary>
        private static bool LieOnOneLine(Element a, Element b)
        {
            LocationCurve first = a.Location as LocationCurve, second = b.Location as LocationCurve;
            if (first == null || second == null)
            {
                return true;
            }
            return first.Curve.IsOnCurve(second.Curve) && new[] { 0, 0.5, 1 }.Any(p =>
                IsInside(first.Curve, second.Curve.Evaluate(p, true)) || IsInside(second.Curve, first.Curve.Evaluate(p, true)));
        }

        private static bool IsInside(Curve curve, XYZ point)
        {
            return curve.IsOnCurve(point) && !point.IsEqual(curve.GetEndPoint(0)) && !point.IsEqual(curve.GetEndPoint(1));
        }

        private static bool Intersects(BoundingBoxXYZ box, XYZ min, XYZ max)
        {
            return box != null
                && box.Min.X <= max.X && box.Max.X >= min.X
                && box.Min.Y <= max.Y && box.Max.Y >= min.Y
                && box.Min.Z <= max.Z && box.Max.Z >= min.Z;
        }
    }
}
