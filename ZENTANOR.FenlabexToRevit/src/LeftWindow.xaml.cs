/*
 * Hosts a WPF page inside a Revit dockable pane and shows a tree of column, beam or slab nodes.
 * The nodes are built from floor levels in DcpDataWrap and from the shared tables in ProjectDeal.
 * A Deal*GeneralData method first replaces the tree with a single named root and pushes that
 * root's summary table through m_showDatAction. The column, beam or slab standard-data methods, or
 * the btn*_Click handlers, then fill floor and member nodes under that root. Selecting a node
 * routes, by the root's DisplayName, to a Show*Data method that filters a table for display and
 * may select and zoom the matching element. Context menus built by SetConlumnContent or
 * SetBeamMenuContext open report forms, and the Opened handlers hide items by tree level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo.UserForm;
using ZENTANOR.PribeVo.UserForm.Statistics;
using ZENTANOR.FenlabexToRevit.Beam;
using ZENTANOR.FenlabexToRevit.Column;
using ZENTANOR.FenlabexToRevit.Slab;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.FenlabexToRevit
{
    /// <summary>
    /// LeftWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LeftWindow : Page, IDockablePaneProvider
    {
        /// <summary>
        /// Set by DealBeamStandardData and read by ShowBeamData, which indexes it by standard floor
        /// number minus one, so the table for floor 1 sits at index 0.
        /// </summary>
        private List<DataTable> m_beamStandardInfoTables;

        /// <summary>
        /// Set by DealSlabStandardData and read by ShowSlabData with the same floor-minus-one
        /// indexing as the beam tables.
        /// </summary>
        private List<DataTable> m_slabStandardInfoTables;
        /// <summary>
        /// Written by both DealBeamStandardData and DealSlabStandardData, so whichever ran last
        /// wins. btnBeam_Click, btnSlab_Click and the beam and slab display paths use it for
        /// document and UI access, and it stays null until one of those two methods has run.
        /// </summary>
        private ExternalDataWrapper m_wrapper;
        /// <summary>
        /// Backing field for the Window property; holds the single instance once it has been
        /// created.
        /// </summary>
        private static LeftWindow _window;

        #region 柱构件操作

        /// <summary>
        /// Replaces every context-menu entry with ten column report items, split into groups by
        /// separators. The order of the Add calls matters because TreeContextMenu_Opened hides
        /// items by their position among MenuItems only. Counting that way, zgjgjb is 0, jgczgjhzb
        /// 1, qlzgjhzb 2, zgjhzjb 3, jgczgjhzjb 4, qlzgjhzjb 5, jgctgclxb 6, zgjgclxb 7, qlclhzb 8
        /// and qlclhzjb 9.
        /// </summary>
        public void SetConlumnContent()
        {
            MenuItem zgjgjb = new MenuItem
            {
                Header = "柱构件钢筋表"
            };
            zgjgjb.Click += zgjgjb_MenuClick;

            MenuItem jgczgjhzb = new MenuItem { Header = "结构层柱钢筋汇总表" };
            jgczgjhzb.Click += jgczgjhzb_MenuClick;

            MenuItem qlzgjhzb = new MenuItem { Header = "全楼柱钢筋汇总表" };
            qlzgjhzb.Click += qlzgjhzb_MenuClick;

            MenuItem zgjhzjb = new MenuItem { Header = "柱钢筋汇总简表" };
            zgjhzjb.Click += zgjhzjb_MenuClick;

            MenuItem jgczgjhzjb = new MenuItem { Header = "结构层柱钢筋汇总简表" };
            jgczgjhzjb.Click += jgczgjhzjb_MenuClick;

            MenuItem qlzgjhzjb = new MenuItem { Header = "全楼柱钢筋汇总简表" };
            qlzgjhzjb.Click += qlzgjhzjb_MenuClick;

            MenuItem jgctgclxb = new MenuItem { Header = "结构层砼工程量详表" };
            jgctgclxb.Click += jgctgclxb_MenuClick;

            MenuItem zgjgclxb = new MenuItem { Header = "柱钢筋工程量详表" };
            zgjgclxb.Click += zgjgclxb_MenuClick;

            MenuItem qlclhzb = new MenuItem { Header = "全楼材料汇总表" };
            qlclhzb.Click += qlclhzb_MenuClick;

            MenuItem qlclhzjb = new MenuItem { Header = "全楼材料汇总简表" };
            qlclhzjb.Click += qlclhzjb_MenuClick;



            // Clearing first lets this method and SetBeamMenuContext swap the menu between column
            // and beam content on the same control.
            TreeContextMenu.Items.Clear();
            TreeContextMenu.Items.Add(zgjgjb);
            TreeContextMenu.Items.Add(jgczgjhzb);
            TreeContextMenu.Items.Add(qlzgjhzb);
            TreeContextMenu.Items.Add(new Separator());
            TreeContextMenu.Items.Add(zgjhzjb);
            TreeContextMenu.Items.Add(jgczgjhzjb);
            TreeContextMenu.Items.Add(qlzgjhzjb);
            TreeContextMenu.Items.Add(new Separator());
            TreeContextMenu.Items.Add(jgctgclxb);
            TreeContextMenu.Items.Add(zgjgclxb);
            TreeContextMenu.Items.Add(new Separator());
            TreeContextMenu.Items.Add(qlclhzb);
            TreeContextMenu.Items.Add(qlclhzjb);
            // The menu starts visible here, and the Opened handler may collapse it again each time
            // it opens.
            TreeContextMenu.Visibility = Visibility.Visible;
            TreeContextMenu.Opened -= TreeContextMenu_ContextMenuOpening;
            TreeContextMenu.Opened += TreeContextMenu_Opened;
        }
        /// <summary>
        /// Runs whenever the column menu opens. It hides the whole menu while
        /// ProjectDeal.ColumnRebarList is empty, then shows or hides single items according to the
        /// selected node's Level. With nothing selected, it falls back to the first root item.
        /// Level 1 shows only whole-building items and the rebar detail table. Level 2 also shows
        /// the per-floor items 1, 4 and 6. It hides only items 0 and 3, whose handlers need a
        /// DataRow on the selected node. Any other level shows all ten items.
        /// </summary>
        private void TreeContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            TreeContextMenu.Visibility = ProjectDeal.ColumnRebarList.Count > 0
                                             ? Visibility.Visible
                                             : Visibility.Collapsed;
            // These indexes refer to positions in nodeItems, which OfType<MenuItem> builds without
            // the separators. For example, index 8 is qlclhzb even though three separators come
            // before it in Items.
            List<int> lvOneIndexs = new List<int>() { 2, 5, 7, 8, 9 };
            List<int> lvTwoIndexs = new List<int>() { 1, 2, 4, 5, 6, 7, 8, 9 };
            var node = tvProperties.SelectedItem as PropertyNodeItem ?? (PropertyNodeItem)tvProperties.Items[0];
            var nodeItems = TreeContextMenu.Items.OfType<MenuItem>().ToList();
            switch (node.Level)
            {
                case 1:
                    for (int i = 0; i < nodeItems.Count; i++)
                    {
                        nodeItems[i].Visibility = lvOneIndexs.Contains(i) ? Visibility.Visible : Visibility.Collapsed;
                    }
                    break;
                case 2:
                    for (int i = 0; i < nodeItems.Count; i++)
                    {
                        nodeItems[i].Visibility = lvTwoIndexs.Contains(i) ? Visibility.Visible : Visibility.Collapsed;
                    }
                    break;
                default:
                    nodeItems.ForEach(t => t.Visibility = Visibility.Visible);
                    break;
            }

        }


        /// <summary>
        /// 柱构件钢筋表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zgjgjb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Only column nodes and their 工程表 children from GetFloorTree carry a DataRow in
            // HideInfo. For floor or root nodes, the check below fails and the click does nothing.
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            //获取这一层的信息
            if (node != null && node.HideInfo is DataRow)
            {
                var dr = node.HideInfo as DataRow;
                // Every field is read as text, so the form receives strings whatever the column
                // types in ProjectDeal.DtColumn are.
                string defId = dr["DefId"].ToString();
                string structFloor = dr["StructFloor"].ToString();
                string clearHigh = dr["ClearHigh"].ToString();
                string positionType = dr["PositionType"].ToString();
                string upAZNo = dr["UpAZNo"].ToString();
                string serialNo = dr["SerialNo"].ToString();
                try
                {
                    // Construction sits inside the try, so any exception thrown while the form
                    // loads its data is shown as its full text instead of escaping the click
                    // handler.
                    ColumnDataForm form = new ColumnDataForm(defId, structFloor, clearHigh, positionType, upAZNo, serialNo);
                    form.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 结构层柱钢筋汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jgczgjhzb_MenuClick(object sender, RoutedEventArgs e)
        {
            // IntStructFloor returns 0 when no floor can be worked out from the selection, and
            // that 0 is passed to the form unchanged.
            int structFloor = IntStructFloor();
            try
            {
                ColumnCDataForm form = new ColumnCDataForm(structFloor);
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 获取当前层结构层信息
        /// </summary>
        /// <returns></returns>
        private int IntStructFloor()
        {
            // Stays 0 when nothing is selected or the node is at a level not handled below, such
            // as the root.
            int structFloor = 0;
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            if (node != null)
            {
                // Floor nodes built by GetFloorTree store the int floor number in HideInfo.
                // ToString followed by int.Parse therefore round-trips it, for example 3 to "3" to
                // 3.
                if (node.Level == 2)
                {
                    structFloor = int.Parse(node.HideInfo.ToString());
                }
                else if (node.Level == 3 || node.Level == 4)
                {
                    // Column nodes and their 工程表 children hold the DtColumn row itself. The direct
                    // (int) cast requires the StructFloor column to hold boxed int values; any
                    // other type throws InvalidCastException.
                    var dr = node.HideInfo as DataRow;
                    if (dr != null)
                        structFloor = (int)dr["StructFloor"];
                }
            }
            return structFloor;
        }

        /// <summary>
        /// 全楼柱钢筋汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qlzgjhzb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Whole-building report, so it needs no selection.
            try
            {
                ColumnLDataForm form = new ColumnLDataForm();
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 柱钢筋汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zgjhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Same selection rule as zgjgjb_MenuClick, but the simple form is given no SerialNo,
            // only the other five fields of the row.
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            //获取这一层的信息
            if (node != null && node.HideInfo is DataRow)
            {
                var dr = node.HideInfo as DataRow;
                string defId = dr["DefId"].ToString();
                string structFloor = dr["StructFloor"].ToString();
                string clearHigh = dr["ClearHigh"].ToString();
                string positionType = dr["PositionType"].ToString();
                string upAZNo = dr["UpAZNo"].ToString();
                try
                {
                    ColumnSimpleData form = new ColumnSimpleData(defId, structFloor, clearHigh, positionType, upAZNo);
                    form.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 结构层柱钢筋汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jgczgjhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Unlike jgctgclxb_MenuClick, the floor lookup here runs outside the try. A cast
            // failure inside IntStructFloor therefore escapes this handler instead of being shown
            // in a message box.
            int structFloor = IntStructFloor();
            try
            {
                ColumnSimpleCData form = new ColumnSimpleCData(structFloor);
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 全楼柱钢筋汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qlzgjhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Whole-building simple summary; it does not read the selection.
            try
            {
                ColumnSimpleLData form = new ColumnSimpleLData();
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 结构层砼工程量详表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jgctgclxb_MenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Calling IntStructFloor inside the try means an invalid StructFloor value is
                // reported by the message box below.
                int structFloor = IntStructFloor();

                ColumnConcreteForm form = new ColumnConcreteForm(structFloor);
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 柱钢筋工程量详表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zgjgclxb_MenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The form takes no arguments, so it never depends on which node is selected.
                ColumnRebarDetailForm form = new ColumnRebarDetailForm();
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }




        /// <summary>
        /// 全楼材料汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qlclhzb_MenuClick(object sender, RoutedEventArgs e)
        {
            // No try block here, so any exception raised while building or showing the form
            // propagates out of the click handler.
            AllLDataForm form = new AllLDataForm();
            form.Show();
        }

        /// <summary>
        /// 全楼材料汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qlclhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Also without a try block; failures propagate to the caller of the event.
            AllSimpleLDataForm form = new AllSimpleLDataForm();
            form.Show();
        }
        #endregion

        /// <summary>
        /// Returns null until Globals.m_commandData has been set, for example by
        /// DealColumnGeneralData. After that it always goes through the currently active UI
        /// document, so switching documents in Revit changes what this returns.
        /// </summary>
        public Document Doc => Globals.m_commandData != null ? ExternalCommandData.Application.ActiveUIDocument.Document : null;

        /// <summary>
        /// The constructor is private, so this property is the only way to obtain the page. It
        /// creates the page on first access and returns the same instance every time after that.
        /// </summary>
        public static LeftWindow Window
        {
            get { return _window ?? (_window = new LeftWindow()); }
        }

        /// <summary>
        /// Reads and writes the static Globals.m_commandData, so a value set here is shared with
        /// every other reader of that global.
        /// </summary>
        public ExternalCommandData ExternalCommandData
        {
            get { return Globals.m_commandData; }
            set { Globals.m_commandData = value; }
        }

        /// <summary>
        /// Absolute path of the icon used for most tree nodes. It is assigned only in the
        /// constructor.
        /// </summary>
        private readonly string m_path = "";

        /// <summary>
        /// Absolute path of the icon used for 工程表 leaf nodes. It is assigned only in the
        /// constructor.
        /// </summary>
        private readonly string m_propertyImagePath = "";

        /// <summary>
        /// Private so that instances come only from the Window property. InitializeComponent must
        /// run first so the named XAML controls exist before any other member touches them.
        /// </summary>
        private LeftWindow()
        {
            InitializeComponent();

            // The trailing separator in the folder part makes the two Path.Combine calls below
            // simply append the file names to this folder.
            string path = Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, @"RibbonImage\TreeImage\");
            m_path = Path.Combine(path, "Open_small.png");
            //引用Image的路径，不能用相对路径，改为相对路径，加载的时候不能显示出来
            m_propertyImagePath = Path.Combine(path, "工程表" + ".gif");
        }

        /// <summary>
        /// Receiver for every table the page wants to show. The ShowName value tells the receiver
        /// which layout to use. Every caller in this class tests it for null first, so while
        /// nothing is attached no data is shown, although element selection still happens.
        /// </summary>
        public System.Action<DataTable, ShowName> m_showDatAction;


        //定义该界面的停靠符号
        //FrameworkElement：能获取具体内容；InitialState:能存储于屏幕方向信息，是否隐藏，与各个表相关；
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            // The page itself becomes the pane content. The initial state opens it as a tab behind
            // Revit's built-in Project Browser pane.
            data.FrameworkElement = this;
            data.InitialState = new DockablePaneState()
            {
                DockPosition = DockPosition.Tabbed,
                TabBehind = Autodesk.Revit.UI.DockablePanes.BuiltInDockablePanes.ProjectBrowser
            };
        }

        #region 柱

        /// <summary>
        /// 处理柱通用信息
        /// </summary>
        public void DealColumnGeneralData(ExternalCommandData externalCommand)
        {
            // Stores the command data first, because Doc and the selection code in ShowColumnData
            // both read it through Globals.
            ExternalCommandData = externalCommand;
            // Replaces any earlier tree with a single 柱 root. That display name is what
            // tvProperties_SelectedItemChanged later matches to send selections to ShowColumnData.
            List<PropertyNodeItem> rootNodes = new List<PropertyNodeItem>()
            {
                new PropertyNodeItem("柱", "", "")
                {
                    Icon = m_path
                }
            };

            tvProperties.ItemsSource = rootNodes;

            //存储柱配筋信息
            DealColumnsData.GetColumnGeneralData();
            if (m_showDatAction != null)
            {
                // Shows the whole-project column table right away, using the same ShowAll layout
                // that ShowColumnData uses when the root is selected.
                m_showDatAction(ProjectDeal.DtColumnGeneral,ShowName.ShowAll);
            }
        }

        /// <summary>
        /// 处理柱信息
        /// </summary>
        public void DealColumnData()
        {
            // Does nothing while the tree is empty, so DealColumnGeneralData (or another
            // root-setting call) must run first.
            if (!(tvProperties.Items.Count > 0))
            {
            }
            else
            {
                // Gets every column family instance through DcpDataWrap before grouping them.
                List<FamilyInstance> columns = DcpDataWrap.GetFamilyInstance(StructuralType.Column);

                //防止一个柱的两段钢筋都是从上一层或下一层锚入、相同的构件号名称在一个楼层名称下计算两次
                var instance = from f in columns
                               group f by ParameterExtend.GetParameterString(f, "柱编号") + "-" + ParameterExtend.GetParameterString(f, "柱序号") + "-" + DcpDataWrap.GetDcpLevel(f).FloorNo
                    into g
                               select new KeyValuePair<int, FamilyInstance>(g.Count(), g.FirstOrDefault(f => ColumnDataWrap.GetLabelType(f) == 1 /*是否配筋*/));
                // Each pair holds the group size and the first instance whose label type is 1, or
                // null if none qualifies. For example, two segments whose 柱编号 and 柱序号 are A and 1
                // on floor 3 share the key "A-1-3". They form one pair with count 2, so that
                // column is counted only once.
                var list = instance.ToList();

                //对通用配筋信息计算处理
                DealColumnsData.SaveColumnData(list);
                // SaveColumnData must receive the grouped list before DealData processes it, and
                // both must finish before LoadTreeView reads ProjectDeal.DtColumn.
                DealColumnsData.DealData();
                LoadTreeView();
            }
        }

        /// <summary>
        /// Adds the floor and column nodes under the existing root. It returns early when the tree
        /// has no PropertyNodeItem root or the root already has children, so a second call does not
        /// rebuild the tree.
        /// </summary>
        public void LoadTreeView()
        {
            //添加柱集合至根
            var rootItem = tvProperties.Items[0] as PropertyNodeItem;
            if (rootItem == null || rootItem.Children.Count > 0)
                return;
            GetFloorTree(rootItem);
            // Assigning a new list that holds the same root makes the TreeView bind again and pick
            // up the children that GetFloorTree added.
            tvProperties.ItemsSource = new List<PropertyNodeItem>() { rootItem };
        }

        #endregion

        #region 梁

        /// <summary>
        /// 处理梁总体信息
        /// </summary>
        public void DealBeamGeneralData(DataTable table)
        {
            // Resets the tree to a single 梁 root, which sends later selections to ShowBeamData.
            // Unlike the column version, it does not store any command data.
            List<PropertyNodeItem> rootNodes = new List<PropertyNodeItem>()
            {
                new PropertyNodeItem("梁", "", "")
                {
                    Icon = m_path
                }
            };

            tvProperties.ItemsSource = rootNodes;
            if (m_showDatAction != null)
            {
                // Displays the table the caller passed in; ShowBeamData later shows
                // ProjectDeal.DtBeamGeneral for the same root instead.
                m_showDatAction(table, ShowName.ShowGeneralBeams);
            }
        }

        /// <summary>
        /// 处理梁标准层信息
        /// </summary>
        /// <returns></returns>
        public void DealBeamStandardData(List<int> sFloorNums, ExternalDataWrapper wrapper,List<DataTable> tables)
        {
            // The tables and the wrapper are stored before the early return below, so a repeat
            // call still replaces them even when the tree is left untouched.
            m_beamStandardInfoTables = tables;
            m_wrapper = wrapper;
            //添加梁集合至根
            var rootItem = tvProperties.Items[0] as PropertyNodeItem;
            // Once the root has children, the tree is left as it is; only the stored tables and
            // wrapper change.
            if (rootItem.Children.Count > 0)
                return;
            // Each entry is a standard floor number. Its node is named, for example, "2标准层" with
            // HideInfo set to the int 2. That is the shape the beam menu handlers and ShowBeamData
            // expect.
            foreach (var node in sFloorNums)
            {
                //添加节点至根
                PropertyNodeItem child = new PropertyNodeItem(node + "标准层", node + "", m_path)
                {
                    HideInfo = node
                };
                rootItem.Children.Add(child);
                //创建标准层梁节点信息
                var beamStandardInfo = new BeamStandardInfo(wrapper);

                // A null result means the floor has no standard-floor info. The floor node stays
                // in the tree but gets no beam children.
                var dicStandInfo = beamStandardInfo.GetStandardInfo(node);
                if (dicStandInfo == null)
                    continue;

                int childIndex = 0;
                foreach (var key in dicStandInfo.Keys)
                {
                    // Matching is done on text, so the int floor and the key are both turned into
                    // strings before comparing. The first DtBeam row with that StandardFloor and
                    // SerialNo is used.
                    var beamRow = ProjectDeal.DtBeam.Rows.OfType<DataRow>().FirstOrDefault(r => r["StandardFloor"].ToString() == node + "" && r["SerialNo"].ToString() == key + "");
                    // Beam nodes get sequential tags "0", "1", and so on. HideInfo holds the
                    // matching DtBeam row, or the int floor number when no row matches. So menu
                    // handlers that test for a DataRow skip such nodes, and those that cast
                    // HideInfo to int read the floor number from it.
                    PropertyNodeItem node1 = new PropertyNodeItem(key, childIndex + "", m_path)
                    {
                        HideInfo = (object)beamRow ?? node
                    };
                    child.Children.Add(node1);
                    // The 工程表 child carries the same HideInfo as its beam node, so the report
                    // menus behave the same on either node.
                    node1.Children.Add(new PropertyNodeItem("工程表", "", m_propertyImagePath) { HideInfo = (object)beamRow ?? node });
                    childIndex++;
                }
            }

            tvProperties.ItemsSource = new List<PropertyNodeItem>() { rootItem };
        }

        #endregion


        #region 板
        /// <summary>
        /// 处理板总体信息
        /// </summary>
        public void DealSlabGeneralData(DataTable table)
        {
            // Resets the tree to a single 板 root so later selections are handled by ShowSlabData.
            List<PropertyNodeItem> rootNodes = new List<PropertyNodeItem>()
            {
                new PropertyNodeItem("板", "", "")
                {
                    Icon = m_path
                }
            };

            tvProperties.ItemsSource = rootNodes;
            if (m_showDatAction != null)
            {
                m_showDatAction(table, ShowName.ShowGeneralSlabs);
            }
        }

        /// <summary>
        /// 处理板结构层信息
        /// </summary>
        /// <returns></returns>
        public void DealSlabStandardData(List<int> sFloorNums, ExternalDataWrapper wrapper, List<DataTable> tables)
        {
            // As with beams, the tables and wrapper are stored even when the early return below
            // skips rebuilding the tree.
            m_slabStandardInfoTables = tables;
            m_wrapper = wrapper;
            //添加板集合至根
            var rootItem = tvProperties.Items[0] as PropertyNodeItem;
            if (rootItem.Children.Count > 0)
                return;
            foreach (var node in sFloorNums)
            {
                //添加节点至根
                PropertyNodeItem child = new PropertyNodeItem(node + "结构层", node + "", m_path);
                rootItem.Children.Add(child);
                //创建结构层板节点信息
                var beamStandardInfo = new SlabStandardInfo(wrapper);
                // Picks the Floor elements of the document that sit on this floor number, then
                // passes them to GetStandardInfo with the number.
                var floors = wrapper.Doc.FilterElements<Floor>().FindAll(p => p.GetDcpLevel().FloorNo == node);
                var dicStandInfo = beamStandardInfo.GetStandardInfo(node, floors);
                if (dicStandInfo == null)
                    continue;
                int childIndex = 0;
                foreach (var key in dicStandInfo.Keys)
                {
                    // The "LB" prefix becomes part of the slab node name. ShowSlabData both strips
                    // it with GetNumberItem to find the element and keeps it when matching "(LB…)"
                    // in RefBoard.
                    PropertyNodeItem node1 = new PropertyNodeItem("LB" + key, childIndex + "", m_path);
                    child.Children.Add(node1);
                    node1.Children.Add(new PropertyNodeItem("工程表", m_propertyImagePath, ""));
                    childIndex++;
                }
            }

            tvProperties.ItemsSource = new List<PropertyNodeItem>() { rootItem };
        }

        #endregion
        #region other

        //获取柱界面树形信息
        private void GetFloorTree(PropertyNodeItem rootItem)
        {
            // Clearing first keeps repeated calls, such as btnColumn_Click followed by
            // LoadTreeView, from duplicating floor nodes.
            rootItem.Children.Clear();
            if (ProjectDeal.DtColumn == null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取柱信息!");
                return;
            }
            foreach (DcpLevel level in DcpDataWrap.AllDcpLevel)
            {
                // Floor number 0 is skipped and never appears in the column tree.
                if (level.FloorNo == 0)
                    continue;

                PropertyNodeItem node1 = new PropertyNodeItem(level.FloorNo + "结构层", level.FloorNo + "", m_path)
                {
                    HideInfo = level.FloorNo
                };

                //柱有效和编号排序
                IEnumerable<DataRow> drs = from t in ProjectDeal.DtColumn.Rows.OfType<DataRow>()
                                           orderby Convert.ToInt32(t["SerialNo"].ToString().Remove(0, 3))
                                           select t;
                foreach (DataRow dr in drs)
                {
                    // Floors are compared as strings, so StructFloor must read back as exactly the
                    // digits of FloorNo.
                    if (dr["StructFloor"].ToString() == level.FloorNo + "")
                    {
                        string sn = dr["SerialNo"].ToString();
                        // The "type" tag marks this node as a single column for ShowColumnData.
                        // HideInfo holds the row that the column report menu items read.
                        var node2 = new PropertyNodeItem(sn, "type", m_path)
                        {
                            HideInfo = dr
                        };
                        // The tag is built from the floor node's tag and the serial, for example
                        // "3;" followed by the serial, and ShowColumnData splits it on ';' to
                        // filter DtColumnProject.
                        node2.Children.Add(new PropertyNodeItem("工程表", node1.Tag + ";" + sn, m_propertyImagePath) { HideInfo = dr });
                        node1.Children.Add(node2);
                    }
                }
                rootItem.Children.Add(node1);
                
            }
        }

        /// <summary>
        /// Queues the work at Background priority, so SelectedValue is read after the TreeView has
        /// finished updating its selection. The root's display name decides the handler. 墙 is also
        /// routed to ShowColumnData, and any other root name does nothing.
        /// </summary>
        private void tvProperties_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                var tag = tvProperties.SelectedValue as PropertyNodeItem;
                var root = tvProperties.Items[0] as PropertyNodeItem;
                switch (root.DisplayName)
                {
                    case "柱":
                        ShowColumnData(tag);
                        break;
                    case "梁":
                        ShowBeamData(tag);
                        break;
                    case "墙":
                        ShowColumnData(tag);
                        break;
                    case "板":
                        ShowSlabData(tag);
                        break;
                }
            }));
        }

        //柱构件数据显示
        private void ShowColumnData(PropertyNodeItem node)
        {
            // Does nothing when nothing is selected, when the node has no tag, or when no receiver
            // is attached to m_showDatAction.
            if (node != null && node.Tag != null&&m_showDatAction!=null)
            {
                try
                {
                    // Column node branch: Clone copies only the DtColumn schema. The first row
                    // matching the parent floor's tag and this node's serial is added to that
                    // empty table.
                    if (node.Parent != null && node.Tag.ToString()=="type")
                    {
                        var dt = ProjectDeal.DtColumn.Clone();
                        var drs = from dr in ProjectDeal.DtColumn.Rows.OfType<DataRow>()
                                  where dr["StructFloor"].ToString() == node.Parent.Tag.ToString() && dr["SerialNo"].ToString() == node.DisplayName
                                  select dr;
                        var list = drs.ToList();
                        if (list.Count > 0)
                        {
                            DataRow row = list[0];
                            dt.Rows.Add(row.ItemArray);
                            
                            //添加选中，并区域放大显示
                            ExternalCommandData.Application.ActiveUIDocument.Selection.Elements.Clear();
                            var column = Doc.GetElement(Convert.ToInt32(row["DefId"]));
                            ExternalCommandData.Application.ActiveUIDocument.Selection.Elements.Add(column);
                            ExternalCommandData.Application.ActiveUIDocument.ShowElements(column);
                        }
                        // Runs even when no row matched, in which case the receiver gets an empty
                        // table with the column layout.
                        m_showDatAction(dt, ShowName.ShowColumns);
                    }
                    else if (node.Tag != null && node.DisplayName == "工程表" && ProjectDeal.DtColumnProject != null)
                    {
                        // Splits the "floor;serial" tag written by GetFloorTree. A tag without a
                        // ';' yields one part and nothing is shown.
                        var keys = node.Tag.ToString().Split(';');
                        if (keys.Length > 1)
                        {
                            var drs = from dr in ProjectDeal.DtColumnProject.Rows.OfType<DataRow>()
                                      where dr["StructFloor"].ToString() == keys[0] && dr["SerialNo"].ToString() == keys[1]
                                      select dr;
                            var list = drs.ToList();
                            var dt = ProjectDeal.DtColumnProject.Clone();
                            list.ForEach(dr => dt.Rows.Add(dr.ItemArray));
                            m_showDatAction(dt, ShowName.ShowColumnOfRebar);
                        }
                    }
                    else if (node.DisplayName=="柱")//显示总体钢筋信息
                    {
                        // Copy duplicates both schema and rows, so the receiver cannot change
                        // ProjectDeal.DtColumnGeneral through this table.
                        DataTable dt = ProjectDeal.DtColumnGeneral.Copy();
                        m_showDatAction(dt,ShowName.ShowAll);
                    }
                    else
                    {
                        // Reached for floor nodes: every DtColumn row whose StructFloor equals the
                        // floor node's tag is shown.
                        var dt = ProjectDeal.DtColumn.Clone();
                        var dr = from dr1 in ProjectDeal.DtColumn.Rows.OfType<DataRow>()
                                 where dr1["StructFloor"].ToString() == node.Tag.ToString()
                                 select dr1;
                        var list = dr.ToList();
                        list.ForEach(t => dt.Rows.Add(t.ItemArray));
                        m_showDatAction(dt, ShowName.ShowColumns);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        //梁构件数据显示
        private void ShowBeamData(PropertyNodeItem node)
        {
            if (node == null)
                return;
            // The root shows the shared DtBeamGeneral table, not the table first given to
            // DealBeamGeneralData.
            if (node.DisplayName == "梁")
            {
                if (m_showDatAction != null)
                {
                    m_showDatAction(ProjectDeal.DtBeamGeneral, ShowName.ShowGeneralBeams);
                }
            }
            else
            {
                if (node.Parent.DisplayName == "梁")
                {
                    // Takes the first number in a floor node name, for example 3 from "3标准层". The
                    // stored tables are indexed by that number minus one, so index 2 is shown, and
                    // only when at least one table is stored.
                    var standardFloor = node.DisplayName.GetNumberItem()[0].ToInt();
                    if (m_showDatAction != null)
                    {
                        if (m_beamStandardInfoTables.Count > 0)
                            m_showDatAction(m_beamStandardInfoTables[standardFloor - 1], ShowName.ShowAll);
                    }
                }
                else 
                {
                    // Beam node branch: the floor number stays as text and is compared with
                    // StandardFloor as a string; the beam name is used as SerialNo.
                    if (node.Parent.DisplayName.Contains("标准层"))
                    {
                        var floorNum = node.Parent.DisplayName.GetNumberItem()[0];
                        var beamNum = node.DisplayName;
                        var beams = BeamDataWrap.GetBeams(beamNum, floorNum.ToInt());

                        m_wrapper.UIApp.ActiveUIDocument.Selection.Elements.Clear();
                        FamilyInstance ele = null;
                        // Selects the first beam whose IsPrimaryElement data is 1, so only that
                        // one element is selected and shown, even if the beam has several pieces.
                        foreach (var item in beams)
                        {
                            if (item.GetElementData<int>(DataEnum.IsPrimaryElement) == 1)
                            {
                                ele = item;
                                break;
                            }
                        }
                        m_wrapper.UIApp.ActiveUIDocument.Selection.Elements.Add(ele);
                        m_wrapper.UIApp.ActiveUIDocument.ShowElements(ele);

                        // Every DtBeam row for this floor and serial is copied into an empty clone
                        // and shown with the ShowBeams layout.
                        var dt = ProjectDeal.DtBeam.Clone();
                        var dr = from dr1 in ProjectDeal.DtBeam.Rows.OfType<DataRow>()
                                 where dr1["StandardFloor"].ToString() == floorNum && dr1["SerialNo"].ToString() == beamNum
                                 select dr1;
                        var list = dr.ToList();
                        list.ForEach(t => dt.Rows.Add(t.ItemArray));
                        if (m_showDatAction != null)
                        {
                            m_showDatAction(dt, ShowName.ShowBeams);
                        }
                    }
                    else if (node.DisplayName == "工程表" && ProjectDeal.DtBeamProject != null)
                    {
                        var floorNum = node.Parent.Parent.DisplayName.GetNumberItem()[0];
                        var beamNum = node.Parent.DisplayName;
                        var dt = ProjectDeal.DtBeamProject.Clone();
                        var dr = from dr1 in ProjectDeal.DtBeamProject.Rows.OfType<DataRow>()
                                    where dr1["StandardFloor"].ToString() == floorNum && dr1["SerialNo"].ToString() == beamNum
                                 select dr1;
                        var list = dr.ToList();
                        list.ForEach(t => dt.Rows.Add(t.ItemArray));
                        if (m_showDatAction != null)
                        {
                            m_showDatAction(dt, ShowName.ShowBeamOfRebar);
                        }
                    }
                }
            }
        }

        private void ShowSlabData(PropertyNodeItem node)
        {
            if (node == null)
                return;
            // The root shows the shared ProjectDeal.DtSlabGeneral table.
            if (node.DisplayName == "板")
            {
                if (m_showDatAction != null)
                {
                    m_showDatAction(ProjectDeal.DtSlabGeneral, ShowName.ShowGeneralSlabs);
                }
            }
            else
            {
                if (node.Parent.DisplayName == "板")
                {
                    // Same floor-minus-one indexing as beams: "2结构层" gives index 1 in the stored
                    // slab tables.
                    var standardFloor = node.DisplayName.GetNumberItem()[0].ToInt();

                    if (m_showDatAction != null)
                    {
                        if (m_slabStandardInfoTables.Count > 0)
                            m_showDatAction(m_slabStandardInfoTables[standardFloor - 1], ShowName.ShowAll);
                    }
                }
                else
                {
                    if (node.Parent.DisplayName.Contains("结构层"))
                    {
                        // Slab node branch: for example, a node named "LB5" under "3结构层" picks the
                        // floor-3 Floor element whose SlabNum is 5. It then shows DtSlabRebar rows
                        // with FloorRange "3" and a RefBoard containing "(LB5)".
                        var floorNum = node.Parent.DisplayName.GetNumberItem()[0];
                        var slabNum = node.DisplayName;
                        var slab = m_wrapper.Doc.FilterElements<Floor>().FindAll(p => p.GetDcpLevel().FloorNo == floorNum.ToInt()).Find(p => p.GetElementData<int>(DataEnum.SlabNum) == slabNum.GetNumberItem()[0].ToInt());

                        m_wrapper.UIApp.ActiveUIDocument.Selection.Elements.Clear();
                        m_wrapper.UIApp.ActiveUIDocument.Selection.Elements.Add(slab);
                        m_wrapper.UIApp.ActiveUIDocument.ShowElements(slab);

                        var dt = ProjectDeal.DtSlabRebar.Clone();
                        var drs = from dr in ProjectDeal.DtSlabRebar.Rows.OfType<DataRow>()
                                  where dr["FloorRange"].ToString() == floorNum && dr["RefBoard"].ToString().Contains("(" + slabNum + ")")
                                  select dr;
                        var list = drs.ToList();
                        list.Distinct().ToList().ForEach(dr => dt.Rows.Add(dr.ItemArray));
                        if (m_showDatAction != null)
                        {
                            m_showDatAction(dt, ShowName.ShowSlabs);
                        }

                    }
                    else if (node.DisplayName == "工程表" && ProjectDeal.DtSlabProject != null)
                    {
                        // 工程表 leaf branch: floor and slab name come from the grandparent and
                        // parent names. The rows are matched on StructFloor here, not FloorRange.
                        var floorNum = node.Parent.Parent.DisplayName.GetNumberItem()[0];
                        var slabNum = node.Parent.DisplayName;
                        var dt = ProjectDeal.DtSlabProject.Clone();
                        var drs = from dr1 in ProjectDeal.DtSlabProject.Rows.OfType<DataRow>()
                                   where dr1["StructFloor"].ToString() == floorNum && dr1["RefBoard"].ToString().Contains("(" + slabNum + ")")
                                   select dr1;
                        var list = drs.ToList();
                        list.Distinct().ToList().ForEach(dr => dt.Rows.Add(dr.ItemArray));
                        if (m_showDatAction != null)
                        {
                            m_showDatAction(dt, ShowName.ShowSlabOfRebar);
                        }
                    }
                }
            }
        }




        #endregion

        #region 梁构件操作

        /// <summary>
        /// Builds a fresh beam tree, but only after all three beam tables exist; the checks run in
        /// order and the first missing one is reported. Unlike DealBeamStandardData, it always
        /// replaces the tree and takes floors from DcpDataWrap.AllDcpLevel, skipping 0. Its beam
        /// nodes carry no HideInfo, so the report items that test for a DataRow do nothing on them.
        /// </summary>
        private void btnBeam_Click(object sender, RoutedEventArgs e)
        {
            if (ProjectDeal.DtBeamGeneral == null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取梁总体信息!");
                return;
            }
            if (ProjectDeal.DtBeam == null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取梁配筋信息!");
                return;
            }
            if (ProjectDeal.DtBeamProject == null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取梁工程量信息!");
                return;
            }

            List<PropertyNodeItem> rootNodes = new List<PropertyNodeItem>()
            {
                new PropertyNodeItem("梁", "", "")
                {
                    Icon = m_path
                }
            };

            foreach (var l in DcpDataWrap.AllDcpLevel)
            {
                if (l.FloorNo == 0)
                    continue;
                //添加节点至根
                PropertyNodeItem child = new PropertyNodeItem(l.FloorNo + "标准层", l.FloorNo + "", m_path)
                {
                    HideInfo = l.FloorNo
                };
                rootNodes[0].Children.Add(child);
                //创建标准层梁节点信息
                var beamStandardInfo = new BeamStandardInfo(m_wrapper);

                var dicStandInfo = beamStandardInfo.GetStandardInfo(l.FloorNo);
                if (dicStandInfo == null)
                    continue;

                int childIndex = 0;
                foreach (var key in dicStandInfo.Keys)
                {
                    PropertyNodeItem node1 = new PropertyNodeItem(key, childIndex + "", m_path);
                    child.Children.Add(node1);
                    // The icon is set after construction here, and the tag is empty, so the leaf
                    // is identified only by its 工程表 name.
                    node1.Children.Add(new PropertyNodeItem("工程表", "", "") { Icon = m_propertyImagePath });
                    childIndex++;
                }
            }

            tvProperties.ItemsSource = rootNodes;
        }

        #endregion

        #region 柱构件操作

        /// <summary>
        /// Requires the general, rebar and quantity column tables in that order. It then rebuilds a
        /// fresh 柱 root through GetFloorTree. Any exception, for example a SerialNo that cannot be
        /// parsed, is shown as a message instead of propagating.
        /// </summary>
        private void btnColumn_Click(object sender, RoutedEventArgs e)
        {
            if(ProjectDeal.DtColumnGeneral==null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取柱总体信息!");
                return;
            }
            if (ProjectDeal.DtColumn==null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取柱配筋信息!");
                return;
            }
            if(ProjectDeal.DtColumnProject==null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取柱工程量信息!");
                return;
            }


            try
            {
                List<PropertyNodeItem> rootNodes = new List<PropertyNodeItem>()
            {
                new PropertyNodeItem("柱", "", "")
                {
                    Icon = m_path
                }
            };
                //以结构层为根节点
                GetFloorTree(rootNodes[0]);

                tvProperties.ItemsSource = rootNodes;
            }
            catch (Exception ex)
            {
                DotNetDll.MessageShowBase.Infomation(ex.Message);
            }
        }
        #endregion

        #region 墙构件操作

        private void btnWall_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region 板构件操作

        /// <summary>
        /// Same pattern for slabs, but the third check is ProjectDeal.SlabRebarList rather than a
        /// DataTable. It rebuilds the tree from every non-zero DcpLevel using the stored m_wrapper.
        /// </summary>
        private void btnSlab_Click(object sender, RoutedEventArgs e)
        {
            if (ProjectDeal.DtSlabGeneral == null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取板总体信息!");
                return;
            }
            if (ProjectDeal.DtSlabRebar == null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取板配筋信息!");
                return;
            }
            if (ProjectDeal.SlabRebarList == null)
            {
                DotNetDll.MessageShowBase.Infomation("请先获取板工程量信息!");
                return;
            }

            List<PropertyNodeItem> rootNodes = new List<PropertyNodeItem>()
            {
                new PropertyNodeItem("板", "", "")
                {
                    Icon = m_path
                }
            };

            foreach (var l in DcpDataWrap.AllDcpLevel)
            {
                if (l.FloorNo == 0)
                    continue;
                //添加节点至根
                PropertyNodeItem child = new PropertyNodeItem(l.FloorNo + "结构层", l.FloorNo + "", m_path);
                rootNodes[0].Children.Add(child);
                //创建结构层板节点信息
                var beamStandardInfo = new SlabStandardInfo(m_wrapper);
                var floors = m_wrapper.Doc.FilterElements<Floor>().FindAll(p => p.GetDcpLevel().FloorNo == l.FloorNo);

                var dicStandInfo = beamStandardInfo.GetStandardInfo(l.FloorNo, floors);
                if (dicStandInfo == null)
                    continue;
                int childIndex = 0;
                foreach (var key in dicStandInfo.Keys)
                {
                    PropertyNodeItem node1 = new PropertyNodeItem("LB" + key, childIndex + "", m_path);
                    child.Children.Add(node1);
                    node1.Children.Add(new PropertyNodeItem("工程表", m_propertyImagePath, ""));
                    childIndex++;
                }
            }

            tvProperties.ItemsSource = rootNodes;
        }
        #endregion

        #region 梁构件操作

        /// <summary>
        /// 梁菜单显示
        /// </summary>
        public void SetBeamMenuContext()
        {
            // Replaces the menu with twelve beam report items. The add order below, not the
            // creation order, sets the indexes that TreeContextMenu_ContextMenuOpening uses. Items
            // 0 to 5 are the detail and simple beam tables, 6 and 7 the two joint tables, 8 and 9
            // concrete and beam rebar, and 10 and 11 the building material tables.
            MenuItem lgjgjb = new MenuItem
            {
                Header = "梁构件钢筋表"
            };
            lgjgjb.Click += lgjgjb_MenuClick;

            MenuItem bzclgjhzb = new MenuItem { Header = "标准层梁钢筋汇总表" };
            bzclgjhzb.Click += bzclgjhzb_MenuClick;

            MenuItem qllgjhzb = new MenuItem { Header = "全楼梁钢筋汇总表" };
            qllgjhzb.Click += qllgjhzb_MenuClick;

            MenuItem lgjhzjb = new MenuItem { Header = "梁钢筋汇总简表" };
            lgjhzjb.Click += lgjhzjb_MenuClick;

            MenuItem bzclgjhzjb = new MenuItem { Header = "标准层梁钢筋汇总简表" };
            bzclgjhzjb.Click += bzclgjhzjb_MenuClick;
            MenuItem qllgjhzjb = new MenuItem { Header = "全楼梁钢筋汇总简表" };
            qllgjhzjb.Click += qllgjhzjb_MenuClick;

            MenuItem bzctgclxb = new MenuItem { Header = "标准层砼工程量详表" };
            bzctgclxb.Click += bzctgclxb_MenuClick;
            MenuItem lgjgclxb = new MenuItem { Header = "梁钢筋工程量详表" };
            lgjgclxb.Click += lgjgclxb_MenuClick;

            MenuItem qlclhzb = new MenuItem { Header = "全楼材料汇总表" };
            qlclhzb.Click += lqlclhzb_MenuClick;

            MenuItem qlclhzjb = new MenuItem { Header = "全楼材料汇总简表" };
            qlclhzjb.Click += lqlclhzjb_MenuClick;

            MenuItem bzcgjjthzb = new MenuItem { Header = "标准层钢筋接头汇总表" };
            bzcgjjthzb.Click += bzcgjjthzb_MenuClick;
            MenuItem qlgjjthzb = new MenuItem { Header = "全楼钢筋接头汇总表" };
            qlgjjthzb.Click += qlgjjthzb_MenuClick;

            TreeContextMenu.Items.Clear();
            TreeContextMenu.Items.Add(lgjgjb);
            TreeContextMenu.Items.Add(bzclgjhzb);
            TreeContextMenu.Items.Add(qllgjhzb);
            TreeContextMenu.Items.Add(new Separator());
            TreeContextMenu.Items.Add(lgjhzjb);
            TreeContextMenu.Items.Add(bzclgjhzjb);
            TreeContextMenu.Items.Add(qllgjhzjb);
            TreeContextMenu.Items.Add(new Separator());
            TreeContextMenu.Items.Add(bzcgjjthzb);
            TreeContextMenu.Items.Add(qlgjjthzb);
            TreeContextMenu.Items.Add(new Separator());
            TreeContextMenu.Items.Add(bzctgclxb);
            TreeContextMenu.Items.Add(lgjgclxb);
            TreeContextMenu.Items.Add(new Separator());
            TreeContextMenu.Items.Add(qlclhzb);
            TreeContextMenu.Items.Add(qlclhzjb);
            TreeContextMenu.Visibility = Visibility.Visible;
            TreeContextMenu.Opened -= TreeContextMenu_Opened;
            // A lambda wraps the handler and passes null for both arguments, which the handler
            // never reads.
            TreeContextMenu.Opened += (s, e) => TreeContextMenu_ContextMenuOpening(null, null);
        }

        /// <summary>
        /// Beam version of the menu filter: it hides the whole menu while ProjectDeal.BeamRebarList
        /// is empty. At level 1 it shows only the whole-building items 2, 5 and 7, beam rebar 9,
        /// and the materials 10 and 11. At level 2 it hides only 0 and 3, which need a DataRow on
        /// the selected node. Any other level shows all twelve items.
        /// </summary>
        private void TreeContextMenu_ContextMenuOpening(object sender, RoutedEventArgs e)
        {
            if (ProjectDeal.BeamRebarList.Count > 0)
            {
                TreeContextMenu.Visibility = Visibility.Visible;
            }
            else
            {
                TreeContextMenu.Visibility = Visibility.Collapsed;
            }
            //不同选中节点类型右键菜单不同
            List<int> lvOneIndexs = new List<int>() { 2, 5, 7, 9, 10, 11 };
            List<int> lvTwoIndexs = new List<int>() { 1, 2, 4, 5, 6, 7, 8, 9, 10, 11 };
            var node = tvProperties.SelectedItem as PropertyNodeItem ?? (PropertyNodeItem)tvProperties.Items[0];
            var nodeItems = TreeContextMenu.Items.OfType<MenuItem>().ToList();
            switch (node.Level)
            {
                case 1:
                    for (int i = 0; i < nodeItems.Count; i++)
                    {
                        if (!lvOneIndexs.Contains(i))
                            nodeItems[i].Visibility = Visibility.Collapsed;
                        else
                        {
                            nodeItems[i].Visibility = Visibility.Visible;
                        }
                    }
                    break;
                case 2:
                    for (int i = 0; i < nodeItems.Count; i++)
                    {
                        if (!lvTwoIndexs.Contains(i))
                            nodeItems[i].Visibility = Visibility.Collapsed;
                        else
                        {
                            nodeItems[i].Visibility = Visibility.Visible;
                        }
                    }
                    break;
                default:
                    nodeItems.ForEach(t => t.Visibility = Visibility.Visible);
                    break;
            }

        }


        /// <summary>
        /// 梁构件钢筋表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lgjgjb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Only beam nodes (and their leaves) that found a DtBeam row carry a DataRow, so other
            // nodes are ignored.
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            //获取该构件的信息
            if (node != null && node.HideInfo is DataRow)
            {
                var dr = node.HideInfo as DataRow;
                // These casts run before the try, so if StandardFloor or IsAdd does not hold an
                // int, the exception escapes the handler.
                int standardFloor = (int)dr["StandardFloor"];
                int isAdd = (int)dr["IsAdd"];
                string serialNo = dr["SerialNo"].ToString();
                try
                {
                    // The form is set up through properties, and SetReportData has to run after
                    // they are assigned and before Show.
                    BeamDataForm lgjgjbform = new BeamDataForm
                    {
                        StandardFloor = standardFloor,
                        IsAdd = isAdd,
                        SerialNo = serialNo
                    };

                    lgjgjbform.SetReportData();
                    lgjgjbform.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 标准层梁钢筋汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bzclgjhzb_MenuClick(object sender, RoutedEventArgs e)
        {
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            if (node != null)
            {
                int standardFloor;
                // A DataRow gives its StandardFloor; otherwise HideInfo is cast straight to int,
                // which matches the floor number that DealBeamStandardData stores on floor nodes
                // and on beam nodes without a row.
                if (node.HideInfo is DataRow)
                {
                    var dr = node.HideInfo as DataRow;
                    standardFloor = (int)dr["StandardFloor"];
                }
                else
                {
                    standardFloor = (int)node.HideInfo;
                }
                // Always 0 here; the chosen node is not checked for an IsAdd value.
                int isAdd = 0;
                try
                {
                    BeamCDataForm lgjgjbform = new BeamCDataForm();
                    lgjgjbform.SetData(standardFloor, isAdd);
                    lgjgjbform.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 全楼梁钢筋汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qllgjhzb_MenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                BeamLDataFrom beamLDataFrom = new BeamLDataFrom();
                beamLDataFrom.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 梁钢筋汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lgjhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            //获取该构件的信息
            if (node != null && node.HideInfo is DataRow)
            {
                var dr = node.HideInfo as DataRow;
                int standardFloor = (int)dr["StandardFloor"];
                int isAdd = (int)dr["IsAdd"];
                string serialNo = dr["SerialNo"].ToString();
                try
                {
                    // Note the argument order: floor, then serial, then IsAdd.
                    BeamSimpleData lgjgjbform = new BeamSimpleData(standardFloor, serialNo, isAdd);
                    lgjgjbform.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 标准层梁钢筋汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bzclgjhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            if (node != null)
            {
                int standardFloor;
                // Same floor lookup as bzclgjhzb_MenuClick; the simple summary form is then given
                // 0 as its second argument.
                if (node.HideInfo is DataRow)
                {
                    var dr = node.HideInfo as DataRow;
                    standardFloor = (int)dr["StandardFloor"];
                }
                else
                {
                    standardFloor = (int)node.HideInfo;
                }
                try
                {
                    BeamSimpleCData lgjgjbform = new BeamSimpleCData(standardFloor, 0);
                    lgjgjbform.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }


        /// <summary>
        /// 全楼梁钢筋汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qllgjhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                BeamSimpleLData beamLDataFrom = new BeamSimpleLData();
                beamLDataFrom.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 标准层砼工程量详表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bzctgclxb_MenuClick(object sender, RoutedEventArgs e)
        {
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            if (node != null)
            {
                int standardFloor;
                // Same floor lookup rule; the concrete quantity form is also given 0 as its second
                // argument.
                if (node.HideInfo is DataRow)
                {
                    var dr = node.HideInfo as DataRow;
                    standardFloor = (int)dr["StandardFloor"];
                }
                else
                {
                    standardFloor = (int)node.HideInfo;
                }
                try
                {
                    BeamConcreteForm concreateForm = new BeamConcreteForm(standardFloor, 0);
                    concreateForm.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 梁钢筋工程量详表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lgjgclxb_MenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Takes no arguments, so it does not depend on which node is selected.
                BeamRebarForm rebarForm = new BeamRebarForm();
                rebarForm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 全楼材料汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lqlclhzb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Opens the same material summary form as the column menu's qlclhzb_MenuClick, without
            // a try block.
            AllLDataForm form = new AllLDataForm();
            form.Show();
        }

        /// <summary>
        /// 全楼材料汇总简表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lqlclhzjb_MenuClick(object sender, RoutedEventArgs e)
        {
            // Same form as the column menu's simple material summary, also without a try block.
            AllSimpleLDataForm form = new AllSimpleLDataForm();
            form.Show();
        }

        /// <summary>
        /// 标准层钢筋接头汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bzcgjjthzb_MenuClick(object sender, RoutedEventArgs e)
        {
            var node = tvProperties.SelectedItem as PropertyNodeItem;
            // The floor comes from a DataRow's StandardFloor or from an int HideInfo, as in the
            // other standard-floor handlers, but here the selected node is not checked for null.
            int standardFloor;
            if (node.HideInfo is DataRow)
            {
                var dr = node.HideInfo as DataRow;
                standardFloor = (int)dr["StandardFloor"];
            }
            else
            {
                standardFloor = (int)node.HideInfo;
            }
            int isAdd = 0;//节点结果无法判断该构件属于新增还是非新增
            try
            {
                BLinkForm form = new BLinkForm(standardFloor, isAdd);
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 全楼钢筋接头汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qlgjjthzb_MenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Whole-building joint summary; it needs no selection.
                AllBLinkForm form = new AllBLinkForm();
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
    }
}
