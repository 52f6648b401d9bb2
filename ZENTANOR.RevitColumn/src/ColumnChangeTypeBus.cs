/*
 * Replaces selected columns with instances of a family type chosen in a dialog that is seeded from
 * the first selected column. Inside one transaction, each original is recreated at its location
 * point with the same rotation, levels and offsets, and then all originals are deleted. Any
 * exception rolls the whole transaction back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
namespace ZENTANOR.RevitColumn
{
    public class ColumnChangeTypeBus
    {
        protected ExternalDataWrapper wrapper;
        /// <summary>
        /// Keeps the document wrapper used for symbol lookup, instance creation and the
        /// transaction.
        /// </summary>
        public ColumnChangeTypeBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public Result ModifyColumn (List<Element> listElement,bool isStructure)
        {
            // An empty selection returns Cancelled before any dialog is shown.
            if (listElement.Count<1)
            {
                return Result.Cancelled;
            }
            ColumnModifyForm dialog = new ColumnModifyForm();
            dialog.IsStruct = isStructure;
            dialog.SetDefaultData(listElement[0].GetFamilyInstance());

            if (dialog.ShowDialog()== DialogResult.OK)
            {
                Dictionary<string, object> keys=null;
                string name = dialog.GetTypeParams(out keys);
                BuiltInCategory bic= BuiltInCategory.INVALID;
                StructuralType st= StructuralType.NonStructural;
                // IsStruct is read back from the dialog, so it can differ from the isStructure
                // argument; structural columns use StructuralType.Column.
                if (dialog.IsStruct)
                {
                    bic = BuiltInCategory.OST_StructuralColumns;
                    st = StructuralType.Column;
                }
                else
                {
                    bic = BuiltInCategory.OST_Columns;
                    st= StructuralType.NonStructural;
                }
                using (Transaction ts = new Transaction(wrapper.Doc,Guid.NewGuid().ToString()))
                {
                    ts.Start();
                    try
                    {
                        // The symbol is resolved once and shared by every new instance.
                        var element = wrapper.Doc.GetFamilySymbol(dialog.RfaFile, bic, name, keys);
                        // The typed foreach casts each element, so a non-FamilyInstance throws and
                        // the catch rolls everything back.
                        foreach (FamilyInstance item in listElement)
                        {
                            var pp = item.GetLocationPoint();
                            // Columns without a location point get no replacement but are still
                            // deleted below.
                            if (pp != null)
                            {
                                var fi = wrapper.DocCreater.NewFamilyInstance(pp, element, item.GetBaseLevel(), st);
                                fi.SetConcreteGrade(dialog.ConcreteText);
                                ExternalDataWrapper.Current.Doc.RotateElement(fi, pp, (item.Location as LocationPoint).Rotation);
                                if (fi != null)
                                {

                                    fi.SetBaseLevel(item.GetBaseLevel());
                                    fi.SetTopLevel(item.GetTopLevel());
                                    fi.SetBaseOffset(item.GetBaseOffset());
                                    fi.SetTopOffset(item.GetTopOffset());
                                    ZentanorBeam.SetBeamXData(fi, BeamTypeEnum.KZZ);
                                }
                            }
                        }
                        // Deletion comes after the loop because each original's levels, offsets
                        // and rotation are read during it.
                        wrapper.Doc.Deletes(listElement);
                        ts.Commit();
                    }
                    catch (Exception)
                    {
                        ts.RollBack();
                    }
                }
            }
            // Succeeded is also returned when the dialog is dismissed or the transaction was
            // rolled back.
            return Result.Succeeded;
        }

        
    }
}
