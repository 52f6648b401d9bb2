/*
 * Lists apron wall sweeps in the grid inherited from BaseListData, grouped by volume. GetData
 * collects the cornice-category elements of the document held by wrapper and keeps those whose
 * type name contains 散水. FullData passes them to GroupSweep, which computes one volume per sweep
 * from its length and profile parameters and writes one grid row per distinct rounded volume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class WallSweepData : BaseListData
    {
        public WallSweepData(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {

        }

        public WallSweepData()
        {

        }

        protected override List<Element> GetData()
        {
            List<WallSweep> alllistwallsweep = wrapper.Doc.FilterElements(BuiltInCategory.OST_Cornices, false).ToList<WallSweep>();
            // Drops every sweep whose type name lacks 散水, so only those types reach FullData.
            alllistwallsweep.RemoveAll(p => !p.GetElementType().Name.Contains("散水"));
            return alllistwallsweep.ToList<Element>();
        }

        protected override void FullData(List<Element> listElement)
        {
            List<WallSweep> listSweep = listElement.ToList<WallSweep>();
            GroupSweep(listSweep);
        }


        private List<double> GetWallSweepVolumns(List<WallSweep> WallSweepList)
        {

            List<double> volumn = new List<double>();
            foreach (var item in WallSweepList)
            {
                // The curve length parameter is read as text and converted from millimetres to
                // metres, like the profile sizes below, so the volume comes out in cubic metres.
                double outerext = DoubleExt.MmToM(item.GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble());//约束长度
                // The profile family symbol is taken from the sweep type's profile parameter; its
                // named parameters give the section sizes.
                FamilySymbol curWallSweep = item.GetElementType().GetParameterElement(BuiltInParameter.WALL_SWEEP_PROFILE_PARAM) as FamilySymbol;
                double h = DoubleExt.MmToM(curWallSweep.GetParameterString("散水高度 1").ToDouble());
                double w = DoubleExt.MmToM(curWallSweep.GetParameterString("散水宽度").ToDouble());
                double h1 = DoubleExt.MmToM(curWallSweep.GetParameterString("散水高度 2").ToDouble());
                double W1 = DoubleExt.MmToM(curWallSweep.GetParameterString("W1").ToDouble());
                // The end is thickened from h to h1 over W1; 0.04 m × 0.8 m plus 0.02 m × 0.12 m
                // along 10 m gives 0.344.
                double itemVolume = (h * w + (h1 - h) * W1) * outerext;
                volumn.Add(itemVolume);
            }
            return volumn;
        }



        public void GroupSweep(List<WallSweep> WallSweepList)
        {
            List<double> listvol = this.GetWallSweepVolumns(WallSweepList);

            // Volumes are grouped by their text rounded to three decimals, so 0.3441 and 0.3444
            // fall into the same "0.344" group.
            var l = listvol.GroupBy(p => p.ToString("0.000"), (key, vaules) => new { volumn = key, values = vaules });
            int i = 0;
            foreach (var p in l)
            {
                dgvView.Rows.Add();
                int RowIndex = dgvView.Rows.Count - 1;
                int count = p.values.GetCount();
                // The total uses the rounded key, not the exact volumes: three sweeps in group
                // "0.344" give 1.032.
                double vol = Convert.ToDouble(p.volumn) * count;
                // Column 0 takes a running serial number starting at 1, column 1 the rounded
                // volume text, column 2 the count and column 3 the total.
                dgvView.Rows[RowIndex][0] = (++i);
                dgvView.Rows[RowIndex][1] = p.volumn;
                dgvView.Rows[RowIndex][2] = count;
                dgvView.Rows[RowIndex][3] = vol;

                dgvView.Cols[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;

            }

        }



    }
}
