/*
 * Modeless dialog for splitting dimensions. On load it runs a SplitManage command that reads the
 * chosen mode, pick or equal parts, and the part count from this form.
 */
namespace ZENTANOR.RevitDimension.SplitCombin
{
    using System;
    using System.Windows.Forms;
    using DotNetDll;
    using ZENTANOR.RevitBaseDll.WinForms;

    public partial class SplitForm : ModelessForm
    {
        public SplitForm()
        {
            this.InitializeComponent();
            this.AutoConfigForm();
        }

        public bool IsSelectPoint
        {
            get { return this.rdoPick.Checked; }
        }

        public int SplitCount
        {
            get
            {
                var tStr = this.txtPart.Text;
                // An empty count or any value of 1 or less becomes 10 and is written back to the
                // box, e.g. "1" gives 10 while "4" gives 4.
                if (string.IsNullOrEmpty(tStr) || tStr.ToInt() <= 1)
                {
                    tStr = "10";
                }

                this.txtPart.Text = tStr;
                return tStr.ToInt();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadFormData();
            // Saved form data is loaded before the command starts, so SplitManage sees the
            // restored settings.
            this.ExecuteCommand(() =>
            {
                var manage = new SplitManage(this, wrapper);
                return manage.Execute();
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        private void rdoPick_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; the count box is editable only in equal-parts
            // mode.
            this.txtPart.Enabled = this.rdoPart.Checked;
        }
    }
}
