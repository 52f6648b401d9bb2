/*
 * Dialog that asks for a zone number and returns it trimmed. OK sets the result to OK and closes.
 * Cancel, Escape or the title-bar close all end with Cancel. Callers read SubName after checking
 * DialogResult.
 */
using System;
using System.Windows.Forms;

using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitGrid.Forms
{
    public partial class SubNameForm : ModelessForm
    {
        /// <summary>
        /// Text is trimmed both when read and when set, so surrounding spaces never reach the
        /// caller.
        /// </summary>
        public string SubName
        {
            get
            {
                return this.txtSubName.Text.Trim();
            }
            set
            {
                this.txtSubName.Text = value.Trim();
            }
        }

        public SubNameForm()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Any close not started by OK, such as the window's close box, is normalised to Cancel so
        /// callers only have to test for OK.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            base.OnClosed(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
