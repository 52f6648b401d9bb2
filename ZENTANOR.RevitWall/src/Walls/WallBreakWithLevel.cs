/*
 * Splits walls at level boundaries. WallSplitByLevel supplies curves for each wall, and every
 * curve yields a translated copy of that wall, cut with SubElementDelete and attached to the
 * levels at the curve's ends. All copying, cutting and deleting of originals happens in one
 * transaction, which is rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitWall.Walls
{
    /// <summary>
    /// 根据标高打断墙
    /// </summary>
    public class WallBreakWithLevel
    {
        protected ExternalDataWrapper wrapper;
        public WallBreakWithLevel(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public Result SplitWall(List<Element> listElement)
        {
            // A null or empty list returns Succeeded without opening a transaction.
            if (listElement != null && listElement.Count > 0)
            {
                var wallSplit = new WallSplitByLevel(listElement);
                Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                ts.Start();
                try
                {
                    // Copies are made shifted by this vector, and each curve is shifted to match;
                    // the kept copies later move back by -transVec. For example, a point at
                    // (0,0,0) is copied to (1000,2000,0) and then returned to (0,0,0).
                    var transVec = new XYZ(1000, 2000.0, 0);


                    var listLevel = wrapper.Doc.GetLevels();
                    foreach (var item in wallSplit.SplitData)
                    {
                        var tempIds = new List<ElementId>();
                        foreach (var curve in item.Curves)
                        {

                            var listCopyIDs = new List<ElementId>();
                            var resultElement = item.Element.CopyWithSub(transVec, out listCopyIDs);
                            Wall wall = resultElement as Wall;
                            if (wall != null)
                            {
                                Curve ryCurve = curve.GetTransformedEx(VersionAdapter.GetTransform(transVec));

                                // Ids returned here are taken out of the copy list so they are not
                                // moved back; the rest join tempIds.
                                var undeleteIds = resultElement.SubElementDelete(ryCurve);
                                undeleteIds.ForEach(p => listCopyIDs.Remove(p));
                                tempIds.AddRange(listCopyIDs);

                                // GetLevel picks a level for each end's height and returns the
                                // leftover height, which becomes the base or top offset.
                                double startZ, endZ;
                                var firstLevel = listLevel.GetLevel(curve.StartPoint().Z, out startZ);
                                var secondLevel = listLevel.GetLevel(curve.EndPoint().Z, out endZ);
                                wall.SetBaseLevel(firstLevel);
                                wall.SetTopLevel(secondLevel);
                                wall.SetBaseOffset(startZ);
                                wall.SetTopOffset(endZ);
                            }

                        }
                        // 删除原先的墙
                        item.Element.Delete();
                        // The original has been deleted by this point; its copies move back in a
                        // single call, which is skipped when no wall copy was kept.
                        if (tempIds.Count > 0)
                        {
                            ElementTransformUtils.MoveElements(wrapper.Doc, tempIds, -transVec);
                        }
                    }

                    ts.Commit();
                }
                catch (Exception ex)
                {
                    // Any failure shows the error, undoes every copy and deletion from this call,
                    // and returns Failed.
                    MessageShow.Show(ex);
                    ts.RollBack();
                    return Result.Failed;
                }

            }
            return Result.Succeeded;
        }



    }
}
