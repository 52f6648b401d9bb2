/*
 * Copies structural data between the active Revit document and the DCP database, and also exports
 * element geometry as meshes. On the way in, walls, floors, levels, grids and structural beam,
 * brace and column family instances are turned into EntityData records, with lengths passed
 * through ConvertFromAPI. On the way out, those records become DCP nodes, sections, members,
 * holes, floors and axes. Floors must be written first, because AddLevels fills m_Levels (Revit
 * level id to DCP floor id), and every member and node reads its floor from that map. A separate
 * path triangulates each element's faces and tessellates its edges into one mesh per element id,
 * and ExecuteRun links each mesh to the member written for the same element. Long loops share one
 * progress form and its cancel flag.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using Zentanor.T3ptEntityData.DCPData;
using ZENTANOR_ZentanorDCP_Db_Warpper = Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using Ofcep_Db_Post = Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using OfcepB_Property = Zentanor.T3ptEntityData.DCPData.OfcepB_Property;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// State is shared across calls: m_Levels is replaced by every AddLevels call, and
    /// m_ProgressForm and m_Cancel are replaced or reset by every NewProgressForm call, so calls on
    /// one instance rely on running one after another.
    /// </summary>
    public class GeometryManage
    {
        /// <summary>
        /// The form from the most recent NewProgressForm call. Loops call UpdateProgressBar and
        /// CloseForm on it, so each loop must create it before it starts.
        /// </summary>
        ProgressForm m_ProgressForm;
        /// <summary>
        /// Set by the progress form's event handler and cleared by NewProgressForm. Only the loops
        /// in Read3DInfo and in the list overload of Add3DInfo check it.
        /// </summary>
        bool m_Cancel;
        Options m_Options ;
        /// <summary>
        /// Built on first use and then reused. It asks for fine detail with references computed,
        /// and it is used both to filter elements in Read3DInfo and to collect faces in GetFaces.
        /// </summary>
        Options mOptions
        {
            get
            {
                if (m_Options == null)
                {
                    m_Options = new Options();
                    m_Options.ComputeReferences = true;
                    m_Options.DetailLevel = ViewDetailLevel.Fine;
                }
                return m_Options;
            }
        }
        Options m_OptionsFalse;
        /// <summary>
        /// Same fine detail as mOptions, but with ComputeReferences off. Only GetSolidPoints uses
        /// it, when it tessellates edges.
        /// </summary>
        Options mOptionsFalse
        {
            get
            {
                if (m_OptionsFalse == null)
                {
                    m_OptionsFalse = new Options();
                    m_OptionsFalse.ComputeReferences = false;
                    m_OptionsFalse.DetailLevel = ViewDetailLevel.Fine;
                }
                return m_OptionsFalse;
            }
        }

        /// <summary>
        /// Keys are level FloorNo values, which GetRevitLevel fills with the Revit level id's
        /// integer value. Values are the DCP floor ids returned by AddDcpPFloor. A key that is
        /// missing leaves mIdFloor unset in the Add methods and makes GetLevelIdByZ return 0.
        /// </summary>
        Dictionary<int, int> m_Levels = new Dictionary<int, int>();
        /// <summary>
        /// Most document lookups go through this field's Doc. GetRevitStructreData and
        /// GetRevitLevel use ExternalDataWrapper.Current instead.
        /// </summary>
        RevitBaseDll.Extends.ExternalDataWrapper wrapper;
        public GeometryManage(RevitBaseDll.Extends.ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        SectionParametarManage secParamManage;
        /// <summary>
        /// Created on first access. It reads section sizes from a family symbol when converting
        /// members, and it maps SectionEnum values to DCP section types when writing them.
        /// </summary>
        public SectionParametarManage SecParamManage
        {
            get
            {
                if (secParamManage == null)
                {
                    secParamManage = new SectionParametarManage();
                }
                return secParamManage;
            }
        }



        #region 转换数据
        /// <summary>
        /// Reads every structural element and writes the whole set inside a single DCP transaction.
        /// Tr_AddRevitStructreData does nothing for an empty list, so a document with no structural
        /// elements leaves the DCP data untouched.
        /// </summary>
        public void Execute()
        {
            List<EntityData> list = GetRevitStructreData();
            if (list != null)
            {
                Tr_AddRevitStructreData(list);
            }
        }

        /// <summary>
        /// Runs in a fixed order: levels first, so m_Levels is ready for the floor lookups; then
        /// each element's mesh together with its converted member; grids last. This path does not
        /// itself call LoadDCP, ClearAll or BeginTransaction.
        /// </summary>
        public void ExecuteRun()
        {
            // GetLevels passes through the IsStructreElem filter. Levels for which GetRevitLevel
            // returns null (IsUse false) are dropped before AddLevels numbers the rest.
            AddLevels(GetElementData(wrapper.Doc.GetLevels().ToList<Element>()));
            // Keyed by element id, holding at most one mesh per element.
            Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> dic = Read3DInfo();
            if (dic != null && dic.Count > 0)
            {
                // The progress form is sized to the mesh count. GetConvertData in the loop does
                // not open a form of its own, so this one stays in place until the finally block.
                NewProgressForm(dic.Count, "正在添加数据,请稍后...");
                try
                {
                    foreach (var item in dic.Keys)
                    {
                        var mesh = dic[item];
                        var elem = wrapper.Doc.GetElementT<Element>(item);
                        // Many elements with geometry are not walls, floors, levels, grids or
                        // structural members. For those GetConvertData returns null, and the mesh
                        // is still added with mXDataId left unset.
                        EntityData data = GetConvertData(elem);
                        if (data != null)
                        {
                            // mXDataId ties the mesh to the member id returned by the
                            // single-record AddRevitStructreData. Entity types that the switch
                            // does not handle give 0 here.
                            mesh.mXDataId = AddRevitStructreData(data);
                        }
                        Add3DInfo(mesh);

                        m_ProgressForm.UpdateProgressBar();
                    }
                }
                finally {
                    // Closing in finally keeps the form from staying open when a DCP call throws
                    // partway through.
                    m_ProgressForm.CloseForm();
                }
            }
            // Grids go through GetElementData, which opens and closes a second progress form after
            // the first one has closed.
            AddGrids(GetElementData(wrapper.Doc.GetGrids(null, false).ToList<Element>()));
        }

        /// <summary>
        /// 将revit中的数据返回
        /// </summary>
        /// <returns></returns>
        public List<EntityData> GetRevitStructreData()
        {
            // Takes its elements from ExternalDataWrapper.Current rather than from the wrapper
            // passed to the constructor.
            List<Element> allElem = ExternalDataWrapper.Current.Doc.GetAllElements(true);
            return GetElementData(allElem);
        }

        /// <summary>
        /// Converts each structural element in the list and skips any that convert to null, so the
        /// result may be shorter than the filtered list. It never returns null, and it returns an
        /// empty list when nothing matches.
        /// </summary>
        public List<EntityData> GetElementData(List<Element> allElem)
        {
            List<EntityData> result = new List<EntityData>();
            // RemoveAll works in place, so the caller's list keeps only structural elements after
            // this call.
            allElem.RemoveAll(p => !IsStructreElem(p));
            NewProgressForm(allElem.Count, "正在获取数据,请稍后...");
            allElem.ForEach(elem =>
            {
                EntityData convertData = GetConvertData(elem);
                if (convertData != null)
                {
                    result.Add(convertData);
                }
                m_ProgressForm.UpdateProgressBar();
            }
            );
            m_ProgressForm.CloseForm();
            return result;
        }

        /// <summary>
        /// The type tests here must stay in step with GetConvertData. Anything accepted here but
        /// not handled there converts to null and is dropped. Family instances whose StructuralType
        /// is not Beam, Brace or Column are rejected.
        /// </summary>
        bool IsStructreElem(Element elem)
        {
            if (elem is Wall)//墙
            {
                return true;
            }
            else if (elem is Floor)//板
            {
                return true;
            }
            else if (elem is Level)//标高
            {
                return true;
            }
            else if (elem is Grid) {
                return true;
            }
            else if (elem is FamilyInstance)
            {
                FamilyInstance fs = elem as FamilyInstance;
                if (fs.StructuralType == StructuralType.Beam || fs.StructuralType == StructuralType.Brace || fs.StructuralType == StructuralType.Column)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Chooses a converter by the element's runtime type. Revit beams and braces both go
        /// through GetRevitBeam and come out typed BEAM, and AddBeams later decides from the end
        /// elevations whether each one is written as a beam or a brace. Unsupported elements return
        /// null.
        /// </summary>
        public EntityData GetConvertData(Element elem)
        {
            if (elem is Wall)//墙
            {
                return GetRevitWall(elem as Wall);
            }
            else if (elem is Floor)//板
            {
                return GetRevitFloor(elem as Floor);
            }
            else if (elem is Level)//标高
            {
                return GetRevitLevel(elem as Level);
            }
            else if (elem is Grid)//轴网
            {
                return GetRevitGrid(elem as Grid);
            }
            else if (elem is FamilyInstance)
            {
                FamilyInstance fs = elem as FamilyInstance;
                if (fs.StructuralType == StructuralType.Beam || fs.StructuralType == StructuralType.Brace)
                {
                    return GetRevitBeam(elem as FamilyInstance);
                }
                else if (fs.StructuralType == StructuralType.Column)
                {
                    return GetRevitColumn(elem as FamilyInstance);
                }
            }
            return null;
        }

        /// <summary>
        /// 得到Revit墙数据
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        EntityData GetRevitWall(Wall wall)
        {
            // Returns null only for a null wall. The wall must have a LocationCurve, because the
            // curve is read without a null check.
            WallData data = null;
            if (wall != null)
            {
                data = new WallData();
                data.TypeId = EntityType.WALL;
                // Height and thickness are rounded after unit conversion. Slab thickness, by
                // contrast, is not rounded.
                data.Height = wall.GetHeight().ConvertFromAPI().Round(); //1.厚度、高度近位取整
                data.Width = wall.GetWallThick().ConvertFromAPI().Round();//1.厚度、高度近位取整
                LocationCurve curve = wall.Location as LocationCurve;
                // The stored end points are the location-curve ends raised by the wall height.
                // AddWall later measures opening offsets from these raised points.
                data.StartPt = curve.Curve.StartPoint().ConvertFromAPI().AddZ(data.Height);//4.墙的相对位置
                data.EndPt = curve.Curve.EndPoint().ConvertFromAPI().AddZ(data.Height);//4.墙的相对位置
                // ConvertLevel gives a Revit level id, not a DCP floor id, and it moves walls on
                // the first level up to the next level.
                data.FloorNo = ConvertLevel(wall.LevelIdEx());
                // Each opening's BoundaryRect is read as two opposite corners of a rectangle in
                // the wall plane. Openings with fewer than two boundary points are skipped.
                List<Opening> list = wall.GetOpening();
                foreach (var item in list)
                {
                    var pts = item.BoundaryRect.ToList();
                    if (pts.Count > 1)
                    {
                        var pt1 = pts[0];
                        var pt2 = pts[1];
                        // p3 shares pt1's plan position and takes pt2's height, so pt1 to p3 is
                        // the vertical edge. p4 shares pt2's plan position and takes pt1's height,
                        // so pt1 to p4 is the horizontal edge. For example, with pt1 (0,0,0) and
                        // pt2 (2,0,3), p3 is (0,0,3), p4 is (2,0,0) and the centre is (1,0,1.5).
                        var p3 = pt1.NewZ(pt2.Z);
                        var p4 = pt2.NewZ(pt1.Z);
                        WallOpenData openData = new WallOpenData();
                        openData.Point = pt1.MiddlePoint(pt2).ConvertFromAPI();
                        openData.Width = DoubleExtend.ConvertFromAPI(XYZExtend.FindDistance2(pt1,p4));
                        openData.Height = DoubleExtend.ConvertFromAPI(XYZExtend.FindDistance(pt1,p3));
                        data.OpenList.Add(openData);
                    }
                }

                // Hosted opening families are matched by exact family name. Only two names are
                // recognised; any other hosted family adds no opening. Each one must be
                // point-based, because its LocationPoint is read without a check.
                List<FamilyInstance> openingFamilyList = wall.GetFamilyInstanceOpening();
                foreach (var item in openingFamilyList)
                {
                    WallOpenData openData = new WallOpenData();
                    var point = item.Location as LocationPoint;
                    openData.Point = point.Point.ConvertFromAPI();
                    // Length goes into Width and the width parameter goes into Height. Height is
                    // then non-zero, so AddWall writes this as a rectangular hole.
                    if (item.Symbol.Family.Name.Equals("矩形洞口"))
                    {
                        var length = item.Symbol.GetParameterDoubleMm("长度L");
                        var width = item.Symbol.GetParameterDoubleMm("宽度B");
                        var depth = item.Symbol.GetParameterDoubleMm("洞深h");
                        openData.Width = length;
                        openData.Height = width;
                        data.OpenList.Add(openData);
                    }
                    else if (item.Symbol.Family.Name.Equals("圆形洞口"))
                    {
                        var radius = item.Symbol.GetParameterDoubleMm("洞口直径D");
                        var depth = item.Symbol.GetParameterDoubleMm("洞口深度h");
                        // A round opening stores the diameter as its width and a zero height,
                        // which is what the DCP side's circle check looks for.
                        openData.Width = radius;
                        // A zero height is the only signal AddWall uses to choose the circle hole
                        // type.
                        openData.Height = 0;
                        data.OpenList.Add(openData);
                    }

                }
                

            }
            return data;
        }

        /// <summary>
        /// 得到REVIT板信息
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        EntityData GetRevitFloor(Floor floor)
        {
            // Returns null only for a null floor. The elevation comes from the height-above-level
            // parameter in the unit that GetParameterDoubleMm returns, and thickness is converted
            // without rounding.
            SlabData data = null;
            if (floor != null)
            {
                data = new SlabData();
                data.TypeId = EntityType.SLAB;
                data.Thick = floor.GetFloorThick().ConvertFromAPI();
                data.FloorNo = ConvertLevel(floor.LevelIdEx());
                data.EleVation = floor.GetParameterDoubleMm(Autodesk.Revit.DB.BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);//1.与相关准位的高差
                var openList = floor.GetOpening();
                // GetCurves is given the openings list, and each curve it returns becomes one edge
                // record. Each edge keeps its own start and end points, and AddSlab merges the
                // shared ones into nodes.
                foreach (Curve item in floor.GetCurves(openList))
                {
                    CurveData cdata = new CurveData();
                    cdata.StartPt = item.StartPoint().ConvertFromAPI();
                    cdata.EndPt = item.EndPoint().ConvertFromAPI();
                    // Only arcs get a bulge, computed from the centre and the two ends. Straight
                    // edges keep the CurveData default.
                    if (item.IsArc())
                    {
                        var arc = item as Arc;
                        cdata.Bulge = arc.Center.GetArcBulge(arc.StartPoint(), arc.EndPoint());
                    }
                    data.Curves.Add(cdata);
                }

                // Each opening becomes a list of its distinct curve end points in the order they
                // are first seen. A closed loop of four lines has eight ends but gives four
                // points. Arc boundaries keep only their ends, so their curvature is not carried
                // over.
                if (openList.Count > 0)
                {
                    foreach (var open in openList)
                    {
                        SlabOpenData openData = new SlabOpenData();
                        var boundaryCurves = open.BoundaryCurves;
                        foreach (Curve item in boundaryCurves)
                        {
                            var start = item.StartPoint().ConvertFromAPI();
                            var end = item.EndPoint().ConvertFromAPI();
                            if (!openData.OtherPoints.Exists(p => p.IsEqual(start)))
                            {
                                openData.OtherPoints.Add(start);
                            }
                            if (!openData.OtherPoints.Exists(p => p.IsEqual(end)))
                            {
                                openData.OtherPoints.Add(end);
                            }
                        }
                        data.OpenList.Add(openData);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// 得到REVIT梁数据
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        EntityData GetRevitBeam(FamilyInstance beam)
        {
            // Used for both beams and braces; StructType is always Beam. FloorNo is 0 when there
            // is no reference level, and that key is normally absent from m_Levels.
            BeamData data = null;
            if (beam != null)
            {
                data = new BeamData();
                data.TypeId = EntityType.BEAM;
                data.StructType = StructuralType.Beam;
                var lv = beam.GetRefLevel();
                data.FloorNo = lv == null ? 0 : ConvertLevel(lv.Id); //4
                Curve curve = beam.GetLocationCurve() as Curve;
                data.StartPt = curve.StartPoint().ConvertFromAPI();
                data.EndPt = curve.EndPoint().ConvertFromAPI();
                // The start and end offsets become vertical-only vectors. AddBeam and AddBrace
                // store them as member eccentricities.
                data.StartZOffSet = new XYZ(0, 0, beam.GetStartOffset().ConvertFromAPI());
                data.EndZOffSet = new XYZ(0, 0, beam.GetEndOffset().ConvertFromAPI());
                if (curve.IsArc())//4.弧形
                {
                    var arc = curve as Arc;
                    data.Bulge = arc.Center.GetArcBulge(arc.StartPoint(), arc.EndPoint());
                }
                data.Section = new Section();
                // The integer Kind parameter is cast straight to SectionEnum, and SecParamManage
                // reads the sizes from the symbol. A symbol without Kind falls back to a 300 by
                // 300 rectangular section.
                Parameter kindPar = beam.Symbol.GetParameter("Kind");//5
                if (kindPar != null)
                {
                    data.Section.TypeId = (SectionEnum)kindPar.AsInteger();
                    data.Section.SectionSteel = SecParamManage.GetSymbol(data.Section.TypeId, beam.Symbol, beam.StructuralType);
                }
                else
                {
                    data.Section.TypeId = SectionEnum.RectSec;
                    data.Section.SectionSteel = new List<double> { 300, 300 };
                }

            }
            return data;
        }

        /// <summary>
        /// 得到REVIT柱数据
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        EntityData GetRevitColumn(FamilyInstance column)
        {
            // FloorNo comes from the top level when the column has one, and from the element's own
            // level otherwise. A column with a location curve is typed BRACE and written through
            // AddBrace. Otherwise it is typed COLUMN and built vertically from its location point.
            ColumnData data = null;
            if (column != null)
            {
                data = new ColumnData();
                data.StructType = StructuralType.Column;
                var base1 = column.GetTopLevel();
                data.FloorNo = ConvertLevel(base1 == null ? column.LevelIdEx() : base1.Id); //4
                Location location = column.Location;
                Curve curve = column.GetLocationCurve() as Curve;//斜柱无location，只有curve
                if (curve != null)//斜柱
                {
                    data.TypeId = EntityType.BRACE;
                    data.StartPt = curve.StartPoint().ConvertFromAPI();
                    data.EndPt = curve.EndPoint().ConvertFromAPI();
                    data.StartZOffSet = new XYZ(0, 0, column.GetStartOffset().ConvertFromAPI());
                    data.EndZOffSet = new XYZ(0, 0, column.GetEndOffset().ConvertFromAPI());
                    if (curve.IsArc())//4.弧形
                    {
                        var arc = curve as Arc;
                        data.Bulge = arc.Center.GetArcBulge(arc.StartPoint(), arc.EndPoint());
                    }
                }
                else
                {
                    data.TypeId = EntityType.COLUMN;
                    double angle = 0;//5
                    // GetPoint also returns the rotation of the location point, which AddColumn
                    // stores as mAngle.
                    var point = location.GetPoint(out angle);
                    data.Angle = angle;
                    // The offsets are absolute only once the level elevations are added, and each
                    // level is added only when it exists. Base and top come from different levels.
                    double topOffsetZ = column.GetTopOffset();
                    var base2 = column.GetBaseLevel();
                    double baseOffsetZ = column.GetBaseOffset();
                    if (base2 != null)
                    {
                        baseOffsetZ = baseOffsetZ + base2.Elevation;
                    }
                    if (base1 != null)
                    {
                        topOffsetZ = topOffsetZ + base1.Elevation;
                    }
                    data.StartPt = point.AddZ(baseOffsetZ).ConvertFromAPI();
                    // This works out to point raised by topOffsetZ, in internal units, converted
                    // afterwards. For example, base level 0 with offset 0.5 and top level 3 with
                    // offset -0.2 give a start 0.5 and an end 2.8 above the location point.
                    data.EndPt = point.AddZ(baseOffsetZ + (topOffsetZ - baseOffsetZ)).ConvertFromAPI();
                }

                data.Section = new Section();
                Parameter kindPar = column.Symbol.GetParameter("Kind");//5
                if (kindPar != null)
                {
                    data.Section.TypeId = (SectionEnum)kindPar.AsInteger();
                    data.Section.SectionSteel = SecParamManage.GetSymbol(data.Section.TypeId, column.Symbol, column.StructuralType);
                }
                else
                {
                    data.Section.TypeId = SectionEnum.RectSec;
                    data.Section.SectionSteel = new List<double> { 300, 300 };
                }
            }
            return data;
        }

        /// <summary>
        /// 得到REVIT标高数据
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        EntityData GetRevitLevel(Level level)
        {
            // Reads level infos from ExternalDataWrapper.Current. The previous level sets the
            // storey height.
            LevelInfos infos =  ExternalDataWrapper.Current.Doc.GetLevelInfos();
            Level preLevel = infos.GetPreLevel(level);
            LevelData data = null;
            // Levels for which IsUse is false return null and are left out of the level list.
            if (level != null  && level.IsUse())
            {
                data = new LevelData();
                data.TypeId = EntityType.LEVEL;
                data.Height = level.Elevation.ConvertFromAPI();
                // The lowest level, which has no previous level, gets a storey height of 0. For
                // example, levels at 0 and 3000 give 3000 for the upper level.
                data.FloorHeight = preLevel == null ? 0 : (level.Elevation - preLevel.Elevation).ConvertFromAPI();
                data.Name = level.Name;
                // FloorNo is the Revit level id, which becomes the key of m_Levels and is what
                // ConvertLevel and GetLevelIdByZ look up.
                data.FloorNo = level.Id.IntegerValue;
            }
            return data;
        }

        /// <summary>
        /// 得到轴网
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        EntityData GetRevitGrid(Grid grid)
        {
            // Returns null only for a null grid. The bulge is set for arc grids only and is later
            // copied to both axis points.
            GridData data = null;
            if (grid != null) {
                data = new GridData();
                data.TypeId = EntityType.GRID;
                data.Name = grid.Name;
                data.StartPt = grid.Curve.StartPoint().ConvertFromAPI();
                data.EndPt = grid.Curve.EndPoint().ConvertFromAPI();
                if (grid.Curve.IsArc())//4.弧形
                {
                    var arc = grid.Curve as Arc;
                    data.Bulge = arc.Center.GetArcBulge(grid.Curve.StartPoint(), grid.Curve.EndPoint());
                }
            }
            return data;
        }

        /// <summary>
        /// 转换楼层
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns></returns>
        int ConvertLevel(ElementId levelId)
        {
            Level level = wrapper.Doc.GetElementT<Level>(levelId);
            if (level != null)
            {
                ICollection<Level> levels = wrapper.Doc.GetLevels();
                LevelInfos infos = wrapper.Doc.GetLevelInfos();
                if (infos.IsFirstLevel(level))
                {
                    var nextLevel = infos.GetNextLevel(level);
                    if (nextLevel != null)
                    {
                        level = nextLevel;
                    }
                }

                return level.Id.IntegerValue;
            }
            return 0;
        }

  

        #endregion

        #region 创建模型


        /// <summary>
        /// Does nothing for a null or empty list. Otherwise it loads DCP, clears all existing DCP
        /// data, opens a batch transaction, and writes every record.
        /// </summary>
        public void Tr_AddRevitStructreData(List<EntityData> list)
        {
            if (list != null && list.Count > 0)
            {
                RAxOfcepProxy.LoadDCP(AppBaseInfo.AppRunPath);
                // ClearAll runs before the transaction begins, so each run replaces earlier DCP
                // contents rather than adding to them.
                RAxOfcepProxy.ClearAll();
                var TDbTransationId = RClrZENTANOR_ZentanorDCP_Db_Warpper.BeginTransaction(new Zentanor.T3ptEntityData.Db.clrCMDBCommand()
                {
                    m_csCmdName = "test", //试验类型
                    m_nTstType = (long)Zentanor.T3ptEntityData.Db.EBDBTransactionType.CMD_Test,
                    m_nCmd = (long)0,
                    m_eUpdateType = (long) Zentanor.T3ptEntityData.Db.EBDBObserverUpdateType.BatchUpdate
                }, (long) 0);
               
                AddRevitStructreData(list);
                // A positive transaction id means BeginTransaction succeeded, and the writes are
                // committed. Otherwise the writes already made are rolled back.
                if (TDbTransationId > 0)//事物启动成功，现提交事物；
                {
                    RClrZENTANOR_ZentanorDCP_Db_Warpper.Commit();
                }
                else//回退事物；
                {
                    RClrZENTANOR_ZentanorDCP_Db_Warpper.Rollback();
                }
                
            }
        }
        /// <summary>
        /// 创建所有模型数据
        /// </summary>
        /// <param name="list"></param>
        public void AddRevitStructreData(List<EntityData> list)
        {
            List<EntityData> beams = list.FindAll(p => p.TypeId == EntityType.BEAM);
            List<EntityData> braces = list.FindAll(p => p.TypeId == EntityType.BRACE);
            List<EntityData> columns = list.FindAll(p => p.TypeId == EntityType.COLUMN);
            List<EntityData> walls = list.FindAll(p => p.TypeId == EntityType.WALL);
            List<EntityData> slabs = list.FindAll(p => p.TypeId == EntityType.SLAB);
            List<EntityData> levels = list.FindAll(p => p.TypeId == EntityType.LEVEL);
            List<EntityData> grids = list.FindAll(p => p.TypeId == EntityType.GRID);
            // AddLevels also assigns m_Levels itself. Both hold the same dictionary afterwards.
            m_Levels = AddLevels(levels);
            AddBeams(beams);
            AddBraces(braces);
            AddColumns(columns);
            AddWalls(walls);
            AddSlabs(slabs);
            AddGrids(grids);
        }

        /// <summary>
        /// 创建梁数据
        /// </summary>
        /// <param name="list"></param>
        public List<int> AddBeams(List<EntityData> list)
        {
            List<int> idList = new List<int>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Level beams go in as beams; sloped ones go in as braces, since AddBraces
                    // only sees its own list.
                    if (item.StartPt.Z.IsEqual(item.EndPt.Z))//起点与终点标高相同
                    {
                        int id = AddBeam(item);
                        idList.Add(id);
                    }
                    else
                    {
                        idList.Add(AddBrace(item));
                    }
                }
            }
            return idList;
        }

        /// <summary>
        /// 创建支撑数据
        /// </summary>
        /// <param name="list"></param>
        public List<int> AddBraces(List<EntityData> list)
        {
            List<int> idList = new List<int>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    if (!item.StartPt.Z.IsEqual(item.EndPt.Z))
                    {
                        int id = AddBrace(item);
                        idList.Add(id);
                    }
                }
            }
            return idList;
        }

        /// <summary>
        /// 创建柱数据
        /// </summary>
        /// <param name="list"></param>
        public List<int> AddColumns(List<EntityData> list)
        {
            List<int> idList = new List<int>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    int id = AddColumn(item);
                    idList.Add(id);
                }
            }
            return idList;
        }

        /// <summary>
        /// 创建墙数据
        /// </summary>
        /// <param name="list"></param>
        public List<int> AddWalls(List<EntityData> list)
        {
            List<int> idList = new List<int>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    int id = AddWall(item);
                    idList.Add(id);
                }
            }
            return idList;
        }

        /// <summary>
        /// 创建板数据
        /// </summary>
        /// <param name="list"></param>
        public List<int> AddSlabs(List<EntityData> list)
        {
            List<int> idList = new List<int>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    int id = AddSlab(item);
                    idList.Add(id);
                }
            }
            return idList;
        }

        /// <summary>
        /// 创建轴网数据
        /// </summary>
        /// <param name="list"></param>
        public List<int> AddGrids(List<EntityData> list)
        {
            List<int> idList = new List<int>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    int id = AddGrid(item);
                    idList.Add(id);
                }
            }
            return idList;
        }

        /// <summary>
        /// 创建标高数据
        /// </summary>
        /// <param name="list"></param>
        public Dictionary<int, int> AddLevels(List<EntityData> list)
        {
            Dictionary<int, int> idList = new Dictionary<int, int>();
            if (list != null && list.Count > 0)
            {
                int lvlId = 0;
                foreach (var item in list)
                {
                    item.FloorID = lvlId;
                    int id = AddLevel(item);
                    idList.Add(item.FloorNo, id);
                    lvlId++;
                }
            }
            m_Levels = idList;
            return idList;
        }

        /// <summary>
        /// 创建所有模型数据
        /// </summary>
        /// <param name="data"></param>
        public int AddRevitStructreData(EntityData data)
        {
            int tbId = 0;
            switch (data.TypeId)
            {
                case EntityType.BEAM:
                    tbId = AddBeam(data);
                    break;
                case EntityType.COLUMN:
                    tbId = AddColumn(data);
                    break;
                case EntityType.BRACE:
                    tbId = AddBrace(data);
                    break;
                case EntityType.GRID:
                    tbId = AddGrid(data);
                    break;
                case EntityType.LEVEL:
                    tbId = AddLevel(data);
                    break;
                case EntityType.WALL:
                    tbId = AddWall(data);
                    break;
                case EntityType.SLAB:
                    tbId = AddSlab(data);
                    break;
                case EntityType.QJCOL:
                    break;
                case EntityType.JOINT:
                    break;
                case EntityType.MODELCURVEDATA:
                    break;
                default:
                    break;
            }
            return tbId;
        }

        /// <summary>
        /// Writes the beam twice. First a PBeam with two new nodes and its own section. Then a
        /// DcpBeam that reuses those nodes, that section and the PBeam's bulge, floor and
        /// eccentricities. The returned id is the PBeam's.
        /// </summary>
        int AddBeam(EntityData item)
        {
            ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPBeam tdbB = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPBeam();
            OfcepB_Property.TDbSect tdbS = new OfcepB_Property.TDbSect();
            Ofcep_Db_Post.TDbPMemb mTDbPMemb = new Ofcep_Db_Post.TDbPMemb();
            mTDbPMemb.mDataPoolType.mMainType = (int)Ofcep_Db_Post.EDataPoolType_ZENTANOR_ZentanorDCP_Db_Warpper.TypePBeam;
            mTDbPMemb.mDataPoolType.mSubType = (int)Ofcep_Db_Post.EBDBType.DBTYPE_INTEGER;
            tdbB.m_dBulge = item.Bulge;
            // mIdFloor is set only when FloorNo is in m_Levels, so levels must be written before
            // beams.
            if (m_Levels.ContainsKey(item.FloorNo))
            {
                tdbB.mIdFloor = m_Levels[item.FloorNo];
            }
            // Each end node gets its floor from GetLevelIdByZ, which can differ from the member's
            // own floor. No lookup is done here for an existing node at the same point.
            int nodeI = RClrOfcep_Db_Post.AddPNode(item.StartPt.X, item.StartPt.Y, item.StartPt.Z, GetLevelIdByZ(item.StartPt.Z));
            int nodeJ = RClrOfcep_Db_Post.AddPNode(item.EndPt.X, item.EndPt.Y, item.EndPt.Z, GetLevelIdByZ(item.EndPt.Z));
            tdbB.mVecEccentricityI = new Zentanor.T3ptEntityData.Ge.TDbVector3(item.StartZOffSet.X, item.StartZOffSet.Y, item.StartZOffSet.Z,0);//1.偏心值
            tdbB.mVecEccentricityJ = new Zentanor.T3ptEntityData.Ge.TDbVector3(item.EndZOffSet.X, item.EndZOffSet.Y, item.EndZOffSet.Z, 0);//1.偏心值
            mTDbPMemb.mIdNodes.Add(nodeI);
            mTDbPMemb.mIdNodes.Add(nodeJ);
            tdbS.mData.mSectType = SecParamManage.ConvertToT3PTType(item.Section.TypeId).GetHashCode();
            tdbS.mData.Size = item.Section.SectionSteel;
            // Each member adds its own section record; identical sizes are not merged here.
            mTDbPMemb.mIdSect = RClrOfcep_Db_Post.AddSect(tdbS);

            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            int tbId = RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPBeam(tdbB, mTDbPMemb, Revalue);

            //构件右单元
            TDbDcpBeam tdbB2 = new TDbDcpBeam();
            // The second record refers back to the PBeam through mIdBeams, so the PBeam must be
            // added first to get tbId.
            tdbB2.m_dBulge = tdbB.m_dBulge;
            tdbB2.mIdFloor = tdbB.mIdFloor;
            tdbB2.mVecEccentricityI = tdbB.mVecEccentricityI;
            tdbB2.mVecEccentricityJ = tdbB.mVecEccentricityJ;
            tdbB2.mIdBeams.Add(tbId);

            TDbMemb_ZentanorDCP mTDbMemb = new TDbMemb_ZentanorDCP();
            mTDbMemb.mIdNodes.AddRange(mTDbPMemb.mIdNodes);
            mTDbMemb.mIdSect = mTDbPMemb.mIdSect;
            RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpBeam(tdbB2, mTDbMemb, Revalue);
            return tbId;
        }

        /// <summary>
        /// Same steps as AddBeam, but with no bulge and no second record. Sloped beams and columns
        /// that have a location curve also end up here.
        /// </summary>
        int AddBrace(EntityData item)
        {
            ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPBrace tdbB = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPBrace();
            OfcepB_Property.TDbSect tdbS = new OfcepB_Property.TDbSect();
            Ofcep_Db_Post.TDbPMemb mTDbPMemb = new Ofcep_Db_Post.TDbPMemb();
            mTDbPMemb.mDataPoolType.mMainType = (int)Ofcep_Db_Post.EDataPoolType_ZENTANOR_ZentanorDCP_Db_Warpper.TypePBrace;
            mTDbPMemb.mDataPoolType.mSubType = (int)Ofcep_Db_Post.EBDBType.DBTYPE_INTEGER;

            if (m_Levels.ContainsKey(item.FloorNo))
            {
                tdbB.mIdFloor = m_Levels[item.FloorNo];
            }
            tdbB.mVecEccentricityI = new Zentanor.T3ptEntityData.Ge.TDbVector3(item.StartZOffSet.X, item.StartZOffSet.Y, item.StartZOffSet.Z, 0);//1.偏心值
            tdbB.mVecEccentricityJ = new Zentanor.T3ptEntityData.Ge.TDbVector3(item.EndZOffSet.X, item.EndZOffSet.Y, item.EndZOffSet.Z, 0);//1.偏心值
            int nodeI = RClrOfcep_Db_Post.AddPNode(item.StartPt.X, item.StartPt.Y, item.StartPt.Z, GetLevelIdByZ(item.StartPt.Z));
            int nodeJ = RClrOfcep_Db_Post.AddPNode(item.EndPt.X, item.EndPt.Y, item.EndPt.Z, GetLevelIdByZ(item.EndPt.Z));
            mTDbPMemb.mIdNodes.Add(nodeI);
            mTDbPMemb.mIdNodes.Add(nodeJ);
            tdbS.mData.mSectType = SecParamManage.ConvertToT3PTType(item.Section.TypeId).GetHashCode();
            tdbS.mData.Size = item.Section.SectionSteel;
            mTDbPMemb.mIdSect = RClrOfcep_Db_Post.AddSect(tdbS);

            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            return RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPBrace(tdbB, mTDbPMemb, Revalue);
        }

        /// <summary>
        /// Stores the rotation angle from GetRevitColumn. Unlike beams and braces, no eccentricity
        /// or bulge is written.
        /// </summary>
        int AddColumn(EntityData item)
        {
            ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPColumn tdbC = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPColumn();
            OfcepB_Property.TDbSect tdbS = new OfcepB_Property.TDbSect();
            Ofcep_Db_Post.TDbPMemb mTDbPMemb = new Ofcep_Db_Post.TDbPMemb();
            mTDbPMemb.mDataPoolType.mMainType = (int)Ofcep_Db_Post.EDataPoolType_ZENTANOR_ZentanorDCP_Db_Warpper.TypePColumn;
            mTDbPMemb.mDataPoolType.mSubType = (int)Ofcep_Db_Post.EBDBType.DBTYPE_INTEGER;
            tdbC.mAngle = item.Angle;
            if (m_Levels.ContainsKey(item.FloorNo))
            {
                tdbC.mIdFloor = m_Levels[item.FloorNo];
            }
            int nodeI = RClrOfcep_Db_Post.AddPNode(item.StartPt.X, item.StartPt.Y, item.StartPt.Z, GetLevelIdByZ(item.StartPt.Z));
            int nodeJ = RClrOfcep_Db_Post.AddPNode(item.EndPt.X, item.EndPt.Y, item.EndPt.Z, GetLevelIdByZ(item.EndPt.Z));
            mTDbPMemb.mIdNodes.Add(nodeI);
            mTDbPMemb.mIdNodes.Add(nodeJ);
            tdbS.mData.mSectType = SecParamManage.ConvertToT3PTType(item.Section.TypeId).GetHashCode();
            tdbS.mData.Size = item.Section.SectionSteel;
            mTDbPMemb.mIdSect = RClrOfcep_Db_Post.AddSect(tdbS);
            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            return RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPColumn(tdbC, mTDbPMemb,Revalue);
        }

        /// <summary>
        /// The record must be a WallData. Thickness goes in as a TDbThick section. After the wall
        /// member is added, each opening becomes a section hole plus a wall-hole record pointing at
        /// the wall's id.
        /// </summary>
        int AddWall(EntityData data)
        {
            WallData item = data as WallData;
            ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPWall tdbW = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPWall();
            Ofcep_Db_Post.TDbPMemb mTDbPMemb = new Ofcep_Db_Post.TDbPMemb();
            mTDbPMemb.mDataPoolType.mMainType = (int)Ofcep_Db_Post.EDataPoolType_ZENTANOR_ZentanorDCP_Db_Warpper.TypePWall;
            mTDbPMemb.mDataPoolType.mSubType = (int)Ofcep_Db_Post.EBDBType.DBTYPE_INTEGER;
            tdbW.m_dBulge = item.Bulge;
            if (m_Levels.ContainsKey(item.FloorNo))//4
            {
                tdbW.mIdFloor = m_Levels[item.FloorNo];
            }
            int nodeI = RClrOfcep_Db_Post.AddPNode(item.StartPt.X, item.StartPt.Y, item.StartPt.Z, GetLevelIdByZ(item.StartPt.Z));
            int nodeJ = RClrOfcep_Db_Post.AddPNode(item.EndPt.X, item.EndPt.Y, item.EndPt.Z, GetLevelIdByZ(item.EndPt.Z));
            mTDbPMemb.mIdNodes.Add(nodeI);
            mTDbPMemb.mIdNodes.Add(nodeJ);
            // Height is the rounded wall height from GetRevitWall, and the end nodes sit at the
            // raised points stored there.
            tdbW.mHeight = item.Height;
            OfcepB_Property.TDbThick tdbS = new OfcepB_Property.TDbThick();
            tdbS.mThick = item.Width;
            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            int sectId = RClrOfcepB_Property.AddThick(tdbS, Revalue);
            mTDbPMemb.mIdSect = sectId;
            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue2 = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            int parentId = RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPWall(tdbW, mTDbPMemb, Revalue2);
            foreach (var open in item.OpenList)
            {
                ZENTANOR_ZentanorDCP_Db_Warpper.TDbSectHole sectHole = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbSectHole();
                sectHole.mB = open.Width;
                sectHole.mH = open.Height;
                // A height equal to zero under IsEqual marks a circle, whose Width holds the
                // diameter. Any other height marks a rectangle.
                if (open.Height.IsEqual(0))
                {
                    sectHole.mType = (int)ZENTANOR_ZentanorDCP_Db_Warpper.ESectHoleType.DCP_SECTHOLE_TYPE_CIRCLE;
                }
                else
                {
                    sectHole.mType = (int)ZENTANOR_ZentanorDCP_Db_Warpper.ESectHoleType.DCP_SECTHOLE_TYPE_RECT;
                }

                // A single point, the opening centre, is the only point given to the hole.
                sectHole.mPts.Add(new Zentanor.T3ptEntityData.Ge.TDbPoint(open.Point.X, open.Point.Y, open.Point.Z, 0));
                int sectHoleId = RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpSectHole(sectHole, Revalue2);
                ZENTANOR_ZentanorDCP_Db_Warpper.TDbPWallHole tdbHole = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbPWallHole();
                tdbHole.mIdPMembXData = parentId;
                tdbHole.mSectHoleId = sectHoleId;
                // The left offset is the distance from the wall start to the opening centre,
                // measured along the wall's axis.
                tdbHole.mholeLeftOffset = (open.Point - item.StartPt).DotProduct((item.EndPt - item.StartPt).Normalize());
                // Stores the Z of the opening's centre point. For example, with the wall running
                // from (0,0,h) to (10,0,h) and an opening centred at (4,0,1.5), the left offset is
                // 4 and this value is 1.5.
                tdbHole.mholeBottomLevel = open.Point.Z;
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPWallHole(tdbHole, Revalue2);
            }

            return parentId;
        }

        /// <summary>
        /// The record must be a SlabData. Edges and holes need the slab's id, so they are written
        /// after AddDcpPSlab and not while the loop builds them.
        /// </summary>
        int AddSlab(EntityData data)
        {
            SlabData item = data as SlabData;
            ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPSlab tdbS = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPSlab();
            Ofcep_Db_Post.TDbPMemb mTDbPMemb = new Ofcep_Db_Post.TDbPMemb();
            mTDbPMemb.mDataPoolType.mMainType = (int)Ofcep_Db_Post.EDataPoolType_ZENTANOR_ZentanorDCP_Db_Warpper.TypePSlab;
            mTDbPMemb.mDataPoolType.mSubType = (int)Ofcep_Db_Post.EBDBType.DBTYPE_INTEGER;
            if (m_Levels.ContainsKey(item.FloorNo))
            {
                tdbS.mIdFloor = m_Levels[item.FloorNo];
            }
            // nodes and nodeIds are kept as parallel lists. Both branches append to each list
            // exactly once, so an index into one matches the other.
            List<XYZ> nodes = new List<XYZ>();
            List<int> nodeIds = new List<int>();

            List<ZENTANOR_ZentanorDCP_Db_Warpper.TDbPSlabEdge> tedgeList = new List<ZENTANOR_ZentanorDCP_Db_Warpper.TDbPSlabEdge>();

            // One node is added per distinct point; the member and all edges share those nodes.
            foreach (var cdata in item.Curves)
            {
                
                // For a rectangle A-B, B-C, C-D, D-A, the first edge adds A and B, the next two
                // add C and D, and the last adds nothing. That gives four nodes and four edges.
                ZENTANOR_ZentanorDCP_Db_Warpper.TDbPSlabEdge edge = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbPSlabEdge();
                edge.mBulge = cdata.Bulge;
                if (!nodes.Exists(p => p.IsEqual(cdata.StartPt)))
                {
                    var nodeI = RClrOfcep_Db_Post.AddPNode(cdata.StartPt.X, cdata.StartPt.Y, cdata.StartPt.Z, GetLevelIdByZ(cdata.StartPt.Z));
                    mTDbPMemb.mIdNodes.Add(nodeI);
                    nodes.Add(cdata.StartPt);
                    nodeIds.Add(nodeI);
                }
                if (!nodes.Exists(p => p.IsEqual(cdata.EndPt)))
                {
                    nodes.Add(cdata.EndPt);
                    var nodeJ = RClrOfcep_Db_Post.AddPNode(cdata.EndPt.X, cdata.EndPt.Y, cdata.EndPt.Z, GetLevelIdByZ(cdata.EndPt.Z));
                    mTDbPMemb.mIdNodes.Add(nodeJ);
                    nodeIds.Add(nodeJ);
                }
                // FindIndex returns the first matching point. It cannot miss, because both ends
                // were added just above if they were not already present.
                edge.mPNodeIdS = nodeIds[nodes.FindIndex(p => p.IsEqual(cdata.StartPt))];
                edge.mPNodeIdE = nodeIds[nodes.FindIndex(p => p.IsEqual(cdata.EndPt))];
                tedgeList.Add(edge);
            }

            OfcepB_Property.TDbThick tdbT = new OfcepB_Property.TDbThick();
            tdbT.mThick = item.Thick;
            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            int sectId = RClrOfcepB_Property.AddThick(tdbT, Revalue);
            mTDbPMemb.mIdSect = sectId;
            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue2 = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            int parentId = RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPSlab(tdbS, mTDbPMemb, Revalue2);
            foreach (var edge in tedgeList)
            {
                // The slab id is filled in only now, because the slab was written after the edges
                // were built.
                edge.mIdPMembXData = parentId;
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPSlabEdge(edge,Revalue2);
            }
            foreach (var open in item.OpenList)
            {
                ZENTANOR_ZentanorDCP_Db_Warpper.TDbSectHole sectHole = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbSectHole();
                foreach (var pt in open.OtherPoints)
                {
                    sectHole.mPts.Add(new Zentanor.T3ptEntityData.Ge.TDbPoint(pt.X, pt.Y, pt.Z, 0));
                }
                // Each slab opening becomes a polygon hole using its collected corner points in
                // first-seen order.
                sectHole.mType = (int)ZENTANOR_ZentanorDCP_Db_Warpper.ESectHoleType.DCP_SECTHOLE_TYPE_POLYGON;
                int sectHoleId = RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpSectHole(sectHole, Revalue2);
                ZENTANOR_ZentanorDCP_Db_Warpper.TDbPSlabHole tdbHole = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbPSlabHole();
                tdbHole.mIdPMembXData = parentId;
                tdbHole.mSectHoleId = sectHoleId;
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPSlabHole(tdbHole, Revalue2);
            }

            return parentId;
        }

        /// <summary>
        /// Returns 0 and writes nothing when the record is not GridData. Both axis points carry the
        /// same bulge value.
        /// </summary>
        int AddGrid(EntityData data)
        {
            int tid = 0;
            GridData item = data as GridData;
            if (item != null)
            {
                int nodeI = RClrOfcep_Db_Post.AddPNode(item.StartPt.X, item.StartPt.Y, item.StartPt.Z, GetLevelIdByZ(item.StartPt.Z));
                int nodeJ = RClrOfcep_Db_Post.AddPNode(item.EndPt.X, item.EndPt.Y, item.EndPt.Z, GetLevelIdByZ(item.EndPt.Z));
                Zentanor.T3ptEntityData.Db.Axis.TDbDcpPAxis TDbDcpPAxis = new Zentanor.T3ptEntityData.Db.Axis.TDbDcpPAxis();//轴线
                Zentanor.T3ptEntityData.Db.Axis.TDbsPoint TDbsPointS = new Zentanor.T3ptEntityData.Db.Axis.TDbsPoint();
                TDbsPointS.mPointID = nodeI;
                TDbsPointS.mBuggle = item.Bulge;
                TDbDcpPAxis.mPointIds.Add(TDbsPointS);
                Zentanor.T3ptEntityData.Db.Axis.TDbsPoint TDbsPointE = new Zentanor.T3ptEntityData.Db.Axis.TDbsPoint();
                TDbsPointE.mPointID = nodeJ;
                TDbsPointE.mBuggle = item.Bulge;
                TDbDcpPAxis.mPointIds.Add(TDbsPointE);
                Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue2 = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
                tid = RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPAxis(TDbDcpPAxis, Revalue2);
            }
            return tid;
        }

        /// <summary>
        /// The record must be a LevelData. mHeight takes the storey height and mEleVation takes the
        /// absolute elevation. FloorID is set only by AddLevels, so a level written through the
        /// single-record overload keeps whatever FloorID it already had.
        /// </summary>
        int AddLevel(EntityData data)
        {
            LevelData item = data as LevelData;
            Ofcep_Db_Post.TDbPFloor tdbF = new Ofcep_Db_Post.TDbPFloor();
            tdbF.mName = item.Name;
            tdbF.mHeight = item.FloorHeight;
            tdbF.mEleVation = item.Height;
            tdbF.mFloor = data.FloorID;
            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            int tbId = RClrOfcep_Db_Post.AddDcpPFloor(tdbF, Revalue);

            return tbId;
        }

        /// <summary>
        /// Maps a converted Z back to API units and finds a level. When GetLevel's out value is
        /// positive, the next level up is taken. The result is that level's DCP floor id from
        /// m_Levels, or 0 when no level is found or the level is not in the map. Level infos are
        /// read again on every call.
        /// </summary>
        int GetLevelIdByZ(double z)
        {
            LevelInfos levelInfos = wrapper.Doc.GetLevelInfos();
            List<Level> levels = levelInfos.Levels.ToList();
            double result = 0;
            var level = levels.GetLevel(z.ConvertToAPI(),out result);
            if (level != null)
            {
                if (result > 0)
                {
                    var nextLevel = levelInfos.GetNextLevel(level);
                    if (nextLevel != null)
                    {
                        level = nextLevel;
                    }
                }

                if (m_Levels.ContainsKey(level.Id.IntegerValue))
                {
                    return m_Levels[level.Id.IntegerValue];
                }
            }
            return 0;
        }

        #endregion



        #region 读取修改后的三维信息

        /// <summary>
        /// 读取三维信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> Read3DInfo()
        {
            Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> dic = new Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh>();
            List<Element> allElem = wrapper.Doc.GetAllElements(true);
            allElem.RemoveAll(p => p.get_Geometry(mOptions)==null || p is Autodesk.Revit.DB.Structure.AnalyticalModelSurface);//不明原因处理此类元素会出错
            if (allElem.Count > 0)
            {
                List<Face> jubuFaces; 
                List<List<XYZ>> edgeList;
                NewProgressForm(allElem.Count, "正在读取三维数据,请稍后...");
                foreach (Element item in allElem)
                {
                    if (m_Cancel)
                    {
                        break;
                    }
                    // Edges are tessellated once per element, and the same edge list goes into
                    // both the direct mesh and the family mesh.
                    edgeList = GetSolidPoints(item);
                    List<Face> faces = GetFaces(item, out jubuFaces);
                    // The direct-solid mesh is added first, so it wins in AddRange. The
                    // family-face mesh is used only when the element had no direct faces.
                    dic = AddRange(dic, Get3DInfo(item, faces, edgeList, false));
                    dic = AddRange(dic, Get3DInfo(item, jubuFaces, edgeList, true));
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
            }
            return dic;
        }

        /// <summary>
        /// Writes meshes inside its own batch transaction, without ClearAll, so existing DCP data
        /// is kept. Cancelling stops the loop, but what was already added is still committed when
        /// the transaction id is positive. An empty list only shows a message.
        /// </summary>
        public void Add3DInfo(List<ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> list) {
            if (list != null && list.Count > 0)
            {
                RAxOfcepProxy.LoadDCP(AppBaseInfo.AppRunPath);
                var iRet = RClrZENTANOR_ZentanorDCP_Db_Warpper.BeginTransaction(new Zentanor.T3ptEntityData.Db.clrCMDBCommand()
                {
                    m_csCmdName = "test", //试验类型
                    m_nTstType =(long) Zentanor.T3ptEntityData.Db.EBDBTransactionType.CMD_Test,
                    m_nCmd = (long)0,
                    m_eUpdateType =(long) Zentanor.T3ptEntityData.Db.EBDBObserverUpdateType.BatchUpdate
                }, (long)0);
                NewProgressForm(list.Count, "正在添加数据,请稍后...");
                foreach (ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh item in list)
                {
                    if (m_Cancel)
                    {
                        break;
                    }
                    Add3DInfo(item);
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                if (iRet > 0)//事物启动成功，现提交事物；
                {
                    RClrZENTANOR_ZentanorDCP_Db_Warpper.Commit();
                }
                else//回退事物；
                {
                    RClrZENTANOR_ZentanorDCP_Db_Warpper.Rollback();
                }
               
            }
            else {
                MessageBox.Show("没有找到三维构件数据");
            }
        }

        /// <summary>
        /// Writes the mesh with an empty TDbPMemb and returns the DCP id of the new mesh.
        /// </summary>
        public int Add3DInfo(ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh tdbM)
        {
            Zentanor.T3ptEntityData.Db.clrMetaOprationReturn Revalue = new Zentanor.T3ptEntityData.Db.clrMetaOprationReturn();
            Ofcep_Db_Post.TDbPMemb tdbP = new Ofcep_Db_Post.TDbPMemb();
            return RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPMesh(tdbM, tdbP, Revalue);
        }

        /// <summary>
        /// The save dialog suggests a default name and filters by the project extension. ClearAll
        /// runs after the dialog whether the save succeeded, failed or was cancelled, so the
        /// in-memory DCP data is always discarded.
        /// </summary>
        public void Save3DInfo()
        {
            System.Windows.Forms.SaveFileDialog sf = new System.Windows.Forms.SaveFileDialog();
            sf.FileName = "demo.Ofcep";
            sf.Filter = "Project Files(*.Ofcep)|*.Ofcep";
            if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (RClrOfcep_UPI_Menu.File_Save(sf.FileName))
                {
                    MessageShow.Show("保存成功");
                }
                else
                {
                    MessageShow.Show("保存失败");
                }
            }
            Clear3DInfo();
        }

        public void Clear3DInfo()
        {
            RAxOfcepProxy.ClearAll();
        }

        public void ShowDataList()
        {
            RClrOfcep_UPI.COcDataBase_DbDatalist();
        }

        /// <summary>
        /// Returns a dictionary with one entry, the element's mesh, or an empty one when there are
        /// no faces or no transform. Vertices, edges and faces draw keys from one shared counter,
        /// so their keys never collide.
        /// </summary>
        Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> Get3DInfo(Element item, List<Face> list, List<List<XYZ>> edgeList, bool isJubu)
        {
            Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> dic = new Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh>();
            if (list != null && list.Count > 0)
            {
                Transform tf = item.GetTransformToModel();
                if (tf != null)
                {
                    ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh tdbM = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh();
                    int nextKey = 0;
                    // Family faces are in symbol coordinates, so the matrix carries the element's
                    // placement. Translation sits in column 3 and is unit-converted, and the basis
                    // vectors sit in columns 0 to 2 unchanged. Direct faces are already in model
                    // coordinates and get the identity matrix.
                    if (isJubu==true)
                    {
                        tdbM.mmatTrans.m[0, 3] = tf.Origin.X.ConvertFromAPI();
                        tdbM.mmatTrans.m[1, 3] = tf.Origin.Y.ConvertFromAPI();
                        tdbM.mmatTrans.m[2, 3] = tf.Origin.Z.ConvertFromAPI();
                        tdbM.mmatTrans.m[3, 3] = 1;
                        tdbM.mmatTrans.m[0, 0] = tf.BasisX.X;
                        tdbM.mmatTrans.m[1, 0] = tf.BasisX.Y;
                        tdbM.mmatTrans.m[2, 0] = tf.BasisX.Z;
                        tdbM.mmatTrans.m[0, 1] = tf.BasisY.X;
                        tdbM.mmatTrans.m[1, 1] = tf.BasisY.Y;
                        tdbM.mmatTrans.m[2, 1] = tf.BasisY.Z;
                        tdbM.mmatTrans.m[0, 2] = tf.BasisZ.X;
                        tdbM.mmatTrans.m[1, 2] = tf.BasisZ.Y;
                        tdbM.mmatTrans.m[2, 2] = tf.BasisZ.Z;
                    }
                    else
                    {
                        tdbM.mmatTrans.m[0, 3] = 0;
                        tdbM.mmatTrans.m[1, 3] = 0;
                        tdbM.mmatTrans.m[2, 3] = 0;
                        tdbM.mmatTrans.m[0, 0] = 1;
                        tdbM.mmatTrans.m[1, 0] = 0;
                        tdbM.mmatTrans.m[2, 0] = 0;
                        tdbM.mmatTrans.m[0, 1] = 0;
                        tdbM.mmatTrans.m[1, 1] = 1;
                        tdbM.mmatTrans.m[2, 1] = 0;
                        tdbM.mmatTrans.m[0, 2] = 0;
                        tdbM.mmatTrans.m[1, 2] = 0;
                        tdbM.mmatTrans.m[2, 2] = 1;
                        tdbM.mmatTrans.m[3, 3] = 1;
                    }
                    //m_arEdgeLines边
                    foreach (var pts in edgeList)
                    {
                        // An edge takes one key per tessellated point plus one for the edge entry.
                        // With nextKey at 0 and three points, the vertices are 0, 1 and 2, the
                        // edge key is 3, and nextKey moves on to 4.
                        List<long> indexs = new List<long>();
                        foreach (var p in pts)
                        {
                            indexs.Add(nextKey);
                            tdbM.m_arVertex3f.Add(nextKey, ConvertToPoint(p, tf, isJubu));
                            nextKey++;
                        }
                        tdbM.m_arEdgeLines.Add(nextKey, indexs);
                        nextKey++;
                    }

                    //m_arFace面
                    foreach (Face face in list)
                    {
                        // Each triangle takes four keys: three for its vertices and the fourth for
                        // the face entry. For example, with nextKey at 10, vertices are 10, 11 and 12,
                        // the face key is 13, and nextKey moves on to 14. Vertices are never shared
                        // between triangles.
                        Mesh mesh = face.Triangulate();
                        for (int i = 0; i < mesh.NumTriangles; i++)
                        {
                            List<long> nodes = new List<long> { nextKey, nextKey + 1, nextKey + 2 };
                            MeshTriangle meshTri = mesh.get_Triangle(i);
                            tdbM.m_arVertex3f.Add(nextKey, ConvertToPoint(meshTri.get_Vertex(0), tf, isJubu));
                            tdbM.m_arVertex3f.Add(nextKey + 1, ConvertToPoint(meshTri.get_Vertex(1), tf, isJubu));
                            tdbM.m_arVertex3f.Add(nextKey + 2, ConvertToPoint(meshTri.get_Vertex(2), tf, isJubu));
                            tdbM.m_arFace.Add(nextKey+3, nodes);
                            nextKey = nextKey + 4;
                        }
                    }
                    // A second call for the same element with family instance faces yields a
                    // separate dictionary; AddRange keeps only the first entry per element id, and
                    // an element with direct solids has its family faces among those (GetSolids).
                    dic.Add(item.Id, tdbM);
                }
            }
            return dic;
        }

        /// <summary>
        /// Merges values into dic with the first entry winning, so later meshes for an element id
        /// already present are dropped. A null dic is replaced by a new one, and the same
        /// dictionary is returned.
        /// </summary>
        static Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> AddRange(Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> dic, Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> values)
        {
            if (dic == null)
            {
                dic = new Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh>();
            }
            foreach (var item in values)
            {
                if (!dic.ContainsKey(item.Key))
                {
                    dic.Add(item.Key, item.Value);
                }
            }
            return dic;
        }

        /// <summary>
        /// Applies only the ConvertFromAPI unit conversion, so points keep the coordinate frame of
        /// the face they came from. A null point gives a default TDbPoint.
        /// </summary>
        Zentanor.T3ptEntityData.Ge.TDbPoint ConvertToPoint(XYZ pt, Transform tf, bool isJubu)
        {
            if (pt != null)
            {
                pt = pt.ConvertFromAPI();
                return new Zentanor.T3ptEntityData.Ge.TDbPoint(pt.X, pt.Y, pt.Z, 0);
            }
            return new Zentanor.T3ptEntityData.Ge.TDbPoint();
        }

        #region 获取构件信息
        /// <summary>
        /// Returns the solids placed directly on the element, and through rtn the solids inside
        /// family instance symbol geometry; when the element has both, the family solids are
        /// returned placed with the direct ones and rtn is empty. Solids with no faces are skipped.
        /// Returns null when geoElement is null, with rtn still set to an empty list.
        /// </summary>
        List<Solid> GetSolids(GeometryElement geoElement, out List<Solid> rtn)
        {
            List<Solid> ss = new List<Solid>();
            rtn = new List<Solid>();
            if (geoElement == null)
            {
                return null;
            }
            Solid solid=null;
            foreach (GeometryObject gObj in geoElement.GetGemoObjectsVer())
            {
                GeometryObject geoObjTemp = gObj;
                // Symbol geometry is in the family's own coordinates. Its solids are gathered
                // separately so Get3DInfo can attach the placement matrix.
                if (geoObjTemp is GeometryInstance)//族的几何图形
                {
                    GeometryInstance ginst = geoObjTemp as GeometryInstance;
                    if (ginst.SymbolGeometry!=null)
                    {
                        foreach (var item in ginst.SymbolGeometry.GetGemoObjectsVer())
                        {
                            geoObjTemp = item;
                            solid = geoObjTemp as Solid;
                            if (solid != null && solid.Faces != null && solid.Faces.Size > 0)
                            {
                                rtn.Add(solid);
                            }
                        }
                    }
                }
                else
                {
                    solid = geoObjTemp as Solid;
                    if (solid != null && solid.Faces != null && solid.Faces.Size > 0)
                    {
                        ss.Add(solid);
                    }
                }
            }
            // An element gets one mesh, and with solids of its own that mesh has no transform, so
            // its family solids are then taken placed, in model coordinates, beside them.
            if (ss.Count > 0 && rtn.Count > 0)
            {
                rtn.Clear();
                foreach (GeometryInstance ginst in geoElement.GetGemoObjectsVer().OfType<GeometryInstance>())
                {
                    ss.AddRange(ginst.GetInstanceGeometry().GetGemoObjectsVer().OfType<Solid>().Where(p => p.Faces != null && p.Faces.Size > 0));
                }
            }
            return ss;
        }

        /// <summary>
        /// listSoild is never null. A null element or missing geometry gives two empty lists.
        /// </summary>
        public List<Solid> GetSolids(Element elem, out List<Solid> listSoild, Options option)
        {
            listSoild = new List<Solid>();
            if (elem == null)
            {
                return new List<Solid>();
            }
            GeometryElement gg = elem.get_Geometry(option);
            if (gg == null)
            {
                return new List<Solid>();
            }
            return GetSolids(gg, out listSoild);
        }

        /// <summary>
        /// Returns the faces of directly placed solids, and puts the faces of family symbol solids
        /// in jubuFaces. When GetSolids merged placed family solids into the direct list, jubuFaces
        /// comes back empty.
        /// </summary>
        List<Face> GetFaces(Element elem, out List<Face> jubuFaces)
        {
           jubuFaces  = new List<Face>();

            List<Face> listFace = new List<Face>();
            List<Solid> jubuList;
            List<Solid> slist=GetSolids(elem, out jubuList, mOptions);
            // Returns early only when both solid lists are empty.
            if (slist == null || slist.Count == 0)
            {
                if (jubuList == null || jubuList.Count == 0)
                {
                    return listFace;
                }
            }
            foreach (Solid so in slist)
            {
                listFace.AddRange(so.Faces.ToList<Face>());
            }
            foreach (Solid so in jubuList)
            {
                jubuFaces.AddRange(so.Faces.ToList<Face>());
            }
            return listFace;
        }

        /// <summary>
        /// Returns one polyline per solid edge from Tessellate, covering direct solids first and
        /// then family symbol solids, all in one list. GetSolids is called with references off.
        /// </summary>
        List<List<XYZ>> GetSolidPoints(Element elem)
        {
            List<List<XYZ>> pts = new List<List<XYZ>>();
            //根据Solid判断，可处理下部构件
            List<Solid> jubuList;
            List<Solid> slist = GetSolids(elem, out jubuList, mOptionsFalse);
            if (slist == null || slist.Count == 0)
            {
                if (jubuList == null || jubuList.Count == 0)
                {
                    return pts;
                }
            }
            foreach (Solid so in slist)
            {
                foreach (Edge item in so.Edges)
                {
                    pts.Add(item.Tessellate().ToList());
                }
            }
            foreach (Solid so in jubuList)
            {
                foreach (Edge item in so.Edges)
                {
                    pts.Add(item.Tessellate().ToList());
                }
            }
            return pts;
        }

        #endregion


        #region 写入修改后的三维到revit中
        /// <summary>
        /// 同步到
        /// </summary>
        public void ImportMesh()
        {
            Dictionary<ElementId, ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> data = Read3DInfo();
            ImportMesh(data);
        }

        public void ImportMesh(Dictionary<ElementId,ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh> dic){
        }

        /// <summary>
        /// Reverses the matrix layout written by Get3DInfo: basis vectors from columns 0 to 2 and
        /// origin from column 3, converted back with ConvertToAPI. Any basis vector equal to zero
        /// is replaced by the matching unit axis, so a matrix whose basis columns are all zero
        /// yields the identity basis.
        /// </summary>
        Transform ConvertToTransForm(ZENTANOR_ZentanorDCP_Db_Warpper.TDbOcGeMatrix4 matrix)
        {
            Transform result = new Transform(Transform.Identity);
            result.BasisX = new XYZ(matrix.m[0, 0], matrix.m[1, 0], matrix.m[2, 0]);
            result.BasisY = new XYZ(matrix.m[0, 1], matrix.m[1, 1], matrix.m[2, 1]);
            result.BasisZ = new XYZ(matrix.m[0, 2], matrix.m[1, 2], matrix.m[2, 2]);
            result.Origin = new XYZ(matrix.m[0, 3], matrix.m[1, 3], matrix.m[2, 3]);
            if (result.BasisX.IsEqual(XYZ.Zero))
            {
                result.BasisX = XYZ.BasisX;
            }
            if (result.BasisY.IsEqual(XYZ.Zero))
            {
                result.BasisY = XYZ.BasisY;
            }
            if (result.BasisZ.IsEqual(XYZ.Zero))
            {
                result.BasisZ = XYZ.BasisZ;
            }
            result.Origin = result.Origin.ConvertToAPI();
            return result;
        }



        void ImportMesh(ElementId GraphicsStyleId,ZENTANOR_ZentanorDCP_Db_Warpper.TDbDcpPMesh item, Transform tf)
        {
        }

        /// <summary>
        /// Undoes ConvertToPoint's unit conversion, turning a DCP point back into an API XYZ.
        /// </summary>
        static XYZ ConvertToXyz(Zentanor.T3ptEntityData.Ge.TDbPoint point)
        {
            return new XYZ(point.X, point.Y, point.Z).ConvertToAPI();
        }


        #endregion


        #region 获取三维数据
        /// <summary>
        /// 获取DCP数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="getData"></param>
        /// <returns></returns>
        List<T> getDCpData<T>(string key, Func<int, T> getData)//泛型委托
        {
            List<T> ptList = new List<T>();
            SortedDictionary<int, int> bList = RClrOcDataBase.GetKeyMap(key);
            foreach (var item in bList)
            {
                T data = getData(item.Key);
                if (data != null)
                {
                    ptList.Add(data);
                }
            }

            return ptList;
        }

        #endregion

        #region 界面相关
        /// <summary>
        /// Replaces any earlier form and clears the cancel flag. With a count of zero the form is
        /// created but not shown, and callers still call UpdateProgressBar and CloseForm on it.
        /// </summary>
        void NewProgressForm(int intCount, string strMsg)
        {
            m_Cancel = false;
            m_ProgressForm = new ProgressForm(intCount, strMsg);
            m_ProgressForm.DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);
            if (intCount>0)
            {
                m_ProgressForm.Show();
            }
            
        }

        /// <summary>
        /// Raised by the progress form. It sets the cancel flag and closes the form, and only loops
        /// that test m_Cancel stop early.
        /// </summary>
        private void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            m_Cancel = true;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }

        #endregion
    }
    #endregion
}
