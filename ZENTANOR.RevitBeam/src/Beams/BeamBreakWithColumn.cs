/*
 * Replaces beams with copies that follow split curves computed by BeamSplitByStColumn, all in one
 * transaction. For each split record, each curve whose converted length is at least 500 gets a
 * copy of the record's element with its sub-elements, placed at a fixed offset, and the copy takes
 * the aligned curve as its location. The source element is then deleted and the remaining copies
 * are moved back by the negated offset. An exception shows a message, rolls back and returns
 * Failed; a null or empty list returns Succeeded with no changes.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Beams
{
    /// <summary>
    /// 梁打断变截面柱
    /// </summary>
    public class BeamBreakWithColumn
    {
        protected   ExternalDataWrapper   wrapper = null;
        public BeamBreakWithColumn(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Result SplitBeam(List<Element> listElement)
        {
            if (listElement != null && listElement.Count > 0)
            {
                var eleSplitExtend = new BeamSplitByStColumn(listElement);
                var trans = new Autodesk.Revit.DB.Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                trans.Start();
                try
                {
                    // Copies are built at this offset and moved back afterwards, so each aligned
                    // curve must be shifted by the same vector before it is assigned.
                    var vector = new XYZ(1000, 2000, 0);
                    foreach (var et in eleSplitExtend.SplitData)
                    {
                        var listEnd = new List<ElementId>();
                        foreach (var cv in et.Curves)
                        {
                            if (cv.Length.ConvertFromAPI() >= 500) //梁废料
                            {
                                var copy_curve = cv.AlignToColumn(wrapper.Doc, null);
                                var cpListID = new List<ElementId>();
                                var copy_element = et.Element.CopyWithSub(vector, out cpListID);
                                if (copy_element != null)
                                {
                                    copy_curve = copy_curve.GetTransformedEx(vector.GetTransform());
                                    //删除二段梁杂音部分
                                    var spEle = copy_element.SubElementDelete(copy_curve);
                                    // Ids of sub-elements removed by SubElementDelete are taken
                                    // out of the list, so the final move only touches elements
                                    // that still exist.
                                    spEle.ForEach(p => { cpListID.Remove(p); });
                                    listEnd.AddRange(cpListID);
                                    var l = copy_element.Location as Autodesk.Revit.DB.LocationCurve;
                                    l.Curve = copy_curve;
                                }
                            }
                        }
                        et.Element.Delete();
                        if (listEnd.Count > 0)
                        {
                            Autodesk.Revit.DB.ElementTransformUtils.MoveElements(wrapper.Doc, listEnd, -vector);
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    MessageShow.Show(ex);
                    trans.RollBack();
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
    }
}
