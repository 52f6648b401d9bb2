/*
 * Edits a group of selected columns through one dialog. The dialog is pre-filled from the first
 * element. If the user confirms, every element gets the same new family symbol, levels, offsets,
 * optional concrete grade, move and rotation, all in one transaction. The transaction is started
 * before the symbol is fetched, so any symbol the lookup creates belongs to the same undoable
 * change. A failure on any column rolls back the work for all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 对柱子修改
    /// </summary>
    public class ColumnModifyClass
    {
        /// <summary>
        /// Supplies the document used for the transaction, the symbol lookup, the moves and the
        /// rotations.
        /// </summary>
        protected ExternalDataWrapper wrapper;

        /// <summary>
        /// 修改柱
        /// </summary>
        /// <param name="wrapper"></param>
        public ColumnModifyClass(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 刚架柱修改
        /// </summary>
        /// <param name="listElement"></param>
        /// <returns></returns>
        public Result ModifyColumn(List<Element> listElement, bool isStructure)
        {
            // An empty selection returns Cancelled before any dialog is shown.
            if (listElement.Count < 1)
            {
                return Result.Cancelled;
            }
            ColumnModifyForm dialog = new ColumnModifyForm();
            dialog.IsStruct = isStructure;
            //==读取位置信息
            dialog.SetDefaultData(listElement[0].GetFamilyInstance());

            // Closing the dialog any other way changes nothing, but the method still falls through
            // to return Succeeded.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Dictionary<string, object> typeParams = null;
                string newSymbolName = dialog.GetTypeParams(out typeParams);
                BuiltInCategory familyCategory = BuiltInCategory.INVALID;
                // The category is read back from the dialog after it closes, and decides whether
                // the symbol is looked up as a structural or an architectural column.
                if (dialog.IsStruct)
                {
                    familyCategory = BuiltInCategory.OST_StructuralColumns;
                }
                else
                {
                    familyCategory = BuiltInCategory.OST_Columns;
                }

                Transaction transColumn = new Transaction(wrapper.Doc, "ModifyColumns");
                transColumn.Start();
                // One symbol is resolved for the whole batch and assigned to every column.
                FamilySymbol fsColumn = wrapper.Doc.
                    GetFamilySymbol(dialog.RfaFile, familyCategory, newSymbolName, typeParams);
                try
                {
                    // Each element is cast to FamilyInstance here, so a non-instance throws inside
                    // the try and triggers the rollback.
                    foreach (FamilyInstance column in listElement)
                    {
                        column.Symbol = fsColumn;
                        //==偏移
                        column.SetGridMove(dialog.GridMove);
                        //== 基准偏移
                        column.SetBaseLevel(dialog.BaseLevel);
                        column.SetTopLevel(dialog.TopLevelT);
                        column.SetBaseOffset(dialog.BaseOffset.ConvertToAPI());
                        column.SetTopOffset(dialog.TopOffset.ConvertToAPI());

                        if (dialog.IsConcrete)
                        {
                            column.SetConcreteGrade(dialog.ConcreteText);
                        }

                        // The move is skipped when both offsets are zero; otherwise the X and Y
                        // values are converted with ConvertToAPI before moving.
                        if (dialog.XValue != 0 || dialog.YValue != 0)
                        {
                            wrapper.Doc.MoveElement(column.Id, new XYZ(dialog.XValue, dialog.YValue, 0).ConvertToAPI());
                        }
                        //==角度
                        if (dialog.AValue != 0)
                        {
                            // The rotation turns about the column's own location point, so each
                            // column spins in place.
                            wrapper.Doc.RotateElement(column, column.GetLocationPoint(), dialog.AValue.ToRadian());
                        }

                        // Regenerate runs first so the size read next reflects the new symbol and
                        // edits made in this pass.
                        wrapper.Doc.Regenerate();
                        // The name joins the converted, rounded Z and Y sizes with "x": for
                        // example Z 500 and Y 300 give "500x300", and Y alone gives "300".
                        XYZ size = column.GetRectangleOrCircleSize();
                        string typeName = "";
                        if (size.Z > 0)
                        {
                            typeName += (size.Z.ConvertFromAPI().Round()).ToString();
                        }
                        if (size.Y > 0)
                        {
                            if (typeName.Length > 0)
                            {
                                typeName += "x";
                            }
                            typeName += (size.Y.ConvertFromAPI().Round()).ToString();
                        }
                    }
                    transColumn.Commit();
                }
                catch
                {
                    // The exception is swallowed after the rollback, so the caller still receives
                    // Succeeded.
                    transColumn.RollBack();
                }
            }
            return Result.Succeeded;
        }
    }
}
