/*
 * Shows and edits the level table for one discipline, either architectural or structural, then
 * applies it to the Revit document. On load, the grid is built from the floor data's level list,
 * and the ±0.000 floor and level-type combos are filled. Picking a ±0.000 floor renumbers, renames
 * and re-elevates every row. OK copies grid edits back into the same level objects, then runs one
 * transaction. It renames, creates or moves levels and their plans, re-points level parameters of
 * existing elements, deletes levels no longer listed, and saves the floor data. The same
 * LevelFloorData objects are shared by the grid rows, FloorLevel and CurrentFloorData throughout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitFloor.Forms
{
    /// <summary>
    /// 标高信息窗体
    /// </summary>
    public class FloorFrom : ModelessForm
    {
        /// <summary>
        /// Discipline chosen by the caller. It sets the column headers, the elevation stacking
        /// rule, which neighbouring level bounds a level's elements, and whether the outdoor-ground
        /// level and a second top plan are handled.
        /// </summary>
        private ViewDisciplineT m_FuType;

        public FloorData CurrentFloorData;
        /// <summary>
        /// Same list object as CurrentFloorData.LevelData, so edits to its items and their LevelId
        /// values go straight into the floor data that is later saved.
        /// </summary>
        private List<LevelFloorData> FloorLevel;

        /// <summary>
        /// When false, cboZero_SelectedIndexChanged returns at once, so setting the combo from code
        /// does not recompute the whole table.
        /// </summary>
        bool m_UpdateFloor = true;

        /// <summary>
        /// Stores the data and discipline only; the grid and combos are filled later in
        /// FloorFrom_Load.
        /// </summary>
        public FloorFrom(FloorData currentFloorData, ViewDisciplineT fuType)
        {
            //加载窗口
            InitializeComponent();
            CurrentFloorData = currentFloorData;
            FloorLevel = currentFloorData.LevelData;
            m_FuType = fuType;

            //设置窗体自动布局
            base.AutoConfigForm();
        }

        private void FloorFrom_Load(object sender, EventArgs e)
        {
            // Only the two known disciplines fill the header texts; the column loop below indexes
            // this array by position.
            string[] strHeaderText = new string[0];
            switch (m_FuType)
            {
                case ViewDisciplineT.Architecture:
                    strHeaderText = new string[] { "自然层号", "标准层号", "标高名称", "楼层平面", "标高(m)", "面层(m)" };
                    break;
                case ViewDisciplineT.Structural:
                    strHeaderText = new string[] { "结构层号", "标准层号", "标高名称", "结构平面", "标高(m)", "面层(m)" };
                    this.LabLevel.Visible = false;
                    this.TxtLevel.Visible = false;
                    break;
                default:
                    break;
            }
            // Internal column names in the fixed order 0..5 that every other method in this form
            // uses by index: floor no, standard floor, level name, view name, elevation,
            // thickness.
            string[] headerName = new string[] { "FloorNo", "StandardFloor", "LevelName", "ViewName", "Elevation", "Thick" };

            dgMain.Columns.Clear();
            for (int i = 0; i < headerName.Length; i++)
            {
                DataGridViewColumn col = new DataGridViewColumn();
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                DataGridViewTextBoxColumn tb = new DataGridViewTextBoxColumn();
                tb.SortMode = DataGridViewColumnSortMode.NotSortable;
                tb.Name = headerName[i];
                tb.HeaderText = strHeaderText[i];
                // Floor number, standard floor and elevation are derived by
                // cboZero_SelectedIndexChanged, so only name, view name and thickness can be
                // typed.
                if (i == 0 || i == 1 || i == 4)
                {
                    tb.ReadOnly = true;
                }
                else
                {
                    tb.ReadOnly = false;
                }

                //单层平面图层厚度设为不可见
                if (i == 5 && m_FuType == ViewDisciplineT.Architecture)
                {
                    tb.Visible = false;
                }
                dgMain.Columns.Add(tb);
            }

            //加载表格数据
            LoadLevelData();

            //±0.000对应层号
            cboZero.DropDownStyle = ComboBoxStyle.DropDownList;
            cboZero.Items.Clear();
            for (int i = 1; i < FloorLevel.Count; i++)
            {
                this.cboZero.Items.Add(i);
            }

            //±0.000对应的标高类型
            foreach (LevelType levelType in base.wrapper.Doc.GetLevelTypes())
            {
                // Every level type is listed. The last type whose head tag symbol name contains
                // the fixed text is preselected, which also sets the type field through
                // CmbLevelType_SelectedIndexChanged.
                this.CmbLevelType.Items.Add(levelType.Name);
                FamilySymbol headSymbol = levelType.GetParameterElement(BuiltInParameter.LEVEL_HEAD_TAG) as FamilySymbol;
                if (headSymbol != null && headSymbol.Name.Contains("正负零"))
                {
                    this.CmbLevelType.SelectedItem = levelType.Name;
                }
            }
            // Falls back to the first type when no head tag matched.
            if (this.CmbLevelType.SelectedIndex == -1)
            {
                this.CmbLevelType.SelectedIndex = 0;
            }

            // Outdoor-ground elevation is kept in metres, unlike the level elevations, which are
            // kept in millimetres.
            this.TxtLevel.Text = CurrentFloorData.OutPlanElev.ToString();

            // Selecting index ZeroFloor-1 picks the item whose value is ZeroFloor; the flag stops
            // this from regenerating names and elevations that were loaded from saved data.
            m_UpdateFloor = false;
            this.cboZero.SelectedIndex = CurrentFloorData.ZeroFloor - 1;
            m_UpdateFloor = true;
        }

        /// <summary>
        /// Rebuilds the grid from FloorLevel, one row per level in list order.
        /// </summary>
        private void LoadLevelData()
        {
            dgMain.Rows.Clear();

            foreach (LevelFloorData floor in FloorLevel)
            {
                int rowIndex = dgMain.Rows.Add();
                // A floor or standard-floor number of 0 is shown blank;
                // cboZero_SelectedIndexChanged gives the roof (WF) or structural bottom (BF) row
                // FloorNo 0.
                dgMain.Rows[rowIndex].Cells[0].Value = floor.FloorNo == 0 ? "" : floor.FloorNo.ToString();
                dgMain.Rows[rowIndex].Cells[1].Value = floor.StandardFloor == 0 ? "" : floor.StandardFloor.ToString();
                dgMain.Rows[rowIndex].Cells[2].Value = floor.LevelName;
                dgMain.Rows[rowIndex].Cells[3].Value = floor.ViewName;
                // Elevation is stored in millimetres and shown in metres, e.g. 3000 shows as
                // 3.000; thickness is already stored in metres.
                dgMain.Rows[rowIndex].Cells[4].Value = DoubleExt.MmToM(floor.Elevation).ToString("F3");//标高
                dgMain.Rows[rowIndex].Cells[5].Value = floor.Thick.ToString("F3");//层厚
                // The row keeps its data object so UpdateLevelData can write edits back without
                // looking it up.
                dgMain.Rows[rowIndex].Tag = floor;
            }
        }

        /// <summary>
        /// Applies the table to the document; on success sets DialogResult OK, on any exception
        /// rolls everything back and leaves the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is read or changed unless this call returns true.
            if (!this.wrapper.Doc.Set3DView())
            {
                return;
            }

            // Grid edits are copied into FloorLevel before levels are compared. A row whose level
            // name cell is empty keeps its old values.
            UpdateLevelData();

            #region 新建标高
            //==================绕开已经存在的标高================
            List<string> strLevelNames = new List<string>();
            // Snapshot of the current levels taken before any change, used to find each level's
            // neighbouring level when collecting its elements.
            LevelInfos levelInfos = base.wrapper.Doc.GetLevelInfos();
            //所有的标高
            List<Level> allLevel = base.LevelInfos.Levels.ToList();

            //多余的标高
            List<Level> noCreateLevels = new List<Level>();
            //多余标高对应原有元素
            List<Element> noCreateLevelsElements = new List<Element>();
            //其他楼层内标高的元素
            List<Element> allLevelsElements = new List<Element>();
            // Sorts existing levels, outdoor ground excluded, into two groups: levels missing from
            // the table, which will be deleted together with their elements, and kept levels,
            // whose elements get their level parameters rewritten.
            foreach (Level level in base.LevelInfos.Levels)
            {
                //排除室外地坪
                if (!level.IsEqual(this.CurrentFloorData.OutPlanId))
                {
                    int index = this.FloorLevel.FindIndex(p => p.LevelId == level.Id.IntegerValue);
                    if (index < 0)
                    {
                        //未创建的标准层号
                        noCreateLevels.Add(level);
                        var elsPlus = this.GetFloorElement(level, levelInfos);
                        if (elsPlus != null)
                        {
                            noCreateLevelsElements.AddRange(elsPlus);
                        }
                    }
                    else
                    {
                        var els = GetFloorElement(level, levelInfos);
                        if (els != null)
                        {
                            allLevelsElements.AddRange(els);
                        }
                    }
                }
            }

            // All renames, creations, re-pointing, deletions and the save share this one
            // transaction, so a failure in any of them undoes all.
            Transaction tran = new Transaction(base.wrapper.Doc, Guid.NewGuid().ToString());
            tran.Start();
            try
            {
                //+++++++++++++++++创建新标高（先改名防止出现同名标高却无法创建的问题）
                int strtFloor = 0;
                // Running number put in front of each plan name: it starts at 1 for architecture
                // and 0 for structure and rises by one per table row.
                if (m_FuType == ViewDisciplineT.Architecture)
                {
                    strtFloor = 1;
                }
                // Every existing level apart from the outdoor-ground level, and its plan views,
                // get a unique GUID name first, so the loop below can reuse any wanted level or
                // view name without a same-name clash against a level that is still unrenamed or
                // about to be deleted.
                foreach (Level level in allLevel)
                {
                    if (level.IsEqual(this.CurrentFloorData.OutPlanId))
                    {
                        continue;
                    }
                    level.Name = Guid.NewGuid().ToString();
                    //更改楼层平面
                    var viewPlans = level.Document.GetViewPlans(level);
                    if (viewPlans != null)
                    {
                        int n = 1;
                        foreach (ViewPlan view in viewPlans)
                        {
                            view.Name = level.Name + n;
                            n++;
                        }
                    }
                }

                //创建新的标高
                List<Element> listNewElement = new List<Element>();
                for (int i = 0; i < FloorLevel.Count; i++)
                {
                    LevelFloorData floor = FloorLevel[i];
                    Level level = null;

                    strLevelNames.Add(floor.LevelName);
                    // The level sits below the floor elevation by the surface thickness; e.g.
                    // Elevation 3000 mm and Thick 0.05 m give 2950 mm.
                    double dElevation = floor.Elevation - DoubleExt.MToMm(floor.Thick);
                    // For example, architecture row one named B1-1 with view -1层平面 gives "1-B1-1
                    // -1层平面".
                    string strViewName = (strtFloor) + "-" + floor.LevelName + " " + floor.ViewName;
                    if (floor.LevelId == 0)
                    {
                        //新创建标高
                        level = base.wrapper.DocCreater.NewLevel(dElevation.ConvertToAPI());
                        listNewElement.Add(level);

                        // Writing the new id back marks the row as existing for later runs and
                        // lets the element re-pointing below tell new levels from old ones.
                        floor.LevelId = level.Id.IntegerValue;
                        level.Name = floor.LevelName;
                        // Only a level that lands exactly at zero gets the type chosen in
                        // CmbLevelType.
                        if (dElevation.IsEqual(0))
                        {
                            CmbLevelTypeChanged(level);
                        }
                        bool isTopView = m_FuType == ViewDisciplineT.Architecture;   // 建筑层平面

                        VersionAdapter.CreateViewPlanVer(base.wrapper.Doc, strViewName, level, m_FuType, null);
                        //单层平面创建平面后设置顶平面
                        if (isTopView)
                        {
                            // Architecture gets a second, top-type plan with the same name after
                            // the normal plan.
                            VersionAdapter.CreateViewPlanVer(base.wrapper.Doc, strViewName, level, m_FuType, ViewTypeT.FloorPlanTop, null);
                        }
                    }
                    else
                    {
                        // A stored id that no longer resolves to a Level skips the row, including
                        // its XData write and the plan-number increment.
                        level = base.wrapper.Doc.GetElement(floor.LevelId) as Level;
                        if (level == null)
                        {
                            continue;
                        }
                        level.Name = floor.LevelName;
                        if (dElevation.IsEqual(0))
                        {
                            CmbLevelTypeChanged(level);
                        }
                        //更新平面名称
                        List<ViewPlan> viewPlans = level.Document.GetViewPlans(level);
                        // Every plan view of the level gets the same name.
                        foreach (ViewPlan vp in viewPlans)
                        {
                            vp.Name = strViewName;
                        }
                        //更新标高
                        if (!level.Elevation.IsEqual(dElevation.ConvertToAPI()))
                        {
                            level.Elevation = dElevation.ConvertToAPI();
                        }
                    }
                    // Stores the standard-floor number on the level, for new and existing levels
                    // alike.
                    ZentanorLevel.SetLevelXData(level, floor.StandardFloor.ToString());
                    strtFloor++;
                }
                if (m_FuType == ViewDisciplineT.Architecture)
                {
                    //创建-1标高
                    Level levelCom = null;
                    // Architecture only: OutPlanId 0 means no outdoor-ground level yet, so one is
                    // created from OutPlanElev (metres to millimetres) and its id is stored in the
                    // floor data.
                    if (CurrentFloorData.OutPlanId == 0)
                    {
                        Level levelOut = this.wrapper.Doc.Create.NewLevel((DoubleExt.MToMm(CurrentFloorData.OutPlanElev)).ConvertToAPI());
                        levelOut.Name = "室外地坪";
                        CurrentFloorData.OutPlanId = levelOut.Id.IntegerValue;
                    }
                    else
                    {
                        levelCom = this.wrapper.Doc.GetElement(CurrentFloorData.OutPlanId) as Level;
                        if (levelCom != null)
                        {
                            levelCom.Name = "室外地坪";
                            levelCom.Elevation = (DoubleExt.MToMm(CurrentFloorData.OutPlanElev)).ConvertToAPI();
                        }
                    }
                }

                //+++++++++++++++++++修改关联到的元素++++++++++++++++++++++
                List<ExecuteParameters> listExecuteParameters = new List<ExecuteParameters>();
                // Builds one Modify action per element on a kept level, mapping each level
                // parameter with a valid id to the level it should point to afterwards.
                foreach (Element allLevelElement in allLevelsElements)
                {
                    List<BuiltInParameter> builtInParameterForLevels = allLevelElement.GetBuiltInParameterLevels();
                    ExecuteParameters parameters = new ExecuteParameters(allLevelElement, ExecuteActions.Modify);
                    foreach (BuiltInParameter builtInParameters in builtInParameterForLevels)
                    {
                        ElementId parameterElementId = allLevelElement.GetParameterElementId(builtInParameters);
                        if (parameterElementId != ElementId.InvalidElementId)
                        {
                            int intLevelId = parameterElementId.IntegerValue;
                            int indexPre = -1, indexMid = -1;
                            int intLevelIdNew = -1;

                            //获取设置前的引用标高标高编号
                            if (noCreateLevels.Count > 0)
                            {
                                // First case: the parameter points at a level that is about to be
                                // deleted.
                                indexPre = noCreateLevels.FindIndex(p => p.IsEqual(intLevelId));

                                //如果自身标高属性是被取代或者底高度偏移属于旧标高，则需做调整
                                if (indexPre >= 0)
                                {
                                    // Goes to the neighbour of the deleted level in the old level
                                    // list (index-1 for architecture, index+1 for structure),
                                    // finds that neighbour in the table, and takes the table row
                                    // on the other side of it as the replacement.
                                    indexMid = allLevel.FindIndex(p => p.IsEqual(intLevelId));
                                    int intLevelIdNext = -1;
                                    int indexNext = -1;
                                    switch (m_FuType)
                                    {
                                        case ViewDisciplineT.Architecture:
                                            intLevelIdNext = allLevel[indexMid - 1].Id.IntegerValue;
                                            indexNext = FloorLevel.FindIndex(p => p.LevelId == intLevelIdNext);
                                            intLevelIdNew = FloorLevel[indexNext + 1].LevelId;
                                            break;

                                        case ViewDisciplineT.Structural:
                                            intLevelIdNext = allLevel[indexMid + 1].Id.IntegerValue;
                                            indexNext = FloorLevel.FindIndex(p => p.LevelId == intLevelIdNext);
                                            intLevelIdNew = FloorLevel[indexNext - 1].LevelId;
                                            break;
                                    }
                                    //新设置的引用标高标高编号
                                    parameterElementId = new ElementId(intLevelIdNew);
                                }
                            }

                            //获取设置后的引用标高标高编号
                            if (listNewElement.Count > 0)
                            {
                                indexPre = this.FloorLevel.FindIndex(p => p.LevelId == intLevelId);

                                switch (m_FuType)
                                {
                                    case ViewDisciplineT.Architecture:
                                        // For architecture, a top-level parameter, or the
                                        // element's only level parameter, moves down the table one
                                        // row at a time while the previous row is a newly created
                                        // level. It stops at the first existing one and never
                                        // reaches row 0.
                                        if (allLevelElement.IsTopLevelParameter(builtInParameters) || builtInParameterForLevels.Count == 1)
                                        {
                                            for (int i = indexPre; i > 1; i--)
                                            {
                                                intLevelIdNew = FloorLevel[i - 1].LevelId;
                                                indexMid = listNewElement.FindIndex(p => p.IsEqual(intLevelIdNew));
                                                if (indexMid < 0)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    parameterElementId = new ElementId(intLevelIdNew);
                                                }
                                            }
                                        }
                                        break;

                                    case ViewDisciplineT.Structural:
                                        // For structure, a base-level parameter moves up the table
                                        // while the next row is a newly created level.
                                        if (allLevelElement.IsBaseLevelParameter(builtInParameters))
                                        {
                                            for (int i = indexPre; i < FloorLevel.Count - 1; i++)
                                            {
                                                intLevelIdNew = FloorLevel[i + 1].LevelId;
                                                indexMid = listNewElement.FindIndex(p => p.IsEqual(intLevelIdNew));
                                                if (indexMid < 0)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    parameterElementId = new ElementId(intLevelIdNew);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            // Every valid level parameter is recorded, changed or not, so Execute
                            // writes all of them.
                            parameters.LevelParameters.Add(builtInParameters, parameterElementId);
                        }
                    }
                    listExecuteParameters.Add(parameters);
                }
                // Elements on removed levels are deleted first, then the kept elements are
                // re-pointed, and only then are the removed levels deleted, so the rewritten
                // elements no longer reference them.
                base.wrapper.Doc.Deletes(noCreateLevelsElements);//删除多余标高上的元素
                foreach (ExecuteParameters executeParameters in listExecuteParameters)
                {
                    executeParameters.Execute();
                }
                base.wrapper.Doc.Deletes(noCreateLevels.ToList());//删除多余的层高
                // Grids are extended to all levels so the newly created levels also show them.
                base.wrapper.Doc.GetGrids().ForEach(p => p.ExtendToAllLevels());
                FloorSetupData.SaveFloorData(CurrentFloorData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // The transaction is undone, but LevelId values written into FloorLevel during the
                // loop stay in the in-memory data.
                tran.RollBack();
                MessageBox.Show(ex.ToString());
                return;
            }
            this.DialogResult = DialogResult.OK;
            #endregion
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //关闭窗口
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies grid edits into the shared data before returning Retry, so whatever handles the
        /// result sees the edited values.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            UpdateLevelData();
            this.DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Writes grid edits into the row objects; floor numbers and elevations are not read back
        /// because their columns are read-only.
        /// </summary>
        private void UpdateLevelData()
        {
            // Read from the outdoor-ground box even in structural mode, where the box is hidden
            // and keeps the loaded value.
            CurrentFloorData.OutPlanElev = this.TxtLevel.Text.ToDouble();
            foreach (DataGridViewRow row in dgMain.Rows)
            {
                LevelFloorData floor = row.Tag as LevelFloorData;
                // A row with a blank level name is left as it was. Other rows are updated.
                if (row.Cells[2].EditedFormattedValue.ToString().Trim() == string.Empty)
                {
                    continue;
                }
                floor.LevelName = row.Cells[2].Value.ToString().Trim();
                floor.ViewName = row.Cells[3].Value.ToString().Trim();

                // Thickness is read from the hidden column too, so for architecture it keeps the
                // loaded value.
                floor.Thick = row.Cells[5].Value.ToString().ToDouble();
            }
        }

        //±0.000对应层号
        private void cboZero_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while FloorFrom_Load sets the initial selection.
            if (!m_UpdateFloor)
            {
                return;
            }

            // The chosen ±0.000 floor is matched against FloorOrder to find the first above-ground
            // row; rows before it are below ground.
            int intZeroFloor = this.cboZero.Text.ToInt();
            CurrentFloorData.ZeroFloor = intZeroFloor;
            //基准层在显示层号内的序数
            int baseFloorOrder = FloorLevel.FindIndex(p => p.FloorOrder == intZeroFloor);

            double firstElevation = 0;
            // Below ground runs downwards from the row just under ±0.000, numbering -1, -2 … and
            // naming B1-, B2- plus the standard floor.
            int floorNoNum = 1;
            //地下标高设置
            for (int i = baseFloorOrder - 1; i > -1; floorNoNum++, i--)
            {
                LevelFloorData floor = FloorLevel[i];
                floor.FloorNo = -floorNoNum;

                floor.LevelName = "B" + floorNoNum + "-" + floor.StandardFloor;

                SetViewName(floor);

                // The lowest structural row is renamed BF with FloorNo 0, after SetViewName has
                // already used its negative number.
                if (m_FuType == ViewDisciplineT.Structural && i == 0)
                {
                    floor.FloorNo = 0;
                    floor.LevelName = "BF";
                    floor.ViewName = "底面";
                }

                // Architecture places a basement level at the top of that basement less its
                // height, a structural level at the height reached so far; e.g. heights 3000 and
                // 3000 give -3000, -6000 for architecture and 0, -3000 for structure.
                switch (m_FuType)
                {
                    case ViewDisciplineT.Architecture:
                        firstElevation -= floor.FloorHigh;
                        floor.Elevation = firstElevation;
                        break;

                    case ViewDisciplineT.Structural:
                        floor.Elevation = firstElevation;
                        firstElevation -= floor.FloorHigh;
                        break;
                }

            }

            // Above ground restarts at 0, numbering 1, 2 … and naming 1F-, 2F- plus the standard
            // floor.
            firstElevation = 0;
            //首层及地上标高设置
            floorNoNum = 1;
            for (int i = baseFloorOrder; i < FloorLevel.Count; floorNoNum++, i++)
            {
                LevelFloorData floor = FloorLevel[i];
                floor.FloorNo = floorNoNum;

                floor.LevelName = floor.FloorNo + "F-" + floor.StandardFloor;

                SetViewName(floor);

                // The last architectural row becomes the roof, WF with FloorNo 0.
                if (m_FuType == ViewDisciplineT.Architecture && i == this.FloorLevel.Count - 1)
                {
                    floor.FloorNo = 0;
                    floor.LevelName = "WF";
                    floor.ViewName = "屋面";
                }

                // Architecture puts the first floor at 0 and stacks upward (0, 3000 …); structure
                // adds the height first (3000, 6000 …).
                switch (m_FuType)
                {
                    case ViewDisciplineT.Architecture:
                        floor.Elevation = firstElevation;
                        firstElevation += floor.FloorHigh;
                        break;

                    case ViewDisciplineT.Structural:
                        firstElevation += floor.FloorHigh;
                        floor.Elevation = firstElevation;
                        break;
                }
            }

            // Redraws the grid so the regenerated values replace any unsaved edits.
            LoadLevelData();
        }

        //设置平面名称
        private void SetViewName(LevelFloorData levelData)
        {
            // A floor that stands alone is named by its own number, e.g. FloorNo 3 gives 3层平面.
            if (levelData.SameFloorCont == 1)
            {
                levelData.ViewName = levelData.FloorNo + "层平面";
                return;
            }

            // Only the first row of a run of repeated floors gets a range name; the others get an
            // empty view name.
            if (levelData.FloorOrder == levelData.StartFloorOrder)
            {
                //平面最后跨越层号
                int lastConFloorNo;
                // The end of the range is derived from the count of repeated floors, e.g. FloorNo
                // 2 with three repeated floors gives 2～4.
                if (levelData.FloorNo < 0)
                {
                    lastConFloorNo = levelData.FloorNo + levelData.SameFloorCont;
                }
                else
                {
                    lastConFloorNo = levelData.FloorNo + levelData.SameFloorCont - 1;
                }
                // A computed end of 0 is replaced by 1, since no floor is numbered 0.
                if (lastConFloorNo == 0)
                {
                    lastConFloorNo = 1;
                }

                levelData.ViewName = levelData.FloorNo + "～" + lastConFloorNo + "层平面";
            }
            else
            {
                levelData.ViewName = "";
            }
        }

        //================获取标高所属元素==========================
        private List<Element> GetFloorElement(Level level, LevelInfos levelInfos)
        {
            // Returns the elements between a level and its neighbour, or null when that neighbour
            // does not exist: the level and the next one for architecture, the previous one and
            // the level for structure.
            List<Element> elements = null;
            Level curLevel = null;
            Level nexLevel = null;
            switch (m_FuType)
            {
                case ViewDisciplineT.Architecture:
                    curLevel = level;
                    nexLevel = levelInfos.GetNextLevel(level);
                    break;

                case ViewDisciplineT.Structural:
                    curLevel = levelInfos.GetPreLevel(level);
                    nexLevel = level;
                    break;

                default:
                    break;
            }
            if (curLevel != null && nexLevel != null)
            {
                elements = base.wrapper.Doc.GetAvailablyElements(curLevel, nexLevel, 10, -10, m_FuType);
            }
            return elements;
        }

        /// <summary>
        /// Has no body, so cell parsing keeps the grid's default behaviour.
        /// </summary>
        private void dgMain_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
        }

        /// <summary>
        /// Assigns the type whose name equals the field set by CmbLevelType; if no name matches,
        /// the level keeps its type.
        /// </summary>
        private void CmbLevelTypeChanged(Level level)
        {
            List<LevelType> types = wrapper.Doc.GetLevelTypes();
            foreach (LevelType type in types)
            {
                if (type.Name == this.type || type.Name.Equals(this.type))
                {
                    level.LevelType = type;
                    break;
                }
            }
        }

        /// <summary>
        /// Name of the selected level type, read when a level lands at elevation zero.
        /// </summary>
        private string type;
        private void CmbLevelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            type = CmbLevelType.SelectedItem.ToString();
        }


        /// <summary>
        /// Renames only the selected rows in the grid; the new names reach FloorLevel when
        /// UpdateLevelData runs on OK or Previous.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            RenameLevelName strForm = new RenameLevelName();
            DialogResult dlgResult = strForm.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                // Restore rebuilds all default numbers, names and elevations via the ±0.000
                // handler, discarding every grid edit.
                if (strForm.ReformDefault)
                {
                    //恢复
                    cboZero_SelectedIndexChanged(null, null);
                }
                else
                {
                    // Nothing changes when both prefix and postfix are empty.
                    if (!string.IsNullOrEmpty(strForm.StrPrefix) || !string.IsNullOrEmpty(strForm.StrPostfix))
                    {
                        int floorNo = 0;
                        foreach (DataGridViewRow selectRow in this.dgMain.SelectedRows)
                        {
                            // Rows with a blank floor number, such as WF and BF, are skipped.
                            if (selectRow.Cells[0].Value != null && !string.IsNullOrEmpty(selectRow.Cells[0].Value.ToString()))
                            {
                                floorNo = Convert.ToInt32(selectRow.Cells[0].Value);
                                // Prefix L with no postfix gives L3 for floor 3 and LB2 for floor
                                // -2.
                                if (floorNo > 0)
                                {
                                    selectRow.Cells[2].Value = strForm.StrPrefix + floorNo + strForm.StrPostfix;
                                }
                                else
                                {
                                    selectRow.Cells[2].Value = strForm.StrPrefix + "B" + Math.Abs(floorNo) + strForm.StrPostfix;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region 自动生成代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose rather than a
            // finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Creates and lays out the controls and wires every event handler used above, including
        /// Load and the combo change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.dgMain = new System.Windows.Forms.DataGridView();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.cboZero = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblZero = new System.Windows.Forms.Label();
            this.TxtLevel = new ZENTANOR.DotNetDll.NumericTextBox();
            this.LabLevel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.CmbLevelType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.btnRename = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(507, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(405, 284);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgMain
            // 
            this.dgMain.AllowUserToAddRows = false;
            this.dgMain.AllowUserToDeleteRows = false;
            this.dgMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgMain.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgMain.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMain.Location = new System.Drawing.Point(12, 12);
            this.dgMain.Name = "dgMain";
            this.dgMain.RowHeadersVisible = false;
            this.dgMain.RowTemplate.Height = 23;
            this.dgMain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgMain.Size = new System.Drawing.Size(570, 241);
            this.dgMain.TabIndex = 3;
            this.dgMain.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dgMain_CellParsing);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.Location = new System.Drawing.Point(303, 284);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 9;
            this.btnPrevious.Text = "上一步";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // cboZero
            // 
            this.cboZero.AllowCacheHistoryData = false;
            this.cboZero.AllowFireSelectedIndexChanged = true;
            this.cboZero.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cboZero.FormattingEnabled = true;
            this.cboZero.HistoryDataCacheName = null;
            this.cboZero.Location = new System.Drawing.Point(402, 257);
            this.cboZero.MaxValue = null;
            this.cboZero.MinValue = null;
            this.cboZero.Name = "cboZero";
            this.cboZero.NumberOnly = false;
            this.cboZero.Size = new System.Drawing.Size(60, 20);
            this.cboZero.TabIndex = 11;
            this.cboZero.Value = null;
            this.cboZero.SelectedIndexChanged += new System.EventHandler(this.cboZero_SelectedIndexChanged);
            // 
            // lblZero
            // 
            this.lblZero.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblZero.AutoSize = true;
            this.lblZero.Location = new System.Drawing.Point(301, 261);
            this.lblZero.Name = "lblZero";
            this.lblZero.Size = new System.Drawing.Size(95, 12);
            this.lblZero.TabIndex = 10;
            this.lblZero.Text = "±0.000对应层号";
            // 
            // TxtLevel
            // 
            this.TxtLevel.EnableContextMenu = true;
            this.TxtLevel.EnablePaste = true;
            this.TxtLevel.isintegral = false;
            this.TxtLevel.IsNegativeNumber = false;
            this.TxtLevel.Isreadonly = true;
            this.TxtLevel.Location = new System.Drawing.Point(159, 284);
            this.TxtLevel.MaxValue = null;
            this.TxtLevel.MinValue = null;
            this.TxtLevel.Name = "TxtLevel";
            this.TxtLevel.PointNumber = -1;
            this.TxtLevel.Size = new System.Drawing.Size(60, 21);
            this.TxtLevel.TabIndex = 12;
            this.TxtLevel.Text = "-0.5";
            this.TxtLevel.Value = -0.5;
            // 
            // LabLevel
            // 
            this.LabLevel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.LabLevel.AutoSize = true;
            this.LabLevel.Location = new System.Drawing.Point(35, 287);
            this.LabLevel.Name = "LabLevel";
            this.LabLevel.Size = new System.Drawing.Size(77, 12);
            this.LabLevel.TabIndex = 13;
            this.LabLevel.Text = "室外地坪标高";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 261);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "±0.000对应的标高类型";
            // 
            // CmbLevelType
            // 
            this.CmbLevelType.AllowCacheHistoryData = false;
            this.CmbLevelType.AllowFireSelectedIndexChanged = true;
            this.CmbLevelType.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CmbLevelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbLevelType.FormattingEnabled = true;
            this.CmbLevelType.HistoryDataCacheName = null;
            this.CmbLevelType.Location = new System.Drawing.Point(149, 258);
            this.CmbLevelType.MaxValue = null;
            this.CmbLevelType.MinValue = null;
            this.CmbLevelType.Name = "CmbLevelType";
            this.CmbLevelType.NumberOnly = false;
            this.CmbLevelType.Size = new System.Drawing.Size(86, 20);
            this.CmbLevelType.TabIndex = 15;
            this.CmbLevelType.Value = null;
            this.CmbLevelType.SelectedIndexChanged += new System.EventHandler(this.CmbLevelType_SelectedIndexChanged);
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(507, 257);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(75, 23);
            this.btnRename.TabIndex = 16;
            this.btnRename.Text = "重命名层";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // FloorFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 308);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.CmbLevelType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.LabLevel);
            this.Controls.Add(this.TxtLevel);
            this.Controls.Add(this.cboZero);
            this.Controls.Add(this.lblZero);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FloorFrom";
            this.Text = "标高信息";
            this.Load += new System.EventHandler(this.FloorFrom_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Designer container released in Dispose; it stays null unless the designer adds
        /// components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgMain;
        private System.Windows.Forms.Button btnPrevious;
        private DotNetDll.WinForms.ComboBoxEx cboZero;
        private System.Windows.Forms.Label lblZero;
        /// <summary>
        /// Outdoor-ground elevation in metres, loaded from and written back to OutPlanElev, and
        /// hidden for structure.
        /// </summary>
        private DotNetDll.NumericTextBox TxtLevel;
        private System.Windows.Forms.Label LabLevel;
        private System.Windows.Forms.Label label1;
        private DotNetDll.WinForms.ComboBoxEx CmbLevelType;
        private Button btnRename;

        #endregion
        #endregion
    }
}
