/*
 * Runs a modeless find-and-replace dialog over the text of Revit TextNotes. The scope radio
 * buttons fill m_TextNotes. Find All loads each note's text into txtContent, adds one row per
 * matching note to a DataView behind bindingSource1, and keeps those notes in m_FindTextNotes at
 * the index stored in each row's hidden TextNoteIndex column. The grid, txtContent and the
 * TextNoteIndex box all follow bindingSource1's current row, so moving the row swaps the text
 * being searched. CurrentIndex and m_OldFindValue mark the highlighted hit, and each replacement
 * writes txtContent back to the note, then moves to the next hit or drops the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitText.Text
{
    public partial class FindAndReplace : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// Candidate notes for the chosen scope, rebuilt by rbCurView_CheckedChanged and read only
        /// by Find All.
        /// </summary>
        List<TextNote> m_TextNotes = new List<TextNote>();
        /// <summary>
        /// Notes that matched in the last Find All, in row order. Rows carry their position here,
        /// so removing rows never shifts these indices.
        /// </summary>
        private List<TextNote> m_FindTextNotes = new List<TextNote>();
        System.Windows.Forms.BindingSource bindingSource1 = new BindingSource();
        /// <summary>
        /// Offset of the current hit in txtContent, or -1 when there is none. Its length is always
        /// taken from m_OldFindValue.
        /// </summary>
        int CurrentIndex;
        /// <summary>
        /// Set while SetTextSelect restyles the text, so bindingSource1_BindingComplete does not
        /// react to its own changes.
        /// </summary>
        bool IsSelectTextChange;
        /// <summary>
        /// The search text of the last Find All. Next and Replace search for this, not the combo's
        /// live text.
        /// </summary>
        string m_OldFindValue = "";

        public FindAndReplace()
        {
            InitializeComponent();
            if (wrapper != null)
            {
                wrapper.OwnerFormClosed = false;
            }
            base.AutoConfigForm();

            base.LoadFormData();

            txtContent.Text = "";

            // Only the first selected TextNote is taken here, just to decide whether the selection
            // scope is offered. The list is rebuilt from scratch at 439.
            ElementSet eleset = wrapper.Selection.Elements;
            if (eleset != null && eleset.Size > 0)
            {
                foreach (Element ele in eleset)
                {
                    if (ele is TextNote)
                    {
                        m_TextNotes.Add(ele as TextNote);
                        break;
                    }
                }
            }

            rbCurSelection.Enabled = m_TextNotes.Count > 0;
            rbCurSelection.Checked = rbCurSelection.Enabled;
            // Because Checked was just set to Enabled, this body runs only when the selection
            // holds no TextNote. It then falls back to the current view unless project scope is
            // already checked.
            if (!(rbCurSelection.Enabled && rbCurSelection.Checked))
            {
                if (!rbProject.Checked)
                {
                    rbCurView.Checked = true;
                }
            }

            // Called directly so m_TextNotes matches the final radio state even when no
            // CheckedChanged event fired above.
            rbCurView_CheckedChanged(null, null);

            bindingSource1.BindingComplete += new BindingCompleteEventHandler(bindingSource1_BindingComplete);

            dgvInsertParams.DataSource = bindingSource1;
        }

        /// <summary>
        /// Fires when an edit to txtContent is pushed into the bound TextNote column, for example
        /// by ReplaceAt. It commits the row edit and re-applies the highlight.
        /// </summary>
        void bindingSource1_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate
                && e.Exception == null && !IsSelectTextChange)
            {
                e.Binding.BindingManagerBase.EndCurrentEdit();
                SetTextSelect();
            }
        }

        private RichTextBoxFinds FindOptions
        {
            get
            {
                // With both boxes ticked this yields WholeWord | MatchCase. With neither it is
                // None.
                RichTextBoxFinds options = chkWholeWord.Checked ? RichTextBoxFinds.WholeWord : RichTextBoxFinds.None;
                if (chkMatchCase.Checked)
                {
                    options |= RichTextBoxFinds.MatchCase;
                }
                return options;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // 窗体初始化的时候重新赋值
            if (wrapper != null)
            {
                wrapper.OwnerFormClosed = false;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Overrides the base hook with an empty body, so this form starts nothing here.
        /// </summary>
        protected override void ApplyEditorChangeEventStartListen()
        {
        }



        private void btnFindValue_Click(object sender, EventArgs e)
        {
            // Opens the MutiText dialog seeded with the current text. The result is copied back
            // only on OK.
            MutiText form = new MutiText(cboFindValue.Text, false);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                cboFindValue.Text = form.TextContent;
            }
        }

        private void btnReplaceValue_Click(object sender, EventArgs e)
        {
            MutiText form = new MutiText(cboReplaceValue.Text, false);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                cboReplaceValue.Text = form.TextContent;
            }
        }

        /// <summary>
        /// Shared by all three radio buttons, so one switch runs it twice: once for the button
        /// being cleared and once for the one being set. Clearing the list first keeps the end
        /// result consistent.
        /// </summary>
        private void rbCurView_CheckedChanged(object sender, EventArgs e)
        {
            m_TextNotes.Clear();
            if (rbCurSelection.Checked)
            {
                ElementSet eleset = wrapper.Selection.Elements;
                if (eleset != null && eleset.Size > 0)
                {
                    foreach (Element ele in eleset)
                    {
                        if (ele is TextNote)
                        {
                            m_TextNotes.Add(ele as TextNote);
                        }
                    }
                }
            }
            else
            {
                List<TextNote> allTextNotes = wrapper.Doc.GetElements<TextNote>(BuiltInCategory.OST_TextNotes);

                if (rbProject.Checked)
                {
                    m_TextNotes.AddRange(allTextNotes);
                    return;
                }

                // Current-view scope keeps only notes whose owner view is the active view.
                ElementId curViewId = wrapper.Doc.ActiveView.Id;

                foreach (TextNote note in allTextNotes)
                {
                    if (curViewId.IsEqual(note.OwnerViewId))
                    {
                        m_TextNotes.Add(note);
                    }
                }
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            // Saved so btnNext_Click can detect that the search text changed since this list was
            // built.
            m_OldFindValue = cboFindValue.Text;
            DataTable dt = new DataTable();
            dt.Columns.Add("匹配", typeof(string));
            dt.Columns.Add("位置", typeof(string));
            dt.Columns.Add("视图类型", typeof(string));
            dt.Columns.Add("TextNote", typeof(string));
            dt.Columns.Add("TextNoteIndex", typeof(int));
            m_FindTextNotes.Clear();
            int findIndex = 0;
            foreach (TextNote ele in m_TextNotes)
            {
                // The note text is loaded into txtContent only so Find can search it. After the
                // rebinding below, txtContent shows the current row's text instead.
                txtContent.Text = ele.Text;
                int start = Find(cboFindValue.Text, 0, FindOptions);
                if (start > -1)
                {
                    Autodesk.Revit.DB.View view = wrapper.Doc.GetElement(ele.OwnerViewId) as Autodesk.Revit.DB.View;
                    string viewName = view == null ? "" : view.Name;
                    string viewType = view == null ? "" : view.ViewType.ToStringChinese();

                    //行索引	  匹配	       位置	    视图类型	 TextNote	TextNoteIndex
                    //0           123        标高-1      楼层平面    123        0

                    dt.Rows.Add(new object[] {
                        cboFindValue.Text,
                        viewName,
                        viewType,
                        ele.Text,
                        findIndex++
                    });
                    // findIndex and this list grow together. If notes A, B and C are scanned and
                    // only A and C match, the rows hold 0 and 1 and m_FindTextNotes is [A, C].
                    m_FindTextNotes.Add(ele);
                }
            }

            DataView dv = new DataView(dt);
            bindingSource1.DataSource = dv;
            // Bound again so that the grid makes the columns of the new table: Mono's grid keeps the
            // columns it had when the binding source's data changes under it.
            dgvInsertParams.DataSource = null;
            dgvInsertParams.DataSource = bindingSource1;

            dgvInsertParams.Columns["TextNote"].Visible = false;
            dgvInsertParams.Columns["TextNoteIndex"].Visible = false;
            dgvInsertParams.AllowUserToOrderColumns = false;

            txtContent.DataBindings.Clear();
            // OnPropertyChanged pushes every change of txtContent.Text into the row at once, which
            // is what triggers bindingSource1_BindingComplete.
            txtContent.DataBindings.Add("Text", this.bindingSource1, "TextNote", true, DataSourceUpdateMode.OnPropertyChanged);

            TextNoteIndex.DataBindings.Clear();
            // The index box follows the current row, and its TextChanged handler enables the
            // replace buttons.
            TextNoteIndex.DataBindings.Add("Text", this.bindingSource1, "TextNoteIndex", true, DataSourceUpdateMode.OnPropertyChanged);

            if (dgvInsertParams.RowCount > 0)
            {
                // Set to minus the search length because btnNext_Click searches from CurrentIndex
                // + length, which starts this first search at 0.
                CurrentIndex = -(m_OldFindValue.Length);
                btnNext_Click(null, null);
            }
        }

        private void cboFindValue_TextChanged(object sender, EventArgs e)
        {
            // The two tests are the same check: both buttons are enabled only when the find text
            // is non-empty.
            btnNext.Enabled = 
                cboFindValue.Text != "" && 
                cboFindValue.Text != string.Empty;

            btnAll.Enabled = btnNext.Enabled;
        }

        private void SetTextSelect()
        {
            // Resets the whole text to regular weight, then bolds m_OldFindValue.Length characters
            // at CurrentIndex.
            if (CurrentIndex > -1)
            {
                IsSelectTextChange = true;
                txtContent.SelectAll();
                txtContent.SelectionFont = new Font("宋体", 14, FontStyle.Regular, GraphicsUnit.Point, 134);

                txtContent.Select(CurrentIndex, m_OldFindValue.Length);
                txtContent.SelectionFont = new Font("宋体", 14, FontStyle.Bold, GraphicsUnit.Point, 134);
                IsSelectTextChange = false;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // A changed search text or an empty grid runs Find All again, and Find All calls back
            // here to highlight its first hit.
            if (m_OldFindValue != cboFindValue.Text
                || dgvInsertParams.RowCount == 0)
            {
                btnAll_Click(null, null);
                return;
            }

            if (dgvInsertParams.RowCount > 0)
            {
                // 向下查找
                CurrentIndex = Find(m_OldFindValue, CurrentIndex + m_OldFindValue.Length, FindOptions);

                if (CurrentIndex < 0)
                {
                    int preIndex = bindingSource1.Position;
                    // 在当前文本中已经查找到最后，定位到下一个
                    bindingSource1.MoveNext();

                    // 防止一个文本的情况
                    if (bindingSource1.Count > 1 && preIndex == bindingSource1.Position)
                    {
                        // 已经到最后一个
                        bindingSource1.MoveFirst();
                    }    

                    // 在新的文标中查找
                    CurrentIndex = Find(m_OldFindValue, 0, FindOptions);
                }

                SetTextSelect();
            }
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboFindValue.Text))
            {
                return;
            }

            // Replaces only while a hit is highlighted. CurrentIndex is -1 after a failed search.
            if (CurrentIndex > -1)
            {
                ReplaceAt(CurrentIndex);

                // 替换
                UpdateToRevit();

                SetTextSelect();
            }
        }

        /// <summary>
        /// Puts the replacement text in place of the found text at index.
        /// </summary>
        private void ReplaceAt(int index)
        {
            // The cut uses the saved search length. With "xxabyy", index 2, "ab" and "Q": last is
            // 4 and the result is "xx" + "Q" + "yy" = "xxQyy".
            string str = txtContent.Text;
            int last = index + m_OldFindValue.Length;
            string newstr = str.Substring(0, index)
                + cboReplaceValue.Text
                + str.Substring(last, str.Length - last);
            txtContent.Text = newstr;
        }

        private void btnReplaceAllCur_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_OldFindValue))
            {
                // Replaces every occurrence in this note that matches the current options.
                int hit = Find(m_OldFindValue, 0, FindOptions);
                while (hit > -1)
                {
                    ReplaceAt(hit);
                    // Continues after the inserted text, so a replacement that contains the search
                    // text is not matched again. With "ab ab" replaced by "abc": hits at 0 and
                    // then at 4 give "abc abc", and the search from 7 returns -1.
                    hit = Find(m_OldFindValue, hit + cboReplaceValue.Text.Length, FindOptions);
                }

                // 替换
                UpdateToRevit();

                SetTextSelect();
            }
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            // Each pass replaces every hit in the current row. UpdateToRevit then removes that row
            // once no hit remains, and the next row becomes current.
            bindingSource1.MoveFirst();
            while (dgvInsertParams.RowCount > 0)
            {
                int rowCount = dgvInsertParams.RowCount;
                btnReplaceAllCur_Click(null, null);
                // If a pass removed no row, the loop stops so it cannot repeat on the same note.
                if (dgvInsertParams.RowCount == rowCount)
                {
                    break;
                }
            }
        }

        #region method
        private void TextNoteIndex_TextChanged(object sender, EventArgs e)
        {
            // The three replace buttons are enabled only while the bound index box holds text.
            btnReplaceAllCur.Enabled = TextNoteIndex.Text.Length > 0;
            btnReplace.Enabled = btnReplaceAllCur.Enabled;
            btnReplaceAll.Enabled = btnReplaceAllCur.Enabled;
        }

        private void UpdateToRevit()
        {
            // The row's stored index is used, not the binding position, because rows are removed
            // while m_FindTextNotes keeps its length.
            int index = TextNoteIndex.Text.ToInt();
            if (index > -1 && index < m_FindTextNotes.Count)
            {
                using (Transaction ts = new Transaction(wrapper.Doc, "FindAndReplace"))
                {
                    ts.Start();
                    try
                    {
                        // The whole edited text replaces the note's text. On an exception the
                        // error is shown and the transaction is rolled back.
                        m_FindTextNotes[index].Text = txtContent.Text;
                        wrapper.Doc.Regenerate();
                        ts.Commit();
                    }
                    catch (Exception ex)
                    {
                        MessageShow.Show(ex);
                        ts.RollBack();
                    }
                }

                // 在当前文本中继续查找，若已无匹配则移除该项并重新查找
                CurrentIndex = Find(m_OldFindValue, Math.Min(CurrentIndex + cboReplaceValue.Text.Length, txtContent.Text.Length), FindOptions);

                if (CurrentIndex < 0)
                {
                    // 在当前文本中已经替换完
                    bindingSource1.RemoveCurrent();

                    // 在新的文标中查找
                    CurrentIndex = Find(m_OldFindValue, 0, FindOptions);
                }
            }
        }
        #endregion

        private void dgvInsertParams_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The grid uses EditOnEnter. Making the entered cell read-only stops an editor from
            // opening, and leaving the cell restores the flag.
            dgvInsertParams[e.ColumnIndex, e.RowIndex].ReadOnly = true;
        }

        private void dgvInsertParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            dgvInsertParams[e.ColumnIndex, e.RowIndex].ReadOnly = false;
        }

        private void dgvInsertParams_SelectionChanged(object sender, EventArgs e)
        {
            // When the current row changes, the search restarts at 0 in the newly bound text.
            CurrentIndex = Find(m_OldFindValue, 0, FindOptions);
            SetTextSelect();
        }

        private int Find(string str, int start, RichTextBoxFinds options)
        {
            int s = 0;
            // 只有在区分大小写的情况下才在源文档进行查询，否则新建一个内容转换后进行查询
            if (chkMatchCase.Checked)
            {
                // Searching with MatchCase uses txtContent directly.
                s = txtContent.Find(str, start, options);
            }
            else
            {
                // Without MatchCase, both the text and the pattern are lowercased into the hidden
                // box. The offset found there is then used on txtContent, which relies on
                // lowercasing keeping every character at the same position.
                txtContentIgnore.Text = txtContent.Text.ToLower();
                s = txtContentIgnore.Find(str.ToLower(), start, options);
            }
            return s;
        }
    }
}
