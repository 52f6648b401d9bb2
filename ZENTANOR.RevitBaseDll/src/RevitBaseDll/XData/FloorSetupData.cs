/*
 * Persists a building's floor setup in the Revit document's project information through Extensible
 * Storage, reads it back, and can build a default setup from the model's levels. FloorData carries
 * the header values and a list of LevelFloorData rows; each row is flattened by ToString to a
 * '?'-separated string of twelve fields and rebuilt by the string constructor, and SaveFloorData
 * stores those strings as an array field. GetFloorData reverses that path and returns null when
 * the stored plan or any stored level no longer resolves to an element. AnalyticFloorData derives
 * one row per level that has a floor plan view. All three work on ExternalDataWrapper.Current.Doc,
 * so that document must be set before calling them.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RevitBaseDll.XData
{
    /// <summary>
    /// 楼层信息
    /// </summary>
    public class FloorData
    {
        /// <summary>
        /// 图纸专业
        /// </summary>
        public ViewDisciplineT FunType{get;set;}

        /// <summary>
        /// 底层平面图ID
        /// </summary>
        public int OutPlanId{get;set;}

        /// <summary>
        /// 高度
        /// </summary>
        public double OutPlanElev{get;set;}

        /// <summary>
        /// 是否有地下室
        /// </summary>
        public int ZeroFloor{get;set;}

        /// <summary>
        /// 楼层数据
        /// </summary>
        public List<LevelFloorData> LevelData{get;set;}
    }

    /// <summary>
    /// 楼层数据
    /// </summary>
    public class LevelFloorData
    {
        public LevelFloorData()
        { }

        /// <summary>
        /// Parses the twelve-field form written by ToString; with any other field count every
        /// property keeps its default, so LevelId stays 0 and GetFloorData rejects the row. A
        /// LevelName or ViewName containing '?' yields more than twelve fields and leaves the row
        /// at defaults the same way.
        /// </summary>
        public LevelFloorData(string strLevelData)
        {
            string[] datas = strLevelData.Split('?');
            if (datas.Length == 12)
            {
                this.FloorOrder = datas[0].ToInt();
                this.FloorNo = datas[1].ToInt();
                this.StandardFloor = datas[2].ToInt();
                this.SameFloorCont = datas[3].ToInt();
                this.StartFloorOrder = datas[4].ToInt();
                this.EndFloorOrder = datas[5].ToInt();
                this.FloorHigh = datas[6].ToDouble();
                this.LevelId = datas[7].ToInt();
                // A LevelId that no longer names an element in the current document is reset to 0,
                // which GetFloorData also treats as a rejected row.
                if (this.LevelId != 0)
                {
                    Element elem = ExternalDataWrapper.Current.Doc.GetElement(this.LevelId);
                    if (elem == null)
                    {
                        this.LevelId = 0;
                    }
                }
                this.LevelName = datas[8];
                this.Elevation = datas[9].ToDouble();
                this.ViewName = datas[10];
                this.Thick = datas[11].ToDouble();
            }
        }

        public int FloorOrder{get;set;}

        public int FloorNo { get; set; }

        public int StandardFloor { get; set; }

        public int SameFloorCont { get; set; }

        public int StartFloorOrder { get; set; }

        public int EndFloorOrder { get; set; }

        public double FloorHigh { get; set; }

        public int LevelId { get; set; }

        public string LevelName { get; set; }

        public double Elevation { get; set; }

        public string ViewName { get; set; }

        public double Thick { get; set; }

        public override string ToString()
        {
            return this.FloorOrder.ToString() + "?" +
                this.FloorNo.ToString() + "?" +
                this.StandardFloor.ToString() + "?" +
                this.SameFloorCont.ToString() + "?" +
                this.StartFloorOrder.ToString() + "?" +
                this.EndFloorOrder.ToString() + "?" +
                this.FloorHigh + "?" +
                this.LevelId.ToString() + "?" +
                this.LevelName + "?" +
                this.Elevation + "?" +
                this.ViewName + "?" +
                this.Thick;
        }
    }

    /// <summary>
    /// 楼层设置管理类
    /// </summary>
    public static class FloorSetupData
    {
        /// <summary>
        /// Identifier of the Extensible Storage schema; both SaveFloorData and GetFloorData look
        /// the schema up by it, so changing it detaches data saved under the old value.
        /// </summary>
        public static Guid m_FloorSetup = new Guid("{F6B2E176-A7A7-4d4c-A460-FC97AB1B4598}");

        /// <summary>
        /// 保存楼层信息
        /// </summary>
        /// <param name="floorData">楼层信息</param>
        public static void SaveFloorData(FloorData floorData)
        {
            Schema schema = Schema.Lookup(m_FloorSetup);

            // The schema is built only when none with this GUID is registered; an existing one is
            // reused as is, so the field names and types here must match what GetFloorData reads
            // and editing them does not alter an already registered schema.
            if (schema == null)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(m_FloorSetup);
                schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
                schemaBuilder.SetSchemaName("FloorData");
                schemaBuilder.SetDocumentation("Storage the information of the Floor ");
                schemaBuilder.AddSimpleField("FunType", typeof(int));
                schemaBuilder.AddSimpleField("OutPlanId", typeof(int));
                schemaBuilder.AddSimpleField("OutPlanElev", typeof(string));
                schemaBuilder.AddSimpleField("ZeroFloor", typeof(int));
                schemaBuilder.AddArrayField("LevelData", typeof(string));
                schema = schemaBuilder.Finish();
            }

            IList<string> levelDataArr = new List<string>();
            // Each row becomes its twelve-field string in list order; LevelData must be non-null
            // or this loop throws.
            foreach (LevelFloorData levelData in floorData.LevelData)
            {
                levelDataArr.Add(levelData.ToString());
            }

            Entity floorEntity = new Entity(schema);
            Field field = schema.GetField("FunType");
            floorEntity.Set<int>(field, (int)floorData.FunType);
            field = schema.GetField("OutPlanId");
            floorEntity.Set<int>(field, floorData.OutPlanId);
            field = schema.GetField("OutPlanElev");
            floorEntity.Set<string>(field, floorData.OutPlanElev.ToString());
            field = schema.GetField("ZeroFloor");
            floorEntity.Set<int>(field, floorData.ZeroFloor);
            field = schema.GetField("LevelData");
            floorEntity.Set<IList<string>>(field, levelDataArr);
            // SetEntity replaces any earlier entity of this schema on ProjectInformation; as a
            // document modification it needs an open Revit transaction.
            ExternalDataWrapper.Current.Doc.ProjectInformation.SetEntity(floorEntity);
        }


        /// <summary>
        /// 获取楼层信息
        /// </summary>
        /// <returns></returns>
        public static FloorData GetFloorData()
        {
            if (ExternalDataWrapper.Current.Doc.ProjectInformation == null)
            {
                return null;
            }

            FloorData floorData = null;
            Schema schema = Schema.Lookup(m_FloorSetup);
            if (schema != null)
            {
                Entity floorEntity =
                    ExternalDataWrapper.Current.Doc.ProjectInformation.GetEntity(schema);
                // An entity that was never saved comes back invalid, and floorData stays null, the
                // same result as when no schema is registered.
                if (floorEntity.IsValid())
                {
                    floorData = new FloorData();
                    Field field = schema.GetField("FunType");
                    floorData.FunType = (ViewDisciplineT)floorEntity.Get<int>(field);
                    field = schema.GetField("OutPlanId");
                    floorData.OutPlanId = floorEntity.Get<int>(field);
                    // A stored plan id of 0 means no plan; a non-zero id whose element is gone
                    // discards the whole setup by returning null.
                    if (floorData.OutPlanId != 0)
                    {
                        Element elem = ExternalDataWrapper.Current.Doc.GetElement(floorData.OutPlanId);
                        if (elem == null) return null;
                    }
                    field = schema.GetField("OutPlanElev");
                    floorData.OutPlanElev = floorEntity.Get<string>(field).ToDouble();
                    field = schema.GetField("ZeroFloor");
                    floorData.ZeroFloor = floorEntity.Get<int>(field);
                    field = schema.GetField("LevelData");
                    IList<string> levelArr = floorEntity.Get<IList<string>>(field);
                    List<LevelFloorData> levels = new List<LevelFloorData>();
                    foreach (string levelDataStr in levelArr)
                    {
                        LevelFloorData levelData = new LevelFloorData(levelDataStr);
                        // One unresolved or malformed level row makes the whole result null rather
                        // than a partial list.
                        if (levelData.LevelId == 0)
                        {
                            return null;
                        }
                        levels.Add(levelData);
                    }
                    floorData.LevelData = levels;
                }
            }
            return floorData;
        }

        /// <summary>
        /// 获取当前模型文件的楼层数据
        /// </summary>
        /// <returns></returns>
        public static FloorData AnalyticFloorData()
        {
            Document doc = ExternalDataWrapper.Current.Doc;

            FloorData floorData = new FloorData();
            floorData.FunType = doc.ActiveView.GetDiscipline();
            floorData.OutPlanId = 0;
            floorData.OutPlanElev = 0;
            floorData.ZeroFloor = 0;

            LevelInfos levelInfos = doc.GetLevelInfos();
            ViewInfos viewInfos = doc.GetViewInfos();

            List<LevelFloorData> levels = new List<LevelFloorData>();

            // Floor numbers follow the order of levelInfos.Levels starting at 1, and each level is
            // its own standard floor with a run of one, so start and end order both equal its
            // floor number.
            for (int i = 0; i < levelInfos.Levels.Length; i++)
            {
                Level level = levelInfos.Levels[i];
                int floorNo = i + 1;

                LevelFloorData levelData = new LevelFloorData();
                levelData.Elevation = level.Elevation.FromAPI();
                levelData.FloorOrder = floorNo;
                levelData.StandardFloor = floorNo;
                levelData.SameFloorCont = 1;
                levelData.StartFloorOrder = floorNo;
                levelData.EndFloorOrder = floorNo;
                // Floor height is the elevation difference to the previous level in the list, and
                // the first level uses its own elevation; e.g. converted elevations 0, 3.6 and 6.9
                // give heights 0, 3.6 and 3.3.
                levelData.FloorHigh = i > 0 ? (level.Elevation - levelInfos.Levels[i - 1].Elevation).FromAPI() : (level.Elevation.FromAPI());
                levelData.FloorNo = floorNo;
                levelData.LevelId = level.Id.IntegerValue;
                levelData.LevelName = level.Name;
                // Fixed default slab thickness, in metres; it is not read from the model.
                levelData.Thick = 0.1;
                // Levels without a floor plan view are skipped after their number was counted, so
                // numbering can have gaps: if the second of three levels has no plan, the rows are
                // numbered 1 and 3, and the third row's height is still measured from the skipped
                // level.
                ViewPlan viewPlan = viewInfos.FindByLevel(level, ViewTypeT.FloorPlan);
                if (viewPlan != null)
                {
                    levelData.ViewName = viewPlan.Name;
                    levels.Add(levelData);
                }
            }
            floorData.LevelData = levels;
            return floorData;
        }
    }
}
