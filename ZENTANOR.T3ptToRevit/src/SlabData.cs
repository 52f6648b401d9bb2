/*
 * Turns a file element record into slab data and defines the opening shape that a slab holds in
 * OpenList. NewData fills the slab only when the record is a FileElementData with at least one
 * point; otherwise the values set by the constructor stay as they are. Points are converted to API
 * coordinates in file order, and a missing element group or material leaves FloorID or Material
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;

namespace ZENTANOR.T3ptToRevit
{
    public class SlabData : EntityData
    {
        public SlabData()
        {
            TypeId = EntityType.SLAB;
            CurvePoints = new List<XYZ>();
            OpeningPoints = new List<XYZ>();
            Curves = new List<CurveData>();
            OpenList = new List<SlabOpenData>();
        }
        public double EleVation { get; set; }
        public double Thick { get; set; }
        public List<XYZ> CurvePoints { get; set; }
        public List<XYZ> OpeningPoints { get; set; }
        public List<CurveData> Curves { get; set; }
        public List<SlabOpenData> OpenList { get; set; }
        public override void NewData(FileBaseData data)
        {
            FileElementData fileData = data as FileElementData;
            if (fileData != null && fileData.Data_Points != null && fileData.Data_Points.Count > 0)
            {
                ID = fileData.Id.ToString();
                FileThickData thickData = fileData.Data_Thick;
                // A record without thickness data falls back to a thickness of 100.
                if (thickData == null)
                {
                    Thick = 100;
                }
                else
                {
                    Thick = thickData.Thick;
                }
                // Replaces the list made by the constructor; OpeningPoints, Curves and OpenList
                // are not filled by NewData.
                CurvePoints = fileData.Data_Points.Select(nodeData => nodeData.Point.ConvertToAPI()).ToList();
                if (fileData.Data_ElementGroup != null)
                {
                    FloorID = fileData.Data_ElementGroup.FloorID;
                }
                if (fileData.Data_Material != null)
                {
                    Material = fileData.Data_Material.Name;
                }
                TypeId = EntityType.SLAB;
            }

        }
    }
    public class SlabOpenData
    {
        public SlabOpenData()
        {
            // ID starts as an empty string rather than null.
            ID = "";
            OtherPoints = new List<XYZ>();
        }
        public string ID { get; set; }
        public XYZ Point { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public List<XYZ> OtherPoints { get; set; }
        public bool IsAll { get; set; }
        public double Angle { get; set; }
    }
}
