/*
 * Holds a column read from the file data and copies it into shared member fields. NewData fills
 * ids, end points, angle, floor, material, eccentricities and section from a FileElementData.
 * Create, the step that would build a Revit element, returns null for every input, so columns are
 * read but not drawn. NewData does not fill LocationPoint, TopPoint, the offsets, Rotation,
 * Height, PointList or CurveList.
 */
using System.Collections.Generic;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit
{
    public class ColumnData : EntityData
    {
        /// <summary>
        /// The type mark is set at construction, before any NewData call; NewData sets TypeId to
        /// the same COLUMN value again.
        /// </summary>
        public ColumnData()
        {
            this.m_TypeId = EntityType.COLUMN;
        }

        public XYZ LocationPoint
        {
            get;
            set;
        }
        public XYZ TopPoint
        {
            get;
            set;
        }

        public double BaseOffset
        {
            get;
            set;
        }

        public double TopOffSet
        {
            get;
            set;
        }

        public double Rotation
        {
            get;
            set;
        }

        public double Height
        {
            get;
            set;
        }
        /// <summary>
        /// 点列表
        /// </summary>
        public List<XYZ> PointList { get; set; }
        /// <summary>
        /// 曲线的列表
        /// </summary>
        public List<Curve> CurveList { get; set; }

        public override Element Create(EntityData data)
        {
            ColumnData info = data as ColumnData;
            // A non-column input and a valid column both end in null, so callers must treat null
            // as the normal result here.
            if (info == null)
            {
                return null;
            }
           
            return null;//Column 暂时不创建
        }
        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="data"></param>
        public override void NewData(FileBaseData data)
        {
            FileElementData ele = data as FileElementData;
            // Input that is not a FileElementData leaves this object unchanged and raises no
            // error.
            if (ele != null)
            {
                this.ID = ele.Id.ToString();
                this.StartPt = ele.Data_StartPt.Point.ConvertToAPI();
                this.EndPt = ele.Data_EndPt.Point.ConvertToAPI();
                this.Angle = ele.Angle;
                this.FloorID = ele.Data_ElementGroup.FloorID;
                // Without a material, the Material field keeps whatever value it already had.
                if (ele.Data_Material != null)
                {
                    this.Material = ele.Data_Material.Name;
                }
                this.StartZOffSet = ele.Data_StartEccentricity.Eccentricity.ConvertToAPI();
                this.EndZOffSet = ele.Data_EndEccentricity.Eccentricity.ConvertToAPI();
                this.TypeId = EntityType.COLUMN;
                this.StructType = StructuralType.Column;
                this.Section = ConvertToSection(ele.Data_SectionD);
              
            }
        }

    }
}
