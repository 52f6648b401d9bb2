/*
 * Dialog for renaming a set of Revit grids, where the left list holds each grid's current name and
 * the right list holds the name it will get, and each row keeps the grid's element id in its
 * second column so the two lists can be matched. Single, batch and reorder edits only rewrite
 * right-hand rows through SetLine, which applies the chosen prefix and suffix. Nothing touches the
 * model until the OK button runs Execute. The row each list treats as current is marked by colour:
 * SetBackColor paints it white on blue, and GetListViewSelectedIndex finds it again by that white
 * foreground.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using Element = Autodesk.Revit.DB.Element;
using Color = System.Drawing.Color;

namespace ZENTANOR.RevitGrid.Forms
{
    public partial class GridNumberEdit : ModelessForm
    {
        #region Variables

        /// <summary>
        /// Grids passed in by the caller; Initial fills both lists from them, and Execute renames
        /// only grids found in this list.
        /// </summary>
        private List<Autodesk.Revit.DB.Grid> SelectGrids;

        #endregion

        #region Constructors

        /// <summary>
        /// 轴号编辑窗体
        /// </summary>
        public GridNumberEdit(List<Autodesk.Revit.DB.Grid> grids)
        {
            this.SelectGrids = grids;
            
            this.InitializeComponent();
            this.AutoConfigForm();
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            // Initial runs after the base load; if there are no grids it closes the form here.
            base.OnLoad(e);
            //窗体初始化
            Initial();
            this.LoadFormData();

            // Called directly with a null sender so the four text boxes start enabled or disabled
            // to match their check boxes.
            this.chkAddPre_CheckedChanged(null, e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        #endregion

        #region Events

        /// <summary>
        /// Shared by both lists. Picking a left row copies its name and id into lblOldNumber and
        /// its Tag, which the single edit later reads, and selects the right row with the same id.
        /// Picking a right row only scrolls to it and highlights it.
        /// </summary>
        private void lvOld_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv != null)
            {
                ListView.SelectedListViewItemCollection lvItems = lv.SelectedItems;

                if (lvItems != null && lvItems.Count > 0)
                {
                    ListViewItem lvi = lvItems[0];

                    //选中原轴号列表
                    if (lv.Name.Equals("lvOld"))
                    {
                        string id = lvi.SubItems[1].Text;

                        //左侧选中后，在右边选中相应行
                        this.SelectedNewListViewItem(id);

                        this.lblOldNumber.Text = lvi.Text;
                        this.lblOldNumber.Tag = id;
                    }

                    lv.TopItem = lvi;

                    //获取被选中的索引
                    int index = lvi.Index;
                    //被选中的背景色为粉蓝，字体白色
                    this.SetBackColor(lv, index);
                }
            }
        }

        /// <summary>
        /// Writes the typed name to the right-hand row of the grid shown in lblOldNumber, adding a
        /// new row if none has that id. It then moves the left selection down one row and advances
        /// the text box value through GridNameManage.NowValueAdd, so repeated clicks number
        /// consecutive rows.
        /// </summary>
        private void btnEditSingle_Click(object sender, EventArgs e)
        {
            string newNumber = this.txtNewNumber.Text.Trim();

            string id = this.lblOldNumber.Tag.ToString();
            bool has = this.IsExistsId(this.lvNew, id);

            int index = this.SetLine(this.lvNew, id, newNumber, has);

            this.SetBackColor(this.lvNew, index);

            // Changing lvOld's selected index raises its SelectedIndexChanged, which refreshes
            // lblOldNumber and its Tag for the next row.
            this.MoveSelectLine();

            txtNewNumber.Text = GridNameManage.NowValueAdd(true, txtNewNumber.Text);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            this.OverRange();
        }

        /// <summary>
        /// Double-clicking a row of either list selects that grid in the active Revit view.
        /// </summary>
        private void lvOld_DoubleClick(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv != null)
            {
                ListView.SelectedListViewItemCollection lvItems = lv.SelectedItems;

                if (lvItems != null && lvItems.Count > 0)
                {
                    ListViewItem lvi = lvItems[0];

                    string id = lvi.SubItems[1].Text;

                    this.SelectedElement(id);
                }
            }
        }

        /// <summary>
        /// Numbers every left row from the highlighted one down to the end. The typed value first
        /// loses the prefix and suffix marked for deletion, then each row gets the current value,
        /// and SetLine adds the marked prefix and suffix again. The value is then advanced once per
        /// row.
        /// </summary>
        private void btnEditBatch_Click(object sender, EventArgs e)
        {
            string newName = txtNewNumber.Text.Trim();

            //先去除前缀后缀
            newName = this.DeletePreAndBack(newName);

            // Uses the colour-marked row, not SelectedIndices, and falls back to row 0 when no row
            // is marked.
            int startIndex = this.GetListViewSelectedIndex(this.lvOld);

            //从选中行开始批量修改
            for (int i = startIndex; i < lvOld.Items.Count; i++)
            {
                string id = lvOld.Items[i].SubItems[1].Text;

                bool has = this.IsExistsId(this.lvNew, id);

                this.SetLine(this.lvNew, id, newName, has);

                newName = GridNameManage.NowValueAdd(true, newName);
            }

            // Leaves the value one step past the last row written, so the next batch continues the
            // sequence.
            txtNewNumber.Text = newName;
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // The form stays open when Execute fails, so the edits in the right list are kept.
            bool yes = this.Execute();

            if (yes)
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to all four check boxes, so any one of them refreshes the enabled state of all
        /// four text boxes.
        /// </summary>
        private void chkAddPre_CheckedChanged(object sender, EventArgs e)
        {
            this.txtAddPre.Enabled = this.chkAddPre.Checked;
            this.txtDelPre.Enabled = this.chkDelPre.Checked;
            this.txtAddBack.Enabled = this.chkAddBack.Checked;
            this.txtDelBack.Enabled = this.chkDelBack.Checked;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Renumbers the grids from the highlighted left row downward, group by group, where a
        /// group is a set of mutually parallel grids. The results are written to the right list.
        /// </summary>
        private void OverRange()
        {
            List<Autodesk.Revit.DB.Grid> grids = new List<Autodesk.Revit.DB.Grid>();

            int startIndex = this.GetListViewSelectedIndex(this.lvOld);

            //从选中行开始
            for (int i = startIndex; i < lvOld.Items.Count; i++)
            {
                string id = lvOld.Items[i].SubItems[1].Text;

                // Builds the element id from the row's id text; rows whose element is missing or
                // not a grid are left out.
                ElementId ei = new ElementId(id.ToInt());
                Element ele = this.wrapper.Doc.GetElement(ei);


                if (ele != null && (ele is Autodesk.Revit.DB.Grid))
                {
                    grids.Add(ele as Autodesk.Revit.DB.Grid);
                }
            }

            //角度升序
            grids.Sort(new ComparerGrid());

            string newName = txtNewNumber.Text.Trim();

            double d = 0;
            // Whether the typed value is numeric is tested before the delete prefix and suffix are
            // removed.
            bool isSrcNumber = double.TryParse(newName,out d);

            newName = this.DeletePreAndBack(newName);

            string name = newName;

            bool isFirst = false;

            Dictionary<string, string> dicFirst = new Dictionary<string, string>();
            Dictionary<string, string> dicOther = new Dictionary<string, string>();

            //筛选出平行的轴线组
            Dictionary<Autodesk.Revit.DB.Grid, List<Autodesk.Revit.DB.Grid>> dic
                = new Dictionary<Autodesk.Revit.DB.Grid, List<Autodesk.Revit.DB.Grid>>();

            // A grid starts a new group only if no existing key is parallel to it. Groups with a
            // single member are not added, so a grid with no parallel partner gets no new name
            // here.
            foreach (Autodesk.Revit.DB.Grid grid in grids)
            {
                List<Autodesk.Revit.DB.Grid> gs = dic.Keys.ToList();

                List<Autodesk.Revit.DB.Grid> equalLines = gs.FindAll(p => p.Curve.GetLine().IsParallel(
                    grid.Curve.GetLine(), false));

                //已添加的轴线组中没有与本条平行的轴线时进行的操作
                if (equalLines == null || equalLines.Count <= 0)
                {
                    //找到与之平行的轴线组
                    List<Autodesk.Revit.DB.Grid> fs = grids.FindAll(p => p.Curve.GetLine().IsParallel(
                        grid.Curve.GetLine(), false));

                    if (fs != null && fs.Count > 1)
                    {
                        fs.Sort(new ComparerGrid());

                        dic.Add(grid, fs);
                    }
                }
            }

            // Each group is walked in sorted order. Starting with the first numeric grid seen
            // while the typed value is numeric, grids take the typed value and then the values
            // that follow it. When the grid's and the typed value's numeric kinds differ, counting
            // restarts from the grid's own name. For example, with typed value A and a grid named
            // 3, that grid keeps 3 and the next grid continues from the value after 3.
            foreach (Autodesk.Revit.DB.Grid curGrid in dic.Keys)
            {
                foreach (Autodesk.Revit.DB.Grid pgrid in dic[curGrid])
                {
                    bool isOri = double.TryParse(pgrid.Name, out d);

                    if (isSrcNumber && isOri && !isFirst)
                    {
                        name = newName;

                        isFirst = true;
                    }
                    else if (!isSrcNumber.Equals(isOri))
                    {
                        name = pgrid.Name;
                    }

                    // isFirst never resets, so once the typed value has been used, every later
                    // grid in every group goes into dicFirst; the earlier ones stay in dicOther.
                    if (isFirst)
                    {
                        dicFirst.Add(pgrid.Id.ToString(), name);
                    }
                    else
                    {
                        dicOther.Add(pgrid.Id.ToString(), name);
                    }

                    name = GridNameManage.NowValueAdd(true, name);
                }
            }

            foreach (string id in dicFirst.Keys)
            {
                bool has = this.IsExistsId(this.lvNew, id);
                
                this.SetLine(this.lvNew, id, dicFirst[id], has);
            }

            foreach (string id in dicOther.Keys)
            {
                bool has = this.IsExistsId(this.lvNew, id);

                this.SetLine(this.lvNew, id, dicOther[id], has);
            }
        }

        /// <summary>
        /// Clears both lists and the four check boxes, then lists the grids with numeric names
        /// first, in value order, and the other names after them in string order. Both lists get
        /// the same name for each grid at the start.
        /// </summary>
        private void Initial()
        {
            if (SelectGrids != null && SelectGrids.Count > 0)
            {
                this.chkAddBack.Checked = false;
                this.chkAddPre.Checked = false;
                this.chkDelBack.Checked = false;
                this.chkDelPre.Checked = false;

                this.lvOld.Items.Clear();
                this.lvNew.Items.Clear();

                //对已编号的先按数值型排序
                List<string> nums = new List<string>();
                List<string> chars = new List<string>();

                foreach (Grid grid in SelectGrids)
                {
                    double lNum = 0;

                    if (double.TryParse(grid.Name, out lNum))
                    {
                        nums.Add(grid.Name);
                    }
                    else
                    {
                        chars.Add(grid.Name);
                    }
                }

                // Sorting, reversing both lists, appending the numbers and reversing again gives
                // numbers ascending then text ascending. For example, B, 2, A, 10 becomes 10, 2
                // after B, A, and the final reverse yields 2, 10, A, B.
                nums.Sort((a, b) => double.Parse(a).CompareTo(double.Parse(b)));
                chars.Sort();

                nums.Reverse();
                chars.Reverse();

                nums.ForEach(p =>
                {
                    // The numeric names are kept as they are in the model, sorted by value, so
                    // the lookup by name below finds the grid.
                    chars.Add(p);
                });

                chars.Reverse();

                foreach (string name in chars)
                {
                    // Each grid is found by name, so the order built above decides the row order.
                    Grid gg = SelectGrids.Find(p => p.Name.Equals(name));

                    if (gg != null)
                    {
                        this.SetLine(this.lvOld, gg.Id.ToString(),gg.Name, false);
                        this.SetLine(this.lvNew, gg.Id.ToString(),gg.Name, false);
                    }
                }

                this.grpNumber.Text = string.Format("编号 {0}/0", SelectGrids.Count);

                // Marks the first row as selected so lblOldNumber has a grid to show.
                this.lvOld.SelectedIndices.Add(0);
            }
            else
            {
                this.Close();
            }
        }

        //根据指定ID选中图元
        private void SelectedElement(string id)
        {
            // The element is selected only when ToInt does not return -1 and the document has an
            // element with that id.
            int iid = id.ToInt();

            if (iid != -1)
            {
                //元素的选中状态
                ElementId ei = new ElementId(iid);
                Element ele = this.wrapper.Doc.GetElement(ei);

                if (ele != null)
                {
                    // Replaces the current Revit selection with this one element and then brings
                    // it into view.
                    this.wrapper.UIApp.ActiveUIDocument.Selection.Elements.Clear();
                    this.wrapper.UIApp.ActiveUIDocument.Selection.Elements.Add(ele);
                    this.wrapper.UIApp.ActiveUIDocument.ShowElements(ele);
                }
            }
        }

        /// <summary>
        /// Writes name under id in the given list and returns the row index. For lvNew the marked
        /// prefix and suffix are added first, so callers pass the bare number. If isExists is true
        /// but no row has the id, nothing is written and 0 is returned. The group box header shows
        /// the total grid count and how many rows lvNew holds.
        /// </summary>
        private int SetLine(ListView lv, string id, string name, bool isExists)
        {
            if (lv.Name.Equals("lvNew"))
            {
                name = this.AddPreAndBack(name);
            }

            int index = 0;

            if (isExists)
            {
                foreach (ListViewItem lvi in lv.Items)
                {
                    string rowId = lvi.SubItems[1].Text;

                    if (rowId.Equals(id))
                    {
                        lvi.Text = name;

                        index = lvi.Index;

                        break;
                    }
                }
            }
            else
            {
                ListViewItem lvi = new ListViewItem(name);

                ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem();
                lvsi.Text = id;

                lvi.SubItems.Add(lvsi);

                // Add returns the item as inserted, whose Index gives its position at the end of
                // the list.
                lvi = lv.Items.Add(lvi);

                index = lvi.Index;
            }

            this.grpNumber.Text = string.Format("编号 {0}/{1}", this.SelectGrids.Count, this.lvNew.Items.Count);

            return index;
        }

        /// <summary>
        /// index must be a valid row. This white-on-blue marking is what GetListViewSelectedIndex
        /// later reads as the current row.
        /// </summary>
        private void SetBackColor(ListView lv, int index)
        {
            //被选中的背景色为粉蓝，前景色为白色
            lv.Items[index].BackColor = Color.FromArgb(51, 153, 255);
            lv.Items[index].ForeColor = Color.White;
            lv.TopItem = lv.Items[index];

            //其余信息背景 前景恢复初始值
            foreach (ListViewItem lvi1 in lv.Items)
            {
                if (lvi1.Index != index)
                {
                    lv.Items[lvi1.Index].BackColor = Color.FromArgb(255, 255, 255);
                    lv.Items[lvi1.Index].ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Compares against the hidden id column only; a null id or an empty list gives false.
        /// </summary>
        private bool IsExistsId(ListView lv, string id)
        {
            if (lv.Items != null && lv.Items.Count > 0 && id != null)
            {
                foreach (ListViewItem lvi in lv.Items)
                {
                    string rowId = lvi.SubItems[1].Text;

                    if (id.Equals(rowId))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the name cannot be used: either it is empty, or another row in the
        /// list (a different id) already shows it after the lvNew prefix and suffix are applied. In
        /// both cases it shows a message and puts focus back in the text box.
        /// </summary>
        private bool IsExistsName(ListView lv, string name, string id)
        {
            //编辑新名称
            if (lv.Name.Equals("lvNew"))
            {
                name = this.AddPreAndBack(name);
            }

            if (!string.IsNullOrEmpty(name))
            {
                if (lv.Items != null && lv.Items.Count > 0)
                {
                    foreach (ListViewItem lvi in lv.Items)
                    {
                        string rowId = lvi.SubItems[1].Text;

                        if (name.Equals(lvi.Text) && !id.Equals(rowId))
                        {
                            ZENTANOR.RevitBaseDll.Extends.MessageShow.Show(string.Format("已存在新编号{0},请重新填写!",name));

                            this.txtNewNumber.Focus();

                            return true;
                        }
                    }
                }
            }
            else
            {
                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show(string.Format("请输入编号为{0}的新轴网编号",this.lblOldNumber.Text));

                this.txtNewNumber.Focus();

                return true;
            }
            

            return false;
        }

        /// <summary>
        /// Clearing SelectedIndices before adding the new one keeps a single right-hand row
        /// selected.
        /// </summary>
        private void SelectedNewListViewItem(string id)
        {
            foreach (ListViewItem lvi in this.lvNew.Items)
            {
                string rowId = lvi.SubItems[1].Text;

                if (rowId.Equals(id))
                {
                    this.lvNew.TopItem = lvi;

                    this.lvNew.SelectedIndices.Clear();
                    this.lvNew.SelectedIndices.Add(lvi.Index);

                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing when the current row is the last one, so the selection stays there.
        /// </summary>
        private void MoveSelectLine()
        {
            string id = this.lblOldNumber.Tag.ToString();

            foreach (ListViewItem lvi in this.lvOld.Items)
            {
                string rowId = lvi.SubItems[1].Text;

                if (id.Equals(rowId))
                {
                    int nextLine = lvi.Index + 1;

                    if (this.lvOld.Items.Count > nextLine)
                    {
                        this.lvOld.SelectedIndices.Clear();
                        this.lvOld.SelectedIndices.Add(nextLine);
                        break;
                    }
                }
            }
        }

        //根据构件id获取该行的编号
        private string GetNumberById(string id)
        {
            string name = "";

            foreach (ListViewItem lvi in this.lvNew.Items)
            {
                string rowId = lvi.SubItems[1].Text;

                if (rowId.Equals(id))
                {
                    name = lvi.Text;

                    break;
                }
            }

            return name;
        }

        /// <summary>
        /// Relies on SetBackColor being the only place that sets a white foreground.
        /// </summary>
        private int GetListViewSelectedIndex(ListView lv)
        {
            int index = 0;

            foreach (ListViewItem lvi in lv.Items)
            {
                if (lvi.ForeColor == Color.White)
                {
                    index = lvi.Index;

                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Removes the delete prefix only when the text starts with it, and the delete suffix only
        /// when its first occurrence ends the text. Text exactly equal to either one is left as it
        /// is. The delete values are not trimmed.
        /// </summary>
        private string DeletePreAndBack(string txt)
        {
            //删除前缀
            if (this.chkDelPre.Checked)
            {
                string delPre = this.txtDelPre.Text;

                if (!delPre.Equals(txt))
                {
                    int prefixIndex = txt.IndexOf(delPre);

                    if (prefixIndex != -1 && prefixIndex == 0)
                    {
                        txt = txt.Substring(delPre.Length);
                    }
                }
            }
            //删除后缀
            if (this.chkDelBack.Checked)
            {
                string delBack = this.txtDelBack.Text;

                if (!delBack.Equals(txt))
                {
                    int suffixIndex = txt.IndexOf(delBack);

                    // The check uses the first occurrence, so with text A1A and suffix A the index
                    // is 0, 0 + 1 is not 3, and nothing is removed.
                    if (suffixIndex != -1 && suffixIndex + delBack.Length == txt.Length)
                    {
                        txt = txt.Substring(0, suffixIndex);
                    }
                }
            }

            return txt;
        }

        /// <summary>
        /// Add values are trimmed, and an empty value adds nothing even when its box is checked.
        /// </summary>
        private string AddPreAndBack(string txt)
        {
            //添加前缀
            if (this.chkAddPre.Checked)
            {
                string addPre = this.txtAddPre.Text.Trim();

                if (!string.IsNullOrEmpty(addPre))
                {
                    txt = addPre + txt;
                }
            }

            //添加后缀
            if (this.chkAddBack.Checked)
            {
                string addBack = this.txtAddBack.Text.Trim();

                if (!string.IsNullOrEmpty(addBack))
                {
                    txt = txt + addBack;
                }
            }

            return txt;
        }

        /// <summary>
        /// Renames the model grids to the names in the right list, matching each row to a grid in
        /// SelectGrids by integer id. Rows whose id matches no grid are skipped. Any exception is
        /// shown in a message and gives false.
        /// </summary>
        private bool Execute()
        {
            try
            {
                List<Autodesk.Revit.DB.Grid> grids = this.wrapper.Doc.GetGrids(null, false);

                foreach (ListViewItem lvi in lvNew.Items)
                {
                    string name = lvi.Text;

                    string id = lvi.SubItems[1].Text;

                    // Called with each new name and the document's full grid list from GetGrids
                    // before the matching grid is renamed.
                    GridNameManage.ExistChangeName(name, grids);

                    Grid grid = SelectGrids.Find(p => p.Id.IntegerValue.ToString().Equals(id));

                    if (grid != null)
                    {
                        grid.Name = name;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show(ex);
            }

            return false;
        }

        #endregion

    }
}
