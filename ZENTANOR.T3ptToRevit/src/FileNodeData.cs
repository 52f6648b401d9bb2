/*
 * Turns a split text record into a numbered node with X, Y and Z coordinates and offers them as a
 * Revit XYZ point.
 */
using Autodesk.Revit.DB;
using System;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 节点数据类
    /// </summary>
    public class FileNodeData : FileBaseData
    {
        /// <summary>
        /// Header texts for the ID and the three coordinate fields, in read order.
        /// </summary>
        public static string S_iNO = "iNO";
        public static string S_x = "x";
        public static string S_y = "y";
        public static string S_z = "z";

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// X 值(单位：m)
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Y 值(单位：m)
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Z 值(单位：m)
        /// </summary>
        public double Z { get; set; }

        /// <summary>
        /// 节点坐标
        /// </summary>
        public XYZ Point
        {
            get
            {
                // Builds a fresh XYZ from X, Y and Z on each read and applies no unit conversion,
                // so the point is in the unit the fields were stored in.
                return new XYZ(X, Y, Z);
            }
        }

        /// <summary>
        /// 获取节点数据
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override FileBaseData NewData(string[] values)
        {
            FileNodeData item = null;
            // At least four fields are needed, the ID and three coordinates; otherwise null is
            // returned. Extra fields are ignored.
            if (values.Length >= 4)
            {
                item = new FileNodeData();
                // Throws FormatException if a field is not numeric; the doubles are parsed with
                // the current culture.
                int iNO = Convert.ToInt32(values[0]);
                double x = Convert.ToDouble(values[1]);
                double y = Convert.ToDouble(values[2]);
                double z = Convert.ToDouble(values[3]);

                item.Id = iNO;
                item.X = x;
                item.Y = y;
                item.Z = z;
            }
            return item;
        }
    }
}
