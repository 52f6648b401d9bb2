/*
 * Holds an empty user control with a components container and font-based autoscaling. Dispose
 * releases that container before the base control is disposed.
 */
using System.Windows.Forms;

namespace ZENTANOR.RevitColumn.STSNT.Ctrs
{
    public class NT2 : UserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        public NT2()
        {
            InitializeComponent();
        }
    }
}
