/*
 * Modeless form that holds a floor raise/lower distance and a pick mode; on load it passes itself
 * to a FloorUpDownOper run through ExecuteCommand, which can read CreateType and Distance from it.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSlab.FloorModify
{
    public partial class FloorUpDownForm : ModelessForm
    {
        public FloorUpDownForm()
            : base()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        public CreateStyles CreateType
        {
            get
            {
                if (radSingle.Checked)
                    return CreateStyles.单个;
                else if (radArea.Checked)
                    return CreateStyles.框选;
                // If neither radio button is checked, this falls back to 单个.
                return CreateStyles.单个;
            }
        }

        public double Distance
        { get { return txtNumber.Text.ToDouble(); } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Single pick is checked first, so a mode is set before saved data is loaded and the
            // operation starts.
            radSingle.Checked = true;
            LoadFormData();

            base.ExecuteCommand(() =>
            {
                FloorUpDownOper oper = new FloorUpDownOper(wrapper, this);
                return oper.Execute();
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
    }
}
