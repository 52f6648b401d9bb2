/*
 * Merges a window-selected set of walls into fewer walls inside one transaction. CombineWall first
 * builds groups with WallHorizonCombine using WallCanCombineH, and only when that yields no groups
 * does it fall back to WallVerticalCombine with WallCanCombineV. For each group, NewWallOfCombine
 * builds one new wall from a location curve and a height curve. It then moves the hosted
 * sub-elements onto the new wall, recreates openings that still lie on the new curve, and deletes
 * the source walls. Any exception rolls the whole transaction back and reports Failed.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitWall.Walls
{
    class WallCombineOper
    {
        protected ExternalDataWrapper wrapper;
        public WallCombineOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// Pair test for the horizontal grouping: both elements must be walls with the same type
        /// name, heights equal under IsEqual, and Width exactly equal (compared with !=, not a
        /// tolerance).
        /// </summary>
        private bool WallCanCombineH(Element elem1, Element elem2)
        {
            Wall w1 = elem1 as Wall;
            Wall w2 = elem2 as Wall;
            if (w1 == null || w2 == null || w1.WallType.Name != w2.WallType.Name ||
                w1.GetHeight().IsEqual(w2.GetHeight()) == false || w1.Width != w2.Width)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pair test for the vertical grouping: besides matching type name and exact Width, both
        /// location curves must be lines or both arcs and parallel, and of exactly equal length; a
        /// line paired with an arc leaves isparallel false and is rejected.
        /// </summary>
        private bool WallCanCombineV(Element elem1, Element elem2)
        {
            Wall w1 = elem1 as Wall;
            Wall w2 = elem2 as Wall;
            if (w1 == null || w2 == null)
            {
                return false;
            }
            Curve c1 = (w1.Location as LocationCurve).Curve;
            Curve c2 = (w2.Location as LocationCurve).Curve;
            bool isparallel = false;
            if (c1 is Line && c2 is Line)
            {
                isparallel = (c1 as Line).IsParallel(c2 as Line);
            }
            else if (c1 is Arc && c2 is Arc)
            {
                isparallel = (c1 as Arc).IsParallelArc(c2 as Arc, false);
            }
            if (w1 == null || w2 == null || w1.WallType.Name != w2.WallType.Name ||
                isparallel == false || c1.Length != c2.Length || w1.Width != w2.Width)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The new wall takes the type and level of walls[0]. Its height is heightLine's length and
        /// its base offset is heightLine's start Z minus the level elevation, e.g. start Z 3000 on
        /// a level at 0 gives offset 3000.
        /// </summary>
        private Element NewWallOfCombine(List<Element> walls, Curve locationCurve, Curve heightLine)
        {
            List<FamilyInstance> familyInstanceOpen = new List<FamilyInstance>();
            Wall wall = walls[0] as Wall;
            Element newwall = wrapper.Doc.CreateWallVer(locationCurve, wall.WallType, wall.GetLevel(),
                heightLine.Length, heightLine.StartPoint().Z - wall.GetLevel().Elevation, true, true);
            // Regenerates so the new wall exists in the model before sub-elements are attached to
            // it.
            wrapper.Doc.Regenerate();
            foreach (Element each in walls)
            {
                // Openings are gathered from every source wall first, because the source walls are
                // deleted at the end.
                List<FamilyInstance> openings = (each as Wall).GetFamilyInstanceOpening();
                openings.ForEach(p => { familyInstanceOpen.Add(p); });
                each.SubElementTo(newwall);
            }
            wrapper.Doc.Regenerate();
            foreach (var uu in familyInstanceOpen)
            {
                LocationPoint lp = uu.Location as LocationPoint;
                XYZ xyz = lp.GetPoint();
                XYZ vertical = locationCurve.VerticalPoint(xyz);
                // An opening is recreated only if its point, projected onto the location curve
                // flattened by NewZ, lies on that curve; openings outside the merged span are
                // dropped.
                if (locationCurve.NewZ().IsOnCurve(vertical))
                {
                    (newwall as Wall).CreateWallOpen(wrapper.Doc, uu.Symbol, xyz,false);
                }
            }
            // Source walls are deleted only after their openings have been recreated on the new
            // wall.
            walls.ForEach(p => p.Delete());
            return newwall;
        }

        public Result CombineWall()
        {
            List<Element> walls = wrapper.UIApp.WindowSelectElement("请框选需要合并的墙。", SelectionFilters.Wall);
            if (walls == null)
            {
                return Result.Cancelled;
            }

            Transaction tran = new Transaction(wrapper.Doc, "ZentanorCombineLineWallH");
            tran.Start();

            try
            {
                // Horizontal groups take their location from the group curve and their height from
                // the first wall's vertical curve; vertical groups, below, do the reverse.
                WallHorizonCombine hcombine = new WallHorizonCombine(walls, WallCanCombineH);
                if (hcombine.CombineData.Count > 0)
                {
                    foreach (ElementCombineData data in hcombine.CombineData)
                    {
                        Curve vcurve = (data.Elements[0] as Wall).LocationCurveV();
                        NewWallOfCombine(data.Elements, data.Curve, vcurve);
                    }
                }
                else
                {
                    WallVerticalCombine vcombine = new WallVerticalCombine(walls, WallCanCombineV);
                    foreach (ElementCombineData data in vcombine.CombineData)
                    {
                        Curve hcurve = (data.Elements[0] as Wall).LocationCurveH();
                        NewWallOfCombine(data.Elements, hcurve, data.Curve);
                    }
                }

                tran.Commit();
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                tran.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
