/*
 * Provides a Revit panel that collects wall settings and then builds a closed rectangle of walls
 * around the structural columns at the four building corners. On load it fills the wall kind, wall
 * type, level and sweep lists, and each control's change handler copies its value into a field;
 * Create reads those fields, plus the level combos, rather than the other controls. Create finds
 * the corner columns from the FactoryData sizes, draws a bounding rectangle through their edges,
 * and creates walls in one transaction. It then shifts each wall by half its width and, when
 * sweeps are enabled, adds exterior sweeps to walls of a matching type. DeleteExist removes every
 * wall in the document, and UpdateFactoryData swaps the data used by the next corner search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.SimpleFactory
{
    /// <summary>
    /// 墙标签实现代码
    /// </summary>
    public partial class WallForm : UserControl, ISimpleFactory
    {
        /// <summary>
        /// Supplies the level lists, the top-offset default and the bay counts and lengths that
        /// GetSideColumns uses; it is replaced through UpdateFactoryData.
        /// </summary>
        private FactoryData factData;
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Refreshed from the document by GetLevelHigh and Create, so it never holds a stale level
        /// list across calls.
        /// </summary>
        private LevelInfos levelInfos;
        private ElementType elementType;//墙的类型
        private ElementType wallSweepType;//墙的散水类型
        /// <summary>
        /// Set only through the width combo's handlers; Create passes it to WallExtend.GetWallType,
        /// so the created walls' type comes from this width and not from the type combo.
        /// </summary>
        private double wallWidth;//墙宽
        private int baseLevelIndex;//底部标高索引
        private int topLevelIndex;//顶部标高索引
        /// <summary>
        /// Holds the value last parsed from its text box; text that fails to parse leaves the
        /// earlier value in place.
        /// </summary>
        private double baseOffSet;//底部偏移
        private double topOffSet;//顶部偏移

        /// <summary>
        /// Distinct WallKind names in the order they first appear; cmbWallKind is filled in this
        /// order, so its indexes match.
        /// </summary>
        List<string> wallKindList = new List<string>();
        List<WallType> wallTypeList = new List<WallType>();

        /// <summary>
        /// Carried between SetOffsetData and SetOffset; a same-level case in a discipline other
        /// than Architecture or Structure keeps whatever value was last stored.
        /// </summary>
        double wallHeight = 3000;
        bool isShowSweep = true;

        public WallForm(ExternalDataWrapper wrapper, FactoryData factData)
        {
            InitializeComponent();
            this.wrapper = wrapper;
            this.factData = factData;
        }

        /// <summary>
        /// The order matters: LoadWallData sets the wall type and width, and LoadLevel then fires
        /// the level handlers that write the offsets and height. The top-offset text written at the
        /// end replaces the value SetOffsetData just wrote. Setting chkSweep.Checked fires
        /// chkSweep_CheckedChanged, which enables cmbSweepType.
        /// </summary>
        private void WallForm_Load(object sender, EventArgs e)
        {
            cboWidth.Enabled = false;
            chkSweep.Checked = true;
            LoadWallData();
            LoadLevel();
            List<ElementType> ele =
                wrapper.Doc.GetElements<ElementType>(BuiltInCategory.OST_Cornices);
            foreach (Element element in ele)
            {
                var cable = element as ElementType;
                cmbSweepType.Items.Add(cable.Name);
            }
            // Setting index 0 also sets wallSweepType through cmbSweepType_SelectedIndexChanged.
            // With no cornice types in the document, nothing is selected and no sweep is added.
            if (cmbSweepType.Items.Count > 0)
            {
                cmbSweepType.SelectedIndex = 0;
            }
            // A gutter type name containing "外" takes the beam offset as the wall top offset. Any
            // other name, or no name, gives 2000. The text change updates topOffSet through
            // txtTopOffSet_TextChanged.
            if (factData.GutterTypeName != null)
            {
                if (factData.GutterTypeName.Contains("外"))
                {
                    txtTopOffSet.Text = factData.BeamOffset.ToString();
                }
                else
                {
                    txtTopOffSet.Text = "2000";
                }
            }
            else
            {
                txtTopOffSet.Text = "2000";
            }
            
        }
        /// <summary>
        /// 加载墙数据
        /// </summary>
        private void LoadWallData()
        {
            // Collects each WallType once into wallTypeList, and each kind name once into
            // wallKindList.
            var wallTypeSet = wrapper.Doc.GetWallTypeSet();
            foreach (WallType wallType in wallTypeSet)
            {
                if (!wallKindList.Contains(wallType.Kind.ToString()))
                {
                    wallKindList.Add(wallType.Kind.ToString());
                }
                wallTypeList.Add(wallType);
            }
            // Maps the WallKind enum names to the labels shown in the combo;
            // cmbWallKind_SelectedIndexChanged maps them back. Any unmatched kind appears as
            // "未知类型".
            foreach (var item in wallKindList)
            {
                if (item == "Basic")
                {
                    this.cmbWallKind.Items.Add("基本墙");
                    continue;
                }
                if (item == "Curtain")
                {
                    this.cmbWallKind.Items.Add("幕墙");
                    continue;
                }
                if (item == "Stacked")
                {
                    this.cmbWallKind.Items.Add("叠层墙");
                    continue;
                }
                this.cmbWallKind.Items.Add("未知类型");
            }
            // Prefers stacked walls. If that label is absent, SelectedIndex stays -1 and the first
            // kind is used instead. Either assignment fires cmbWallKind_SelectedIndexChanged,
            // which refills cmbWallType.
            cmbWallKind.SelectedItem = "叠层墙";
            if (cmbWallKind.SelectedIndex < 0 && cmbWallKind.Items.Count > 0)
            {
                cmbWallKind.SelectedIndex = 0;
            }
            // Forces the first listed type for the chosen kind, which also runs
            // cmbWallType_SelectedIndexChanged to set elementType and the width.
            cmbWallType.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载标高
        /// </summary>
        private void LoadLevel()
        {
            LevelData levelData = factData.FLevel;
            // Both combos receive the same names in the same order. GetLevelHigh indexes
            // levelInfos.Levels with these combo indexes, so that array must list levels in this
            // order.
            cmbBaseLevel.Items.AddRange(levelData.AllLevelName.ToArray());
            cmbTopLevel.Items.AddRange(levelData.AllLevelName.ToArray());
            // The top level is set before the base. cmbLevel_SelectedIndexChanged ignores the
            // first change because the base combo has no selection yet, so SetOffsetData runs only
            // once both are chosen.
            cmbTopLevel.SelectedItem = levelData.TopLevelName;
            int index = cmbBaseLevel.Items.IndexOf("室外标高");
            if (index > -1)
            {
                cmbBaseLevel.SelectedIndex = index;
            }
            else
            {
                cmbBaseLevel.SelectedItem = levelData.BaseLevelName;
            }
        }
        /// <summary>
        /// Rebuilds the type list for the chosen kind. Selecting an index then fires
        /// cmbWallType_SelectedIndexChanged; for basic walls "常规 - 200mm" is preferred when
        /// present.
        /// </summary>
        private void cmbWallKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectWallKind = null;
            if (cmbWallKind.SelectedItem.ToString() == "基本墙")
            {
                selectWallKind = "Basic";
            }
            if (cmbWallKind.SelectedItem.ToString() == "幕墙")
            {
                selectWallKind = "Curtain";
            }
            if (cmbWallKind.SelectedItem.ToString() == "叠层墙")
            {
                selectWallKind = "Stacked";
            }
            if (cmbWallKind.SelectedItem.ToString() == "未知类型")
            {
                selectWallKind = "Unknown";
            }
            cmbWallType.Items.Clear();
            foreach (WallType WT in wallTypeList)
            {
                if (WT.Kind.ToString() == selectWallKind)
                {
                    cmbWallType.Items.Add(WT.Name.ToString());
                }
            }
            if (selectWallKind == "Basic")
            {
                if (cmbWallType.Items.IndexOf("常规 - 200mm") > -1)
                {
                    cmbWallType.SelectedItem = "常规 - 200mm";
                }
                else
                {
                    cmbWallType.SelectedIndex = 0;
                }
            }
            else
            {
                cmbWallType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Finds the selected type by name and enables free width entry only for the two listed
        /// generic types. A thickness of 0 falls back to 200. Writing cboWidth.Text fires
        /// cboWidth_TextChanged, which stores wallWidth.
        /// </summary>
        private void cmbWallType_SelectedIndexChanged(object sender, EventArgs e)
        {

            foreach (WallType item in wallTypeList)
            {
                if (item.Name.ToString() == cmbWallType.SelectedItem.ToString())
                {
                    elementType = item;
                    if (item.Name == "常规 - 200mm" || item.Name == "常规 - 300mm")
                    {
                        cboWidth.Enabled = true;
                    }
                    else
                    {
                        cboWidth.Enabled = false;
                    }
                    break;
                }
            }
            var wallType = elementType as WallType;
            double thickness = wallType.GetWallThickMm();
            if (thickness == 0)
            {
                thickness = 200;
            }
            cboWidth.Text = thickness.ToString();
        }

        /// <summary>
        /// 根据图类型设置默认参数 
        /// </summary>
        private void SetOffsetData()
        {
            // A base index above the top index is pulled down to the top index. That assignment
            // re-enters cmbLevel_SelectedIndexChanged and this method, but the inner call sees
            // equal indexes and makes no further change.
            if (cmbBaseLevel.SelectedIndex > cmbTopLevel.SelectedIndex)
            {
                cmbBaseLevel.SelectedIndex = cmbTopLevel.SelectedIndex;
            }
            double offBottom = 0;
            double offTop = 0;
            // With one level for both base and top, the height comes from the offsets.
            // Architecture views build 4000 upward from the level (offsets 0 and 4000). Structure
            // views build 3000 downward (offsets -3000 and 0).
            if (cmbTopLevel.SelectedIndex == cmbBaseLevel.SelectedIndex)
            {
                switch (wrapper.Doc.ActiveView.GetDiscipline())
                {
                    case ViewDisciplineT.Architecture:
                        wallHeight = 4000;
                        offBottom = 0;
                        offTop = wallHeight;
                        break;
                    case ViewDisciplineT.Structure:
                        wallHeight = 3000;
                        offBottom = -wallHeight;
                        offTop = 0;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Across two levels, the offsets reset to 0 and the height is the elevation
                // difference, for example 3000 for levels at 0 and 3000.
                offBottom = 0;
                offTop = 0;
                wallHeight = GetLevelHigh();
            }
            // Shown with one decimal, so 4000 appears as "4000.0". The two offset writes below
            // fire their TextChanged handlers, which update baseOffSet and topOffSet.
            cmbWallHeight.Text = String.Format("{0:0.0}", wallHeight);
            txtBaseOffSet.Text = offBottom.ToString();
            txtTopOffSet.Text = offTop.ToString();
            baseLevelIndex = cmbBaseLevel.SelectedIndex;
            topLevelIndex = cmbTopLevel.SelectedIndex;
        }

        /// <summary>
        /// 根据偏移量设定墙高度
        /// </summary>
        private void SetOffset()
        {
            string strBaseOff = txtBaseOffSet.Text.Trim();
            string strTopOff = txtTopOffSet.Text.Trim();
            // A lone "-" is a negative number still being typed, so nothing is recalculated until
            // more is entered.
            if (strBaseOff == "-")
            {
                return;
            }
            if (strTopOff == "-")
            {
                return;
            }
            baseOffSet = strBaseOff.ToDouble();
            topOffSet = strTopOff.ToDouble();
            // Writes the parsed numbers back, so the boxes show the values that were actually
            // used.
            txtBaseOffSet.Text = baseOffSet.ToString();
            txtTopOffSet.Text = topOffSet.ToString();
            // Example: levels 3000 apart, top offset 500 and base offset -200 give 3000 + 500 -
            // (-200) = 3700. A result under 10 is treated as unusable and replaced by the defaults
            // from SetOffsetData.
            wallHeight = (GetLevelHigh() + topOffSet - baseOffSet);
            if (wallHeight < 10)
            {
                SetOffsetData();
            }
            else
            {
                cmbWallHeight.Text = String.Format("{0:0.0}", wallHeight);
            }
        }
        /// <summary>
        /// 获取楼层地面定位线高程
        /// </summary>
        /// <returns></returns>
        private double GetLevelHigh()
        {
            // Also overwrites baseLevelIndex and topLevelIndex with the current selections.
            // Elevations are in API units and are converted back with ConvertFromAPI.
            levelInfos = wrapper.Doc.GetLevelInfos();
            Level[] leveArray = levelInfos.Levels;
            baseLevelIndex = cmbBaseLevel.SelectedIndex;
            topLevelIndex = cmbTopLevel.SelectedIndex;
            double downLevel = leveArray[baseLevelIndex].Elevation;
            double upLevel = leveArray[topLevelIndex].Elevation;
            return (upLevel - downLevel).ConvertFromAPI();
        }
        private void cmbLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A level handler can fire before both combos hold a selection, and SetOffsetData
            // needs both indexes.
            if (cmbBaseLevel.SelectedIndex < 0 || cmbTopLevel.SelectedIndex < 0)
            {
                return;
            }
            SetOffsetData();
        }
        /// <summary>
        /// 创建墙
        /// </summary>
        public bool Create()
        {
            levelInfos = wrapper.Doc.GetLevelInfos();
            string baseLevelStr = cmbBaseLevel.SelectedItem.ToString();
            string TopLevelStr = cmbTopLevel.SelectedItem.ToString();
            Level baseLevel = null;
            Level topLevel = null;
            // Levels are matched by name. If a name has no match, the level stays null.
            foreach (Level ele in levelInfos.Levels)
            {
                if (ele.Name == baseLevelStr)
                {
                    baseLevel = ele;
                }
                if (ele.Name == TopLevelStr)
                {
                    topLevel = ele;
                }
            }
            var fiList = GetSideColumns();
            var lineList = new List<Line>();
            var xList = new List<double>();
            var yList = new List<double>();
            // With no corner columns found, lineList stays empty. No walls are created, and Create
            // returns false.
            if (fiList.Count > 0)
            {
                foreach (var item in fiList)
                {
                    var transform = item.GetTransform();
                    var edgeList = item.GetEdges();
                    foreach (var edge in edgeList)
                    {
                        var curve = edge.AsCurve();
                        var p1 = transform.OfPoint(curve.StartPoint());
                        var p2 = transform.OfPoint(curve.EndPoint());
                        // Only distinct coordinates are kept, but Min and Max are all that the
                        // rectangle uses. The rectangle is therefore the smallest box holding
                        // every edge of every found column.
                        if (!xList.Contains(p1.X))
                        {
                            xList.Add(p1.X);
                        }
                        if (!xList.Contains(p2.X))
                        {
                            xList.Add(p2.X);
                        }
                        if (!yList.Contains(p1.Y))
                        {
                            yList.Add(p1.Y);
                        }
                        if (!yList.Contains(p2.Y))
                        {
                            yList.Add(p2.Y);
                        }
                    }
                }
                // Corners at z = 0, joined in the order (minX,minY) → (maxX,minY) → (maxX,maxY) →
                // (minX,maxY) and back, which closes the loop.
                XYZ start = new XYZ(xList.Min(), yList.Min(), 0);
                XYZ start1 = new XYZ(xList.Min(), yList.Max(), 0);
                XYZ start2 = new XYZ(xList.Max(), yList.Max(), 0);
                XYZ start3 = new XYZ(xList.Max(), yList.Min(), 0);
                Line line1 = PubMethodR.CreateBound(start, start3);
                Line line2 = PubMethodR.CreateBound(start3, start2);
                Line line3 = PubMethodR.CreateBound(start2, start1);
                Line line4 = PubMethodR.CreateBound(start1, start);
                lineList.AddRange(new[] { line1, line2, line3, line4 });
            }
            var wallList = new List<Wall>();
            Transaction trans = new Transaction(wrapper.Doc, "CreateWall");
            trans.Start();
            try
            {
                var wallType = WallExtend.GetWallType(wrapper.Doc, wallWidth);
                foreach (var item in lineList)
                {
                    // The flip and structural arguments are both true; ConfigWallParams then ties
                    // the wall's top to the top level and top offset.
                    var wall = Wall.Create(wrapper.Doc, item, wallType.Id, baseLevel.Id, wallHeight, baseOffSet.ConvertToAPI(), true, true);
                    ConfigWallParams(wall, topLevel);
                    wallList.Add(wall);
                }
                // The half-width shifts run after the commit, each in its own transaction.
                trans.Commit();
                foreach (var item in wallList)
                {
                    SetWallSet(item);
                }
            }
            catch
            {
                trans.RollBack();
            }
            if (wallList.Count == 0)
            {
                return false;
            }
            // Uses the first new wall's location curve to find another wall of a different type on
            // the same curve. Sweeps then go on every wall of that type that accepts them. If no
            // such wall exists, wallName stays null and no sweep is created.
            if (isShowSweep && wallSweepType != null)
            {
                var walls = WallExtend.GetWall(wrapper.Doc);
                var addWall = wallList[0];
                string wallName = null;
                var localFile = (addWall.Location as LocationCurve).GetCurve();
                foreach (var item in walls)
                {
                    var wallLocation = item.Location as LocationCurve;
                    var wallLoction = wallLocation.GetCurve();
                    if (item.WallType.Name != addWall.WallType.Name && localFile.IsEqual(wallLoction))
                    {
                        wallName = item.WallType.Name;
                        break;
                    }
                }

                foreach (var item in WallExtend.GetWall(wrapper.Doc))
                {
                    bool checkSweep = WallSweep.WallAllowsWallSweep(item);
                    if (checkSweep)
                    {
                        if (wallName == item.WallType.Name)
                            WallSweepCreate(item);
                    }
                }
           }
           return true;
        }

        /// <summary>
        /// Places the chosen cornice profile on the exterior side, at the wall base, with no offset
        /// or setback. Each call opens and commits its own transaction.
        /// </summary>
        private void WallSweepCreate(Wall wall)
        {
            WallSweepInfo myWallSweepInfo = new WallSweepInfo(WallSweepType.Sweep, false);
            myWallSweepInfo.CutsWall = true;
            myWallSweepInfo.DefaultSetback = 0;
            myWallSweepInfo.Distance = 0;
            myWallSweepInfo.DistanceMeasuredFrom = DistanceMeasuredFrom.Base;
            myWallSweepInfo.Id = -1;
            myWallSweepInfo.IsCutByInserts = false;
            myWallSweepInfo.IsProfileFlipped = false;
            myWallSweepInfo.WallOffset = 0;
            myWallSweepInfo.WallSide = WallSide.Exterior;
            Transaction trans = new Transaction(wrapper.Doc, "CreateWallSweep");
            trans.Start();
            WallSweep.Create(wall, wallSweepType.Id, myWallSweepInfo);
            trans.Commit();

        }

        /// <summary>
        /// 设置墙图元集
        /// </summary>
        /// <param name="wall"></param>
        private void SetWallSet(Wall wall)
        {
            if (wall != null)
            {
                var trans = new Transaction(wrapper.Doc, "MoveElement");
                trans.Start();
                // Moves the wall half its thickness along Orientation, so the wall sits on one
                // side of the rectangle line instead of centred on it.
                ElementTransformUtils.MoveElement(wrapper.Doc, wall.Id, (wall.Orientation) * (wall.Width / 2));
                trans.Commit();
            }
        }
        /// <summary>
        /// 配置墙的参数
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="topLevel"></param>
        private void ConfigWallParams(Wall wall, Level topLevel)
        {
            wall.SetParameter(BuiltInParameter.WALL_KEY_REF_PARAM, 3);
            wall.SetTopLevel(topLevel);
            wall.SetTopOffset(topOffSet.ConvertToAPI());
        }
        /// <summary>
        /// 获取四角的结构柱
        /// </summary>
        /// <returns></returns>
        private List<FamilyInstance> GetSideColumns()
        {
            // Example: 3 bays of 6000 give lenX = 18000, so corner X values are ±9000 before
            // conversion to API units.
            double lenX = factData.KaiJianCount * factData.KaiJianLen;
            double lenY = factData.JinShenCount * factData.JinShenLen;
            XYZ centerLB = new XYZ((-lenX / 2).ConvertToAPI(), (-lenY / 2).ConvertToAPI(), 0);
            XYZ centerRU = new XYZ((-lenX / 2).ConvertToAPI(), (lenY / 2).ConvertToAPI(), 0);
            XYZ centerRB = new XYZ((lenX / 2).ConvertToAPI(), (lenY / 2).ConvertToAPI(), 0);
            XYZ centerLU = new XYZ((lenX / 2).ConvertToAPI(), (-lenY / 2).ConvertToAPI(), 0);
            var fiList = wrapper.Doc.FilterElements<FamilyInstance>();
            List<FamilyInstance> colList = new List<FamilyInstance>();
            foreach (var item in fiList)
            {
                if (item.Symbol.Category.Name == "结构柱")
                {
                    LocationPoint location = item.Location as LocationPoint;
                    XYZ point = location.Point;
                    // Matches a column only by its insertion point against the four z = 0 corners.
                    // Columns placed elsewhere, or at another height, are skipped.
                    if (point.IsEqual(centerLB) || point.IsEqual(centerRU) || point.IsEqual(centerRB) || point.IsEqual(centerLU))
                    {
                        colList.Add(item);
                    }
                }
            }
            return colList;
        }
        /// <summary>
        /// Input that cannot be parsed, such as an empty box, keeps the last valid offset.
        /// </summary>
        private void txtBaseOffSet_TextChanged(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(txtBaseOffSet.Text, out value))
            {
                baseOffSet = value;
            }
        }

        private void txtTopOffSet_TextChanged(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(txtTopOffSet.Text, out value))
            {
                topOffSet = value;
            }
        }

        private void cboWidth_TextChanged(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(cboWidth.Text, out value))
            {
                wallWidth = value;
            }
        }

        /// <summary>
        /// Create reads isShowSweep; disabling the combo keeps wallSweepType, but no sweep is added
        /// while the box is unchecked.
        /// </summary>
        private void chkSweep_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSweep.Checked)
            {
                isShowSweep = true;
                cmbSweepType.Enabled = true;
            }
            else
            {
                isShowSweep = false;
                cmbSweepType.Enabled = false;
            }
        }

        /// <summary>
        /// Looks up the cornice types again. If several share the selected name, the last one wins.
        /// </summary>
        private void cmbSweepType_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<ElementType> ele =
              wrapper.Doc.GetElements<ElementType>(BuiltInCategory.OST_Cornices);
            foreach (ElementType item in ele)
            {
                if (item.Name == cmbSweepType.SelectedItem.ToString())
                {
                    wallSweepType = item;
                }
            }
        }

        private void cboWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list items carry trailing spaces, which double.Parse accepts with its default
            // number style.
            wallWidth = double.Parse(cboWidth.Text);
        }
        #region ISimpleFactory 成员

        /// <summary>
        /// Takes effect at the next Create, where GetSideColumns reads the bay sizes. Lists already
        /// filled on load are not refreshed.
        /// </summary>
        public void UpdateFactoryData(FactoryData factData)
        {
            this.factData = factData;
        }

        /// <summary>
        /// Deletes every wall in one transaction. A document with no walls returns true without
        /// opening a transaction, and any failure rolls back and returns false.
        /// </summary>
        public bool DeleteExist()
        {
            var walls = wrapper.Doc.FilterElements<Wall>();
            if (walls.Count > 0)
            {
                var trans = new Transaction(wrapper.Doc, "DeletExistWalls");
                trans.Start();
                try
                {
                    walls.ForEach(i =>
                    {
                        wrapper.Doc.DeleteVer(i);
                    });
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                    return false;
                }
            }
            return true;
        }

        public bool CheckFormData()
        {
            return true;
        }

        #endregion
    }
}
