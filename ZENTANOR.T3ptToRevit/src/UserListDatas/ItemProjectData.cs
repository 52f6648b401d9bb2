/*
 * Builds a quantity table in a C1 FlexGrid for the elements that carry a given number string.
 * GetData collects every document element and keeps those whose stored NumString matches; FullData
 * then picks one of three table builders from the first element's category id and runs it inside a
 * transaction, because each builder also writes the element's row number back as Position data.
 * Each builder clears dgvView, writes two fixed header rows, styles them, then appends one data
 * row per element from row index 2, with lengths in metres and volumes in cubic metres.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using C1.Win.C1FlexGrid;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class ItemProjectData : BaseListData
    {
        public ItemProjectData(ExternalDataWrapper _wrapper) : base(_wrapper)
        {

        }
        public ItemProjectData()
        {

        }
        /// <summary>
        /// Loads all elements (the true flag goes to GetAllElements) and removes in place those
        /// whose NumString data differs from numStr, so the result keeps the document order and may
        /// be empty.
        /// </summary>
        protected override List<Element> GetData(string numStr)
        {
            List<Element> lstElements = wrapper.Doc.GetAllElements(true);
            lstElements.RemoveAll(p => p.GetElementData<string>(DataEnum.NumString) != numStr);
            return lstElements;
        }

        /// <summary>
        /// An empty list does nothing. Only the first element's category is checked, so the list is
        /// expected to hold a single category; a category outside the switch still starts and
        /// commits the transaction but leaves the grid untouched.
        /// </summary>
        protected override void FullData(List<Element> listElement)
        {
            if (listElement.Count > 0)
            {
                // The builders write Position data onto the elements inside this transaction,
                // which is committed once after the whole table is built.
                Transaction transaction = new Transaction(wrapper.Doc, "FullData");
                transaction.Start();
                // The numeric category id of the first element selects the beam, column or wall
                // builder.
                switch (listElement[0].Category.Id.IntegerValue)
                {
                    case -2001320:
                        FullDataBeam(listElement);
                        break;
                    case -2001330:
                        FullDataColumn(listElement);
                        break;
                    case -2000011:
                        FullDataWall(listElement);
                        break;
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Nine columns: number, kind, bottom and top elevation, thickness, length, height, unit
        /// and quantity.
        /// </summary>
        private void FullDataWall(List<Element> listElement)
        {
            string[] strHeaders = { "编号", "类别", "位置", "尺寸", "计量单位", "工程量" };
            int row = 2;
            int column = 9;
            dgvView.Clear();
            dgvView.Rows.Count = row;
            dgvView.Rows.Fixed = row;
            dgvView.Cols.Count = column;
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = AllowMergingEnum.Spill;
            // Row 0 holds the group headings, written into every column a heading covers (2-3
            // position, 4-6 size), with merging enabled on those rows and columns. Columns 7 and 8
            // map to headings 4 and 5 by j - 3, so column 7 gets strHeaders[4], the unit.
            for (int i = 0; i < row; i++)
            {
                if (i == 0)
                {
                    for (int j = 0; j < column; j++)
                    {
                        if (j == 0 || j == 1)
                        {
                            dgvView.Rows[i][j] = strHeaders[j];
                        }
                        else if (j == 2 || j == 3)
                        {
                            dgvView.Rows[i][j] = strHeaders[2];
                        }
                        else if (j > 3 && j < 7)
                        {
                            dgvView.Rows[i][j] = strHeaders[3];
                        }
                        else
                        {
                            dgvView.Rows[i][j] = strHeaders[j - 3];
                        }
                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    // Row 1 repeats the row-0 text in columns 0, 1, 7 and 8 and names the measured
                    // values in columns 2-6.
                    for (int m = 0; m < column; m++)
                    {
                        if (m == 0 || m == 1)
                        {
                            dgvView.Rows[i][m] = strHeaders[m];
                        }
                        else if (m == 2)
                        {
                            dgvView.Rows[i][m] = "底标高";
                        }
                        else if (m == 3)
                        {
                            dgvView.Rows[i][m] = "顶标高";
                        }
                        else if (m == 4)
                        {
                            dgvView.Rows[i][m] = "墙厚";
                        }
                        else if (m == 5)
                        {
                            dgvView.Rows[i][m] = "墙长";
                        }
                        else if (m == 6)
                        {
                            dgvView.Rows[i][m] = "墙高";
                        }
                        else
                        {
                            dgvView.Rows[i][m] = strHeaders[m - 3];
                        }
                    }
                }
                dgvView.Rows[i].AllowMerging = true;
            }
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(dgvView);
            // Applies the header style to both fixed rows across all columns, after CreateStyles
            // has run on the grid.
            CellRange cr = dgvView.GetCellRange(0, 0, row - 1, column - 1);
            cr.Style = dgvView.Styles[strTextHeader];
            // o counts data rows: the grid row is o + 2 to skip the two header rows, and the
            // displayed number and the Position data both use o + 1, so numbering starts at 1 and
            // matches the table.
            var o = 0;
            foreach (Element element in listElement)
            {
                element.SetElementData<string>(DataEnum.Position, (o + 1).ToString());
                Wall wall = element as Wall;
                dgvView.Rows.Add();
                dgvView.Rows[o + 2][0] = (o + 1);

                // The wall type's function value picks the kind: 1 writes exterior, 0 interior,
                // and any other value leaves the cell empty.
                if (wall.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) == 1)
                {
                    dgvView.Rows[o + 2][1] = "外墙";
                }
                if (wall.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) == 0)
                {
                    dgvView.Rows[o + 2][1] = "内墙";
                }
                // Bottom elevation is the base level's elevation plus the base offset, each
                // converted from API units to millimetres and then to metres; a level at 3000 mm
                // with a 500 mm offset gives 3.5.
                dgvView.Rows[o + 2][2] = Math.Round(
                                            (wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Elevation.ConvertFromAPI().MmToM() +
                                            wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET).ConvertFromAPI().MmToM(), 4);
                // Without a top level the wall is unconnected, so the top is its user height plus
                // the base level elevation and the base offset; with a top level it is that level's
                // elevation plus the top offset.
                if (!(wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) is Level))
                {
                    dgvView.Rows[o + 2][3] = Math.Round(
                                                (wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Elevation.ConvertFromAPI().MmToM() +
                                                wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM).ConvertFromAPI().MmToM() +
                                                wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET).ConvertFromAPI().MmToM(), 4);
                }
                else
                {
                    dgvView.Rows[o + 2][3] = Math.Round(
                                                (wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) as Level).Elevation.ConvertFromAPI().MmToM() +
                                                wall.GetParameterDouble(BuiltInParameter.WALL_TOP_OFFSET).ConvertFromAPI().MmToM(), 4);
                }

                // Thickness comes from the wall type, so every wall of one type shows the same
                // value.
                dgvView.Rows[o + 2][4] = Math.Round(wall.WallType.Width.ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[o + 2][5] = Math.Round(wall.GetParameterDouble(BuiltInParameter.CURVE_ELEM_LENGTH).ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[o + 2][6] = Math.Round(wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM).
                                        ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[o + 2][7] = "m³";
                // Volume is converted straight to cubic metres, so no MmToM step is applied.
                dgvView.Rows[o + 2][8] = Math.Round(wall.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                dgvView.Rows[o + 2].TextAlign = TextAlignEnum.CenterCenter;
                o++;
            }
        }

        /// <summary>
        /// Seven columns: number, bottom and top elevation, section area, height, unit and
        /// quantity.
        /// </summary>
        private void FullDataColumn(List<Element> listElement)
        {
            string[] strHeaders = { "编号", "位置", "尺寸", "计量单位", "工程量" };
            int row = 2;
            int column = 7;
            dgvView.Clear();
            dgvView.Rows.Count = row;
            dgvView.Rows.Fixed = row;
            dgvView.Cols.Count = column;
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = AllowMergingEnum.Spill;
            // Same header scheme as the wall table: column 0 is the number, 1-2 take the position
            // heading, 3-4 the size heading, and 5-6 map to headings 3-4 by j - 2.
            for (int i = 0; i < row; i++)
            {
                if (i == 0)
                {
                    for (int j = 0; j < column; j++)
                    {
                        if (j == 0)
                        {
                            dgvView.Rows[i][j] = strHeaders[j];
                        }
                        else if (j == 1 || j == 2)
                        {
                            dgvView.Rows[i][j] = strHeaders[1];
                        }
                        else if (j == 3 || j == 4)
                        {
                            dgvView.Rows[i][j] = strHeaders[2];
                        }
                        else
                        {
                            dgvView.Rows[i][j] = strHeaders[j - 2];
                        }
                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    for (int m = 0; m < column; m++)
                    {
                        if (m == 0)
                        {
                            dgvView.Rows[i][m] = strHeaders[m];
                        }
                        else if (m == 1)
                        {
                            dgvView.Rows[i][m] = "底标高";
                        }
                        else if (m == 2)
                        {
                            dgvView.Rows[i][m] = "顶标高";
                        }
                        else if (m == 3)
                        {
                            dgvView.Rows[i][m] = "截面面积";
                        }
                        else if (m == 4)
                        {
                            dgvView.Rows[i][m] = "柱高";
                        }
                        else
                        {
                            dgvView.Rows[i][m] = strHeaders[m - 2];
                        }
                    }
                }
                dgvView.Rows[i].AllowMerging = true;
            }
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(dgvView);
            CellRange cr = dgvView.GetCellRange(0, 0, row - 1, column - 1);
            cr.Style = dgvView.Styles[strTextHeader];
            var o = 0;
            // The foreach casts every element to FamilyInstance, which throws InvalidCastException
            // for an element of any other type.
            foreach (FamilyInstance familyinstance in listElement)
            {
                familyinstance.SetElementData<string>(DataEnum.Position, (o + 1).ToString());
                // Height in API units is top level elevation minus base level elevation plus top
                // offset minus base offset; levels at 0 and 3600 mm with offsets 0 and -100 mm
                // give 3500 mm, shown as 3.5.
                var len = familyinstance.GetTopLevel().Elevation
                                            - familyinstance.GetBaseLevel().Elevation
                                            + familyinstance.GetTopOffset()
                                            - familyinstance.GetBaseOffset();
                dgvView.Rows.Add();
                dgvView.Rows[o + 2][0] = (o + 1);
                dgvView.Rows[o + 2][1] = Math.Round(
                                            familyinstance.GetBaseLevel().Elevation.ConvertFromAPI().MmToM() +
                                            familyinstance.GetBaseOffset().ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[o + 2][2] = Math.Round(
                                            familyinstance.GetTopLevel().Elevation.ConvertFromAPI().MmToM() +
                                            familyinstance.GetTopOffset().ConvertFromAPI().MmToM(), 4);
                // Section area is volume over height: 0.56 m³ over 3.5 m gives 0.16. A zero height
                // yields an infinite or NaN value, not an exception, because the division is in
                // double.
                dgvView.Rows[o + 2][3] = Math.Round(
                                            familyinstance.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).
                                                ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / len.ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[o + 2][4] = Math.Round(len.ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[o + 2][5] = "m³";
                dgvView.Rows[o + 2][6] = Math.Round(familyinstance.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).
                                            ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                dgvView.Rows[o + 2].TextAlign = TextAlignEnum.CenterCenter;
                o++;
            }
        }

        /// <summary>
        /// Six columns: number, top elevation, section area, length, unit and quantity; the
        /// position heading covers one column only.
        /// </summary>
        private void FullDataBeam(List<Element> listElement)
        {
            string[] strHeaders = { "编号", "位置", "尺寸", "计量单位", "工程量" };
            int row = 2;
            int column = 6;
            dgvView.Clear();
            dgvView.Rows.Count = row;
            dgvView.Rows.Fixed = row;
            dgvView.Cols.Count = column;
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = AllowMergingEnum.Spill;
            // Columns 0 and 1 take headings 0 and 1, columns 2-3 the size heading, and columns 4-5
            // headings 3-4 by j - 1.
            for (int i = 0; i < row; i++)
            {
                if (i == 0)
                {
                    for (int j = 0; j < column; j++)
                    {
                        if (j == 0 || j == 1)
                        {
                            dgvView.Rows[i][j] = strHeaders[j];
                        }
                        else if (j == 2 || j == 3)
                        {
                            dgvView.Rows[i][j] = strHeaders[2];
                        }
                        else
                        {
                            dgvView.Rows[i][j] = strHeaders[j - 1];
                        }
                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    for (int m = 0; m < column; m++)
                    {
                        if (m == 0)
                        {
                            dgvView.Rows[i][m] = strHeaders[m];
                        }
                        else if (m == 1)
                        {
                            dgvView.Rows[i][m] = "顶标高";
                        }
                        else if (m == 2)
                        {
                            dgvView.Rows[i][m] = "截面面积";
                        }
                        else if (m == 3)
                        {
                            dgvView.Rows[i][m] = "梁长";
                        }
                        else
                        {
                            dgvView.Rows[i][m] = strHeaders[m - 1];
                        }
                    }
                }
                dgvView.Rows[i].AllowMerging = true;
            }
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(dgvView);
            CellRange cr = dgvView.GetCellRange(0, 0, row - 1, column - 1);
            cr.Style = dgvView.Styles[strTextHeader];
            var o = 0;
            foreach (Element element in listElement)
            {
                element.SetElementData<string>(DataEnum.Position, (o + 1).ToString());

                // Length is the instance length parameter's string value parsed as a number and
                // taken as millimetres, so "6000" becomes 6; unlike the column table it does not
                // pass through ConvertFromAPI.
                var len = (element.GetParameterString( BuiltInParameter.INSTANCE_LENGTH_PARAM)).
                        ToDouble().MmToM();
                dgvView.Rows.Add();
                dgvView.Rows[o + 2][0] = (o + 1);
                // Only the reference level's elevation is shown, without any offset, and it is
                // rounded to five places, not four.
                dgvView.Rows[o + 2][1] = Math.Round((element.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM)
                                            as Level).Elevation.ConvertFromAPI().MmToM(), 5);

                // Area is volume over length: 0.72 m³ over 6 m gives 0.12, and a zero length gives
                // an infinite or NaN value.
                dgvView.Rows[o + 2][2] = Math.Round(element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).
                                                ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / len, 4);
                dgvView.Rows[o + 2][3] = Math.Round(len, 4);
                dgvView.Rows[o + 2][4] = "m³";
                dgvView.Rows[o + 2][5] = Math.Round(element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).
                                            ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                dgvView.Rows[o + 2].TextAlign = TextAlignEnum.CenterCenter;
                o++;
            }
        }

    }
}
