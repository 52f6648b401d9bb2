/*
 * Sorts a mixed set of Revit elements into walls, floors, beams and structural columns, plus the
 * existing tags for each of those categories. For each host element it writes a size text onto the
 * element's type through SetSign and re-applies that type. It then places a new IndependentTag in
 * the view only when no tag in the matching list already points at the element. The TypeTagID
 * given to CreateTag is kept in a field, so the four per-category methods can switch each new tag
 * to a chosen tag type. IsNotHadTag removes each tag it matches from its list, so one existing tag
 * stops at most one new tag.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Linq;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitText.Text
{
    /// <summary>
    /// 构件类型标记类,根据构件类型添加构件类型标签
    /// </summary>
    public class TypeTagCreate
    {
        /// <summary>
        /// 标记偏离构件的距离
        /// </summary>
        private const double OFFSET = 0.5;
        /// <summary>
        /// Written by CreateTag and read by every Create*Tag method; when it or its
        /// Column/Wall/Beam/Floor member is null, new tags keep the type NewTag gives them.
        /// </summary>
        private TypeTagID m_TypeTagID;

        /// <summary>
        /// 模型构件类型标记
        /// </summary>
        /// <param name="elems">类型标记对象集合</param>
        /// <param name="view">视图</param>
        /// <param name="typeTagID">类型标记家族类型ID</param>
        public void CreateTag(List<Element> elems, View view, TypeTagID typeTagID)
        {
            // Stored before the calls below because they read the field, not a parameter; calling
            // a Create*Tag method directly uses whatever was stored last.
            m_TypeTagID = typeTagID;
            #region 构件拆分，根据族类别分成不同的构件

            // Walls and floors are sorted by .NET type, and beams, columns and all tags by
            // category id; elements matching none are ignored.
            List<Element> walls = new List<Element>();
            // Receives wall tags from the category switch and is passed to CreateWallTag as its
            // existing-tag list.
            List<Element> fiWall = new List<Element>();
            List<Element> fiBeam = new List<Element>();
            List<Element> fiBeamTag = new List<Element>();
            List<Element> fiColumn = new List<Element>();
            List<Element> fiColumnTag = new List<Element>();
            List<Element> floors = new List<Element>();
            List<Element> fiFloorTag = new List<Element>();
            //构件分类
            foreach (Element e in elems)
            {
                // Tags may arrive as family instances or as IndependentTag, and IsNotHadTag
                // handles both forms.
                if (e is FamilyInstance || e is IndependentTag)
                {
                    // The category ids are negative built-in category values; only a family
                    // instance or tag whose category id matches one of these cases is kept, all
                    // others are dropped.
                    switch (e.Category.Id.IntegerValue)
                    {
                        case -2001320://梁
                            fiBeam.Add(e);
                            break;
                        case -2001330://结构柱
                            fiColumn.Add(e);
                            break;
                        case -2005018://结构柱标记
                            fiColumnTag.Add(e);
                            break;
                        case -2005011://墙标记
                            fiWall.Add(e);
                            break;
                        case -2005026://楼板标记
                            fiFloorTag.Add(e);
                            break;
                        case -2005015://梁标记
                            fiBeamTag.Add(e);
                            break;
                    }
                }
                else if (e is Wall)
                {
                    walls.Add(e);
                }
                else if (e is Floor)
                {
                    floors.Add(e);
                }
            }
            #endregion
            // Each call gets only its own tag list, so a tag of one category never stops a new tag
            // of another.
            CreateColumnTag(fiColumn, fiColumnTag, view);
            CreateBeamTag(fiBeam, fiBeamTag, view);
            CreateWallTag(walls, fiWall, view);
            CreateFloorTag(floors, fiFloorTag, view);
        }
        /// <summary>
        /// 柱构件类型标记
        /// </summary>
        /// <param name="elems">柱构件集合</param>
        /// <param name="fiTags">已有的柱标记</param>
        /// <param name="view">视图</param>
        public void CreateColumnTag(List<Element> elems, List<Element> fiTags, View view)
        {
            Document doc = view.Document;
            foreach (Element e in elems)
            {
                // The sign is written on the FamilySymbol, which all instances of that type share,
                // so every column of one type rewrites the same sign.
                FamilySymbol fs = e.GetFamilySymbol();
                //根据族参数设置族标记。
                SetFamilySign(fs);
                // Re-assigns the instance to the id of the type it already has.
                e.ChangeTypeId(fs.Id);
                if (IsNotHadTag(fiTags, e))
                {
                    // The new tag is anchored at the upper corner of the element's bounding box in
                    // this view.
                    BoundingBoxXYZ box = e.get_BoundingBox(view);
                    IndependentTag it = doc.Create.NewTag(view, e, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, box.Max);
                    if (m_TypeTagID != null && m_TypeTagID.Column != null)
                    {
                        it.ChangeTypeId(m_TypeTagID.Column); 
                    }
                }
            }
        }

        /// <summary>
        /// 根据族参数设置族标记。
        /// </summary>
        /// <param name="symbol"></param>
        private static void SetFamilySign(FamilySymbol symbol)
        {
            // Display strings of the type's B and H parameters; for example "400" and "600" give
            // "400x600".
            string b = symbol.GetParameter("B").AsValueString();
            string h = symbol.GetParameter("H").AsValueString();
            // Stays null when either string is null or empty, and null is then passed to SetSign.
            string familySign = null;
            if (!string.IsNullOrEmpty(b) && !string.IsNullOrEmpty(h))
            {
                familySign = b + "x" + h;
            }
            symbol.SetSign(familySign);
        }
        /// <summary>
        /// 墙标记
        /// </summary>
        /// <param name="elems">墙构件集合</param>
        /// <param name="fiTags">已有的墙标记</param>
        /// <param name="view">视图</param>
        public void CreateWallTag(List<Element> elems, List<Element> fiTags, View view)
        {
            Document doc = view.Document;
            foreach (Element e in elems)
            {
                LocationCurve llc = e.Location as LocationCurve;
                Wall w = e as Wall;
                WallType type = w.WallType;
                // The wall type's sign is the display string of its width parameter.
                type.SetSign(type.GetParameter(BuiltInParameter.WALL_ATTR_WIDTH_PARAM).AsValueString());
                w.ChangeTypeId(type.Id);

                //是否取构件中心
                bool centerCurve = true;
                //标记距离
                double offset = w == null ? OFFSET : 0.5*w.Width + OFFSET;
                if (llc.Curve is Arc)
                {
                    offset += 0.25;
                }
                //偏离外边
                XYZ leftP = llc.Curve.Offset(offset).MiddlePoint();
                XYZ rightP = llc.Curve.Offset(-offset).MiddlePoint();
                XYZ middle = (leftP.Y) > (rightP.Y) ? leftP : rightP;
                //偏离中心
                if (centerCurve)
                {
                    // Exact equality tests: a vertical wall (same X on both sides) moves the point
                    // down 2 in Y, a horizontal wall (same Y) moves it left 2 in X, and a slightly
                    // skewed wall gets neither shift. centerCurve is always true, so this block
                    // always runs.
                    double leftx = leftP.X;
                    if (leftx.Equals(rightP.X))
                    {
                        middle = middle.AddY(-2);
                    }
                    else if (leftP.Y.Equals(rightP.Y))
                    {
                        middle = middle.AddX(-2);
                    }
                }

                if (IsNotHadTag(fiTags, e))
                {
                    IndependentTag it = doc.Create.NewTag(view, e, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, middle);
                    if (m_TypeTagID != null && m_TypeTagID.Wall != null)
                    {
                        it.ChangeTypeId(m_TypeTagID.Wall);
                    }
                }
            }
        }

        /// <summary>
        /// 梁标记
        /// </summary>
        /// <param name="elems">梁构件集合</param>
        /// <param name="fiTags">已有的梁标记</param>
        /// <param name="view">视图</param>
        public void CreateBeamTag(List<Element> elems, List<Element> fiTags, View view)
        {
            Document doc = view.Document;
            foreach (FamilyInstance e in elems.OfType<FamilyInstance>())
            {
                // Only positive Z and Y values enter the sign, each converted by ConvertFromAPI
                // and rounded; for example Z 600 and Y 300 give "600x300", Y alone gives "300",
                // and neither gives "".
                XYZ xyz = e.GetRectangleBeamSize();
                string s = "";
                if (xyz.Z > 0)
                {
                    s += xyz.Z.ConvertFromAPI().Round().ToString();
                }
                if (xyz.Y > 0)
                {
                    if (s.Length > 0)
                    {
                        s += "x";
                    }
                    s += xyz.Y.ConvertFromAPI().Round().ToString();
                }

                FamilySymbol type = e.GetFamilySymbol();
                type.SetSign(s);
                e.ChangeTypeId(type.Id);

                //梁族或族类型的长度不一样，再调整偏移距离
                double min = 9876543.0;
                //梁边最小长度的截面，得到梁截面宽的一半
                foreach (Curve c in e.GetPlanarFaceCurve(XYZ.BasisZ))
                {
                    if (c.Length < min)
                    {
                        min = c.Length;
                    }
                }
                // No curve was found, so the offset falls back to OFFSET alone.
                if (min > 9876540.0)
                {
                    min = 0;
                }
                // For example, a shortest edge of 1.0 gives 0.5 * 1.0 + 0.5 = 1.0, and an arc
                // raises it to 1.25.
                double offset = 0.5 * min + OFFSET;
                LocationCurve llc = e.Location as LocationCurve;
                if (llc.Curve is Arc)
                {
                    offset += 0.25;
                }
                //偏离外边
                XYZ leftP = llc.Curve.Offset(offset).MiddlePoint();
                // As for walls, the side point with the larger Y becomes the tag point, with
                // rightP on a tie; beams get no vertical or horizontal shift.
                XYZ rightP = llc.Curve.Offset(-offset).MiddlePoint();

                if (IsNotHadTag(fiTags, e))
                {
                    IndependentTag it = doc.Create.NewTag(view, e, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, 
                        (leftP.Y) > (rightP.Y) ? leftP : rightP);
                    if (m_TypeTagID != null && m_TypeTagID.Beam != null)
                    {
                        it.ChangeTypeId(m_TypeTagID.Beam);
                    }
                }
            }
        }

        /// <summary>
        /// 楼板标记
        /// </summary>
        /// <param name="elems">楼板构件集合</param>
        /// <param name="fiTags">已有的楼板标记</param>
        /// <param name="view">视图</param>
        public void CreateFloorTag(List<Element> elems, List<Element> fiTags, View view)
        {
            Document doc = view.Document;
            foreach (Floor e in elems.OfType<Floor>())
            {
                FloorType ft = e.FloorType;
                // The sign is read from the floor instance's core thickness parameter and written
                // to its FloorType.
                ft.SetSign(e.GetParameter(BuiltInParameter.STRUCTURAL_FLOOR_CORE_THICKNESS).AsValueString());
                e.ChangeTypeId(ft.Id);
                if (IsNotHadTag(fiTags, e))
                {
                    BoundingBoxXYZ box = e.get_BoundingBox(view);
                    // The tag goes at the center of the floor's bounding box in this view.
                    IndependentTag it = doc.Create.NewTag(view, e, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, (box.Max + box.Min) / 2);
                    if (m_TypeTagID != null && m_TypeTagID.Floor != null)
                    {
                        it.ChangeTypeId(m_TypeTagID.Floor);
                    }
                }
            }
        }
        /// <summary>
        /// 构件没有类型标记，创建类型标记
        /// </summary>
        /// <param name="fiTags">已有的类型标记构件</param>
        /// <param name="host">主体构件</param>
        /// <returns></returns>
        private bool IsNotHadTag(List<Element> fiTags, Element host)
        {
            bool hasNoTag = true;
            // Linear scan; at the first match the tag is removed and the loop stops, so later
            // hosts search a shorter list.
            for (int i = 0; i < fiTags.Count; i++)
            {
                FamilyInstance fi = fiTags[i] as FamilyInstance;
                IndependentTag tag = fiTags[i] as IndependentTag;
                // A tag's host is its TaggedLocalElementId, and a family-instance tag's host is
                // its Host.
                ElementId hostId = tag != null ? tag.TaggedLocalElementId : fi.Host.Id;
                // Each existing tag is matched to an element by its tagged or Host id, so a tag is
                // treated as belonging to the element it tags.
                if (hostId.IntegerValue == host.Id.IntegerValue)
                {
                    hasNoTag = false;
                    fiTags.RemoveAt(i);
                    break;
                }
            }
            return hasNoTag;
        }
    }
}
