/*
 * Defines plain data holders for input items and wall openings, plus static factories that build
 * the empty table schemas for levels, grids, beams, columns, walls, slabs, openings, curves,
 * points and a door and window schedule. Each factory fills a list of "field;caption;type" strings
 * and passes it with a table name to ComMethod.MakeDataTable, returning that result unchanged. The
 * factories keep no shared state, so they can be called in any order and each call yields a
 * separate table. Coordinates are declared as String columns, so callers must format and parse
 * points themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// 基础数据
    /// </summary>
    public class BaseInputData
    {
        // 数据类型：
        public DataType Type { set; get; }

    }

    /// <summary>
    /// Because Datas holds BaseInputData items, an InputData can contain other InputData entries
    /// and so form a tree of any depth.
    /// </summary>
    public class InputData : BaseInputData
    {
        public List<BaseInputData> Datas { get; set; }
    }

    /// <summary>
    /// A plain property bag with no logic. Points use Revit's XYZ type, and nothing here checks
    /// that they agree with IsRound.
    /// </summary>
    public class WallOpening
    {
        public bool IsRound { get; set; }
        public XYZ StartPoint { get; set; }
        public XYZ EndPoint { get; set; }
        public XYZ Center { get; set; }
        public double D { get; set; }
        public double Deep { get; set; }
        public bool IsAccord { get; set; }
    }


    /// <summary>
    /// Every method builds a new table on each call. Most tables start with a DefId String column,
    /// but Curve, XYZ and WindowDoor have none.
    /// </summary>
    public class ProjTableDef
    {
        #region 生成数据库表

        #region 标高
        public static DataTable MakeLevelTb()
        {
            // This name is passed to MakeDataTable together with the columns.
            string tableName = "Level";

            List<string> listColumns = new List<string>();
            // Each entry packs three parts separated by semicolons: the field name, the Chinese
            // caption, then the .NET type name. For example, "Elevation;标高;Double" gives field
            // Elevation, caption 标高 and type Double.
            listColumns.Add("DefId;ID;String");
            listColumns.Add("SerialNo;序号;Int32");
            listColumns.Add("LevelName;名称;String");
            listColumns.Add("Elevation;标高;Double");

            // Columns are listed in the order they were added.
            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        
        #region 轴网
        public static DataTable MakeGridTb()
        {
            string tableName = "Grid";

            List<string> listColumns = new List<string>();
            listColumns.Add("DefId;ID;String");
            listColumns.Add("GridName;名称;String");
            // Grid end points are declared as text rather than as numeric X, Y and Z columns.
            listColumns.Add("StartPoint;起点;String");
            listColumns.Add("EndPoint;终点;String");
            // Bulge is the only numeric column in the Grid table.
            listColumns.Add("Bulge;凸度;Double");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        #region 梁
        public static DataTable MakeBeamTb()
        {
            string tableName = "Beam";

            List<string> listColumns = new List<string>();
            listColumns.Add("DefId;ID;String");
            listColumns.Add("Name;名称;String");
            // The level identifier is a String column, the same type as DefId in the Level table.
            listColumns.Add("LevelId;参照标高;String");
            listColumns.Add("StartPoint;起点;String");
            listColumns.Add("EndPoint;终点;String");
            listColumns.Add("Bulge;凸度;Double");
            // Alignment is an Int32 code. The meaning of each value is not defined here.
            listColumns.Add("Alignment;侧向对正;Int32");
            listColumns.Add("B;B;Double");
            listColumns.Add("H;H;Double");
            listColumns.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        #region 柱
        public static DataTable MakeColumnTb()
        {
            string tableName = "Column";

            List<string> listColumns = new List<string>();
            listColumns.Add("DefId;ID;String");
            listColumns.Add("Name;名称;String");
            // Columns carry separate base and top level identifiers, each with its own Double
            // offset.
            listColumns.Add("BaseLevelId;底度标高;String");
            listColumns.Add("TopLevelId;顶部标高;String");
            listColumns.Add("BaseOffset;底度偏移;Double");
            listColumns.Add("TopOffset;顶部偏移;Double");
            listColumns.Add("B;B;Double");
            listColumns.Add("H;H;Double");
            listColumns.Add("Rotate;旋转;Double");
            // DownPoint and UpPoint store the column's two end coordinates as text, next to the
            // level and offset columns.
            listColumns.Add("DownPoint;下点坐标;String");
            listColumns.Add("UpPoint;上点坐标;String");
            listColumns.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        #region 墙
        public static DataTable MakeWallTb()
        {
            string tableName = "Wall";

            List<string> listColumns = new List<string>();
            listColumns.Add("DefId;ID;String");
            listColumns.Add("Name;名称;String");
            listColumns.Add("BaseLevelId;底部限制条件;String");
            listColumns.Add("TopLevelId;顶部约束;String");
            listColumns.Add("BaseOffset;底度偏移;Double");
            listColumns.Add("TopOffset;顶部偏移;Double");
            // WallHigh and WallThick are the two Double columns that are unique to the wall table.
            listColumns.Add("WallHigh;无连接高度;Double");
            listColumns.Add("WallThick;墙厚;Double");
            
            listColumns.Add("StartPoint;起点;String");
            listColumns.Add("EndPoint;终点;String");
            listColumns.Add("Bulge;凸度;Double");
            listColumns.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        #region 楼板
        public static DataTable MakeSlabTb()
        {
            string tableName = "Slab";

            List<string> listColumns = new List<string>();
            listColumns.Add("DefId;ID;String");
            listColumns.Add("Name;名称;String");
            listColumns.Add("LevelId;标高;String");
            listColumns.Add("Offset;自标高的高度偏移;Double");
            listColumns.Add("SlabThick;墙厚;Double");
            listColumns.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        #region 开洞
        /// <summary>
        /// An opening has no geometry columns of its own. It holds a host identifier and an Int32
        /// host type, plus level limits and offsets.
        /// </summary>
        public static DataTable MakeOpeningTb()
        {
            string tableName = "Opening";

            List<string> listColumns = new List<string>();
            listColumns.Add("DefId;ID;String");
            listColumns.Add("Name;名称;String");


            listColumns.Add("HostId;宿主;String");
            listColumns.Add("HostType;宿主类型;Int32");

            listColumns.Add("BaseLevelId;底部限制条件;String");
            listColumns.Add("TopLevelId;顶部约束;String");
            listColumns.Add("BaseOffset;底度偏移;Double");
            listColumns.Add("TopOffset;顶部偏移;Double");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        #region Curve
        public static DataTable MakeCurveTb()
        {
            string tableName = "Curve";

            List<string> listColumns = new List<string>();
            // There is no DefId column, so a curve row is identified only by HostId together with
            // SerialNo. This lets one host own several curve segments.
            listColumns.Add("HostId;宿主;String");
            listColumns.Add("SerialNo;序号;Int32");
            listColumns.Add("StartPoint;起点;String");
            listColumns.Add("EndPoint;终点;String");
            listColumns.Add("Bulge;凸度;Double");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion

        #region XYZ
        public static DataTable MakeXYZTb()
        {
            string tableName = "XYZ";

            List<string> listColumns = new List<string>();
            listColumns.Add("HostId;宿主;String");
            listColumns.Add("SerialNo;序号;Int32");
            // Each row stores a single point as text under its HostId and SerialNo.
            listColumns.Add("Point;点;String");

            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion


        #region 门窗统计表
        /// <summary>
        /// 门窗统计表
        /// </summary>
        /// <returns></returns>
        public static DataTable MakeWindowDoorTb()
        {
            // Here the field names are Chinese and match their captions exactly.
            string tableName = "WindowDoor";

            List<string> listColumns = new List<string>();
            listColumns.Add("名称;名称;String");
            listColumns.Add("类型标记;类型标记;String");
            listColumns.Add("宽度;宽度;Double");
            listColumns.Add("高度;高度;Double");
            listColumns.Add("总樘数;总樘数;int");


            return ComMethod.MakeDataTable(tableName, listColumns);
        }
        #endregion   
        #endregion


    }

}
