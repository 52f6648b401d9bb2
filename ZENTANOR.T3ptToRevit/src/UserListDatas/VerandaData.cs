/*
 * Fills a quantity grid with generic models tagged "veranda". Each row holds a sequence number,
 * level, family name taken from element data, four fixed labels, volume in cubic metres, a count
 * and a total. GetData filters the elements, FullData writes rows with count 1, and GetCount
 * recomputes one row's total when its count changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

using C1.Win.C1FlexGrid;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

using ZENTANOR.DotNetDll;


namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class VerandaData : BaseListData
    {
        public VerandaData(ExternalDataWrapper _wrapper) : base(_wrapper)
        {
        }
        public VerandaData()
        {    
        }      
        /// <summary>
        /// Keeps only generic models whose GENERIC_MODEL_Types element data is exactly "veranda".
        /// </summary>
        protected override List<Element> GetData()
        {
            List<Element> genericModels = wrapper.Doc.FilterElements(BuiltInCategory.OST_GenericModel).ToList();
            genericModels.RemoveAll(p => p.GetElementData<string>(RevitBaseDll.DataEnum.GENERIC_MODEL_Types) != "veranda");
            return genericModels;
        }
        protected override void FullData(List<Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {
                dgvView.Rows.Add();
                // Rows start at grid index 2, after the two rows the grid already holds; the level
                // comes from the element's own FAMILY_LEVEL_PARAM, not from a host.
                dgvView.Rows[i + 2][0] = i + 1;
                dgvView.Rows[i + 2][1] = (listElement[i].GetParameterElement(BuiltInParameter.FAMILY_LEVEL_PARAM) as Level).Name;
                dgvView.Rows[i + 2][2] = listElement[i].GetElementData<string>(RevitBaseDll.DataEnum.STRING_FAMILY_NAME);
                dgvView.Rows[i + 2][3] = LabelListData.LABEL_SZ_A_PARAM;
                dgvView.Rows[i + 2][4] = LabelListData.LABEL_SZ_A_SPEC;
                dgvView.Rows[i + 2][5] = LabelListData.LABEL_SZ_A_PARAM;
                dgvView.Rows[i + 2][6] = LabelListData.LABEL_MZ_MJ_BZA;
                // Volume is in cubic metres, rounded to 4 places; column 9 starts equal to it
                // because the count in column 8 starts at 1.
                dgvView.Rows[i + 2][7] = Math.Round( (listElement[i].GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED)).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS),4);
                dgvView.Rows[i + 2][8] = 1;
                dgvView.Rows[i + 2][9] = dgvView.Rows[i + 2][7];
                dgvView.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            }
        }
        /// <summary>
        /// Here i is used directly as the grid row. Column 9 becomes the count times column 7,
        /// rounded to 4 places: count 2 and 1.25 give 2.5.
        /// </summary>
        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][8] = count;
            dgvView.Rows[i][9] = Math.Round(count * (dgvView.Rows[i][7]).ToString().ToDouble(),4);
            return true;
        }
    }
}
