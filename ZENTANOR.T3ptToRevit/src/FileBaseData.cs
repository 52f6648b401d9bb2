/*
 * Parses split text rows into material and element records. Each NewData is a factory: it builds
 * and returns a new instance, leaves the instance it is called on unchanged, and returns null when
 * the row is too short. Element records keep ids for their material, section and nodes, plus
 * reference properties such as Data_Material and Data_StartPt that NewData leaves unset. Offset,
 * eccentricity, release and point-list properties create empty objects on first read, so reading
 * them never yields null.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.DotNetDll ;
namespace ZENTANOR.T3ptToRevit
{
    public class FileMaterialData : FileBaseData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string MaterialType { get; set; }

        /// <summary>
        /// Needs at least three values, read as id, name and material type. Extra values are
        /// ignored, and a shorter row gives null. A non-numeric first value makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        public override FileBaseData NewData(string[] values)
        {
            FileMaterialData data = null;
            if (values.Length >= 3)
            {
                data = new FileMaterialData();
                data.Id = Convert.ToInt32(values[0]);
                data.Name = values[1];
                data.MaterialType = values[2];
            }
            return data;
        }
        public static string S_iNo = "iNo";
        public static string S_Name = "Name";
        public static string S_Type = "Type";
    }

    public class FileElementData : FileBaseData
    {
        public int Id { get; set; }
        public int MaterialId { get; set; }
        public int SectionId { get; set; }
        public int StartPtID { get; set; }
        public int EndPtID { get; set; }
        public double Angle { get; set; }
        public double Bulge { get; set; }

        private List<int> m_Points;
        /// <summary>
        /// Created empty on first read. Assigning null only makes the next read create a new empty
        /// list.
        /// </summary>
        public List<int> Points
        {
            get
            {
                if (m_Points == null) m_Points = new List<int>();
                return m_Points;
            }
            set { m_Points = value; }
        }
        /// <summary>
        /// Unlike the offset and release properties below, these references have no lazy default
        /// and stay null until assigned.
        /// </summary>
        public FileFloorData Data_Floor { get; set; }
        public List<FileNodeData> Data_Points { get; set; }
        public FileThickData Data_Thick { get; set; }

        public FileNodeData Data_StartPt { get; set; }
        public FileNodeData Data_EndPt { get; set; }
        public FileMaterialData Data_Material { get; set; }
        public FileSectionData Data_SectionD { get; set; }
        public FileElementGroupData Data_ElementGroup { get; set; }


        /// <summary>
        /// The offsets, eccentricities and release data use the same lazy pattern: a read never
        /// returns null, and the created object is kept, so later reads see the same instance.
        /// </summary>
        private FileIJOffsetData data_StartOffset;
        public FileIJOffsetData Data_StartOffset
        {
            get
            {
                if (data_StartOffset == null) data_StartOffset = new FileIJOffsetData();
                return data_StartOffset;
            }
            set { data_StartOffset = value; }
        }

        private FileIJOffsetData data_EndOffset;
        public FileIJOffsetData Data_EndOffset
        {
            get
            {
                if (data_EndOffset == null) data_EndOffset = new FileIJOffsetData();
                return data_EndOffset;
            }
            set { data_EndOffset = value; }
        }

        private FileEccentricityData data_StartEccentricity;
        public FileEccentricityData Data_StartEccentricity
        {
            get
            {
                if (data_StartEccentricity == null) data_StartEccentricity = new FileEccentricityData();
                return data_StartEccentricity;
            }
            set { data_StartEccentricity = value; }
        }

        private FileEccentricityData data_EndEccentricity;
        public FileEccentricityData Data_EndEccentricity
        {
            get
            {
                if (data_EndEccentricity == null) data_EndEccentricity = new FileEccentricityData();
                return data_EndEccentricity;
            }
            set { data_EndEccentricity = value; }
        }

        private FileReleaseData data_ReleaseData;
        public FileReleaseData Data_ReleaseData
        {
            get
            {
                if (data_ReleaseData == null) data_ReleaseData = new FileReleaseData();
                return data_ReleaseData;
            }
            set { data_ReleaseData = value; }
        }

        /// <summary>
        /// Needs at least eight values. Any null or empty value anywhere in the row discards the
        /// whole row and returns null, even one past index 7.
        /// </summary>
        public override FileBaseData NewData(string[] values)
        {
            FileElementData data = null;
            if (values.Length >= 8)
            {
                data = new FileElementData();
                for (int i = 0; i < values.Length; i++)
                {
                    if (string.IsNullOrEmpty(values[i]))
                    {
                        data = null;
                        break;
                    }
                    // TypeId is set at index 1, so it is known by index 4. A SLAB row stores every
                    // value from index 4 on as a node id in Points and leaves StartPtID, EndPtID,
                    // Angle and Bulge at 0. For example, "5,SLAB,1,2,10,11,12,13" gives Points
                    // 10,11,12,13. For other types, values after index 7 are ignored.
                    if (data.TypeId == EntityType.SLAB && i >= 4)
                    {
                        data.Points.Add(Convert.ToInt32(values[i]));
                    }
                    else 
                    {
                        switch (i)
                        {
                            case 0:
                                data.Id = Convert.ToInt32(values[i]);
                                break;
                            case 1:
                                data.TypeId = GetTypeByStr(values[i]);
                                break;
                            case 2:
                                data.MaterialId = Convert.ToInt32(values[i]);
                                break;
                            case 3:
                                data.SectionId = Convert.ToInt32(values[i]);
                                break;
                            case 4:
                                data.StartPtID = Convert.ToInt32(values[i]);
                                break;
                            case 5:
                                data.EndPtID = Convert.ToInt32(values[i]);
                                break;
                            case 6:
                                data.Angle = Convert.ToDouble(values[i]);
                                break;
                            case 7:
                                data.Bulge = Convert.ToDouble(values[i]);
                                break;
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Trims and upper-cases the text before parsing, so " slab " matches SLAB. Enum.TryParse
        /// also accepts numeric text. When parsing fails, its result is ignored and the enum's zero
        /// value is returned instead of an error.
        /// </summary>
        private static EntityType GetTypeByStr(string str)
        {
            EntityType type;
            Enum.TryParse(str.Trim().ToUpper(), out type);
            return type;
        }
        public static string S_iNO = "iNO";
        public static string S_Type = "TYPE";
        public static string S_iMAT = "iMAT";
        public static string S_iPRO = "iPRO";
        public static string S_iN1 = "iN1";
        public static string S_iN2 = "iN2";
        public static string S_Angle = "ANGLE";
        public static string S_Bulge = "Bulge";
    }
}
