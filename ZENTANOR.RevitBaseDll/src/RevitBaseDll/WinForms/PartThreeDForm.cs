/*
 * Collects an upward offset, a downward offset and a view name. The OK button parses both offsets
 * into the public up and down fields and sets DialogResult to OK only when both parse. Cancel sets
 * No and closes the form.
 */
#region

using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Application = Autodesk.Revit.ApplicationServices.Application;
using Exception = System.Exception;
using ZENTANOR.RevitBaseDll.WinForms;

#endregion

namespace ZENTANOR.RevitBaseDll.WinForms
{
    public partial class PartThreeDForm : ModelessForm
    {
        /// <summary>
        /// Set only by the OK handler. A failed parse leaves 0 in the field whose text failed, and
        /// because &amp;&amp; short-circuits, down is not touched when up fails.
        /// </summary>
        public double up;
        public double down;
        public PartThreeDForm() : base()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            LoadFormData();
        }

        /// <summary>
        /// Returns the trimmed text, so a name of only spaces comes back as an empty string.
        /// </summary>
        public string ViewName
        {
            get
            {
                return this.txtName.Text.Trim();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            if (Double.TryParse(this.txtUp.Text, out up) && Double.TryParse(this.txtDown.Text, out down))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCencel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
