/*
 * Builds a per-floor table of standard slab blocks. GetStandardInfo collects the distinct nonzero
 * block numbers stored on the given floors, and GetStandardDataTable adds one row per number,
 * taking thickness and volume from the first floor that carries it.
 */
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using System.Collections.Generic;
using System.Data;
using System;

namespace ZENTANOR.FenlabexToRevit.Slab
{
    /// <summary>
    /// 楼板标准层信息
    /// </summary>
    public class SlabStandardInfo
    {
        protected ExternalDataWrapper wrapper;

        public SlabStandardInfo(ExternalDataWrapper _wrapper)
        {
            this.wrapper = _wrapper;
        }

        public IDictionary<int, int> GetStandardInfo(int sFloorNum, List<Floor> listFloor)
        {
            IDictionary<int, int> dictStdFloor = new Dictionary<int, int>();

            foreach (Floor el in listFloor)
            {
                int n = (int)ElementDataStorage.GetElementData<int>(el, DataEnum.StdBlockNum);
                // Floors with stored block number 0 are left out; floors sharing a number collapse
                // into one key, all mapped to the same sFloorNum.
                if (n.Equals(0))
                    continue;
                dictStdFloor[n] = sFloorNum;
            }

            return dictStdFloor;
        }

        public DataTable GetStandardDataTable(int sFloorNum, List<Floor> listFloor)
        {
            DataTable dtSlabStd = GetNewTable();
            IDictionary<int, int> dictStd = GetStandardInfo(sFloorNum, listFloor);
            if (dictStd == null)
                return dtSlabStd;

            Floor slab;
            DataRow row;
            foreach (int key in dictStd.Keys)
            {
                // Only the first floor with this number supplies values, so other floors in the
                // same block add nothing to thickness or volume.
                slab =
                    listFloor.Find(
                        (Floor el) =>
                            int.Equals(ElementDataStorage.GetElementData<int>(el, DataEnum.StdBlockNum), key));
                if (slab == null)
                    continue;
                row = dtSlabStd.Rows.Add();
                row[0] = sFloorNum;
                // Block 3 is named "LB3", and the merge number repeats that name.
                row[1] = "LB" + key;
                row[2] = row[1];
                row[3] = slab.GetParameterDoubleMm(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM);
                row[4] = 0;
                // Volume is converted to cubic metres and rounded to three places, so 1.23456
                // becomes 1.235.
                row[5] = Math.Round(
                    slab.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED)
                        .ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 3);
            }
            return dtSlabStd;
        }

        private DataTable GetNewTable()
        {
            // Columns are created from names only, so each is a string column and numbers are
            // stored as text.
            var table = new DataTable()
            {
                Columns =
                {
                    new DataColumn("结构层号"),
                    new DataColumn("编号号"),
                    new DataColumn("归并号"),
                    new DataColumn("板厚 mm"),
                    new DataColumn("高差 m"),
                    new DataColumn("混凝土体积 m³")
                }
            };
            return table;
        }
    }
}
