/*
 * Parses one split text record into a FileFloorData tagged as a level. The static S_ strings hold
 * field names, and the instance properties hold the parsed values.
 */
using System;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;

namespace ZENTANOR.T3ptToRevit
{
    public class FileFloorData:FileBaseData
    {
        public static string S_iNo = "iNo";
        public static string S_Index = "Index";
        public static string S_Name = "Name";
        public static string S_Height = "Height";
        public static string S_Elevation = "Elevation";
              

        public int Id
        {
            get;
            set;
        }
        public int Index
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public double Height
        {
            get;
            set;
        }
        public double FloorHeight
        {
            get;
            set;
        }
        public override FileBaseData NewData(string[] values)
        {
            FileFloorData entity = null;
            // A record with fewer than five fields yields null, so callers must check the result;
            // non-numeric text makes Convert throw FormatException.
            if (values.Length >= 5)
            {
                entity = new FileFloorData();
                entity.Id = System.Convert.ToInt32(values[0]);

                // Example: {"1","0","F1","3000","0"} gives Id 1, Index 0, Name F1, FloorHeight
                // 3000 and Height 0.
                entity.Height = System.Convert.ToDouble(values[4]);
                entity.FloorHeight = System.Convert.ToDouble(values[3]);

                entity.Index = System.Convert.ToInt32(values[1]);
                entity.Name = values[2];
                
                entity.TypeId = EntityType.LEVEL;
            }
            return entity;
        }

    }
}
