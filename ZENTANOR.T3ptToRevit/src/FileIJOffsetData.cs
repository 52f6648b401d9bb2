/*
 * Reads a beam end offset record for one element and point from a split text line, with two column
 * widths that are present only in longer records.
 */
using System;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 梁偏移数据类
    /// </summary>
    public class FileIJOffsetData : FileBaseData
    {
        /// <summary>
        /// Header texts for the five fields, matching the positions NewData reads.
        /// </summary>
        public static string S_iNO = "iEL ID";
        public static string S_PointID = "Point ID";
        public static string S_Offset = "Offset";
        public static string S_DxColumn = "DxColumn";
        public static string S_DxColumn2 = "DxColumn2";

        /// <summary>
        /// 构件ID
        /// </summary>
        public int ElementID { get; set; }

        /// <summary>
        /// 节点ID
        /// </summary>
        public int PointID { get; set; }

        /// <summary>
        /// 偏移值
        /// </summary>
        public double Offset { get; set; }

        /// <summary>
        /// 柱宽度
        /// </summary>
        public double ColumnWidth { get; set; }

        /// <summary>
        /// 柱宽度
        /// </summary>
        public double ColumnWidth2 { get; set; }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override FileBaseData NewData(string[] values)
        {
            FileIJOffsetData item = null;
            // Three fields are the minimum: element ID, point ID and offset. Shorter records give
            // null.
            if (values.Length >= 3)
            {
                item = new FileIJOffsetData();
                int nElementID = Convert.ToInt32(values[0]);
                int nPointID = Convert.ToInt32(values[1]);
                double dOffset = Convert.ToDouble(values[2]);

                item.Offset = dOffset;
                item.PointID = nPointID;
                item.ElementID = nElementID;
                // The widths are read only when there are at least five fields. With exactly four,
                // field 3 is skipped and both widths stay 0. With "12,3,0.25,0.4,0.5", ColumnWidth
                // is 0.4 and ColumnWidth2 is 0.5.
                if (values.Length > 4)
                {
                    item.ColumnWidth = Convert.ToDouble(values[3]);
                    item.ColumnWidth2 = Convert.ToDouble(values[4]);
                }
            }
            return item;
        }
    }
}
