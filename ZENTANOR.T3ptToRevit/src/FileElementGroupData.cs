/*
 * Reads the first two fields of an element outline record as the element and floor IDs; iEL and
 * iFloor hold the matching column names as plain strings.
 */
using System;
using ZENTANOR.DotNetDll.Geometry;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 构件外框信息
    /// 59;15;152;411.2;700;0
    /// </summary>
    public class FileElementGroupData : FileBaseData
    {
        /// <summary>
        /// 构件ID
        /// </summary>
        public static string iEL = "iEL";
        /// <summary>
        /// 层ID
        /// </summary>
        public static string iFloor = "iFloor";

        public int ElementID { get; set; }

        public int FloorID { get; set; }


        /// <summary>
        /// Returns null when fewer than two fields are given. Convert.ToInt32 throws on text that
        /// is not an integer, and extra fields are ignored.
        /// </summary>
        public override FileBaseData NewData(string[] values)
        {
            FileElementGroupData entity = null;
            if (values.Length > 1)
            {
                entity = new FileElementGroupData();
                entity.ElementID = Convert.ToInt32(values[0]);
                entity.FloorID = Convert.ToInt32(values[1]);
            }
            return entity;
        }
    }
}
