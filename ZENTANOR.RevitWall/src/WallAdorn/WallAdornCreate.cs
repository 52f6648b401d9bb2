/*
 * Adds wall sweeps to walls using a profile family picked by adornType (0 loads the 勒脚 profile,
 * any other value the 墙裙 profile), sized from the form's height and thickness. Execute gets one
 * picked wall or a window selection and calls CreateWallSweep once per side, or twice when the
 * form's Side is 2. Each CreateWallSweep call first gets the profile type through GetProfile,
 * which loads the family and creates a sized type if none exists. It then creates the sweep in its
 * own transaction. For window selections, IsInsideWall rates each wall from the neighbours
 * GetInsertWall finds, and that rating decides which walls are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitWall.WallAdorn
{
    class WallAdornCreate
    {
        /// <summary>
        /// wrapper supplies the document, UI application and active view used by every method;
        /// setup supplies the creation mode, side, size and material name.
        /// </summary>
        private ExternalDataWrapper wrapper;
        private WallAdornForm setup;

        //标记是墙裙，还是勒脚
        private int adornType;
        /// <summary>
        /// adornType 0 also turns on the level check for a picked wall and the skip of walls rated
        /// -1 in a batch.
        /// </summary>
        public WallAdornCreate(ExternalDataWrapper wrapper, WallAdornForm setup, int adornType)
        {
            this.wrapper = wrapper;
            this.setup = setup;
            this.adornType = adornType;
        }

        /// <summary>
        /// Returns the result of the last CreateWallSweep call. Any CreateType other than the two
        /// handled returns Succeeded without doing anything.
        /// </summary>
        public Result Execute()
        {
            switch (setup.CreateType)
            {
                case CreateStyles.ManualType:
                    Element element = wrapper.UIApp.PickElement("请点选墙", SelectionFilters.Wall);
                    if (element == null) return Result.Cancelled;
                    // Side 2 means both faces: exterior is created first, then interior, and only
                    // the interior call's result is returned.
                    if (setup.Side == 2)
                    {
                        CreateWallSweep(element, WallSide.Exterior, true);
                        return CreateWallSweep(element, WallSide.Interior, true);
                    }
                    else
                    {
                        // showMessage true makes CreateWallSweep run the level check for adornType
                        // 0.
                        return CreateWallSweep(element, setup.Wallside, true);
                    }
                case CreateStyles.Window:
                    List<Element> wallList = wrapper.UIApp.WindowSelectElement("请框选墙:", SelectionFilters.Wall);
                    if (wallList == null) return Result.Cancelled;
                    if (wrapper.ActiveView.ViewType != ViewType.ThreeD)
                    {
                        //只有在三维视图中框选可以超出显示范围选择墙
                        List<ElementId> IDs = new List<ElementId>(); ;
                        // Keeps only walls whose ids appear among the walls in the active view; if
                        // none are left, no sweeps are made and the batch still returns Succeeded.
                        IDs = wrapper.Doc.GetElementsInActiveView().Where(m => (m is Wall)).Select(m => m.Id).ToList();
                        wallList.RemoveAll(m => !IDs.Contains(m.Id));
                    }
                    if (setup.Side == 2)
                    {
                        CreateWallSweep(wallList, WallSide.Exterior);
                        return CreateWallSweep(wallList, WallSide.Interior);
                    }
                    else
                    {
                        // The list overload passes showMessage false, so the level check is
                        // skipped and IsInsideWall filtering applies instead.
                        return CreateWallSweep(wallList, setup.Wallside);
                    }
                default:
                    return Result.Succeeded;

            }
        }

        /// <summary>
        /// Returns the profile type named profileName, or null when loading the family throws. The
        /// file path is built from the application run path and the name chosen by adornType, and
        /// LoadFamilyExt runs in a transaction that rolls back on any exception.
        /// </summary>
        private FamilySymbol GetProfile(string profileName)
        {
            string path = string.Empty;
            string name = string.Empty;

            name = adornType == 0 ? "勒脚" : "墙裙";
            
            path =  Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\轮廓\" + name +".rfa");

            Transaction transCreate = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            transCreate.Start();
            try
            {
                wrapper.Doc.LoadFamilyExt(path, BuiltInCategory.OST_ProfileFamilies);
                transCreate.Commit();
            }
            catch
            {
                transCreate.RollBack();
                return null;
            }

            
            Family family = wrapper.Doc.FindFamily(name,BuiltInCategory.OST_ProfileFamilies);
            
            // An existing type with the size key as its name is reused unchanged, so its B and H
            // are not written again.
            FamilySymbol profileSymbol = family.GetFamilySymbol(profileName);
            if (profileSymbol == null)
            {
                // A missing size gets a new type duplicated from one taken from the family, with B
                // set from Thick and H from WallHeight, both passed through ConvertToAPI; the same
                // Transaction object is started again for this change.
                transCreate.Start();
                profileSymbol = family.GetFamilySymbol("").Duplicate(profileName) as FamilySymbol;
                profileSymbol.SetParameter("B", setup.Thick.ConvertToAPI());
                profileSymbol.SetParameter("H", setup.WallHeight.ConvertToAPI());
                transCreate.Commit();
            }
            return profileSymbol;
        }

        /// <summary>
        /// Batch path: adornType 0 skips walls rated -1, adornType 1 skips walls rated 1, and other
        /// values skip none. Single-wall results are ignored, so this always returns Succeeded.
        /// </summary>
        private Result CreateWallSweep(List<Element> wallList, WallSide wallSide)
        {
            foreach (Wall wall in wallList)
            {
                switch (adornType)
                {
                    case 0:
                        if (IsInsideWall(wall) == -1) continue;
                        break;
                    case 1:
                        if (IsInsideWall(wall) == 1) continue;
                        break;
                }
                CreateWallSweep(wall, wallSide, false);
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Creates one sweep on one side of one wall. It returns Cancelled if the element is not a
        /// wall, the level check fails, the profile can't be loaded, the type is null or the
        /// transaction throws. A wall that doesn't allow sweeps returns Succeeded with nothing
        /// created.
        /// </summary>
        private Result CreateWallSweep(Element element, WallSide wallSide, bool showMessage)
        {
            Wall wall = element as Wall;
            if (wall == null) return Result.Cancelled;
            if (adornType==0)
            {
                // The level check runs only for a picked wall, and the wall's level name must
                // equal 室外地坪 exactly.
                if (showMessage && wall.GetLevel().Name != "室外地坪")
                {
                    MessageShow.Show("勒脚只支持在\"室外地坪\"标高上创建");
                    return Result.Cancelled;
                }
            }
            
            // Size key that names the profile type, e.g. WallHeight 600 and Thick 20 give
            // "600x20", so each size gets its own type.
            string key = setup.WallHeight + "x" + setup.Thick;

            //加载轮廓
            FamilySymbol profileSymbol = GetProfile(key);
            // GetProfile runs once per wall, so in a batch the family is loaded again for every
            // wall.
            if (profileSymbol == null) return Result.Cancelled;


            if (WallSweep.WallAllowsWallSweep(wall))
            {

                Transaction transCreate = new Transaction(wrapper.Doc, "CreateWallSweep");
                transCreate.Start();
                try
                {
                    // The sweep type is found by its profile in the Cornices category, and the
                    // form's material is written to that type, so every sweep of that type shows
                    // the material set last.
                    Material material = wrapper.Doc.GetMaterial(setup.MaterialName);
                    Element eletype = wrapper.Doc.GetElementType(profileSymbol,BuiltInCategory.OST_Cornices ,BuiltInParameter.WALL_SWEEP_PROFILE_PARAM);
                    eletype.SetParameter(BuiltInParameter.MATERIAL_ID_PARAM, material.Id);

                    if (eletype == null)
                    {
                        transCreate.RollBack();
                        return Result.Cancelled;
                    }

                    
                    // Zero distance and setback, cutting the wall, with the loaded profile and the
                    // requested side.
                    WallSweepInfo wallSweepInfo = new WallSweepInfo(false, WallSweepType.Sweep);
                    wallSweepInfo.Distance = 0;
                    wallSweepInfo.DefaultSetback = 0;
                    wallSweepInfo.CutsWall = true;
                    wallSweepInfo.Id = -1;
                    wallSweepInfo.ProfileId = profileSymbol.Id;
                    wallSweepInfo.WallSide = wallSide;
                    WallSweep wallSweep = WallSweep.Create(wall, eletype.Id, wallSweepInfo);

                    transCreate.Commit();
                }
                catch
                {
                    transCreate.RollBack();
                    return Result.Cancelled;
                }
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// 获取室内外墙
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        private List<Element> GetInsertWall(Element wall)
        {

            // Takes the elements GetElements returns for this wall's bounding box in the active
            // view. It drops the wall itself and anything whose name contains 勒脚 or 墙裙, then
            // everything outside the walls category.
            var box = wall.get_BoundingBox(wrapper.ActiveView);
            List<Element> walls = wrapper.Doc.GetElements(box);
            //移除不是墙的图元
            walls.RemoveAll(p => p.Id.IntegerValue == wall.Id.IntegerValue || p.Name.Contains("勒脚") || p.Name.Contains("墙裙"));
            walls.RemoveAll(p => !(p.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Walls));

            return walls;
        }
        /// <summary>
        /// 扫掠图元是否在墙内
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        private int IsInsideWall(Element wall)
        {
            // Returns 0 for a non-wall, an arc wall, or fewer than two non-parallel neighbours.
            // Otherwise each neighbour with its start or end point at this wall's start goes into
            // equalStart, and likewise for this wall's end into equalEnd.
            Wall curWall = wall as Wall;
            if (curWall == null) return 0;

            List<Element> walls = GetInsertWall(wall);
            // Parallel neighbours are removed before counting, so only walls meeting this one at
            // an angle count.
            walls.RemoveAll(p => p.Location.GetCurve().IsParallel(curWall.Location.GetCurve()));

            if (walls == null || walls.Count <= 1) return 0;

            Curve wallCurve = curWall.Location.GetCurve();
            if (wallCurve is Arc) return 0;

            List<Element> equalStart = new List<Element>();
            List<Element> equalEnd = new List<Element>();

            foreach (Element wallItem in walls)
            {
                List<XYZ> listPT = new List<XYZ>();
                listPT.Add(wallItem.Location.GetCurve().StartPoint());
                listPT.Add(wallItem.Location.GetCurve().EndPoint());

                if (wallCurve.StartPoint().ExsitsInlist(listPT))
                    equalStart.Add(wallItem);
                if (wallCurve.EndPoint().ExsitsInlist(listPT))
                    equalEnd.Add(wallItem);

            }
            //内立面
            if (walls.Count == 1 || equalStart.Count == 1)
            {
                // Example with three angled neighbours: one touching the start gives 1; two at the
                // start and two at the end give -1; none at the start and one at the end give 0.
                return 1;
            }
            else if ((equalEnd.Count > 1 && equalStart.Count > 1) || (walls.Count == 0 && equalStart.Count == 0))
            {
                return -1;
            }
            else
            {
                return 0;
            }

        }
    }
}
