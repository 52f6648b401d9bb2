/*
 * Writes two finish parameters onto walls and reports them as a Revit schedule, a DataTable, or
 * grouped area totals in a C1FlexGrid. Execute first makes sure the shared parameters exist on
 * walls. It then keeps walls on the form's level whose type function value is 1 and writes the
 * form's two values to each of them in one transaction. The report methods read those same two
 * parameters back, and CreatProjectSheet filters walls before FillFlexGrid appends one row per
 * distinct value, plus a total row for each parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using C1.Win.C1FlexGrid;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room.HelperClass
{
    public class ExteriorWallDecorationClass
    {
        ExternalDataWrapper wrapper;
        ExteriorWallDecorationForm form;

        /// <summary>
        /// This constructor leaves form null, so Execute, which reads the form's level and values,
        /// needs the two-argument constructor.
        /// </summary>
        public ExteriorWallDecorationClass(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public ExteriorWallDecorationClass(ExternalDataWrapper wrapper, ExteriorWallDecorationForm form)
        {
            this.wrapper = wrapper;
            this.form = form;
        }

        /// <summary>
        /// 墙列表
        /// </summary>
        public List<Wall> WallList
        {
            // Queries the document each time the property is read.
            get { return wrapper.Doc.GetElements<Wall>(BuiltInCategory.OST_Walls); }
        }
        /// <summary>
        /// 模型外墙面作法
        /// </summary>
        public Result Execute()
        {
            List<Wall> walls = WallList;
            List<BuiltInCategory> cats = new List<BuiltInCategory>() { BuiltInCategory.OST_Walls };

            // If the shared parameters cannot be created, the walls are left untouched.
            if (!AsistClass.CreateSharedParameters(AsistClass.externalWallParas, cats))
                return Result.Failed;

            // Walls on another level or with any other function value are dropped and not written.
            walls.RemoveAll(p => p.Level.Name != form.LevelName || p.WallType.GetParameterInteger("功能") != 1);

            Transaction t = new Transaction(wrapper.Doc, "SetWall");
            t.Start();
            // All walls are set in one transaction, so an exception on any wall rolls back every
            // change.
            try
            {
                walls.ForEach(wall =>
                {
                    wall.SetParameter("外墙面作法", form.WallFacePractice);
                    wall.SetParameter("外墙保温作法", form.WallHeatPractice);
                });
                t.Commit();
            }
            catch
            {
                t.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 从模型查询外墙装修表
        /// </summary>
        public void CreateViewSchedule()
        {
            // Columns are given by parameter name, and the schedule is made the active view only
            // if creation returned a view.
            string[] columnStrings = { "类型", "功能", "结构用途", "结构材质", "外墙面作法", "外墙保温作法" };

            ViewSchedule view = wrapper.Doc.CreateViewSchedule("外墙装修表", BuiltInCategory.OST_Walls, columnStrings, null);
            if (view != null)
            {
                wrapper.UIDoc.ActiveView = view;
            }
        }
        /// <summary>
        /// 统计数据表
        /// </summary>
        public DataTable CreateWallSheet()
        {
            DataTable table = new DataTable();
            string[] columns = { "编号", "标高", "功能", "类型", "结构用途", "结构材质", "长度", "厚度", "面积", "体积", "外墙面作法", "外墙保温作法", "外墙装修面积", "外墙保温面积" };
            columns.ToList().ForEach(p => table.Columns.Add(new DataColumn(p)));
            // Only column 0 is typed int, for the running number; the other columns keep
            // DataColumn's default string type.
            table.Columns[0].DataType = typeof(int);

            List<Wall> wallList = wrapper.Doc.GetWall();
            wallList.RemoveAll(p => p.WallType.GetParameterInteger("功能") != 1);
            int index = 1;

            foreach (var item in wallList)
            {
                // The area string is read once and reused for the area, finish area and insulation
                // area columns, so all three show the same value.
                string area = item.GetParameterString("面积");
                DataRow row = table.NewRow();
                // Numbering starts at 1 and follows list order after filtering.
                row[0] = index++;
                row[1] = wrapper.Doc.GetElementT<Level>(item.LevelIdEx()).Name;
                row[2] = item.WallType.GetParameterString("功能");
                row[3] = item.WallType.Name;
                row[4] = item.GetParameterString("结构用途");
                row[5] = item.WallType.GetParameterString("结构材质");
                row[6] = item.GetParameterDoubleMm("长度");
                row[7] = item.WallType.GetParameterDoubleMm("厚度");
                row[8] = area;
                row[9] = item.GetParameterString("体积");
                row[10] = item.GetParameterString("外墙面作法");
                row[11] = item.GetParameterString("外墙保温作法");
                row[12] = area;
                row[13] = area;
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// 统计二
        /// </summary>
        public void CreatProjectSheet(C1FlexGrid flexGrid, bool bLevel)
        {
            List<Wall> wallList = wrapper.Doc.GetWall();
            wallList.RemoveAll(p => p.WallType.GetParameterInteger("功能") != 1);
            // With bLevel set, only walls on the active view's level are counted and column 0
            // carries that level's name. Without it, column 0 would be null on every row, so it is
            // removed after filling.
            if (bLevel)
            {
                wallList.RemoveAll(p => p.Level.Name != wrapper.Doc.ActiveView.GenLevel.Name);
            }
            FillFlexGrid(flexGrid, bLevel, wallList);
            if (!bLevel)
            {
                flexGrid.Cols.Remove(0);
            }
        }

        private void FillFlexGrid(C1FlexGrid flexGrid, bool bLevel, List<Wall> wallList)
        {
            string[] parStrings = { "外墙面作法", "外墙保温作法" };
            int rowIndex = 0;
            string levelName = bLevel ? wrapper.Doc.ActiveView.GenLevel.Name : null;
            foreach (var parStr in parStrings)
            {
                // Walls are grouped by the parameter's text value: walls valued X, X and Y give
                // one row for X and one for Y.
                var group = wallList.GroupBy(p => p.GetParameterString(parStr), (name, walls) => new { paramValue = name, walls = walls });
                double paramSumArea = 0;
                foreach (var item in group)
                {
                    flexGrid.Rows.Add();
                    rowIndex = flexGrid.Rows.Count - 1;
                    flexGrid.Rows[rowIndex][0] = levelName;
                    flexGrid.Rows[rowIndex][1] = parStr;
                    flexGrid.Rows[rowIndex][2] = item.paramValue;
                    flexGrid.Rows[rowIndex][4] = "㎡";
                    double sumArea = 0;
                    // Areas are summed in the API's internal units and converted to square metres
                    // only for display, with three decimals. The unconverted sum also feeds
                    // paramSumArea, so the total is converted only once.
                    item.walls.ToList().ForEach(p => sumArea += p.GetParameterDouble("面积"));
                    flexGrid.Rows[rowIndex][5] = sumArea.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
                    flexGrid.Rows[rowIndex].StyleNew.Border.Style = BorderStyleEnum.Flat;
                    paramSumArea += sumArea;
                }
                // After each parameter's groups, a total row holds the sum of all of them, so the
                // grid gets two blocks, each ending in its own total.
                flexGrid.Rows.Add();
                rowIndex = flexGrid.Rows.Count - 1;
                flexGrid.Rows[rowIndex].StyleNew.Border.Style = BorderStyleEnum.Flat;
                flexGrid.Rows[rowIndex][0] = levelName;
                flexGrid.Rows[rowIndex][1] = parStr;
                flexGrid.Rows[rowIndex][2] = "合计";
                flexGrid.Rows[rowIndex][4] = "㎡";
                flexGrid.Rows[rowIndex][5] = paramSumArea.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
            }
        }
    }
}
