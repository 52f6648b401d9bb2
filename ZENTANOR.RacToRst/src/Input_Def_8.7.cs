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
    /// Groups several data items under one DataType so they can be passed as a single unit.
    /// </summary>
    public class InputData : BaseInputData
    {
        public List<BaseInputData> Datas { get; set; }
    }

    /// <summary>
    /// Describes one wall opening; whether the round fields or the start and end points apply
    /// depends on IsRound.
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


    public class ProjTableDef
    {
        #region 生成数据库表

        #region 标高
        public static DataTable MakeLevelTb()
        {
            string tableName = "Level";

            List<string> strArray = new List<string>();
            strArray.Add("DefId;ID;String");
            strArray.Add("SerialNo;序号;Int32");
            strArray.Add("LevelName;名称;String");
            strArray.Add("Elevation;标高;Double");

            // Each entry is "column;caption;type", split on ';' by ComMethod.MakeDataTable; the
            // order of Add calls sets the column order of the table.
            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        
        #region 轴网
        public static DataTable MakeGridTb()
        {
            string tableName = "Grid";

            List<string> strArray = new List<string>();
            strArray.Add("DefId;ID;String");
            strArray.Add("GridName;名称;String");
            // Points are stored as String columns, so XYZ values must be serialized and parsed
            // back in one agreed text form.
            strArray.Add("StartPoint;起点;String");
            strArray.Add("EndPoint;终点;String");
            // Bulge sits beside the end points so a single row can describe a straight or an arc
            // segment; the same trio recurs in beams, walls and curves.
            strArray.Add("Bulge;凸度;Double");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        #region 梁
        public static DataTable MakeBeamTb()
        {
            string tableName = "Beam";

            List<string> strArray = new List<string>();
            strArray.Add("DefId;ID;String");
            strArray.Add("Name;名称;String");
            // Level references are stored as the level's DefId string, so the Level table must be
            // filled before these ids can be resolved.
            strArray.Add("LevelId;参照标高;String");
            strArray.Add("StartPoint;起点;String");
            strArray.Add("EndPoint;终点;String");
            strArray.Add("Bulge;凸度;Double");
            strArray.Add("Alignment;侧向对正;Int32");
            strArray.Add("B;B;Double");
            strArray.Add("H;H;Double");
            strArray.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        #region 柱
        public static DataTable MakeColumnTb()
        {
            string tableName = "Column";

            List<string> strArray = new List<string>();
            strArray.Add("DefId;ID;String");
            strArray.Add("Name;名称;String");
            strArray.Add("BaseLevelId;底度标高;String");
            strArray.Add("TopLevelId;顶部标高;String");
            strArray.Add("BaseOffset;底度偏移;Double");
            strArray.Add("TopOffset;顶部偏移;Double");
            strArray.Add("B;B;Double");
            strArray.Add("H;H;Double");
            strArray.Add("Rotate;旋转;Double");
            strArray.Add("DownPoint;下点坐标;String");
            strArray.Add("UpPoint;上点坐标;String");
            strArray.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        #region 墙
        public static DataTable MakeWallTb()
        {
            string tableName = "Wall";

            List<string> strArray = new List<string>();
            strArray.Add("DefId;ID;String");
            strArray.Add("Name;名称;String");
            strArray.Add("BaseLevelId;底部限制条件;String");
            strArray.Add("TopLevelId;顶部约束;String");
            strArray.Add("BaseOffset;底度偏移;Double");
            strArray.Add("TopOffset;顶部偏移;Double");
            strArray.Add("WallHigh;无连接高度;Double");
            strArray.Add("WallThick;墙厚;Double");
            
            strArray.Add("StartPoint;起点;String");
            strArray.Add("EndPoint;终点;String");
            strArray.Add("Bulge;凸度;Double");
            strArray.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        #region 楼板
        public static DataTable MakeSlabTb()
        {
            string tableName = "Slab";

            List<string> strArray = new List<string>();
            strArray.Add("DefId;ID;String");
            strArray.Add("Name;名称;String");
            strArray.Add("LevelId;标高;String");
            strArray.Add("Offset;自标高的高度偏移;Double");
            // The caption reads as wall thickness although the column is SlabThick; only the
            // caption text shows this.
            strArray.Add("SlabThick;墙厚;Double");
            strArray.Add("Material;截面材料;String");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        #region 开洞
        public static DataTable MakeOpeningTb()
        {
            string tableName = "Opening";

            List<string> strArray = new List<string>();
            strArray.Add("DefId;ID;String");
            strArray.Add("Name;名称;String");


            // HostId links an opening to the DefId of its host element, and HostType records which
            // table that host lives in.
            strArray.Add("HostId;宿主;String");
            strArray.Add("HostType;宿主类型;Int32");

            strArray.Add("BaseLevelId;底部限制条件;String");
            strArray.Add("TopLevelId;顶部约束;String");
            strArray.Add("BaseOffset;底度偏移;Double");
            strArray.Add("TopOffset;顶部偏移;Double");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        #region Curve
        /// <summary>
        /// Curve rows carry no DefId; they hang off another element through HostId and are ordered
        /// by SerialNo, so one host can own many segments.
        /// </summary>
        public static DataTable MakeCurveTb()
        {
            string tableName = "Curve";

            List<string> strArray = new List<string>();
            strArray.Add("HostId;宿主;String");
            strArray.Add("SerialNo;序号;Int32");
            strArray.Add("StartPoint;起点;String");
            strArray.Add("EndPoint;终点;String");
            strArray.Add("Bulge;凸度;Double");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion

        #region XYZ
        /// <summary>
        /// Point rows follow the same HostId plus SerialNo pattern as curves, holding one
        /// serialized point per row.
        /// </summary>
        public static DataTable MakeXYZTb()
        {
            string tableName = "XYZ";

            List<string> strArray = new List<string>();
            strArray.Add("HostId;宿主;String");
            strArray.Add("SerialNo;序号;Int32");
            strArray.Add("Point;点;String");

            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion


        #region 门窗统计表
        /// <summary>
        /// 门窗统计表
        /// </summary>
        /// <returns></returns>
        public static DataTable MakeWindowDoorTb()
        {
            string tableName = "WindowDoor";

            List<string> strArray = new List<string>();
            // Column names here are the Chinese captions themselves, so code reading this table
            // must use these names, not English ones.
            strArray.Add("名称;名称;String");
            strArray.Add("类型标记;类型标记;String");
            strArray.Add("宽度;宽度;Double");
            strArray.Add("高度;高度;Double");
            // This type token is "int" while every other table uses "Int32"; both must be accepted
            // by MakeDataTable for this table to build as written.
            strArray.Add("总樘数;总樘数;int");


            return ComMethod.MakeDataTable(tableName, strArray);
        }
        #endregion   
        #endregion


    }

}
