/*
 * Holds the eccentricity of a member at one point, read from a split text record, and exposes it
 * as a Revit XYZ vector. The static strings are the column header texts for the five fields, in
 * the order NewData reads them.
 */
using Autodesk.Revit.DB;
using System;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 杆件偏心数据类
    /// </summary>
    public class FileEccentricityData : FileBaseData
    {
        /// <summary>
        /// Header texts in field order: element ID, point ID, then Dx, Dy and Dz.
        /// </summary>
        public static string S_iNO = "iEL ID";
        public static string S_PointID = "Point ID";
        public static string S_iMAT = "Dx";
        public static string S_iPRO = "Dy";
        public static string S_iN1 = "Dz";

        /// <summary>
        /// 构件ID
        /// </summary>
        public int ElementID { get; set; }

        /// <summary>
        /// 节点ID
        /// </summary>
        public int PointID { get; set; }

        /// <summary>
        /// Dx值
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Dy值
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Dz值
        /// </summary>
        public double Z { get; set; }

        /// <summary>
        /// 偏心坐标值
        /// </summary>
        public XYZ Eccentricity
        {
            get
            {
                // A new XYZ is built on each read from the current X, Y and Z, with no unit
                // conversion here.
                return new XYZ(X, Y, Z);
            }
        }

        /// <summary>
        /// 获取杆件偏心数据类
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override FileBaseData NewData(string[] values)
        {
            FileEccentricityData item = null;
            // Fewer than five fields gives null; fields past index 4 are ignored.
            if (values.Length >= 5)
            {
                item = new FileEccentricityData();
                int nElementID = Convert.ToInt32(values[0]);
                int nPointID = Convert.ToInt32(values[1]);
                double dX = Convert.ToDouble(values[2]);
                double dY = Convert.ToDouble(values[3]);
                double dZ = Convert.ToDouble(values[4]);

                item.X = dX;
                item.Y = dY;
                item.Z = dZ;
                item.PointID = nPointID;
                item.ElementID = nElementID;
            }
            return item;
        }
    }
}
