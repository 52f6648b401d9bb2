/*
 * Holds one level's settings as twelve text fields and converts them to and from a single
 * comma-separated record. The string constructor reads the fields in the same fixed order that
 * ToString writes, so a record survives a round trip as long as no field contains a comma or the
 * ';' that XDataManage puts between records.
 */
using System;

namespace ZENTANOR.RevitBaseDll.XData
{
    /// <summary>
    /// 视图扩展数据类
    /// </summary>
    public class ViewPlanXData
    {
        /// <summary>
        /// Leaves every field null, for callers that set the properties directly.
        /// </summary>
        public ViewPlanXData()
        {
        }

        /// <summary>
        /// 用逗号分割的扩展数据值字符串
        /// </summary>
        /// <param name="values"></param>
        public ViewPlanXData(string values)
        {
            // Null or empty input leaves every field null.
            if (!string.IsNullOrEmpty(values))
            {
                // Empty parts are kept, so positions stay aligned and an empty value becomes an
                // empty string.
                string[] aryValues = values.Split(new char[] { ',' });
                // With fewer than 12 parts no field is filled at all; parts after the twelfth are
                // ignored.
                if (aryValues.Length >= 12)
                {
                    ElementId = aryValues[0];
                    Id = aryValues[1];
                    Number = aryValues[2];
                    Height = aryValues[3];
                    BeamLevel = aryValues[4];
                    ColumnLevel = aryValues[5];
                    WallLevel = aryValues[6];
                    FloorLevel = aryValues[7];
                    BeamType = aryValues[8];
                    ColumnType = aryValues[9];
                    WallType = aryValues[10];
                    FloorType = aryValues[11];
                }
            }
        }

        /// <summary>
        /// 楼层ID
        /// </summary>
        public string ElementId { get; set; }

        /// <summary>
        /// 楼层关联的视图属性
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 楼层高度编号
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 楼层高度
        /// </summary>
        public string Height { get; set; }

        /// <summary>
        /// 梁构件级别
        /// </summary>
        public string BeamLevel { get; set; }

        /// <summary>
        /// 柱构件级别
        /// </summary>
        public string ColumnLevel { get; set; }

        /// <summary>
        /// 墙构件级别
        /// </summary>
        public string WallLevel { get; set; }

        /// <summary>
        /// 楼板构件级别
        /// </summary>
        public string FloorLevel { get; set; }

        /// <summary>
        /// 梁类型名称
        /// </summary>
        public string BeamType { get; set; }

        /// <summary>
        /// 柱类型名称
        /// </summary>
        public string ColumnType { get; set; }

        /// <summary>
        /// 墙类型名称
        /// </summary>
        public string WallType { get; set; }

        /// <summary>
        /// 楼板类型名称
        /// </summary>
        public string FloorType { get; set; }

        /// <summary>
        /// 返回前台扩展数据
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null fields are written as empty text, so a default instance becomes eleven commas
            // and reads back as empty strings, not nulls.
            string result = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}",
                ElementId, Id, Number, Height, BeamLevel, ColumnLevel,
                WallLevel, FloorLevel, BeamType, ColumnType, WallType, FloorType);
            return result;
        }
    }
}
