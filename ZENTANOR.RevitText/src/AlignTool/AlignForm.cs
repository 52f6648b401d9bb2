/*
 * Hosts the beam, column and wall alignment commands in a modeless form whose two radio buttons
 * choose edge or centre alignment. OnLoad picks an alignment operation from commandType, gives it
 * this form and the wrapper, and passes its Align call to ExecuteCommand. The operation reads
 * alignType back through its form reference while it runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.RevitText.AlignTool
{
    public partial class AlignForm : ModelessForm
    {
        /// <summary>
        /// Set by the constructor; OnLoad reads it once to pick the operation and the window title.
        /// </summary>
        public CommandType commandType = CommandType.BeamAlignToColumn;
        /// <summary>
        /// Derived from the radio buttons on every read, so an operation sees the user's current
        /// choice rather than a stored copy.
        /// </summary>
        public AlignType alignType
        {
            get
            {
                if (this.rdoBorder.Checked) { return AlignType.BorderAlign; }
                return AlignType.CenterAlign;
            }
        }
        public AlignForm(CommandType commandType)
        {
            InitializeComponent();
            this.AutoConfigForm();
            this.commandType = commandType;
            // The designer already checks rdoBorder, so these assignments change nothing and raise
            // no CheckedChanged event.
            rdoBorder.Checked = true; rdoCenter.Checked = false;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(() =>
            {
                BaseAlignOper oper = null;
                // An unrecognised commandType gets the same title as WallColumnBeamAlign but a
                // BeamAlignToColumnOper.
                switch (commandType)
                {
                    case CommandType.BeamAlignToColumn:
                        this.Text = "梁与柱齐";
                        oper = new BeamAlignToColumnOper();
                        break;
                    case CommandType.BeamAlignToWall:
                        this.Text = "梁与墙齐";
                        oper = new BeamAlignToWallOper();
                        break;
                    case CommandType.ColumnAlignToBeam:
                        this.Text = "柱与梁齐";
                        oper = new ColumnAlignToBeamOper();
                        break;
                    case CommandType.ColumnAlignToWall:
                        this.Text = "柱与墙齐";
                        oper = new ColumnAlignToWallOper();
                        break;
                    case CommandType.WallAlignToBeam:
                        this.Text = "墙与梁齐";
                        oper = new WallAlignToBeamOper();
                        break;
                    case CommandType.WallAlignToColumn:
                        this.Text = "墙与柱齐";
                        oper = new WallAlignToColumnOper();
                        break;
                    case CommandType.WallColumnBeamAlign:
                        this.Text = "墙柱梁齐";
                        oper = new WallColumnBeamAlignOper();
                        break;
                    default:
                        this.Text = "墙柱梁齐";
                        oper = new BeamAlignToColumnOper();
                        break;
                }
                // Both references must be set before Align, because Align reads form.alignType and
                // uses wrapper for the document and picking.
                oper.form = this;
                oper.wrapper = wrapper;
                return oper.Align();
            }
           );
            rdoBorder.Checked = true; rdoCenter.Checked = false;
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        /// <summary>
        /// Switching buttons raises CheckedChanged twice, once for the button being cleared and
        /// once for the one being set; the Checked test ensures AnewExecute runs only once per
        /// switch.
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdo = sender as RadioButton;
            if (rdo.Checked)
            {
                this.AnewExecute();
            }
        }
        /// <summary>
        /// Resets to edge alignment when the form is shown; if rdoCenter was checked, this raises
        /// the change event and so calls AnewExecute.
        /// </summary>
        private void AlignForm_Shown(object sender, EventArgs e)
        {
            rdoBorder.Checked = true;
        }
    }
}
