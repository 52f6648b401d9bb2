/*
 * Fills a quantity grid with generic models tagged "tigWindows". Each row holds a sequence number,
 * level, family name, two fixed labels, volume in cubic metres, a count and a total volume.
 * GetData picks the elements, FullData writes the first rows with count 1, and GetCount recomputes
 * one row's total from a new count.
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
    public class TigWindowsData :  BaseListData
    {
        public TigWindowsData(ExternalDataWrapper _wrapper) : base(_wrapper)
        {
        }
        public TigWindowsData()
        {    
        }      
        /// <summary>
        /// Keeps only generic models whose WINDOW_Types element data is exactly "tigWindows".
        /// </summary>
        protected override List<Element> GetData()
        {
            List<Element> genericModels = wrapper.Doc.FilterElements(BuiltInCategory.OST_GenericModel).ToList();
            genericModels.RemoveAll(p => p.GetElementData<string>(RevitBaseDll.DataEnum.WINDOW_Types) != "tigWindows");
            return genericModels;
        }
        protected override void FullData(List<Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {
                dgvView.Rows.Add();
                // Each element's row is i + 2, so the grid must already hold two rows before the
                // first element; column 0 is a 1-based sequence number.
                dgvView.Rows[i + 2][0] = i + 1;
                dgvView.Rows[i + 2][1] = ((listElement[i] as FamilyInstance).Host.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Name;
                dgvView.Rows[i + 2][2] = (listElement[i].GetFamilySymbol().Family as Family).Name;
                dgvView.Rows[i + 2][3] = LabelListData.LABEL_SZ_A_PARAM;
                dgvView.Rows[i + 2][4] = LabelListData.LABEL_SZ_A_SPEC;
                // Volume is converted from Revit internal units to cubic metres and rounded to 4
                // places; column 7 starts equal to it because the count starts at 1.
                dgvView.Rows[i + 2][5] = Math.Round((listElement[i].GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED)).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                dgvView.Rows[i + 2][6] = 1;
                dgvView.Rows[i + 2][7] = dgvView.Rows[i + 2][5];
                dgvView.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            }
        }
        /// <summary>
        /// Here i is a grid row index, not an element index. The total is the count times the
        /// column 5 volume read back through text: count 3 and 0.1235 give 0.3705. The method
        /// always returns true.
        /// </summary>
        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][6] = count;
            dgvView.Rows[i][7] = Math.Round(count * (dgvView.Rows[i][5]).ToString().ToDouble(), 4);
            return true;
        }
    }
}
