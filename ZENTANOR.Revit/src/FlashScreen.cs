using System;
using System.Windows.Forms;

using ZENTANOR.DotNetDll.RUtility;

namespace ZENTANOR.Revit
{
    /// <summary>
    /// The launcher's first form. Once shown it opens SelectVersion as a dialog; on OK the chosen
    /// product and modules go to RevitStartHelper.StartRevit, which writes the .addin manifest and
    /// starts the host. The form then closes, and with it the application.
    /// </summary>
    public class FlashScreen : Form
    {
        public FlashScreen(params string[] args)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Shown += new EventHandler(FlashScreen_Shown);
        }

        private void FlashScreen_Shown(object sender, EventArgs e)
        {
            using (SelectVersion selectVersion = new SelectVersion())
            {
                if (selectVersion.ShowDialog(this) == DialogResult.OK)
                {
                    RevitStartHelper.StartRevit(selectVersion.StartRevit, selectVersion.ZentanorProgs);
                }
            }
            this.Close();
        }
    }
}
