/*
 * A modeless dialog that gathers index-symbol settings (numbers, upper and lower text, index type,
 * options, font) and serves them through read-only properties that read the controls on every
 * access, filling in defaults for blank input. On load it fills the lists, loads stored form data,
 * syncs the option checkboxes to the chosen index type, then passes itself and the wrapper to an
 * IndexTagManage and runs its Create through ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitText.Text;

namespace ZENTANOR.RevitSign.Signs
{
    public partial class IndexTagForm : ModelessForm
    {
        public IndexTagForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// rdoNoLine and rdoLine are tested in turn, so any other state, including rdoCut checked,
        /// yields CutIndex.
        /// </summary>
        public IndexTagType IndexTagType
        {
            get
            {
                if (rdoNoLine.Checked)
                {
                    return IndexTagType.NoneLineIndex;
                }
                else if (rdoLine.Checked)
                {
                    return IndexTagType.LineIndex;
                }
                else
                {
                    return IndexTagType.CutIndex;
                }
            }
        }

        public bool IsRange
        {
            get
            { 
                // chkRange is enabled only for line index, so a tick left over from that mode is
                // ignored under other types; IsAddPoint and IsMoreCut return the tick whether or
                // not their box is enabled.
                return chkRange.Enabled && chkRange.Checked;
            }
        }

        public bool IsAddPoint
        {
            get 
            { 
                return chkAddPoint.Checked;
            }
        }

        public bool IsMoreCut
        {
            get 
            { 
                return chkMoreCut.Checked;
            }
        }

        public string IndexNumber
        {
            get
            {
                // Blank or whitespace-only text falls back to "1"; the "—" list item is not blank
                // and is returned as it stands.
                string str = cboIndexNumber.Text.Trim();
                if (string.IsNullOrEmpty(str))
                {
                    str = "1";
                }
                return str;
            }
        }

        public string IndexDwrNumber
        {
            get
            {
                string str = cboIndexDwrNumber.Text.Trim();
                if (string.IsNullOrEmpty(str))
                {
                    str = "一";
                }
                return str;
            }
        }

        public string TopText
        {
            get
            {
                return txtTopText.Text.Trim();
            }
        }

        public string DownText
        {
            get
            {
                return txtDownText.Text.Trim();
            }
        }

        public double FontSize
        {
            get
            {
                var size = 0.0;
                size = txtFontHeight.Text.ToDouble();
                // A parsed height of zero is replaced by the 3.0 default.
                if (size == 0)
                {
                    size = 3.0;
                }
                // Every read writes the value back with one decimal, so typing "4" returns 4 and
                // the box then shows "4.0".
                txtFontHeight.Text = size.ToString("F1");
                return size;
            }
        }

        public string FontType
        {
            get
            {
                return drpFontTypes.Text;
            }
        }

        public bool IsExLine
        {
            get
            {
                return chkExtLine.Checked;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitData();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Enablement is synced after LoadFormData so that it matches whichever radio ends up
        /// checked; the handler ignores its arguments, so nulls are passed.
        /// </summary>
        protected virtual void InitData()
        {
            initial();
            LoadFormData();
            rdoNoLine_CheckedChanged(null, null);
            ExecuteCommand(() =>
            { 
                var indexTag = new IndexTagManage(this.wrapper, this);
                return indexTag.Create();
            });
        }   

        private void initial()
        {
            // Both number lists share these items; index 1 selects "1" for the index number, and
            // index 0 selects "—" for the drawing number.
            string[] items = new string[] {"—","1","2","3","4","5","6","7","8","9","10"};
            cboIndexNumber.Items.Clear();
            cboIndexNumber.Items.AddRange(items);
            cboIndexNumber.SelectedIndex = 1;

            cboIndexDwrNumber.Items.Clear();
            cboIndexDwrNumber.Items.AddRange(items);
            cboIndexDwrNumber.SelectedIndex = 0;

            drpFontTypes.Items.Clear();
            // SelectedValue is matched against each font entry's Name property, so ValueMember
            // must name it.
            drpFontTypes.ValueMember = "Name";
            drpFontTypes.DataSource = PubMethod.GetFontFamilys();
            drpFontTypes.SelectedValue = RevitUtils.GetZENTANORFontName();
        }

        /// <summary>
        /// Handler shared by all three index-type radios, each enabling only the options its type
        /// uses.
        /// </summary>
        private void rdoNoLine_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoNoLine.Checked)
            {
                chkRange.Enabled = false;
                chkAddPoint.Enabled = false;
                chkMoreCut.Enabled = false;
            }

            if (rdoLine.Checked)
            {
                chkRange.Enabled = true;
                chkAddPoint.Enabled = true;
                chkMoreCut.Enabled = false;
            }

            if (rdoCut.Checked)
            {
                chkRange.Enabled = false;
                chkAddPoint.Enabled = true;
                chkMoreCut.Enabled = true;
            }
        }

        private void IndexTagForm_MouseLeave(object sender, EventArgs e)
        {
            // Reads FontSize only for its side effect of normalising the height text when the
            // pointer leaves the form.
            FontSize.ToString();
        }

        /// <summary>
        /// Shared by both "..." buttons; btnBaseValue edits the lower text and any other button the
        /// upper text, and the box changes only when MutiText closes with OK.
        /// </summary>
        private void btnTopValue_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                var text = txtTopText.Text;
                var txtBox = (Control)txtTopText;
                if (btn.Name.Equals("btnBaseValue"))
                {
                    text = txtDownText.Text;
                    txtBox = (Control)txtDownText;
                }
                var form = new MutiText(text, false, true);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    txtBox.Text = form.TextContent;
                }
            }
        }
    }
}
