/*
 * Fills the shared slab general table with one row per level that has a nonzero floor number,
 * giving every row the same fixed default design values and a paper name built from the level
 * name.
 */
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.FenlabexToRevit.Slab
{
    public class SlabGeneralInfo
    {
        protected ExternalDataWrapper wrapper;

        public SlabGeneralInfo(ExternalDataWrapper _wrapper)
        {
            this.wrapper = _wrapper;
        }
        public static void GetSlabGeneralData()
        {
            var listDcpLvl = DcpDataWrap.AllDcpLevel;
            // The table is created anew on every call, so rows from an earlier call are dropped.
            ProjectDeal.DtSlabGeneral = ProjTableDef.MakeSlabGeneralTb();
            foreach (DcpLevel item in listDcpLvl)
            {
                //标准层号
                int sFloor = item.FloorNo;
                // Levels numbered 0 get no row.
                if (sFloor == 0)
                    continue;
                var row = ProjectDeal.DtSlabGeneral.NewRow();
                row["StandardFloor"] = sFloor;
                row["StructFloor"] = sFloor;
                // A level named "3F" gets the paper name "3F板施工图"; standard and structural floor
                // both take the level's number.
                row["PaperName"] = item.Name + "板施工图";
                row["Kzdj"] = 2;
                row["ConcreteGrade"] = "C35";
                row["ProtectThick"] = 30;
                row["MainRebarGrade"] = "HRB335";
                row["HoopRebarGrade"] = "HPB300";
                row["ConcreteDensity"] = "25";
                row["RebarDensity"] = "78";
                row["RebarMaterial"] = "普通钢筋";
                ProjectDeal.DtSlabGeneral.Rows.Add(row);
            }
        }
    }
}
