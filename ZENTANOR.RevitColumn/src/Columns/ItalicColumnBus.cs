/*
 * Turns existing structural columns into slanted columns whose top is moved sideways by the X and
 * Y offsets typed into an ItalicColumn dialog. ChangeColumn deletes each selected column and
 * builds a slanted one from the old base point to the shifted top, then copies over levels,
 * offsets, concrete grade, material and a column type mark. GetDl works out the same height and
 * slanted length for one element without replacing it, using a temporary instance that it deletes
 * again. Both methods read form.txtXoffect and form.txtYoffect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ElementId = Autodesk.Revit.DB.ElementId;

namespace ZENTANOR.RevitColumn.Columns
{
    public class ItalicColumnBus
    {
        /// <summary>
        /// Gives the document and the creation object used for every new instance.
        /// </summary>
        private readonly ExternalDataWrapper wrapper;
        /// <summary>
        /// Holds the most recent slanted column created and is overwritten for each element.
        /// </summary>
        private FamilyInstance column;
        /// <summary>
        /// Set to the list passed to ChangeColumn before the dialog opens.
        /// </summary>
        public List<Element>elementList=new List<Element>();
        public ItalicColumnBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Autodesk.Revit.UI.Result ChangeColumn(List<Element> listElement,ItalicColumn form)
        {
            // An empty selection returns Cancelled without showing the dialog.
            if (listElement.Count < 1)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            this.elementList = listElement;
            // The model changes only after OK; any other dialog result falls through and still
            // returns Succeeded.
            if (form.ShowDialog() == DialogResult.OK)
            {
                var uidoc = wrapper.Doc.ActiveView;
                try
                {
                    foreach (var item in listElement)
                    {
                        Material material = null;
                        FamilyInstance fs = item as FamilyInstance;
                        // Keeps the last non-null material reported, or null if there is none.
                        foreach (Material m in fs.GetMaterials())
                        {
                            if (m != null)
                                material = m;
                        }
                        var sttoc = fs.GetBaseOffset();
                        var endtoc = fs.GetTopOffset();
                        string beamlabel = fs.GetConcreteGrade();
                        var symbol = fs.GetFamilySymbol();
                        var levelB = fs.GetBaseLevel();
                        var levelE = fs.GetTopLevel();
                        // Height is the top level elevation plus the top offset, minus the base
                        // level elevation plus the base offset. For example, levels at 0 and 3000
                        // with offsets 0 and 500 give 3500.
                        var hight = levelE.Elevation + endtoc - (levelB.Elevation + sttoc);
                        Autodesk.Revit.DB.LocationPoint point = fs.Location as Autodesk.Revit.DB.LocationPoint;
                        Autodesk.Revit.DB.XYZ xyz = point.GetPoint();
                        //杆件起、终点
                            LocationCurve beamCurve = fs.Location as LocationCurve;
                            var stLine =beamCurve.GetLine();
                            // Each element gets its own transaction, so every column is committed
                            // before the next one is processed.
                            var tr = new Transaction(wrapper.Doc, "MoveElement");
                            tr.Start();
                            // The original is deleted before its replacement is created.
                            DocumentExtend.DeleteVer(wrapper.Doc, item);
                            // For a point-based column, a temporary instance is placed only to get
                            // an axis line; its slanted type parameter is set to 2 and its line is
                            // read back.
                            if (xyz!=null)
                            {
                                fs= wrapper.DocCreater.NewFamilyInstance(xyz, symbol, levelB, StructuralType.Column);
                                fs.SetParameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM, 2);
                                stLine = fs.Location.GetLine();
                            }
                            else
                            {
                                fs = wrapper.DocCreater.NewFamilyInstance(stLine, symbol, levelB, StructuralType.Column);
                            }
                            var ponit1 = stLine.StartPoint();
                            // The new top is the axis end point plus the dialog offsets after
                            // ConvertToAPI, with Z set to the base Z plus the height; for example,
                            // start (0,0,0), X offset 400 and Y offset 0 on a vertical axis with
                            // height 3500 give a top of (400,0,3500).
                            var ponit2 = stLine.EndPoint().AddX(form.txtXoffect.ConvertToAPI()).AddY(form.txtYoffect.ConvertToAPI()).NewZ(stLine.StartPoint().Z + hight);
                            // The temporary instance is removed once its line has been taken.
                            DocumentExtend.DeleteVer(wrapper.Doc, fs);
                            var newLine = ponit1.NewLine(ponit2);
                            column= wrapper.DocCreater.NewFamilyInstance(newLine, symbol, levelB, StructuralType.Column);
                            // Levels and offsets are set again after creation so the new column
                            // keeps the original's vertical extent.
                            column.SetBaseLevel(levelB.Id);
                            column.SetTopLevel(levelE.Id);
                            column.SetBaseOffset( sttoc);
                            column.SetTopOffset(endtoc);
                            // Both the base and top cut styles are set to 1.
                            column.SetParameter(BuiltInParameter.SLANTED_COLUMN_BASE_CUT_STYLE,1);
                            column.SetParameter(BuiltInParameter.SLANTED_COLUMN_TOP_CUT_STYLE,1);
                            column.SetConcreteGrade(beamlabel);
                            if (material != null)
                            {
                                column.SetStMaterial(material.Id);
                            }
                            // Tags the column as BocColumn both in XData and in the TypeMark
                            // element data.
                            ZentanorBeam.SetBeamXData(column, BeamTypeEnum.BocColumn);
                            column.SetElementData(DataEnum.TypeMark, (int)BeamTypeEnum.BocColumn);
                            tr.Commit();
                    }
                }
                catch 
                {
                    // An exception on any element stops the loop and returns Failed; elements
                    // committed earlier stay replaced, and the failing element's open transaction
                    // is not committed here.
                    return Autodesk.Revit.UI.Result.Failed;
                }
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }
        /// <summary>
        /// 获取柱子高度及斜柱长度
        /// </summary>
        /// <param name="element"></param>
        /// <param name="form"></param>
        /// <param name="Distance"></param>
        /// <param name="Length"></param>
        public void GetDl(Element element,ItalicColumn form,out double Distance,out double Length)
        {
            // The outputs start at zero and are replaced below; Distance uses the same
            // level-and-offset height formula as ChangeColumn.
            Distance = 0;
            Length = 0;
            FamilyInstance fs = element as FamilyInstance;
            var symbol = fs.GetFamilySymbol();
            var levelB = fs.GetBaseLevel();
            var levelE = fs.GetTopLevel();
            Distance = levelE.Elevation + fs.GetTopOffset() - (levelB.Elevation + fs.GetBaseOffset());
            Autodesk.Revit.DB.LocationPoint point = fs.Location as Autodesk.Revit.DB.LocationPoint;
            Autodesk.Revit.DB.XYZ xyz = point.GetPoint();
            //杆件起、终点
            LocationCurve loc = fs.Location as LocationCurve;
            var stLine = loc.GetLine();
            // A transaction is needed because a temporary instance is created, even though the
            // model ends up unchanged.
            var tr = new Transaction(wrapper.Doc, "MoveElement");
            tr.Start();
            if (xyz != null)
            {
                fs = wrapper.DocCreater.NewFamilyInstance(xyz, symbol, levelB, StructuralType.Column);
                fs.SetParameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM, 2);
                stLine = fs.Location.GetLine();
            }
            else
            {
                fs = wrapper.DocCreater.NewFamilyInstance(stLine, symbol, levelB, StructuralType.Column);
            }
            var ponit1 = stLine.StartPoint();
            // Builds the same shifted top point as ChangeColumn from the current form offsets.
            var ponit2 = stLine.EndPoint().AddX(form.txtXoffect.ConvertToAPI()).AddY(form.txtYoffect.ConvertToAPI()).NewZ(stLine.StartPoint().Z + Distance);
            var newLine = ponit1.NewLine(ponit2);
            // Length is the distance from base to shifted top; with a vertical axis, a height of
            // 3000 and an X offset of 400, it is about 3026.5.
            Length = newLine.Length;
            // The temporary instance is deleted before the commit, so only the computed values
            // remain.
            DocumentExtend.DeleteVer(wrapper.Doc, fs);
            tr.Commit();
        }
    }
}
