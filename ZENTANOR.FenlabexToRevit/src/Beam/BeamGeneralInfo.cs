/*
 * Builds the beam general-settings table, one row per floor, and stores it in
 * ProjectDeal.DtBeamGeneral. sFloorNums reads a floor map kept on the project information, and
 * GetDataTable fills a new table by column position from those numbers. GetBeamGeneralData fills a
 * new table by column name from DcpDataWrap.AllDcpLevel instead. Both methods replace
 * ProjectDeal.DtBeamGeneral, so whichever runs last decides what later readers of that table see.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    public class BeamGeneralInfo
    {
        protected ExternalDataWrapper wrapper;

        public BeamGeneralInfo(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// Each read rebuilds the list from storage and re-sorts it; a missing map gives an empty
        /// list.
        /// </summary>
        public List<int> sFloorNums
        {
            get
            {
                List<int> iList = new List<int>();
                // Reads through ExternalDataWrapper.Current rather than the wrapper passed to the
                // constructor.
                var dcp = ElementDataStorage.GetElementData<string, string>(
                    ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.FloorMapJZL);//楼层信息 层号：1F-顶层
                if (dcp != null)
                {
                    foreach (string key in dcp.Keys)
                    {
                        string value = dcp[key];
                        // Keeps the text before the first comma and later drops its last
                        // character, so a value starting "3F," yields 3; an empty value makes [0]
                        // throw, and a stem that is not numeric makes Convert.ToInt32 throw.
                        string NValue = value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                        if (NValue == "底层") continue;
                        iList.Add(Convert.ToInt32(NValue.Substring(0,NValue.Length - 1))); ;
                    }
                }
                // The ascending sort sets the row order in GetDataTable.
                iList.Sort();
                return iList ;               
            }
        }

        public DataTable GetDataTable()
        {
            // A fresh table replaces any rows from an earlier call.
            ProjectDeal.DtBeamGeneral = ProjTableDef.MakeBeamGeneralTb();
            for (int i = 0; i < sFloorNums.Count; i++)
            {
                // Cells are set by index, so they depend on the column order of MakeBeamGeneralTb;
                // cells 0, 3 and 4 all take the floor number, giving each row a one-floor range.
                var row = ProjectDeal.DtBeamGeneral.Rows.Add();
                int floorNo = sFloorNums[i];
                // Rows take the stored floor numbers from the sorted list, so gaps in the floor
                // map are kept.
                row[0] = floorNo;
                row[1] = 0;
                row[2] = 1;
                row[3] = floorNo;
                row[4] = floorNo;
                row[5] = 1;
                // Floor 3 gives the drawing name "3层梁施工图".
                row[6] = floorNo + "层梁施工图";
                row[7] = 2;
                row[8] = "C25";
                row[9] = "20";
                row[10] = "HRB335";
                row[11] = "HPB300";
                row[12] = "25";
                row[13] = "78";
                row[14] = "普通钢筋";
            }
            return ProjectDeal.DtBeamGeneral;
        }

        /// <summary>
        /// 将标准层信息读入到BeamGeneral表中
        /// </summary>
        public static void GetBeamGeneralData()
        {
            var dcpLevels = DcpDataWrap.AllDcpLevel;
            
            ProjectDeal.DtBeamGeneral = ProjTableDef.MakeBeamGeneralTb();

            foreach (DcpLevel dcpLevel in dcpLevels)
            {
                int floorNo = dcpLevel.FloorNo;
                // A level with FloorNo 0 gets no row.
                if (floorNo == 0) continue;
                var newRow = ProjectDeal.DtBeamGeneral.NewRow();
                newRow["StandardFloor"] = floorNo;
                newRow["IsAdd"] = 0;
                newRow["IsWKL"] = 0;
                newRow["StartFloor"] = floorNo;
                newRow["EndFloor"] = floorNo;
                newRow["SameCount"] = 1;
                // Here the drawing name comes from the level's Name, not from its number.
                newRow["PaperName"] = dcpLevel.Name + "梁施工图";
                newRow["Kzdj"] = 2;
                newRow["ProtectThick"] = 30;
                newRow["MainRebarGrade"] = "HRB335";
                newRow["HoopRebarGrade"] = "HPB300";
                newRow["RebarMaterial"] = "普通钢筋";
                newRow["RebarDensity"] = "78";
                newRow["ConcreteGrade"] = "C35";
                newRow["ConcreteDensity"] = "25";
                ProjectDeal.DtBeamGeneral.Rows.Add(newRow);
            }
        }
    }
}
