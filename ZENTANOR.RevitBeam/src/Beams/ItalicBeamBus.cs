/*
 * Lets the user pick a point on a beam, shows the ItalicBeam dialog, and on OK writes the dialog's
 * txtZoffect value, passed through ConvertToAPI, into one end elevation parameter of the beam
 * inside a transaction. The end is chosen by which curve endpoint is nearer the picked point:
 * nearer the end point sets END1, nearer the start point sets END0, and equal distances show a
 * message and return Failed. A null element or a dialog closed without OK returns Succeeded with
 * no changes, and any exception returns Failed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Beams
{
    /// <summary>
    /// 斜梁两端标高数据修改
    /// </summary>
    public class ItalicBeamBus
    {
        private ExternalDataWrapper wrapper = null;
        private FamilyInstance beam = null;
        public List<Element> elementList = new List<Element>();
        private XYZ p1;
        private XYZ p2;
        public ItalicBeamBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Result ChangeBeam()
        {
            Reference reference = wrapper.UIApp.PickPointReference("请选择梁：", SelectionFilters.Beam);
            Element element = wrapper.Doc.GetElement(reference);
            if (element != null)
            {
                XYZ pt = reference.GlobalPoint;
                ItalicBeam formLink = new ItalicBeam(this);
                if (formLink.ShowDialog() == DialogResult.OK)
                {
                    Autodesk.Revit.DB.View vw = wrapper.Doc.ActiveView;
                    try
                    {
                        FamilyInstance family = element as FamilyInstance;
                        FamilySymbol symbol = family.GetFamilySymbol();
                        LocationCurve lcuv = family.Location as LocationCurve;
                        Curve cv = lcuv.Curve;
                        Transaction transaction = new Transaction(wrapper.Doc, "MoveElement");
                        transaction.Start();
                        // p1 and p2 are kept in fields and overwritten on every call.
                        p1 = cv.StartPoint();
                        p2 = cv.EndPoint();
                        double d1 = pt.FindDistance(p1);
                        double d2 = pt.FindDistance(p2);
                        // Example: a pick at distance 2 from the start and 8 from the end gives d1
                        // = 2 < d2 = 8, so END0 is set.
                        if (d1 > d2)
                        {
                            family.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, formLink.txtZoffect.ConvertToAPI());
                        }
                        else if (d1 < d2)
                        {
                            family.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, formLink.txtZoffect.ConvertToAPI());
                        }
                        else
                        {
                            MessageShow.Show("请选择梁的端点！");
                            return Result.Failed;
                        }
                        transaction.Commit();
                    }
                    catch
                    {
                        return Result.Failed;
                    }
                }
            }
            return Result.Succeeded;
        }
    }
}
