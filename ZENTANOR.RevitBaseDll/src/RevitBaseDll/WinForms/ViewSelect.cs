/*
 * Lets the user pick one or more views from a Revit document, narrowed first by discipline and
 * then by view type name. The constructor groups the views for the requested mode by discipline
 * into one of the dictionary fields and fills the discipline combo. Selecting the first discipline
 * starts a cascade: the discipline handler fills the type combo, and the type handler fills the
 * view lists. Confirming maps the chosen names back to View objects of the current discipline and
 * type, stores them in SelectViews and SelectView, and closes with OK. Multi-select mode shows a
 * checked list with a "全选" row; otherwise a single-choice list box confirms on double-click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 视图选择窗口
    /// </summary>
    public class ViewSelect : DotNetDll.WinForms.BaseForm
    {
        /// <summary>
        /// Allview is 0 and the other members are 2, 3 and 4. A cast value of 1 matches no case in
        /// LoadData or GetGcViews, so no disciplines load and every view list stays empty.
        /// </summary>
        public enum ShowViewEnum
        {
            Allview,/*所有视图，包括剖面，平面*/
            Viewplan=2,/*平面视图*/
            Viewsection,//剖面视图
            FloorViewPlan/*楼层视图*/
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstView;
        private System.Windows.Forms.Button btnConfirm;
        private DotNetDll.WinForms.ComboBoxEx drpType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Label lblDisc;
        private DotNetDll.WinForms.ComboBoxEx drpDisc;
        private System.Windows.Forms.CheckedListBox chkView;

        /// <summary>
        /// Document
        /// </summary>
        protected Document doc;
        /// <summary>
        /// 选择的视图
        /// </summary>
        public View SelectView { get; set; }
        /// <summary>
        /// Mode passed by the caller. LoadData and GetGcViews both switch on it, so it decides
        /// which dictionary is filled and which one is read.
        /// </summary>
        protected ShowViewEnum result;
        public List<View> SelectViews { get; set; }
        /// <summary>
        /// When true, the checked list with a leading "全选" row is shown and several views can be
        /// returned; when false, the single-choice list box is used.
        /// </summary>
        protected bool mutilSelect;
        /// <summary>
        /// The handlers are attached before doc, result and mutilSelect are stored, but nothing
        /// raises them until LoadData runs last, by which time all three are set.
        /// </summary>
        public ViewSelect(Document doc, ShowViewEnum isviewSection, bool blnMutilSelect = false)
        {
            InitializeComponent();
            this.drpDisc.SelectedIndexChanged += new EventHandler(drpDisc_SelectedIndexChanged);
            this.drpType.SelectedIndexChanged += new EventHandler(drpType_SelectedIndexChanged);
            this.lstView.MouseDoubleClick += new MouseEventHandler(lstView_MouseDoubleClick);
            this.doc = doc;
            result = isviewSection;
            mutilSelect = blnMutilSelect;
            // Both lists are docked Fill in the same group box, so exactly one of them is made
            // visible here.
            chkView.Visible = mutilSelect;
            lstView.Visible = !mutilSelect;
            // Setting the first discipline inside LoadData raises drpDisc_SelectedIndexChanged,
            // which in turn drives drpType_SelectedIndexChanged. The form therefore opens with the
            // type and view lists already filled.
            this.LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. MinimumSize equal to MaximumSize keeps the window at a fixed
        /// size, and CheckOnClick on chkView lets a single click toggle an item.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstView = new System.Windows.Forms.ListBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.drpType = new DotNetDll.WinForms.ComboBoxEx();
            this.lblType = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkView = new System.Windows.Forms.CheckedListBox();
            this.btnCancle = new System.Windows.Forms.Button();
            this.lblDisc = new System.Windows.Forms.Label();
            this.drpDisc = new DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstView
            // 
            this.lstView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstView.FormattingEnabled = true;
            this.lstView.ItemHeight = 12;
            this.lstView.Location = new System.Drawing.Point(3, 17);
            this.lstView.Name = "lstView";
            this.lstView.Size = new System.Drawing.Size(219, 152);
            this.lstView.TabIndex = 0;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(56, 238);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // drpType
            // 
            this.drpType.AllowCacheHistoryData = false;
            this.drpType.AllowFireSelectedIndexChanged = true;
            this.drpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpType.FormattingEnabled = true;
            this.drpType.HistoryDataCacheName = null;
            this.drpType.Location = new System.Drawing.Point(74, 33);
            this.drpType.MaxValue = null;
            this.drpType.MinValue = null;
            this.drpType.Name = "drpType";
            this.drpType.NumberOnly = false;
            this.drpType.Size = new System.Drawing.Size(171, 20);
            this.drpType.TabIndex = 2;
            this.drpType.Value = null;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(27, 36);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(41, 12);
            this.lblType.TabIndex = 3;
            this.lblType.Text = "分  类";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkView);
            this.groupBox1.Controls.Add(this.lstView);
            this.groupBox1.Location = new System.Drawing.Point(23, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 172);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "视图";
            // 
            // chkView
            // 
            this.chkView.CheckOnClick = true;
            this.chkView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkView.FormattingEnabled = true;
            this.chkView.Location = new System.Drawing.Point(3, 17);
            this.chkView.Name = "chkView";
            this.chkView.Size = new System.Drawing.Size(219, 152);
            this.chkView.TabIndex = 1;
            this.chkView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkView_ItemCheck);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(148, 237);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(76, 24);
            this.btnCancle.TabIndex = 6;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // lblDisc
            // 
            this.lblDisc.AutoSize = true;
            this.lblDisc.Location = new System.Drawing.Point(27, 10);
            this.lblDisc.Name = "lblDisc";
            this.lblDisc.Size = new System.Drawing.Size(41, 12);
            this.lblDisc.TabIndex = 7;
            this.lblDisc.Text = "规  程";
            // 
            // drpDisc
            // 
            this.drpDisc.AllowCacheHistoryData = false;
            this.drpDisc.AllowFireSelectedIndexChanged = true;
            this.drpDisc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpDisc.FormattingEnabled = true;
            this.drpDisc.HistoryDataCacheName = null;
            this.drpDisc.Location = new System.Drawing.Point(74, 7);
            this.drpDisc.MaxValue = null;
            this.drpDisc.MinValue = null;
            this.drpDisc.Name = "drpDisc";
            this.drpDisc.NumberOnly = false;
            this.drpDisc.Size = new System.Drawing.Size(171, 20);
            this.drpDisc.TabIndex = 8;
            this.drpDisc.Value = null;
            // 
            // ViewSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 273);
            this.Controls.Add(this.drpDisc);
            this.Controls.Add(this.lblDisc);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.drpType);
            this.Controls.Add(this.btnConfirm);
            this.MaximumSize = new System.Drawing.Size(285, 311);
            this.MinimumSize = new System.Drawing.Size(285, 311);
            this.Name = "ViewSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "视图选择";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void LoadData()
        {
            List<ViewDisciplineT> discList = new List<ViewDisciplineT>();
            // Only the dictionary for the current mode is built; the other dictionary fields stay
            // null. GetGcViews switches on the same mode, so it reads only the field filled here.
            switch (this.result)
            {
                case ShowViewEnum.Allview:
                    m_sdView = LoadViewData();
                    discList.AddRange(m_sdView.Keys);
                    break;
                case ShowViewEnum.Viewplan:
                    m_sdViewPlan = LoadViewPlanData();
                    discList.AddRange(m_sdViewPlan.Keys);
                    break;
                case ShowViewEnum.Viewsection:
                    m_sdViewSection = LoadViewSectionData();
                    discList.AddRange(m_sdViewSection.Keys);
                    break;
                case ShowViewEnum.FloorViewPlan:
                    // Floor plans go into m_sdViewPlan, the same field the Viewplan mode uses, so
                    // GetGcViews reads both modes from it.
                    m_sdViewPlan = LoadFloorViewPlanData();
                    discList.AddRange(m_sdViewPlan.Keys);
                    break;
                default:
                    break;
            }
            // Sort uses the default enum comparer, so disciplines are listed by their underlying
            // numeric value, not by display name.
            discList.Sort();

            foreach (ViewDisciplineT d in discList)
            {
                // Each item carries the enum value as its key, which GetGcViews recovers through
                // GetTagItem. The shown text comes from GetDisciplineName.
                this.drpDisc.Items.Add(ComboBoxExtend.CreateKeyValueItem(d, GetDisciplineName(d)));
            }
            // The first discipline is selected only when the document yields views for the mode;
            // otherwise the discipline list is empty.
            if (this.drpDisc.Items.Count > 0)
                this.drpDisc.SelectedIndex = 0;
        }
        /// <summary>
        /// Reads the CnTextAttribute on the enum member named by vDisc. It returns an empty string
        /// when the member has no such attribute or has more than one.
        /// </summary>
        string GetDisciplineName(ViewDisciplineT vDisc)
        {
            string retVal = "";
            // The member is looked up by its ToString name, so vDisc must be a named member of
            // ViewDisciplineT.
            var attrs = vDisc.GetType().GetField(vDisc.ToString()).GetCustomAttributes(typeof(CnTextAttribute), false);
            if (attrs != null && attrs.Length == 1)
            {
                var c=attrs[0] as CnTextAttribute;
                if (c != null)
                {
                    retVal = c.Name;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 获取视图平面视图剖面视图
        /// </summary>
        /// <returns></returns>
        Dictionary<ViewDisciplineT, List<View>> LoadViewData()
        {
            // Groups the combined plan and section views by discipline. Within each group, views
            // keep the order in which doc.GetViewPlanSection returns them.
            var dictViews = new Dictionary<ViewDisciplineT, List<View>>();
            var views = doc.GetViewPlanSection();
            foreach (var view in views)
            {
                var viewDisc = view.GetDiscipline();
                List<View> viewValue = null;
                // The first view of a discipline creates its list; later views are appended to
                // that same list object held in the dictionary.
                if (!dictViews.ContainsKey(viewDisc))
                {
                    viewValue = new List<View>();
                    viewValue.Add(view);
                    dictViews.Add(viewDisc, viewValue);
                }
                else
                {
                    viewValue = dictViews[viewDisc];
                    viewValue.Add(view);
                    dictViews[viewDisc] = viewValue;
                }
            }
            return dictViews;
        }
        Dictionary<ViewDisciplineT, List<ViewPlan>> LoadViewPlanData()
        {
            var dictViewPlans = new Dictionary<ViewDisciplineT, List<ViewPlan>>();
            var viewPlans = doc.GetViewPlan();
            foreach (var view in viewPlans)
            {
                var viewDisc = view.GetDiscipline();
                List<ViewPlan> viewValue = null;
                if (!dictViewPlans.ContainsKey(viewDisc))
                {
                    viewValue = new List<ViewPlan>();
                    viewValue.Add(view);
                    dictViewPlans.Add(viewDisc, viewValue);
                }
                else
                {
                    viewValue = dictViewPlans[viewDisc];
                    viewValue.Add(view);
                    // The list is re-sorted with ViewPlanCompare after each further add, so every
                    // list ends sorted; a one-element list needs no sort. For example, adding A, B
                    // and C to one discipline sorts after B and again after C.
                    viewValue.Sort(new ViewPlanCompare());
                    dictViewPlans[viewDisc] = viewValue;
                }
            }
            return dictViewPlans;
        }
        Dictionary<ViewDisciplineT, List<ViewPlan>> LoadFloorViewPlanData()
        {
            var dictViewPlans = new Dictionary<ViewDisciplineT, List<ViewPlan>>();
            var viewPlans = doc.GetViewPlan();
            // Keeps only plans whose GetViewTypeT is FloorPlan before grouping, so other plan
            // kinds never reach the discipline list.
            viewPlans.RemoveAll(p => !(p.GetViewTypeT() == ViewTypeT.FloorPlan));
            foreach (var view in viewPlans)
            {
                var viewDisc = view.GetDiscipline();
                List<ViewPlan> viewValue = null;
                if (!dictViewPlans.ContainsKey(viewDisc))
                {
                    viewValue = new List<ViewPlan>();
                    viewValue.Add(view);
                    dictViewPlans.Add(viewDisc, viewValue);
                }
                else
                {
                    viewValue = dictViewPlans[viewDisc];
                    viewValue.Add(view);
                    viewValue.Sort(new ViewPlanCompare());
                    dictViewPlans[viewDisc] = viewValue;
                }
            }
            return dictViewPlans;
        }

        Dictionary<ViewDisciplineT, List<ViewSection>> LoadViewSectionData()
        {
            // Same grouping as LoadViewData, but for section views only, and without sorting.
            var dictViewSections = new Dictionary<ViewDisciplineT, List<ViewSection>>();
            var viewSections = doc.GetViewSection();
            foreach (var view in viewSections)
            {
                var viewDisc = view.GetDiscipline();
                List<ViewSection> viewValue = null;
                if (!dictViewSections.ContainsKey(viewDisc))
                {
                    viewValue = new List<ViewSection>();
                    viewValue.Add(view);
                    dictViewSections.Add(viewDisc, viewValue);
                }
                else
                {
                    viewValue = dictViewSections[viewDisc];
                    viewValue.Add(view);
                    dictViewSections[viewDisc] = viewValue;
                }
            }
            return dictViewSections;
        }

        List<View> GetGcViews()
        {
            // The key comes from the selected drpDisc item. Those items were built from this
            // mode's dictionary keys, so the lookup below finds a list.
            var viewDisc = (ViewDisciplineT)this.drpDisc.GetTagItem();

            var retViews = new List<View>();
            switch (result)
            {
                case ShowViewEnum.Allview:
                    retViews.AddRange(m_sdView[viewDisc]);
                    break;
                case ShowViewEnum.Viewplan:
                    // ToList<View>() copies the typed plan or section list as View items, so every
                    // mode returns the same list type.
                    retViews.AddRange(m_sdViewPlan[viewDisc].ToList<View>());
                    break;
                case ShowViewEnum.Viewsection:
                    retViews.AddRange(m_sdViewSection[viewDisc].ToList<View>());
                    break;
                case ShowViewEnum.FloorViewPlan:
                    retViews.AddRange(m_sdViewPlan[viewDisc].ToList<View>());
                    break;
                default:
                    break;
            }
            return retViews;
        }

        /// <summary>
        /// 获取已选择的视图
        /// </summary>
        /// <returns></returns>
        List<View> GetSelectViews()
        {
            // Only views of the current discipline are returned, and only when their element type
            // name equals the drpType text and their name is among the chosen names. If two views
            // share both name and type, both are returned.
            var retViews = new List<View>();
            var viewType = this.drpType.Text;
            List<string> viewNames = new List<string>();
            if (mutilSelect)
            {
                foreach (string v in chkView.CheckedItems)
                {
                    // "全选" is the select-all row added in multi-select mode, not a view name. For
                    // example, checked rows "全选", "L1" and "L2" give the names L1 and L2.
                    if (v == "全选")
                        continue;
                    viewNames.Add(v);
                }
            }
            else
            {
                // In single mode exactly one name is taken, from the list box selection.
                viewNames.Add(lstView.SelectedItem.ToString());
            }
            var gcViews = GetGcViews();//工程范围内所有视图
            foreach (var v in gcViews)
            {
                if (v.GetElementType().Name == viewType && viewNames.Contains(v.Name))
                {
                    retViews.Add(v);
                }
            }
            return retViews;
        }

        /// <summary>
        /// 选择规程后规程下的类型和视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void drpDisc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the type combo for the new discipline from the distinct, non-empty element
            // type names, in the order their views appear.
            this.drpType.Items.Clear();
            List<string> typeList = new List<string>();
            var gcViews = GetGcViews();
            foreach (var v in gcViews)
            {
                var viewTypeName = v.GetElementType().Name;
                if (viewTypeName.Length > 0)
                {
                    if (!typeList.Contains(viewTypeName))
                        typeList.Add(viewTypeName);
                }
                else
                {
                    Console.WriteLine("");
                }
            }
            this.drpType.Items.AddRange(typeList.ToArray());
            // The initial type is chosen in order of preference: "楼层平面", then "结构平面", otherwise
            // the first item. Setting SelectedIndex here drives drpType_SelectedIndexChanged,
            // which refills the view lists.
            int index = this.drpType.FindStringExact("楼层平面");
            if (index > -1)
            {
                this.drpType.SelectedIndex = index;
                return;
            }
            index = this.drpType.FindStringExact("结构平面");
            if (index > -1)
            {
                this.drpType.SelectedIndex = index;
                return;
            }
            if (this.drpType.Items.Count > 0)
            {
                this.drpType.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 选择目录类型后把视图放到listbox中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void drpType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both lists are refilled with the names of views of the selected type. chkView is
            // filled even when it is hidden in single mode.
            this.lstView.Items.Clear();
            this.chkView.Items.Clear();
            string str_temp = this.drpType.Text;
            List<string> gcViewName = new List<string>();//工程范围已选类型视图名称
            if (mutilSelect)
                gcViewName.Add("全选");
            List<int> checkItemsIndex = new List<int>();
            var gcViews = GetGcViews(); //工程范围内所有视图
            foreach (View v in gcViews)
            {
                var viewTypeName = v.GetElementType().Name;
                if (viewTypeName == str_temp)
                {
                    // A view whose name equals its GenLevel's name is marked for pre-checking. The
                    // index is taken before the name is added, so it already counts the "全选" row;
                    // for example, ["全选","Level 1","Section A"] with only Level 1 matching records
                    // index 1.
                    if (v.GenLevel != null && v.Name == v.GenLevel.Name)
                    {
                        checkItemsIndex.Add(gcViewName.Count);
                    }
                    gcViewName.Add(v.Name);
                }
            }
            this.chkView.Items.AddRange(gcViewName.ToArray());
            // With no level-named views, every row including "全选" is checked; otherwise only the
            // level-named rows are. Checking the "全选" row first raises chkView_ItemCheck, which
            // also checks the other rows.
            if (checkItemsIndex.Count == 0)
            {
                for (int i = 0; i < gcViewName.Count; i++)
                {
                    this.chkView.SetItemChecked(i, true);
                }
            }
            else
            {
                foreach (int i in checkItemsIndex)
                {
                    this.chkView.SetItemChecked(i, true);
                }
            }
            // The list box gets the same names and selects the first, so in single mode a view is
            // preselected whenever the type has any.
            this.lstView.Items.AddRange(gcViewName.ToArray());
            if (this.lstView.Items.Count > 0)
            {
                this.lstView.SelectedIndex = 0;
            }
        }

        void lstView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click confirms only when an item is selected, reusing btnConfirm_Click.
            if (this.lstView.SelectedItems.Count > 0)
            {
                btnConfirm_Click(sender, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 点击确认的时候获取已选择视图并关闭 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnConfirm_Click(object sender, EventArgs e)
        {
            // If nothing matches, a message is shown and the dialog stays open. Otherwise
            // SelectView is set to the first of SelectViews, and setting DialogResult closes a
            // modally shown form with OK.
            this.SelectViews = this.GetSelectViews();
            if (this.SelectViews.Count == 0)
            {
                MessageBox.Show("请选择视图面或标高");
                return;
            }
            this.SelectView = this.SelectViews[0];
            this.DialogResult = DialogResult.OK;
        }
                //取消
        void btnCancle_Click(object sender, EventArgs e)
        {
            // Cancel leaves SelectView and SelectViews unchanged. SelectViews may hold an empty
            // list if an earlier confirm found nothing.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 选择全选和全选反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chkView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so e.CurrentValue is the old state.
            // Unchecking "全选" clears every other checked row, and checking it checks every
            // unchecked one. The nested SetItemChecked calls re-enter this handler for the other
            // rows, where the text test does nothing, and toggling any other row never changes
            // "全选".
            var cntText = this.chkView.Items[e.Index].ToString();
            if (cntText == "全选")
            {
                if (e.CurrentValue == CheckState.Checked)
                {
                    for (int i = 0; i < chkView.Items.Count; i++)
                    {
                        if (chkView.GetItemChecked(i))
                        {
                            if (chkView.Items[i].ToString() != cntText)
                            {
                                chkView.SetItemChecked(i, false);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < chkView.Items.Count; i++)
                    {
                        if (chkView.GetItemChecked(i) == false)
                        {
                            if (chkView.Items[i].ToString() != cntText)
                            {
                                chkView.SetItemChecked(i, true);
                            }
                        }
                    }
                }
            }
        }
       /// <summary>
        /// 所有视图
        /// </summary>
        Dictionary<ViewDisciplineT, List<View>> m_sdView;
        /// <summary>
        /// 平面视图
        /// </summary>
        Dictionary<ViewDisciplineT, List<ViewPlan>> m_sdViewPlan;
        /// <summary>
        /// 剖视图
        /// </summary>
        Dictionary<ViewDisciplineT, List<ViewSection>> m_sdViewSection;
    }
}
