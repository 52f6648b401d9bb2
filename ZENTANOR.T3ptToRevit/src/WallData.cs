/*
 * Holds one wall's geometry, offsets, size, floor and material, filled in by NewData from a file
 * element record. OpenList starts empty, so openings can be added without a null check. NewData
 * copies the thickness into Width, converts the start and end points with ConvertToAPI, and takes
 * the floor id and height from the element's group and floor.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 墙数据
    /// </summary>
    public class WallData : EntityData
    {
        public WallData()
        {
            m_TypeId = EntityType.WALL;
            OpenList = new List<WallOpenData>();
        }
        /// <summary>
        /// 中心线
        /// </summary>
        public Curve LocationCurve { get; set; }
        /// <summary>
        /// 曲线对象
        /// </summary>
        public CurveData Curve { get; set; }
        /// <summary>
        /// 基点偏移量
        /// </summary>
        public double BaseOffset { get; set; }
        /// <summary>
        /// 顶部偏移量
        /// </summary>
        public double TopOffset { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        public double Width { get; set; }
        /// <summary>
        /// 高
        /// </summary>
        public double Height { get; set; }

        public List<WallOpenData> OpenList { get; set; }

        public override void NewData(FileBaseData data)
        {
            var tData = data as FileElementData;
            // Input that is not a FileElementData leaves every field as it was.
            if (tData == null)
            {
                return;
            }
            ID = tData.Id.ToString();
            var tD = tData.Data_Thick;
            // Without thickness data, the width falls back to 100.
            if (tD == null)
            {
                Width = 100;
            }
            else
            {
                Width = tD.Thick;
            }
           
            StartPt = tData.Data_StartPt.Point.ConvertToAPI();
            EndPt = tData.Data_EndPt.Point.ConvertToAPI();
            Bulge = tData.Bulge;
            if (tData.Data_ElementGroup != null)
            {
                FloorID = tData.Data_ElementGroup.FloorID;
            }
            // When both a group and a floor exist, the floor's id overwrites the group's. Height
            // is set only from a floor, so without one it keeps its previous value.
            if (tData.Data_Floor != null)
            {
                FloorID = tData.Data_Floor.Id;//此处重新获取FloorID，是为承台墙上偏离处理
                Height = tData.Data_Floor.FloorHeight;
            }
            var m = tData.Data_Material;
            if (m != null)
            {
                Material = m.Name;
            }
            TypeId = EntityType.WALL;
        }
    }
}
