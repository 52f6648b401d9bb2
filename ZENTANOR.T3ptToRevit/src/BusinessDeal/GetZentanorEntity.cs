/*
 * Reads a structural model that has been loaded from a project file into tables, and turns each
 * table row into Entity objects for levels, grids, beams, columns, walls with openings and slabs,
 * with geometry converted through ConvertToAPI. GetZentanor loads the tables through ProjectDeal
 * and then calls one reader per element kind in a fixed order. Each reader appends to the same
 * result list. GetZentanorLevel runs first because it builds m_AllLevels, the cumulative storey
 * elevations that the beam, column, wall and slab readers index by storey number. Most readers
 * wrap each row in a try, so a malformed row is dropped silently while the remaining rows are
 * still read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZENTANOR.T3ptToRevit.BusinessDeal;
using ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;

namespace ZENTANOR.T3ptToRevit.BusinessDeal
{
    /// <summary>
    /// All members are static and share m_AllLevels across calls. If a later call finds no DtLevel,
    /// the list left by the earlier call stays in place.
    /// </summary>
    public class GetZentanorEntity
    {
        /// <summary>
        /// The readers below index it directly, so GetZentanorLevel must fill it before any other
        /// reader runs, and it is only filled when DtLevel is not null.
        /// </summary>
        static List<double> m_AllLevels;

        //获得所有实体信息
        public static List<Entity> GetZentanor(string path)
        {
            // Entities land in call order: levels, grids, beams, the two column sources, walls,
            // and slabs last.
            List<Entity> result = new List<Entity>();
            //获得工程信息数据
            ProjectDeal.GetProjData(path);

            // Must stay first because the later readers index m_AllLevels. If DtLevel is missing
            // on a first call the list is still null, and each of their lookups throws inside the
            // per-row try and drops that row.
            GetZentanorLevel(result);
            // Grid rows are read without a try, so one unparsable grid row throws out of
            // GetZentanor and none of the readers after it run.
            GetZentanorGrid(result);
            GetZentanorBeam(result);
            GetZentanorColumn(result);
            GetZentanorAz(result);
            GetZentanorWall(result);
            GetZentanorFloor(result);

            return result;
        }

        //获得板实体
        private static void GetZentanorFloor(List<Entity> result)
        {
            // Without slab rows nothing is added, and DtSlabBorder is only queried when DtSlab
            // exists.
            if (ProjectDeal.DtSlab != null)
            {
                for (int i = 0; i < ProjectDeal.DtSlab.Rows.Count; i++)
                {
                    DataRow row = ProjectDeal.DtSlab.Rows[i];
                    // The try wraps the whole storey loop, so a failure on a later storey keeps
                    // the slabs already added for earlier storeys of the same row.
                    try
                    {
                        // The trimmed DefId is the key that ties this slab to its border rows in
                        // DtSlabBorder.
                        string id = row["DefId"].ToString().Trim();
                        // FloorRange is either one storey number or "start-end", as for walls and
                        // columns, and the slab is placed on each storey of the range.
                        string[] floors = row["FloorRange"].ToString().Trim().Split('-');
                        // For "3-5", lastFloor is 5 and the loop yields storeys 3, 4 and 5. For
                        // "4", both ends are 4.
                        int lastFloor = int.Parse(floors[floors.Length > 1 ? 1 : 0]);
                        for (int floorId = int.Parse(floors[0]); floorId <= lastFloor; floorId++)
                        {
                            // This reader indexes m_AllLevels by the storey number itself. Index k
                            // holds the elevation after adding the first k level rows, so with
                            // base 0 and heights 3000 and 3600, storey 1 reads 3000 (converted).
                            double floorHigh = m_AllLevels[floorId];
                            //板的厚度
                            double thickness = StringExt.ToDouble(row["Thick"].ToString());
                            List<Curve> curves = new List<Curve>();

                            // Quotes in the id are doubled so it stays a valid DataTable filter
                            // literal. Sorting by DataOrder keeps the border segments in their
                            // stored order in the curve list.
                            DataRow[] rows = ProjectDeal.DtSlabBorder.Select("DefId = '" + id.Replace("'", "''") + "'", "DataOrder");
                            XYZ layerbasept = row["LayerBase"].ToString().Trim().ToXYZ();
                            XYZ subbasept = row["SubBasePt"].ToString().Trim().ToXYZ();
                            // Border points are shifted by LayerBase minus SubBasePt. With
                            // LayerBase (1000,0,0) and SubBasePt (0,0,0), a point at (1500,200,0)
                            // becomes (500,200,0).
                            XYZ offSet = layerbasept - subbasept;

                            //遍历返回的数据
                            foreach (DataRow dr in rows)
                            {
                                XYZ start = dr["StartPoint"].ToString().Trim().ToXYZ();
                                XYZ end = dr["EndPoint"].ToString().Trim().ToXYZ();

                                start = start - offSet;
                                end = end - offSet;
                                // The source Z is discarded and every border point is set to the
                                // storey elevation. That elevation is already converted, so NewZ
                                // is applied after ConvertToAPI.
                                start = start.ConvertToAPI().NewZ(floorHigh);
                                end = end.ConvertToAPI().NewZ(floorHigh);
                                //外包线的弧度
                                double bulge = double.Parse(dr["Bulge"].ToString().Trim());

                                //新建线
                                Curve curve = new XYZPair(start, end).NewCurve(bulge);
                                curves.Add(curve);
                            }
                            Entity entity = new Entity();
                            //实体类型为板
                            entity.TypeId = EntityType.SLAB;
                            // Thick is stored as parsed, without the ConvertToAPI step applied to
                            // the points.
                            entity.Thick = thickness;
                            //获得自己新定义的可以结合T3pt数据的类
                            entity.Curves = curves;
                            // One slab entity is added per storey of the range, each holding its
                            // own curve list at that storey's elevation.
                            result.Add(entity);
                        }
                    }
                    catch
                    { }
                }
            }
        }

        //获得墙实体
        private static void GetZentanorWall(List<Entity> result)
        {
            if (ProjectDeal.DtWallJLQ != null)
            {
                // floor, floors and index are shared across rows, but each is reassigned before
                // use in a row, so no value carries over between rows.
                int floor = 0;
                double floorHigh = 0;
                string[] floors = null;
                int index = 0;
                
                for (int i = 0; i < ProjectDeal.DtWallJLQ.Rows.Count; i++)
                {
                    DataRow row = ProjectDeal.DtWallJLQ.Rows[i];
                    try
                    {
                        string id = row["DefId"].ToString();

                        //获得层的信息
                        string floorRange = row["FloorRange"].ToString().Trim();
                        // WallThick stays as parsed, while WallHigh below goes through
                        // ConvertToAPI.
                        double thickness = double.Parse(row["WallThick"].ToString().Trim());
                        XYZ layerbasept = row["LayerBase"].ToString().Trim().ToXYZ();
                        XYZ subbasept = row["SubBasePt"].ToString().Trim().ToXYZ();
                        XYZ start = row["StartPoint"].ToString().Trim().ToXYZ();
                        XYZ end = row["EndPoint"].ToString().Trim().ToXYZ();
                        //获得凸度信息
                        double bulge = double.Parse(row["Bulge"].ToString().Trim());
                        double height = double.Parse(row["WallHigh"].ToString().Trim()).ConvertToAPI();
                        XYZ offSet = layerbasept - subbasept;
                        // Wall ends get the same base-point shift as slabs, are flattened to Z 0
                        // here, and are later lifted to each storey's elevation.
                        start = (start - offSet).ConvertToAPI().NewZ(0);
                        end = (end - offSet).ConvertToAPI().NewZ(0);

                        int start1 = 0;
                        int end1 = 0;
                        // A FloorRange such as "2-4" is split and makes walls on storeys 2, 3 and
                        // 4. A value without a dash is a single storey.
                        index = floorRange.IndexOf("-");
                        if (index < 0)
                        {
                            floor = int.Parse(floorRange);
                            start1 = floor;
                            end1 = floor;

                        }
                        else
                        {
                            floors = floorRange.Split('-');
                            start1 = int.Parse(floors[0]);
                            end1 = int.Parse(floors[1]);
                        }

                        //遍历所有楼层
                        for (int j = start1; j <= end1; j++)
                        {
                            //实体类
                            Entity entity = new Entity();
                            entity.TypeId = EntityType.WALL;
                            entity.Height = height;
                            entity.Thick = thickness;
                            entity.Bulge = bulge;
                            floor = j;
                            // Storey n uses index n - 1, the elevation before that storey's height
                            // is added, so storey 1 sits on the base level.
                            floorHigh = m_AllLevels[floor - 1];
                            entity.StartPt = start.NewZ(floorHigh);
                            entity.EndPt = end.NewZ(floorHigh);

                            entity.Openings = new List<ZentanorOpening>();
                            //获得墙上洞数据
                            DataRow[] jlqrows = GetWallJLQData(id, 2);
                            ZentanorOpening t;
                            foreach (DataRow drjlq in jlqrows)
                            {
                                t = new ZentanorOpening();
                                // Each member row's LinkId must match a DtWallLL row. If none
                                // does, indexing [0] throws and the catch drops the rest of this
                                // wall row, while walls already added for earlier storeys remain.
                                DataRow drll = ProjectDeal.DtWallLL.Select("DefId = '" + drjlq["LinkId"].ToString().Replace("'", "''") + "'")[0];
                                //开口的信息
                                XYZ openingStart = drll["StartPoint"].ToString().Trim().ToXYZ();
                                XYZ openingEnd = drll["EndPoint"].ToString().Trim().ToXYZ();

                                openingStart -= offSet;
                                openingStart = openingStart.ConvertToAPI();
                                openingEnd -= offSet;
                                openingEnd = openingEnd.ConvertToAPI();
                                openingStart = openingStart.NewZ(0);
                                openingEnd = openingEnd.NewZ(0);
                                double openingHeight = double.Parse(drll["OpeningHeight"].ToString());
                                double openingLower = double.Parse(drll["HeightLower"].ToString());
                                openingHeight = openingHeight.ConvertToAPI();
                                openingLower = openingLower.ConvertToAPI();
                                // The opening box runs from the start point at sill height to the
                                // end point at sill plus opening height, both above the storey.
                                // With the storey at 3000, HeightLower 900 and OpeningHeight 1500
                                // in source units, Z spans 3900 to 5400 before conversion.
                                XYZ openingMinPt = new XYZ(openingStart.X, openingStart.Y, openingLower + floorHigh);
                                XYZ openingMaxPt = new XYZ(openingEnd.X, openingEnd.Y, openingLower + openingHeight + floorHigh);

                                // Height is the converted opening height, matching the vertical
                                // extent between MinPoint and MaxPoint.
                                t.Height = openingHeight;
                                t.MaxPoint = openingMaxPt;
                                t.MinPoint = openingMinPt;
                                entity.Openings.Add(t);
                            }

                            result.Add(entity);
                        }
                    }
                    catch
                    { }
                }
            }
        }



        //获得墙上洞或者门窗相关gpts
        private static DataRow[] GetWallJLQData(string strJLQId, int intType)
        {
            // Returns the member rows of one wall with the given LinkType, sorted by DataOrder,
            // with quotes in the id doubled for the filter. The wall reader asks only for type 2
            // and resolves those rows against DtWallLL.
            return ProjectDeal.DtWallJLQMember.Select("DefId = '" + (strJLQId == null ? null : strJLQId.Replace("'", "''")) + "' and LinkType = " + intType, "DataOrder");
        }



        //获得柱实体
        private static void GetZentanorAz(List<Entity> result)
        {
            if (ProjectDeal.DtWallAZ != null)
            {
                int floor = 0;
                string[] floors = null;
                int index = 0;

                // Only rows with a B value are read. Rows whose H, A or coordinates fail to parse
                // are dropped by the catch below.
                DataRow[] rows = ProjectDeal.DtWallAZ.Select("B is not null");
                
                // Each row has its own try, so one bad row skips only that row.
                for (int i = 0; i < rows.Length; i++)
                {
                    try
                    {
                        DataRow row = rows[i];
                        string floorRange = row["FloorRange"].ToString().Trim();
                        //获得宽高
                        double width = double.Parse(row["B"].ToString().Trim());
                        double height = double.Parse(row["H"].ToString().Trim());
                        //旋转度
                        double angle = double.Parse(row["A"].ToString().Trim());
                        //获得层数据及偏移量
                        XYZ layerbasept = row["LayerBase"].ToString().Trim().ToXYZ();
                        XYZ subbasept = row["SubBasePt"].ToString().Trim().ToXYZ();


                        //获得柱长
                        double offset = Math.Abs(layerbasept.Z - subbasept.Z);


                        // MPt gets the same base-point shift as walls and slabs. Its own Z is
                        // later replaced by NewZ for each storey.
                        XYZ start = row["MPt"].ToString().Trim().ToXYZ();
                        XYZ offSet = layerbasept - subbasept;
                        start -= offSet;
                        start = start.ConvertToAPI();
                        double floorHigh = 0;
                        int start1 = 0;
                        int end1 = 0;
                        index = floorRange.IndexOf("-");
                        if (index < 0)
                        {
                            floor = int.Parse(floorRange);
                            start1 = floor;
                            end1 = floor;
                        }
                        else
                        {
                            floors = floorRange.Split('-');
                            start1 = int.Parse(floors[0]);
                            end1 = int.Parse(floors[1]);
                        }

                        //遍历所有楼层
                        for (int j = start1; j <= end1; j++)
                        {
                            floor = j;
                            // Each storey gets its own entity placed on the base of that storey.
                            floorHigh = m_AllLevels[floor - 1];
                            Entity entity = new Entity();
                            entity.TypeId = EntityType.COLUMN;
                            entity.Section = new Section();

                            List<double> d = new List<double>();
                            d.Add(width);
                            //矩形柱
                            entity.Section.TypeId = SectionEnum.RectangularColumn;
                            //圆形柱
                            if (height == 0)
                            {
                                // An H of 0 marks a round column. The section list then holds only
                                // B, while a rectangular section holds B followed by H.
                                entity.Section.TypeId = SectionEnum.CircularColumn;
                            }
                            else
                            {
                                d.Add(height);
                            }
                            entity.Section.SectionSteel = d;
                            entity.StartPt = start.NewZ(floorHigh);
                            // The lower end sits at the storey elevation and the upper end at that
                            // elevation plus the base-point gap, so StartPt is the bottom.
                            entity.EndPt = start.NewZ(floorHigh + offset);
                            result.Add(entity);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        //获得柱实体
        private static void GetZentanorColumn(List<Entity> result)
        {
            if (ProjectDeal.DtColumn != null)
            {
                // Each row has its own try, so a row that fails to parse is skipped and the
                // remaining rows are still read.
                int floor = 0;
                string[] floors = null;
                int index = 0;

                // Rows are read in table order, and each row may expand to several storeys through
                // FloorRange.
                for (int i = 0; i < ProjectDeal.DtColumn.Rows.Count; i++)
                {
                    try
                    {
                        DataRow row = ProjectDeal.DtColumn.Rows[i];
                        string floorRange = row["FloorRange"].ToString().Trim();
                        //获得宽高
                        double width = double.Parse(row["B"].ToString().Trim());
                        double height = double.Parse(row["H"].ToString().Trim());
                        //旋转度
                        double angle = double.Parse(row["Rotate"].ToString().Trim());
                        //获得柱的上下端点
                        string downpoint = row["DownPoint"].ToString().Trim();
                        string uppoint = row["UpPoint"].ToString().Trim();
                        // Offset is subtracted from the plan X and Y of DownPoint below; its Z is
                        // not used.
                        XYZ offset = row["Offset"].ToString().Trim().ToXYZ();

                        int start = 0;
                        int end = 0;
                        index = floorRange.IndexOf("-");
                        if (index < 0)
                        {
                            floor = int.Parse(floorRange);
                            start = floor;
                            end = floor;
                        }
                        else
                        {
                            floors = floorRange.Split('-');
                            start = int.Parse(floors[0]);
                            end = int.Parse(floors[1]);
                        }

                        //遍历所有楼层
                        for (int j = start; j <= end; j++)
                        {
                            Entity entity = new Entity();
                            entity.Section = new Section();
                            entity.TypeId = EntityType.COLUMN;

                            floor = j;
                            // Storey n reads index n - 1, the elevation at the bottom of that
                            // storey.
                            double floorHigh = m_AllLevels[floor - 1];

                            List<double> d = new List<double>();
                            d.Add(width);
                            //矩形柱
                            entity.Section.TypeId = SectionEnum.RectangularColumn;
                            //圆形柱
                            if (height == 0)
                            {
                                entity.Section.TypeId = SectionEnum.CircularColumn;
                            }
                            else
                            {
                                d.Add(height);
                            }

                            //获得柱的标高
                            XYZ downpoint1 = downpoint.ToXYZ();
                            XYZ uppoint1 = uppoint.ToXYZ();
                            //柱长
                            double offset1 = Math.Abs(downpoint1.Z * 1000 - uppoint1.Z * 1000);

                            // The lower end takes the storey elevation converted back from API
                            // units. The upper end can then add the length in the same units
                            // before both points are converted once.
                            downpoint1 = new XYZ(downpoint1.X - offset.X, downpoint1.Y - offset.Y, floorHigh.ConvertFromAPI());
                            uppoint1 = downpoint1.NewZ(downpoint1.Z + offset1);
                            downpoint1 = downpoint1.ConvertToAPI();
                            uppoint1 = uppoint1.ConvertToAPI();

                            entity.Section.SectionSteel = d;
                            // Rotate is stored on the entity as parsed, without conversion.
                            entity.Angle = angle;

                            // StartPt is the upper end and EndPt the lower end, the reverse of the
                            // bottom-to-top order the other column reader uses.
                            entity.StartPt = uppoint1;
                            entity.EndPt = downpoint1;

                            result.Add(entity);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        //获得梁实体
        private static void GetZentanorBeam(List<Entity> result)
        {
            if (ProjectDeal.DtBeam != null)
            {
                for (int i = 0; i < ProjectDeal.DtBeam.Rows.Count; i++)
                {
                    try
                    {
                        DataRow row = ProjectDeal.DtBeam.Rows[i];
                        Entity entity = new Entity();
                        Section se = new Section();
                        // FloorNo names one storey, so each beam row yields exactly one entity,
                        // unlike the range-based readers.
                        int floor = int.Parse(row["FloorNo"].ToString().Trim());

                        double width = double.Parse(row["B"].ToString().Trim());
                        double height = double.Parse(row["H"].ToString().Trim());

                        XYZ start = row["StartPoint"].ToString().Trim().ToXYZ();
                        XYZ end = row["EndPoint"].ToString().Trim().ToXYZ();


                        // Storey n sits on index n - 1, the base of that storey, taken back to
                        // source units before the single conversion below.
                        double floorHigh = m_AllLevels[floor - 1].ConvertFromAPI();
                        // AddZ adds to the Z read from the row, so a beam's own Z acts as an
                        // offset above its storey base.
                        start = start.AddZ(floorHigh);//梁标高
                        end = end.AddZ(floorHigh);//梁标高

                        start = start.ConvertToAPI();
                        end = end.ConvertToAPI();

                        double bulge = double.Parse(row["Bulge"].ToString().Trim());

                        List<double> d = new List<double>();
                        d.Add(width);
                        //矩形梁
                        se.TypeId = SectionEnum.RectangularColumn;
                        //圆形梁
                        if (height == 0)
                        {
                            se.TypeId = SectionEnum.CircularColumn;
                        }
                        else
                        {
                            d.Add(height);
                        }

                        se.SectionSteel = d;

                        entity.StartPt = start;
                        entity.EndPt = end;
                        entity.Bulge = bulge;
                        entity.Section = se;
                        entity.TypeId = EntityType.BEAM;
                        result.Add(entity);
                    }
                    catch
                    {
                    }
                }
            }
        }

        //获得定位轴线实体
        private static void GetZentanorGrid(List<Entity> result)
        {
            if (ProjectDeal.DtGrid != null)
            {
                for (int i = 0; i < ProjectDeal.DtGrid.Rows.Count; i++)
                {
                    DataRow row = ProjectDeal.DtGrid.Rows[i];

                    XYZ start = row["StartPoint"].ToString().Trim().ToXYZ();
                    // Grid points keep the Z from the row and get neither a base-point shift nor a
                    // storey elevation.
                    start = start.ConvertToAPI();
                    XYZ end = row["EndPoint"].ToString().Trim().ToXYZ();
                    end = end.ConvertToAPI();
                    // Bulge is kept on the entity for building the grid line.
                    double bulge = double.Parse(row["Bulge"].ToString().Trim());

                    Entity entity = new Entity();
                    entity.StartPt = start;
                    entity.EndPt = end;
                    entity.Bulge = bulge;
                    entity.TypeId = EntityType.GRID;
                    result.Add(entity);
                }
            }
        }

        //获得楼层实体
        private static void GetZentanorLevel(List<Entity> result)
        {
            // Without a level table, m_AllLevels is not rebuilt.
            if (ProjectDeal.DtLevel != null)
            {
                m_AllLevels = new List<double>();
                DataTable dt = ProjectDeal.DtLevel;
                // The base elevation comes from the first level row only. An empty table throws
                // here and stops GetZentanor.
                double baselevel = dt.Rows[0]["BaseLevel"].ToString().ToDouble();

                // An extra level entity with Id 0 marks the base elevation, so m_AllLevels index 0
                // is the base and the storey rows start at index 1.
                Entity entity = new Entity();
                entity.Height = baselevel.ConvertToAPI();
                entity.Name = "最底标高";
                entity.TypeId = EntityType.LEVEL;
                entity.Id = 0;
                result.Add(entity);

                m_AllLevels.Add(entity.Height);

                // Heights accumulate in row order, not by FloorNo. Base 0 with FloorHigh 3000 then
                // 3600 gives levels at 3000 and 6600 before conversion, stored at indexes 1 and 2.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Entity el = new Entity();
                    int floorNo = int.Parse(dt.Rows[i]["FloorNo"].ToString().Trim());
                    string floorName = dt.Rows[i]["FloorName"].ToString();
                    double height = double.Parse(dt.Rows[i]["FloorHigh"].ToString().Trim());
                    baselevel = baselevel + height;
                    el.Height = baselevel.ConvertToAPI();
                    el.Name = floorName;
                    el.TypeId = EntityType.LEVEL;
                    el.Id = floorNo;
                    result.Add(el);

                    // m_AllLevels stores the converted heights. The beam and DtColumn readers
                    // therefore convert back before combining them with values from the rows.
                    m_AllLevels.Add(el.Height);
                }
            }
        }
    }
}
