/*
 * Supplies Revit pick filters (ISelectionFilter implementations) that decide which elements, and
 * which faces or edges of them, a user may pick. SelectionFilters keeps one shared instance of
 * most filters in static fields, created on first read, so callers can pass for example
 * SelectionFilters.Beam straight into a pick call. Each filter's AllowElement tests the element by
 * its .NET type, its category, its structural flag, its family or type name, or data stored on the
 * element through ElementDataStorage and extension methods. AllowReference mostly returns true;
 * the vertical-face and roof-edge filters instead load the picked geometry and test its
 * orientation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 设置构件选择过滤器
    /// </summary>
    public static class SelectionFilters
    {
        /// <summary>
        /// Unlike the other getters, this one builds a new AllElementSelectionFilter on every read
        /// and keeps nothing in a field.
        /// </summary>
        public static AllElementSelectionFilter All
        {
            get { return new AllElementSelectionFilter(); }
        }

        #region 民用、非标准
        /// <summary>
        /// Backing fields for the getters below; each stays null until its getter is first read.
        /// </summary>
        private static SelectionFilter<Level> m_Level;
        private static SelectionFilter<Grid> m_Grid;
        private static SelectionFilter<Wall> m_Wall;
        private static SelectionFilter<IndependentTag> m_Tag;
        private static CurtainWallFilter m_CurtainWall;
        private static AcWallSelectionFilter m_AcWall;
        private static StWallSelectionFilter m_StWall;
        private static SelectionFilter<Floor> m_Floor;
        private static DoorSelectionFilter m_Door;
        private static BeamSelectionFilter m_Beam;
        private static BeamVerticalFaceSelectionFilter m_BeamVerticalFace;
        private static PositiveSteelSelectionFilter p_Steel;
        private static NegativeSteelSelectionFilter n_Steel;
        private static BeamLineSelectionFilter m_BeamLine;
        private static ElementSelectionFilter m_Element;
        private static PurlineSelectionFilter m_Purline;
        private static PrimaryBeamSelectionFilter m_PrimaryBeam;
        private static StColumnSelectionFilter m_StColumn;
        private static AcColumnSelectionFilter m_AcColumn;
        private static AllColumnSelectionFilter m_AllColumn;
        private static AllColumnVerticalFaceSelectionFilter m_AllColumnVerticalFace;
        private static WallVerticalFaceSelectionFilter m_WallVerticalFace;
        private static FoundationSelectionFilter m_Foundation;
        private static SelectionFilter<Room> m_Room;
        private static SelectionFilter<Dimension> m_Dimension;
        private static SelectionFilter<DetailCurve> m_DetailCurve;
        private static SelectionFilter<TextNote> m_TextNote;
        private static SelectionFilter<ReferencePlane> m_RefPlan;
        private static JointSelectionFilter m_Joint;
        private static SelectionHaveIdFilter m_HaveId;
        private static WallBeamColumnSelectionFilter m_WallBeamColumn;
        private static WallBeamColumnVerticalFaceSelectionFilter m_WallBeamColumnVerticalFace;

        /// <summary>
        /// The ?? with an assignment builds the filter on the first read, stores it in m_Level and
        /// returns that stored object on every later read. So two calls to SelectionFilters.Level
        /// give the same instance.
        /// </summary>
        public static SelectionFilter<Level> Level
        {
            get { return m_Level ?? (m_Level = new SelectionFilter<Level>()); }
        }
        public static SelectionFilter<Grid> Grid
        {
            get { return m_Grid ?? (m_Grid = new SelectionFilter<Grid>()); }
        }
        public static SelectionFilter<Wall> Wall
        {
            get
            {
                // 当为空时，才进行赋值
                m_Wall = m_Wall ?? new SelectionFilter<Wall>();
                return m_Wall;
            }
        }
        public static SelectionFilter<IndependentTag> Tag
        {
            get { return m_Tag ?? (m_Tag = new SelectionFilter<IndependentTag>()); }
        }
        public static CurtainWallFilter CurtainWall
        {
            get
            {
                return m_CurtainWall ?? (m_CurtainWall = new CurtainWallFilter());
            }
        }
        public static AcWallSelectionFilter AcWall
        {
            get { return m_AcWall ?? (m_AcWall = new AcWallSelectionFilter()); }
        }
        public static StWallSelectionFilter StWall
        {
            get { return m_StWall ?? (m_StWall = new StWallSelectionFilter()); }
        }
        /// <summary>
        /// Same lazy caching as the ?? getters, written as an explicit null check; later reads
        /// return the stored m_Floor.
        /// </summary>
        public static SelectionFilter<Floor> Floor
        {
            get
            {
                if (m_Floor == null)
                {
                    m_Floor = new SelectionFilter<Floor>();
                }

                return m_Floor;
            }
        }

        public static DoorSelectionFilter Door
        {
            get
            {
                if (m_Door == null)
                {
                    m_Door = new DoorSelectionFilter();
                }
                return m_Door;
            }
        }
        public static BeamSelectionFilter Beam
        {
            get
            {
                if (m_Beam == null)
                {
                    m_Beam = new BeamSelectionFilter();
                }
                return m_Beam;
            }
        }
        public static BeamVerticalFaceSelectionFilter BeamVerticalFace
        {
            get
            {
                if (m_BeamVerticalFace == null)
                {
                    m_BeamVerticalFace = new BeamVerticalFaceSelectionFilter();
                }
                return m_BeamVerticalFace;
            }
        }
        /// <summary>
        /// Cached in p_Steel, and NegativeSteel in n_Steel; the pattern is the same as the m_
        /// fields.
        /// </summary>
        public static PositiveSteelSelectionFilter PositiveSteel
        {
            get
            {
                if (p_Steel == null)
                {
                    p_Steel = new PositiveSteelSelectionFilter();
                }
                return p_Steel;
            }
        }

        public static NegativeSteelSelectionFilter NegativeSteel
        {
            get
            {
                if (n_Steel == null)
                {
                    n_Steel = new NegativeSteelSelectionFilter();
                }
                return n_Steel;
            }
        }
        public static BeamLineSelectionFilter BeamLine
        {
            get
            {
                if (m_BeamLine == null)
                {
                    m_BeamLine = new BeamLineSelectionFilter();
                }
                return m_BeamLine;
            }
        }
        /// <summary>
        /// Returns the non-generic ElementSelectionFilter, which is a different type from the
        /// generic ElementSelectionFilter&lt;T&gt; declared further down.
        /// </summary>
        public static ElementSelectionFilter Element
        {
            get
            {
                if (m_Element == null)
                {
                    m_Element = new ElementSelectionFilter();
                }
                return m_Element;
            }
        }
        public static PurlineSelectionFilter Purline
        {
            get
            {
                if (m_Purline == null)
                {
                    m_Purline = new PurlineSelectionFilter();
                }
                return m_Purline;
            }
        }
        public static PrimaryBeamSelectionFilter PrimaryBeam
        {
            get
            {
                if (m_PrimaryBeam == null)
                {
                    m_PrimaryBeam = new PrimaryBeamSelectionFilter();
                }
                return m_PrimaryBeam;
            }
        }
        public static StColumnSelectionFilter StColumn
        {
            get { return m_StColumn ?? (m_StColumn = new StColumnSelectionFilter()); }
        }
        public static AcColumnSelectionFilter AcColumn
        {
            get { return m_AcColumn ?? (m_AcColumn = new AcColumnSelectionFilter()); }
        }
        public static AllColumnSelectionFilter AllColumn
        {
            get { return m_AllColumn ?? (m_AllColumn = new AllColumnSelectionFilter()); }
        }
        public static AllColumnVerticalFaceSelectionFilter AllColumnVerticalFace
        {
            get { return m_AllColumnVerticalFace ?? (m_AllColumnVerticalFace = new AllColumnVerticalFaceSelectionFilter()); }
        }
        public static WallVerticalFaceSelectionFilter WallVerticalFace
        {
            get { return m_WallVerticalFace ?? (m_WallVerticalFace = new WallVerticalFaceSelectionFilter()); }
        }
        public static FoundationSelectionFilter Foundation
        {
            get { return m_Foundation ?? (m_Foundation = new FoundationSelectionFilter()); }
        }
        public static SelectionFilter<Room> Room
        {
            get
            {
                if (m_Room == null)
                {
                    return new SelectionFilter<Room>();
                }
                else
                {
                    return m_Room;
                }
            }
        }
        public static SelectionFilter<Dimension> Dimension
        {
            get
            {
                if (m_Dimension == null)
                {
                    m_Dimension = new SelectionFilter<Dimension>();
                }
                return m_Dimension;
            }
        }
        public static SelectionFilter<DetailCurve> DetailiCurve
        {
            get
            {
                if (m_DetailCurve == null)
                {
                    m_DetailCurve = new SelectionFilter<DetailCurve>();
                }
                return m_DetailCurve;
            }
        }
        public static SelectionFilter<TextNote> TextNote
        {
            get
            {
                if (m_TextNote == null)
                {
                    m_TextNote = new SelectionFilter<TextNote>();
                }
                return m_TextNote;
            }
        }
        public static SelectionFilter<ReferencePlane> ReferencePlane
        {
            get
            {
                if (m_RefPlan == null)
                {
                    m_RefPlan = new SelectionFilter<ReferencePlane>();
                }
                return m_RefPlan;
            }
        }
        public static JointSelectionFilter Joint
        {
            get { return m_Joint ?? (m_Joint = new JointSelectionFilter()); }
        }
        /// <summary>
        /// Cached in m_HaveId, created on the first read like the others.
        /// </summary>
        public static SelectionHaveIdFilter HaveIdElement
        {
            get { return m_HaveId ?? (m_HaveId = new SelectionHaveIdFilter()); }
        }
        public static WallBeamColumnSelectionFilter WallBeamColumn
        {
            get
            {
                if (m_WallBeamColumn == null)
                {
                    m_WallBeamColumn = new WallBeamColumnSelectionFilter();
                }
                return m_WallBeamColumn;
            }
        }
        public static WallBeamColumnVerticalFaceSelectionFilter WallBeamColumnVerticalFace
        {
            get
            {
                if (m_WallBeamColumnVerticalFace == null)
                {
                    m_WallBeamColumnVerticalFace = new WallBeamColumnVerticalFaceSelectionFilter();
                }
                return m_WallBeamColumnVerticalFace;
            }
        }
        #endregion
    }
    #region 过滤器定义
    /// <summary>
    /// 过滤器：通过类型，选择所需构件（一般用于集合压缩）
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SelectionFilter<T> : ISelectionFilter
    {
        /// <summary>
        /// The is test also accepts subclasses of T, so SelectionFilter&lt;Element&gt; would accept
        /// every element. A null elem gives false.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            return elem is T;
        }
        /// <summary>
        /// Returning true lets a face, edge or point be picked whenever its element passes
        /// AllowElement.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 选择类一
    /// </summary>
    public class CategorySelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// An empty string turns the family-name check in AllowElement off; only the two-argument
        /// constructor sets it.
        /// </summary>
        string m_FamilyName = "";
        /// <summary>
        /// 类别列表
        /// </summary>
        List<BuiltInCategory> listBic = new List<BuiltInCategory>();

        /// <summary>
        /// 设置过滤条件
        /// </summary>
        /// <param name="bic">目标类别</param>
        public CategorySelectionFilter(BuiltInCategory bic)
        {
            listBic.Add(bic);
        }

        /// <summary>
        /// 设置过滤条件
        /// </summary>
        /// <param name="bic">目标类别</param>
        /// <param name="strFamilyName">族名</param>
        public CategorySelectionFilter(BuiltInCategory bic, string strFamilyName)
        {
            listBic.Add(bic);
            m_FamilyName = strFamilyName;
        }
        /// <summary>
        /// 设置过滤条件
        /// </summary>
        /// <param name="categotyList">类别列表</param>
        public CategorySelectionFilter(List<BuiltInCategory> categotyList)
        {
            // Stores the caller's list itself and does not copy it, so later changes the caller
            // makes to that list change what this filter accepts.
            listBic = categotyList;
        }

        public bool AllowElement(Element elem)
        {
            // When a family name is set, the family check runs first and a mismatch rejects the
            // element before any category test.
            if (m_FamilyName.Length > 0)
            {
                if (elem.GetFamily().Name != m_FamilyName)
                {
                    return false;
                }
            }

            // Built-in category ids carry the enum's integer value, so casting each
            // BuiltInCategory to int and comparing it with Category.Id.IntegerValue matches the
            // element's category. An element whose category is in the list passes.
            return listBic.Exists(p => (int)p == elem.Category.Id.IntegerValue);
        }

        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>
    /// 结构墙过滤器
    /// </summary>
    public class StWallSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // The is check runs first, so the as cast is never null when GetIsStructural is
            // called; elements that are not walls are rejected.
            return elem is Wall && (elem as Wall).GetIsStructural();
        }

        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>
    /// 结构墙柱过滤器
    /// </summary>
    public class StWallOrStColumnSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Bit mask of the kinds to accept: 4 for structural walls, 2 for structural columns, plus
        /// the 1 that AllType.Null supplies.
        /// </summary>
        int flag;
        public StWallOrStColumnSelectionFilter(int flag)
        {
            this.flag = flag;
        }
        /// <summary>
        /// 可选的构件：Null 加上墙 0x4、结构柱 0x2，即上面的 7、5、3
        /// </summary>
        public enum AllType { Null = 1 }
        public StWallOrStColumnSelectionFilter(AllType flag) : this((int)flag)
        {
        }
        public bool AllowElement(Element elem)
        {
            // Only the values 7, 5 and 3 select anything: 7 accepts structural walls and
            // structural-column elements, 5 accepts structural walls only, 3 accepts structural
            // columns only. Any other value, including 1 alone, falls out of the switch to false.
            switch (flag)
            {
                case 7:
                    bool accepted = false;
                    // For flag 7 a wall is judged only by its structural flag; any element that is
                    // not a wall is judged only by its category.
                    if (elem is Wall)
                    {
                        accepted = (elem as Wall).GetIsStructural();
                    }
                    else
                    {
                        accepted = elem.Category.IsEqual(BuiltInCategory.OST_StructuralColumns);
                    }
                    return accepted;
                // In case 5 an element that is not a wall reaches break and then the final return
                // false.
                case 5:
                    if (elem is Wall)
                    {
                        return (elem as Wall).GetIsStructural();
                    }
                    break;
                case 3:
                    return elem.Category.IsEqual(BuiltInCategory.OST_StructuralColumns);
            }

            return false;
        }

        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>
    /// 建筑墙过滤
    /// </summary>
    public class AcWallSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // The inverse of StWallSelectionFilter: walls whose structural flag is off.
            return elem is Wall && !(elem as Wall).GetIsStructural();
        }

        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>
    /// 幕墙过滤
    /// </summary>
    public class CurtainWallFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // The as cast gives null for anything that is not a wall, and that is rejected at
            // once.
            Wall wall = (elem as Wall);
            if (wall == null)
            {
                return false;
            }

            // The null check on WallType must come before reading Kind, or that read would throw;
            // a wall with no type is refused.
            if (wall.WallType == null)
            {
                return false;
            }
            if (wall.WallType.Kind != WallKind.Curtain)
            {
                return false;
            }

            return true;
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 门过滤
    /// </summary>
    public class DoorSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Accepts by category only, so any element in the Doors category passes, whatever its
            // .NET type.
            return elem.Category.IsEqual(BuiltInCategory.OST_Doors);
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 梁过滤
    /// </summary>
    public class BeamSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // The FamilyInstance test comes first, so IsBeam is only reached for family instances
            // thanks to && short-circuiting.
            return (elem is FamilyInstance) && (elem.GetFamilyInstance().IsBeam());
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 梁立面选择过滤
    /// </summary>
    public class BeamVerticalFaceSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return (elem is FamilyInstance) && (elem.GetFamilyInstance().IsBeam());
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            // Loads the picked element from the current document held by ExternalDataWrapper, then
            // the geometry the reference points to. The as cast gives null when that geometry is
            // not a face, for example an edge.
            Face face = ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.Doc.GetElement(reference).GetGeometryObjectFromReference(reference) as Face;
            // A face whose plane normal almost equals +Z, such as a beam's top face, is refused.
            // The test compares with BasisZ only, and a non-face pick fails the null check.
            return face != null && !face.GetPlane(null).Normal.IsAlmostEqualTo(XYZ.BasisZ);
        }
    }

    /// <summary>
    /// 正筋 过滤
    /// </summary>
    public class PositiveSteelSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Three tests must all hold: a family instance, in the Detail Components category,
            // whose family symbol name contains 正筋. NegativeSteelSelectionFilter below is the same
            // test with 负筋.
            return (elem is FamilyInstance) && (elem.Category.IsEqual(BuiltInCategory.OST_DetailComponents) && elem.GetFamilySymbol().Name.Contains("正筋"));
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 负筋 过滤
    /// </summary>
    public class NegativeSteelSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return (elem is FamilyInstance) && (elem.Category.IsEqual(BuiltInCategory.OST_DetailComponents) && elem.GetFamilySymbol().Name.Contains("负筋"));
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 梁线选择过滤
    /// </summary>
    public class BeamLineSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if ((elem is FamilyInstance) && (elem.GetFamilyInstance().IsBeam()))
            {
                // A beam is accepted only when the GetLine extension yields a Line from its
                // location; when it yields null the beam is refused.
                Line l = elem.Location.GetLine();
                if (l != null)
                {
                    return true;
                }
            }
            return false;
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 檩条
    /// </summary>
    public class PurlineSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if ((elem is FamilyInstance) && (elem.GetFamilyInstance().IsBeam()))
            {
                // Beam kind is read from data stored on the element by GetBeamXData; only Purline
                // passes here.
                BeamTypeEnum l = elem.GetBeamXData();
                if (l == BeamTypeEnum.Purline)
                {
                    return true;
                }
            }
            return false;
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }


    /// <summary>
    /// 主梁
    /// </summary>
    public class PrimaryBeamSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if ((elem is FamilyInstance) && (elem.GetFamilyInstance().IsBeam()))
            {
                // Same beam check as the purline filter, but only beams whose stored data reads
                // Primary pass.
                BeamTypeEnum l = elem.GetBeamXData();
                if (l == BeamTypeEnum.Primary)
                {
                    return true;
                }
            }
            return false;
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 结构柱过滤
    /// </summary>
    public class StColumnSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Category test only: any element in Structural Columns passes, with no check on its
            // .NET type.
            return elem.Category.IsEqual(BuiltInCategory.OST_StructuralColumns);
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 建筑柱过滤
    /// </summary>
    public class AcColumnSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Architectural columns only; AllColumnSelectionFilter below accepts both column
            // categories.
            return elem.Category.IsEqual(BuiltInCategory.OST_Columns);
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 结构柱、建筑柱过滤
    /// </summary>
    public class AllColumnSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Either column category passes, so a mixed pick of architectural and structural
            // columns works with this one filter.
            return (elem.Category.IsEqual(BuiltInCategory.OST_Columns) || elem.Category.IsEqual(BuiltInCategory.OST_StructuralColumns));
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }
    /// <summary>
    /// 结构柱、建筑柱立面过滤
    /// </summary>
    public class AllColumnVerticalFaceSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return (elem.Category.IsEqual(BuiltInCategory.OST_Columns) || elem.Category.IsEqual(BuiltInCategory.OST_StructuralColumns));
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            // Same vertical-face test as the beam variant: the picked face is read through the
            // current document, and a face whose normal is almost +Z is refused.
            Face face = ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.Doc.GetElement(reference).GetGeometryObjectFromReference(reference) as Face;
            return face != null && !face.GetPlane(null).Normal.IsAlmostEqualTo(XYZ.BasisZ);
        }
    }

    public class WallVerticalFaceSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Any wall passes here, structural or not and curtain or not; the face test in
            // AllowReference does the narrowing.
            return elem is Wall;
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            // Same face test: non-face references and faces with a normal almost equal to +Z are
            // refused.
            Face face = ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.Doc.GetElement(reference).GetGeometryObjectFromReference(reference) as Face;
            return face != null && !face.GetPlane(null).Normal.IsAlmostEqualTo(XYZ.BasisZ);
        }
    }
    /// <summary>
    /// 交点选择过滤类
    /// </summary>
    public class JointSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Two independent markers make an element a joint. The first is a joint string stored
            // on the element; it counts only if it is non-empty and not all whitespace, so "  " is
            // refused here.
            string d = elem.GetJointXData();
            if (!string.IsNullOrEmpty(d) && !string.IsNullOrEmpty(d.Trim()))
            {
                return true;
            }

            // The second marker is an integer stored under T3PTIndexTag; a stored value of 0
            // counts as no index, so only non-zero values pass.
            int index = ElementDataStorage.GetElementData<int>(elem, DataEnum.T3PTIndexTag);
            if (index != 0)
            {
                return true;
            }

            return false;
        }
        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    public class JointGroupFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Accepted when the integer stored under jointComponentID is non-zero; 0 means the
            // element belongs to no joint group.
            int index = ElementDataStorage.GetElementData<int>(elem, DataEnum.jointComponentID);
            if (index != 0)
            {
                return true;
            }

            return false;
        }
        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }
    /// <summary>
    /// 主轴网过滤
    /// </summary>
    public class MainGridFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Grids pass unless the bool stored under ReferenceGrid is true, so grids that are
            // flagged as reference grids are hidden from the pick.
            return elem is Grid && !ElementDataStorage.GetElementData<bool>(elem, DataEnum.ReferenceGrid);
        }
        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>
    /// 基础
    /// </summary>
    public class FoundationSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem.Category.IsEqual(BuiltInCategory.OST_StructuralFoundation);
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 屋顶边缘过滤器
    /// </summary>
    public class RoofHorEdgeFilter : ISelectionFilter
    {
        /// <summary>
        /// Document used to resolve picked references; unlike the face filters above, this class is
        /// given it through the constructor instead of reading ExternalDataWrapper.
        /// </summary>
        Document m_doc;
        public RoofHorEdgeFilter(Document doc)
        {
            m_doc = doc;
        }
        public bool AllowElement(Element elem)
        {
            return elem is RoofBase;
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            // The picked geometry must be an edge; a face or any other geometry gives null from
            // the as cast and is refused.
            Edge roofEdge = m_doc.GetElement(reference).GetGeometryObjectFromReference(reference) as Edge;
            // The edge is turned into a curve and must be horizontal under the IsHorizontal3D
            // extension, so sloped and vertical roof edges cannot be picked.
            return roofEdge != null && roofEdge.AsCurve().IsHorizontal3D();
        }
    }

    /// <summary>
    /// 底板屋顶
    /// </summary>
    public class FootPrintRoofSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Only footprint roofs; RoofBase subclasses of other kinds are refused.
            return (elem is FootPrintRoof);
        }
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    /// <summary>
    /// 单选Element的过滤
    /// </summary>
    public class ElementSelectionFilter<T> : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            // Same test as SelectionFilter<T>, so subclasses of T pass as well.
            if (element is T)
                return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pt)
        {
            return true;
        }
    }
    /// <summary>
    /// 梁和墙过滤器
    /// </summary>
    public class BeamWallSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            if (element is Wall)
                return true;

            // Walls are accepted before any cast; other elements must be family instances that
            // IsBeam reports as beams.
            if ((element is FamilyInstance) && (element.GetFamilyInstance().IsBeam()))
            {
                return true;
            }
            return false;
        }

        public bool AllowReference(Reference refer, XYZ pt)
        {
            // Returning false here refuses picks of faces, edges or points, so this filter only
            // works for picks of whole elements.
            return false;
        }
    }
    public class TextNoteSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            if (element is TextNote)
                return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pt)
        {
            // As in BeamWallSelectionFilter, sub-element picks are refused and only whole text
            // notes can be picked.
            return false;
        }
    }
    public class WallAndBeamSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            // b stays false for anything that is not a family instance, so IsBeam is only called
            // on family instances.
            bool b = false;
            if (element is FamilyInstance)
            {
                b = (element.GetFamilyInstance().IsBeam());
            }
            // Same set as BeamWallSelectionFilter, but here AllowReference returns true, so faces
            // and edges of these elements can also be picked.
            return (element is Wall) || b;

        }

        public bool AllowReference(Reference refer, XYZ pt)
        {
            return true;
        }
    }

    public class GridAndReferenSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            // Grids and reference planes both pass; every other type is refused.
            if ((element is Grid) || (element is ReferencePlane))
            {
                return true;
            }
            return false;
        }
        public bool AllowReference(Reference refer, XYZ pt)
        {
            return true;
        }
    }

    public class AllSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            bool b = false;
            if (elem is FamilyInstance)
            {
                FamilyInstance fi = elem as FamilyInstance;
                // Family instances count only when their StructuralType is Beam or Column; braces,
                // footings and non-structural instances fall to the default case.
                switch (fi.StructuralType)
                {
                    case StructuralType.Beam:
                    case StructuralType.Column:
                        b = true;
                        break;
                    default:
                        break;
                }
            }
            // Walls, grids and reference planes are accepted by type alone, so the structural-type
            // switch matters only for family instances.
            return (elem is Wall) || (b) || (elem is Grid) || (elem is ReferencePlane);
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }

    #endregion
}
