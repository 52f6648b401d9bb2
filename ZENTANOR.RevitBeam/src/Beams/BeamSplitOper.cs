/*
 * Splits each given beam into one new element per curve reported by BeamSplit, all inside one
 * transaction that is rolled back on any exception. For each curve, the element is copied together
 * with its sub-elements at the fixed offset xyz. The copy's location curve is replaced by the
 * curve shifted by that offset, and the sub-elements that do not match are deleted. Once the
 * original is deleted, the collected copies are moved back by the opposite vector, so each piece
 * ends on its curve's original position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBeam.Beams {
    public class BeamSplitOper {
        protected ExternalDataWrapper wrapper;
        public BeamSplitOper( ExternalDataWrapper wrapper ) {
            this.wrapper = wrapper;
        }

        public Result SplitBeam( List<Element> listElement ) {
            Transaction transaction = new Transaction( this.wrapper.Doc, Guid.NewGuid().ToString() );
            transaction.Start();
            try {
                XYZ xyz = new XYZ( 1000, 2000, 0 );
                List<Element> el = new List<Element>();
                foreach (Element e in listElement) {
                    el.Clear();
                    el.Add( e );
                    BeamSplit splitDataManager = new BeamSplit( el );

                    List<ElementId> moveIDs = new List<ElementId>();
                    foreach (ElementSplitData item in splitDataManager.SplitData) {
                        foreach (Curve curve in item.Curves) {
                            List<ElementId> listCopyIDs = new List<ElementId>();

                            Element newElement = item.Element.CopyWithSub( xyz, out listCopyIDs );
                            Curve newCurve = curve.GetTransformedEx( xyz.GetTransform() );
                            List<ElementId> garbageEID = newElement.SubElementDelete( newCurve );
                            // SubElementDelete returns the ids it removed from the copy; dropping
                            // them from listCopyIDs leaves only the surviving copies in the set
                            // that is moved back.
                            garbageEID.ForEach( p => listCopyIDs.Remove( p ) );
                            moveIDs.AddRange( listCopyIDs );

                            if (newElement != null) {
                                LocationCurve lc = newElement.Location as LocationCurve;
                                lc.Curve = newCurve;
                            }
                        }

                        item.Element.Delete();

                        if (moveIDs.Count > 0) {
                            ElementTransformUtils.MoveElements( this.wrapper.Doc, moveIDs, -xyz );
                        }
                    }
                    // Regenerate brings the model up to date after this element's copies,
                    // deletions and moves, before the next element is split.
                    this.wrapper.Doc.Regenerate();
                }

                transaction.Commit();
                return Result.Succeeded;
            } catch (Exception ex) {
                MessageShow.Show( ex );
                transaction.RollBack();
                return Result.Failed;
            }
        }
    }
}
