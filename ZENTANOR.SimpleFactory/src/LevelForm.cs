/*
 * Shows a two-column grid of level names and elevations and turns it into Revit levels. When the
 * control loads, Initial fills the grid with three default rows. While the user edits, the
 * CellValueChanged handler keeps each elevation numeric and distinct, and moving the mouse out of
 * the control commits any open edit. Create then reads the grid inside one transaction, builds a
 * level, plan view and header type for each row, and deletes the levels that existed before.
 * GetLevels and UpdateFactoryData read the same grid to pass names and elevations on through
 * FactoryData, without calling Revit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.SimpleFactory
{
    public partial class LevelForm : UserControl, ISimpleFactory
    {
        /// <summary>
        /// Holds the Revit document and its creation object that Create uses. The parameterless
        /// constructor leaves it null, so Create can only work on an instance built with the other
        /// constructor.
        /// </summary>
        private ExternalDataWrapper wrapper;

        public LevelForm()
        {
            InitializeComponent();
        }

        public LevelForm(ExternalDataWrapper wrapper)
        {
            InitializeComponent();
            this.wrapper = wrapper;
        }

        /// <summary>
        /// Runs on load, so the grid is filled only after InitializeComponent has created it.
        /// </summary>
        private void LevelForm_Load(object sender, EventArgs e)
        {
            Initial();
        }

        //构件标高
        public bool Create()
        {
            // Every change below happens inside this one transaction, so a failure on any row
            // rolls back all levels, views and renames made so far.
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateLevel");
            try
            {
                trans.Start();
                // This list is taken before any level is created. After the loop every level in it
                // is deleted, so only the levels built from the grid rows remain.
                List<Level> exitLevels = wrapper.Doc.GetLevels();
                List<Level> updateLevel = new List<Level>();
                int k = 0;
                foreach (DataGridViewRow dr in dgvShow.Rows)
                {
                    if (dr.Cells[0].Value != DBNull.Value)
                    {
                        double newLevelValue = Convert.ToDouble(dr.Cells[1].Value);
                        Level newLevel = null;
                        ViewPlan newView = null;

                        // An existing level with the same name gets "a" appended, which frees the
                        // name for the new level. The renamed level is still in exitLevels and is
                        // removed after the loop.
                        List<Level> mblevel = exitLevels.FindAll(p => p.Name.Equals(dr.Cells[0].Value.ToString()));
                        if (mblevel.Count > 0)
                        {
                            Level wantLevel = mblevel[0];
                            wantLevel.Name = dr.Cells[0].Value.ToString() + "a";
                        }
                        // ConvertToAPI converts the grid value before Revit receives it, and the
                        // same converted value is written again to LEVEL_ELEV below.
                        newLevel = wrapper.DocCreater.NewLevel(newLevelValue.ConvertToAPI());

                        if (newLevel != null)
                        {
                            newLevel.Name = dr.Cells[0].Value.ToString();
                            if (newView == null)
                            {
                                // Each row whose level was created also gets an architectural plan
                                // view named after the row.
                                newView = wrapper.Doc.CreateViewPlanVer(dr.Cells[0].Value.ToString(), newLevel,
                                   ViewDisciplineT.Architectural, null);
                            }
                            else
                            {
                                newView.Name = dr.Cells[0].Value.ToString();
                            }
                        }
                        if (k == 0)
                        {
                            string change = newLevel.Name;

                            k++;
                        }

                        newLevel.SetParameter(BuiltInParameter.LEVEL_ELEV, newLevelValue.ConvertToAPI());

                        string fm = "";
                        string fmTypeName = "";
                        // The sign of the elevation picks the header family file and the level
                        // type. For the default rows, -150 takes the last branch, 0 the middle one
                        // and 7500 the first. If no type name matches, the level keeps the type
                        // NewLevel gave it.
                        if (newLevelValue > 0)  //正标高
                        {
                            fm = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\标高符号\\标高标头_上标高.rfa");
                            fmTypeName = "标高标头_上标高";
                            List<LevelType> leveltypes = wrapper.Doc.GetLevelTypes();
                            foreach (LevelType type in leveltypes)
                            {
                                if (type.Name == "上三角形" || type.Name.Equals("上标头"))
                                {
                                    newLevel.LevelType = type;
                                    break;
                                }
                            }
                        }
                        else if (newLevelValue == 0)
                        {
                            fm = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\标高符号\\标高标头_正负零.rfa");
                            fmTypeName = "标高标头_正负零";
                            List<LevelType> leveltypes = wrapper.Doc.GetLevelTypes();
                            foreach (LevelType type in leveltypes)
                            {
                                if (type.Name == "正负零标高" || type.Name.Equals("正负零标高"))
                                {
                                    newLevel.LevelType = type;
                                    break;
                                }
                            }
                        }
                        else //负标高
                        {
                            fm = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\标高符号\\标高标头_下标高.rfa");
                            fmTypeName = "标高标头_下标高";
                            List<LevelType> leveltypes = wrapper.Doc.GetLevelTypes();
                            foreach (LevelType type in leveltypes)
                            {
                                if (type.Name == "下三角形" || type.Name.Equals("下标头"))
                                {
                                    newLevel.LevelType = type;
                                    break;
                                }
                            }
                        }

                        

                        LevelType leType = newLevel.LevelType;
                        FamilySymbol DefaultLevelSymbol = null;

                        // The chosen family is loaded from under AppBaseInfo.AppRunPath, and its
                        // symbol becomes the head tag of the level's type, so every level sharing
                        // that type shows the same header.
                        DefaultLevelSymbol = wrapper.Doc.LoadFamilySymbolExt(fm, fmTypeName);


                        leType.SetParameter(BuiltInParameter.LEVEL_HEAD_TAG, DefaultLevelSymbol.Id);
                    }
                }
                exitLevels.ForEach(p =>
                {
                    wrapper.Doc.Delete(p.Id);
                });

                wrapper.Doc.Regenerate();

                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {

                // On any exception the message is shown, the transaction is rolled back if it had
                // started, and false tells the caller that nothing was committed.
                ex.Show();
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                return false;

            }

        }

        /// <summary>
        /// 用于给DataGridView写入数据,及调用
        /// </summary>
        public void Initial()
        {
            DataTable dt = new DataTable();
            DataColumn column1 = new DataColumn("名称");
            DataColumn column2 = new DataColumn("标高", typeof(string));
            dt.Columns.AddRange(new DataColumn[] { column1, column2 });

            DataRow dr1 = dt.NewRow();
            dr1[0] = "室外标高";
            dr1[1] = "-150";
            dt.Rows.Add(dr1);

            DataRow dr2 = dt.NewRow();
            dr2[0] = "一层平面图";
            dr2[1] = "0";
            dt.Rows.Add(dr2);

            DataRow dr3 = dt.NewRow();
            dr3[0] = "梁底标高";
            dr3[1] = "7500";
            dt.Rows.Add(dr3);

            dgvShow.DataSource = dt;
            dgvShow.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvShow.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvShow.Columns[0].ReadOnly = true;
        }

       

        private void dgvShow_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the elevation column is checked, and values are compared with IsEqual rather
            // than ==.
            if (dgvShow.CurrentCell.ColumnIndex == 1)
            {
                if (!string.IsNullOrEmpty(dgvShow.CurrentCell.Value.ToString()))
                {
                    try
                    {
                        double currentValue = Convert.ToDouble(dgvShow.CurrentCell.Value);
                        for (int i = 0; i < dgvShow.Rows.Count; i++)
                        {
                            if (i != e.RowIndex)
                            {
                                double value = Convert.ToDouble(dgvShow.Rows[i].Cells[1].Value);
                                if (currentValue.IsEqual(value))
                                {
                                    MessageBox.Show("[" + dgvShow.Rows[e.RowIndex].Cells[0].Value + "]中输入内容重复，请更正！", "数值错误", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    // A duplicate is replaced by -1 unless it already is -1. Writing
                                    // the cell raises CellValueChanged again, so the replacement is
                                    // checked the same way.
                                    if (!currentValue.IsEqual(-1d))
                                    {
                                        dgvShow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = -1;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {

                        // This is reached when this cell or any other row's elevation cannot be
                        // parsed. For example, typing "abc" in the first row shows the non-numeric
                        // message and writes 0. That raises the event again, and because the
                        // default second row already holds 0, the value then becomes -1.
                        int rowIndex = dgvShow.CurrentCell.RowIndex;
                        MessageBox.Show("[" + dgvShow.Rows[rowIndex].Cells[0].Value + "]中输入内容非数值，请更正！", "数值错误", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        dgvShow.CurrentCell.Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// When the mouse leaves the control, an open cell edit is ended. The typed value is then
        /// committed and checked by the CellValueChanged handler before a caller reads the rows.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            DataGridView_MouseLeave(dgvShow, EventArgs.Empty);
        }

        private void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            DataGridView gridView = sender as DataGridView;
            if (gridView.CurrentCell != null && gridView.CurrentCell.IsInEditMode
                && gridView.Rows.Count > 0 && gridView.Columns.Count > 0)
            {
                // Moving the current cell to the read-only name column of the same row ends the
                // edit without changing the selected row.
                gridView.CurrentCell = gridView.Rows[gridView.CurrentCell.RowIndex].Cells[0];
            }
        }
        /// <summary>
        ///用于返回已经得到的LevelData
        /// </summary>
        public LevelData GetLevels()
        {
            // values keeps the first name for each distinct elevation, while data maps every name
            // to its elevation. A repeated name makes data.Add throw.
            LevelData ld = new LevelData();
            Dictionary<double, string> values = new Dictionary<double, string>();
            Dictionary<string, double> data = new Dictionary<string, double>();
            foreach (DataGridViewRow dr in dgvShow.Rows)
            {
                string name = dr.Cells[0].Value.ToString();
                double value = Convert.ToDouble(dr.Cells[1].Value);
                if (!values.ContainsKey(value))
                {
                    values.Add(value, name);
                }
                data.Add(name, value);

            }

            List<double> levelValueList = values.Keys.ToList<double>();
            levelValueList.Sort();
            // Base is the second-lowest distinct elevation and top is the highest. With the
            // defaults -150, 0 and 7500, base is the row at 0 and top is the row at 7500. Fewer
            // than two distinct elevations puts index 1 out of range.
            ld.BaseLevelName = values[levelValueList[1]];
            ld.TopLevelName = values[(levelValueList[levelValueList.Count - 1])];

            // AllLevelName holds one name per distinct elevation. A row that shares an elevation
            // with an earlier row is left out here but still appears in AllLevelValue.
            ld.AllLevelName = values.Values.ToList<string>();
            ld.AllLevelValue = data;
            return ld;

        }

        public void UpdateFactoryData(FactoryData data)
        {
            // Replaces FLevel with a fresh read of the grid each time; nothing is cached between
            // calls.
            data.FLevel = GetLevels();
        }

        /// <summary>
        /// Always reports success; no existing elements are examined or deleted here.
        /// </summary>
        public bool DeleteExist()
        {
            return true;
        }

        /// <summary>
        /// Always passes, since elevations are already checked during editing by the
        /// CellValueChanged handler.
        /// </summary>
        public bool CheckFormData()
        {
            return true;
        }


    }
}
