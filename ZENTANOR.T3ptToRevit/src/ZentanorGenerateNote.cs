/*
 * Creates a structural plan view for each level picked in SelectLevelForm and tags it through
 * MultiTagCreate, all inside one transaction. Only levels whose 是否T3PT楼层 value is nonzero serve as
 * neighbours: the next higher one bounds the view range, and GetViewName uses the following ones
 * to build a combined name. A failure on one level skips that level, while an error outside the
 * loop rolls back every view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;
using ZENTANOR.T3ptToRevit.Forms;
namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGenerateNote : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                using (Transaction trans = new Transaction(wrapper.Doc, "MultiTag"))
                {
                    trans.Start();
                    try
                    {
                        SelectLevelForm form = new SelectLevelForm();
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            MultiTagCreate createMge = new MultiTagCreate(this.wrapper, form.TagOption);
                            List<Level> levelList = wrapper.Doc.GetLevels();
                            // Levels whose 是否T3PT楼层 value is 0 are dropped, so they can neither
                            // bound a view range nor join a name.
                            levelList.RemoveAll(p => p.GetElementData<int>(DataEnum.是否T3PT楼层) == 0);
                            foreach (var item in form.IdList)
                            {
                                Level level = this.wrapper.Doc.GetElement(item) as Level;
                                try
                                {
                                    string viewName = GetViewName(level, form.ViewAddName, levelList);
                                    ViewPlan view = this.wrapper.Doc.CreateViewPlanVer(viewName, level, ViewDisciplineT.Structural, null);
                                    // Each new view gets Fine detail and a 1:50 scale before
                                    // tagging.
                                    view.DetailLevel = ViewDetailLevel.Fine;
                                    view.Scale = 50;
                                    int jumpIndex = -1;
                                    // Finds the first level from index 1 on that is higher than
                                    // the picked one, and its level is used for the view range; if
                                    // none is found jumpIndex stays -1 and the range is left as
                                    // created.
                                    for (int i = 1; i < levelList.Count; i++)
                                    {
                                        if (levelList[i].Elevation > level.Elevation)
                                        {
                                            jumpIndex = i;
                                            break;
                                        }
                                    }
                                    if (jumpIndex > 0)
                                    {
                                        TsptHandleClass.SetViewRange(view, level, levelList[jumpIndex]);
                                    }
                                    // Regenerating makes the new view and its range current before
                                    // tags are placed in it.
                                    this.wrapper.Doc.Regenerate();
                                    createMge.Execute(view);
                                }
                                catch
                                {
                                    // An exception for one level skips that level and keeps the
                                    // rest.
                                    continue;
                                }
                            }
                        }
                        trans.Commit();
                    }
                    catch (Exception ep)
                    {
                        trans.RollBack();
                        ep.Show();
                    }
                }
            }
            catch (Exception ep)
            {
                ep.Show();
                return Result.Succeeded;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Names the view from the level plus the run of directly following levels whose
        /// 层标高文字是否与工程相同 value is 1. With list L1, L2, L3, L4, picking L1 where L2 and L3 hold 1 and
        /// L4 does not gives "L1--L3" plus viewAddName; if L2 does not hold 1 the name is "L1" plus
        /// viewAddName. A level not in the list leaves index at 0.
        /// </summary>
        private string GetViewName(Level level, string viewAddName, List<Level> levelList)
        {
            Level nextLevel = null;
            int index = 0;
            for (int i = 0; i < levelList.Count; i++)
            {
                if (levelList[i].Id.IntegerValue == level.Id.IntegerValue)
                {
                    index = i;
                    break;
                }
            }
            for (int i = index + 1; i < levelList.Count; i++)
            {
                if (levelList[i].GetElementData<int>(DataEnum.层标高文字是否与工程相同) != 1)
                {
                    break;
                }
                nextLevel = levelList[i];
            }
            if (nextLevel != null)
            {
                return level.Name + "--" + nextLevel.Name + viewAddName;
            }

            return level.Name + viewAddName;
        }
    }
}
