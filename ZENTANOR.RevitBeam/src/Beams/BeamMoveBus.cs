/*
 * Moves a set of Revit beams after a dialog returns OK, in one of two modes the dialog chooses. In
 * the first mode each beam is rebuilt: a new beam of the same type and level is created on its
 * curve shifted by the dialog's X, Y and Z offsets, takes the old beam's concrete grade, and the
 * old beam is deleted, with one transaction per beam. In the other mode, outside 3D views, the
 * user picks a line and every element is moved by that line's vector in a single transaction.
 * elementList is set before the dialog is built with this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Beams
{
    public class BeamMoveBus
    {
        private ExternalDataWrapper wrapper = null;
        /// <summary>
        /// Public; holds the list given to the latest MoveBeam call.
        /// </summary>
        public List<Element> elementList = new List<Element>();
        public BeamMoveBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 梁移动
        /// </summary>
        public Result MoveBeam(List<Element> listElement)
        {
            // An empty selection cancels before any dialog is shown.
            if (listElement.Count < 1)
            {
                return Result.Cancelled;
            }
            FamilyInstance itemBeam = null;
            elementList = listElement;
            BeamMove mm = new BeamMove(this);
            // A dialog closed without OK falls through to Succeeded with nothing changed.
            if (mm.ShowDialog() == DialogResult.OK)
            {
                Autodesk.Revit.DB.View viewActive = wrapper.Doc.ActiveView;
                try
                {
                    if (mm.isSelf == true)//选择自身线
                    {
                        foreach (Element eitemBeam in listElement)
                        {



                            using (Transaction transaction = new Transaction(wrapper.Doc, "MoveElement"))
                            {
                                transaction.Start();
                                FamilyInstance beamOld = eitemBeam as FamilyInstance;
                                FamilySymbol typeBeam = beamOld.GetFamilySymbol();
                                Level levelBeam = beamOld.GetRefLevel();
                                LocationCurve Lpoint = beamOld.Location as LocationCurve;
                                Curve curveBeam = Lpoint.GetCurve();

                                // Both ends get the same offsets, so the beam is translated
                                // without rotating. For example, an X offset of 100 moves a beam
                                // from (0,0,0)-(500,0,0) to (100,0,0)-(600,0,0).
                                XYZ pStart = curveBeam.StartPoint().AddX(mm.txtXoffect.ConvertToAPI()).AddY(mm.txtYoffect.ConvertToAPI()).AddZ(mm.txtZoffect.ConvertToAPI());
                                XYZ pEnd = curveBeam.EndPoint().AddX(mm.txtXoffect.ConvertToAPI()).AddY(mm.txtYoffect.ConvertToAPI()).AddZ(mm.txtZoffect.ConvertToAPI());
                                // This line is built for arcs too, but only the straight case uses
                                // it.
                                Line lineBeam = pStart.NewLine(pEnd);
                                if (curveBeam.IsArc())
                                {
                                    Arc arc = curveBeam as Arc;
                                    // Shifting the arc's midpoint by the same offsets lets the
                                    // three-point arc keep the original shape at the new position.
                                    XYZ p1 = arc.MiddlePoint().AddX(mm.txtXoffect.ConvertToAPI()).AddY(mm.txtYoffect.ConvertToAPI()).AddZ(mm.txtZoffect.ConvertToAPI());
                                    Curve c1 = PubMethodR.NewArc(pStart, pEnd, p1);
                                    itemBeam = wrapper.DocCreater.NewFamilyInstance(c1, typeBeam, levelBeam, StructuralType.Beam);
                                }
                                else
                                {
                                    itemBeam = wrapper.DocCreater.NewFamilyInstance(lineBeam, typeBeam, levelBeam, StructuralType.Beam);
                                }
                                itemBeam.SetConcreteGrade(beamOld.GetConcreteGrade());
                                // The old beam is deleted only after the new one has copied its
                                // grade, and inside the same transaction, so a failure undoes
                                // both.
                                wrapper.Doc.DeleteVer(eitemBeam);


                                transaction.Commit();
                            }
                        }
                    }
                    else//选择另一条线
                    {
                        if (viewActive.ViewType == ViewType.ThreeD)
                        {
                            MessageShow.Show("请在平面上操作！");
                            return Result.Cancelled;
                        }
                        using (Transaction transaction = new Transaction(wrapper.Doc, "MoveElement"))
                        {
                            transaction.Start();

                            Line line = wrapper.UIApp.PickLine();

                            foreach (Element eitem in listElement)
                            {
                                // Length times unit direction rebuilds the picked line's vector.
                                // For example, a line from (0,0) to (3,4) gives length 5 and
                                // direction (0.6,0.8), so each element moves by (3,4).
                                double offtextLen = line.StartPoint().FindDistance(line.EndPoint());
                                XYZ end = line.StartPoint().FindDirection(line.EndPoint());
                                ElementTransformUtils.MoveElement(wrapper.Doc, eitem.Id, end * offtextLen);
                            }

                            transaction.Commit();
                        }
                    }
                }
                catch
                {
                    // Any exception, including a cancelled pick, returns Failed; the open
                    // transaction is rolled back when it is disposed.
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
    }
}
