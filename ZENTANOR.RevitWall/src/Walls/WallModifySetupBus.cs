/*
 * Lets the user window-select walls and change their levels, offsets, structural flag, concrete
 * grade and type in one step. WallModify gathers the selection and groups it by element name into
 * dict. ModifyWall then reads defaults from the first wall into the public fields and passes this
 * object to the WallModifySetup dialog. Only when that dialog returns OK are its settings written
 * to every selected wall in a single transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitWall.Walls
{
    public class WallModifySetupBus
    {
        protected ExternalDataWrapper wrapper;
        private Dictionary<string, List<Element>> dict;



        /// <summary>
        /// 墙是否为结构墙
        /// </summary>
        public bool wallSign = true;

        public KeyValueEntity topLevel;
        public KeyValueEntity baseLevel;
        public double baseOffSet;
        public double topOffSet;
        public string wallWidth;
        public double wallHeight;
        public string wallName;
        public string hard;

        public WallModifySetupBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 入口函数
        /// </summary>
        /// <returns></returns>
        public Result WallModify()
        {
            // nameList keeps each name once in first-seen order, so dict.Add never meets a
            // duplicate key, and each entry holds all selected walls sharing that name.
            dict = new Dictionary<string, List<Element>>();
            List<Element> eList = UIApplicationExtend.WindowSelectElement(wrapper.UIApp, "请框选要修改的墙。", SelectionFilters.Wall);
            if (eList != null && eList.Count > 0)
            {
                List<string> nameList = new List<string>();
                foreach (Element e in eList)
                {
                    if (!nameList.Contains(e.Name))
                        nameList.Add(e.Name);
                }
                foreach (string item in nameList)
                {
                    List<Element> subList = eList.FindAll(p => p.Name == item);
                    dict.Add(item, subList);
                }

                //修改的逻辑
                return ModifyWall(eList);
            }
            // An empty or cancelled selection changes nothing and still reports Succeeded.
            return Result.Succeeded;
        }

        /// <summary>
        /// 修改墙的入口
        /// </summary>
        /// <param name="elementList"></param>
        /// <returns></returns>
        public Result ModifyWall(List<Element> elementList)
        {
            // Defaults come only from the first selected wall, even when walls with different
            // settings are chosen.
            GetWallData(elementList[0]);//根据选择墙体获取默认数据

            WallModifySetup fm = new WallModifySetup(this);

            if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return ModifyWall(elementList, fm);
            }
            // Closing the dialog without OK also reports Succeeded.
            return Result.Succeeded;
        }

        /// <summary>
        /// 主要获取几个属性：顶部、底部标高，顶部、底部偏移
        /// </summary>
        /// <param name="elementList"></param>
        /// <param name="form"></param>
        public Result ModifyWall(List<Element> elementList, WallModifySetup form)
        {
            Result result;

            LevelInfos levelinfo = wrapper.Doc.GetLevelInfos();
            WallType type = form.CurWallType;
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWall");
            trans.Start();
            // Any exception on any wall rolls back the whole transaction, so either all walls
            // change or none do, and Cancelled is returned.
            try
            {
                foreach (Element element in elementList)
                {
                    Wall wall = element as Wall;
                    // A TopLevelIndex equal to the level count stands for the extra unconnected
                    // choice after the real levels. With three levels, indices 0 to 2 pick a level
                    // and 3 clears the top constraint.
                    if (form.TopLevelIndex == levelinfo.Levels.GetCount())
                    {
                        wall.SetTopLevel(ElementId.InvalidElementId);
                    }
                    else
                    {
                        wall.SetTopLevel(levelinfo.Levels[form.TopLevelIndex]);
                    }
                    wall.SetIsStructural(form.WallStru);
                    wall.SetTopOffset(form.TopOffSet.ConvertToAPI());

                    wall.SetBaseLevel(levelinfo.Levels[form.BaseLevelIndex].Id);

                    wall.SetBaseOffset(form.BaseOffSet.ConvertToAPI());
                    wall.SetConcreteGrade(form.Hard);
                    wall.WallType = type;
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                result = Result.Cancelled;
                return result;
            }
            return Result.Succeeded;
        }

        private void GetWallData(Element element)
        {
            Wall wall = element as Wall;

            wallName = wall.Name;

            wallSign = wall.GetIsStructural();

            wallHeight = wall.GetHeight();

            wallWidth = wall.GetWallThickMm().ToString();

            hard = wall.GetConcreteGrade();
            Element baseLevel = wall.GetBaseLevel();

            Element topLevel = wall.GetTopLevel();

            this.baseLevel = new KeyValueEntity(baseLevel.Id.ToString(), baseLevel.Name);
            
            // A wall without a top level gets the placeholder entry with id "0" and a zero top
            // offset.
            if (topLevel != null)
            {
                this.topLevel = new KeyValueEntity(topLevel.Id.ToString(), topLevel.Name);
                this.topOffSet = wall.GetTopOffset().ConvertFromAPI();
            }
            else
            {
                this.topLevel = new KeyValueEntity("0", "未连接");
                this.topOffSet = 0;
            }
            this.baseOffSet = wall.GetBaseOffset().ConvertFromAPI();
        }
    }

}
