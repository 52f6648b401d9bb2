/*
 * Fills a grid with ramp-category elements tagged as foundation parts by overriding three steps of
 * BaseListData: GetData selects the elements, FullData writes one row per element, and GetCount
 * rewrites a row's quantity and total volume. Each row holds a number, an empty category, the
 * family name, the section area in m², the volume in m³, a quantity of 1 and a total volume.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using C1.Win.C1FlexGrid;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class FoundationData : BaseListData
    {
        public FoundationData(ExternalDataWrapper _wrapper) : base(_wrapper) { }
        public FoundationData() { }
        protected override List<Element> GetData()
        {
            List<Element> listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_Ramps, false);
            // Only elements whose FoundationModifiedPart data equals "foundation" are kept; any
            // other value is removed.
            listElement.RemoveAll(p => p.GetElementData<string>(DataEnum.FoundationModifiedPart) != "foundation");
            return listElement;
        }

        protected override void FullData(List<Element> listFlashing)
        {
            for (int i = 0; i < listFlashing.Count; i++)
            {
                // Every element must be a FamilyInstance, or fi is null and the next lines throw.
                FamilyInstance fi = listFlashing[i] as FamilyInstance;
                this.dgvView.Rows.Add();
                // Grid row 0 is left untouched, so element i is written to row i + 1 and numbered
                // from 1.
                dgvView.Rows[i + 1][0] = i + 1;//编号
                dgvView.Rows[i + 1][1] = "";//类别
                dgvView.Rows[i + 1][2] = fi.Symbol.Family.Name;//截面名称
                // The area is read in internal units and converted to square metres before rounding to
                // 4 decimals.
                dgvView.Rows[i + 1][3] = Math.Round(fi.GetParameterDouble(BuiltInParameter.STRUCTURAL_SECTION_AREA).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS), 4);//面积
                dgvView.Rows[i + 1][4] = Math.Round(fi.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);//体积
                dgvView.Rows[i + 1][5] = 1;//数量
                // With a quantity of 1, the total volume starts equal to the single volume.
                dgvView.Rows[i + 1][6] = dgvView.Rows[i + 1][4];//总体积
            }
        }

        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][5] = count;//数量
            // The volume is read back as text from column 4, e.g. count 3 × 0.1234 gives 0.3702.
            dgvView.Rows[i][6] = Math.Round(count * (dgvView.Rows[i][4].ToString()).ToDouble(), 4);//总体积
            return true;
        }
    }
}
