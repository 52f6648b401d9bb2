/*
 * Splits walls where columns cross them, using the segments WallSplitByStColumn computes for each
 * wall. A long enough segment is aligned to the column with AlignToColumn and rebuilt from a copy
 * of the wall made at a fixed offset and trimmed to the segment. The surviving copies move back by
 * the same offset once the original wall is deleted. SplitWall with a list handles given walls in
 * one transaction, the parameterless SplitWall repeats the work for walls picked one at a time,
 * and WallBreak hands each window-selected wall to the WallBreak extension.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitWall.Walls
{
    /// <summary>
    /// 遇柱打断墙
    /// </summary>
    public class WallBreakWithColumn
    {
        protected ExternalDataWrapper wrapper;
        public WallBreakWithColumn(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 按遇柱方式拆分墙
        /// </summary>
        /// <param name="listElement"></param>
        /// <returns></returns>
        public Result SplitWall(List <Element> listElement)
        {
            // A null or empty list does nothing and returns Succeeded. All walls share one
            // transaction, so any exception shows the error, rolls back every wall and returns
            // Failed.
            if (listElement != null && listElement.Count > 0)
            {
                ElementSplit split1 = new WallSplitByStColumn(listElement);
                Transaction transCreate = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                transCreate.Start();
                try
                {
                    // Copies sit at this offset while the original still exists; the same vector
                    // shifts the segment curve to match the copy, and its negation moves the kept
                    // copies back.
                    XYZ vect1 = new XYZ(1000, 2000, 0);
                    foreach (ElementSplitData splitData in split1.SplitData)
                    {
                        List<ElementId> listEleId = new List<ElementId>();
                        foreach (Curve curve in splitData.Curves)
                        {
                            // Only segments of at least 500 after ConvertFromAPI get a copy;
                            // shorter ones are not rebuilt once the original is deleted.
                            if (curve.Length.ConvertFromAPI() >= 500)
                            {
                                Curve subCurve = curve.AlignToColumn(wrapper.Doc);

                                List<ElementId> listCopyIDs = new List<ElementId>();
                                // CopyWithSub returns the copy and, in listCopyIDs, the ids copied
                                // with it. Ids that SubElementDelete reports for the shifted
                                // segment are taken out of that list, so only remaining elements
                                // are moved back.
                                var ele2 = splitData.Element.CopyWithSub(vect1, out listCopyIDs);

                                if (ele2 != null)
                                {
                                    subCurve = subCurve.GetTransformedEx(vect1.GetTransform());

                                    List<ElementId> elemIds = ele2.SubElementDelete(subCurve); elemIds.ForEach(p => listCopyIDs.Remove(p));
                                    listEleId.AddRange(listCopyIDs);
                                    var locateCurve = ele2.Location as LocationCurve;
                                    // The shifted curve must be used here because the copy still
                                    // sits at the offset.
                                    locateCurve.Curve = subCurve;
                                }
                            }
                        }
                        // The original is deleted only after all its segments are copied, because
                        // every copy is taken from it.
                        splitData.Element.Delete();
                        if (listEleId.Count > 0)
                            ElementTransformUtils.MoveElements(wrapper.Doc, listEleId, -vect1);
                    }

                    transCreate.Commit();

                    return Result.Succeeded;
                }catch(Exception ex)
                {
                    MessageShow.Show(ex);
                    transCreate.RollBack();
                    return Result.Failed;
                }
            }

            return Result.Succeeded;
        }
        /// <summary>
        /// 打断墙
        /// </summary>
        /// <returns></returns>
        public Result SplitWall()
        {
            while (true)
            {
                // Each pick is split and committed in its own transaction, so earlier walls stay
                // split if a later one fails. The loop ends only by cancelling the pick
                // (Cancelled) or by an exception (Failed).
                Element ele = wrapper.UIApp.PickElement(typeof(Wall), "请选择墙。");
                if (ele == null) return Result.Cancelled;

                List<Element> listElement = new List<Element>() { ele };
                ElementSplit split1 = new WallSplitByStColumn(listElement);
                Transaction transCreate = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                transCreate.Start();
                try
                {
                    XYZ vect1 = new XYZ(1000, 2000, 0);
                    List<ElementId> listEleId = new List<ElementId>();
                    foreach (ElementSplitData splitData in split1.SplitData)
                    {
                        foreach (Curve curve in splitData.Curves)
                        {
                            if (curve.Length.ConvertFromAPI() >= 500)
                            {
                                Curve subCurve = curve.AlignToColumn(wrapper.Doc);

                                List<ElementId> listCopyIDs = new List<ElementId>();
                                var ele2 = splitData.Element.CopyWithSub(vect1, out listCopyIDs);

                                if (ele2 != null)
                                {
                                    subCurve = subCurve.GetTransformedEx(vect1.GetTransform());

                                    List<ElementId> elemIds = ele2.SubElementDelete(subCurve); elemIds.ForEach(p => listCopyIDs.Remove(p));
                                    listEleId.AddRange(listCopyIDs);
                                    var locateCurve = ele2.Location as LocationCurve;
                                    locateCurve.Curve = subCurve;
                                }
                            }
                        }
                        splitData.Element.Delete();
                        if (listEleId.Count > 0)
                            ElementTransformUtils.MoveElements(wrapper.Doc, listEleId, -vect1);
                    }

                    transCreate.Commit();
                }catch(Exception ex)
                {
                    MessageShow.Show(ex);
                    transCreate.RollBack();
                    return Result.Failed;
                }
            }
        }

        /// <summary>
        /// 遇柱断墙
        /// </summary>
        /// <returns></returns>
        public Result WallBreak()
        {
            // A cancelled selection returns Failed. This method opens no transaction, and the
            // first null result or exception stops the loop and returns Failed.
            List<Element> listElement = wrapper.UIApp.WindowSelectElement("请框选需要遇柱打断的墙。", SelectionFilters.Wall);
            if (listElement == null) return Result.Failed;

            try
            {
                foreach (Element element in listElement)
                {
                    Wall wall = element as Wall;
                    var result = wall.WallBreak();
                    if(result == null)
                    return Result.Failed;
                }
            }
            catch
            {
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
