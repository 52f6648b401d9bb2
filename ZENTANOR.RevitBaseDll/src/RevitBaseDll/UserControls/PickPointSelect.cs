/*
 * Wraps three radio buttons in one group box as a picker for a creation mode, which is read and
 * written as a CreateStyles value through CreateType. A change to any button's checked state is
 * forwarded as SelectChanged, with the control itself as the sender. The data-adapter methods
 * store the mode as an int and restore it through the same property, so saving and loading follow
 * the same rules as the buttons.
 */
using System.Windows.Forms;
using System;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    public partial class PickPointSelect : UserControl, IAllowSendCmd, ZENTANOR.DotNetDll.Configration.IControlDataAdapter
    {
        #region Constructors
        public PickPointSelect()
        {
            InitializeComponent();
            // Switching between buttons fires CheckedChanged on both the old and the new button,
            // so SelectChanged subscribers hear two events per switch.
            this.rdoPoint.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            this.rdoGrid.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            this.rdoArea.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
        }
        #endregion
        #region Methods
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            this.OnSelectChanged(sender, e);
        }
        public event EventHandler SelectChanged;
        private void OnSelectChanged(object sender, EventArgs e) 
        {
            // Copying the delegate to a local lets the null check and the call see the same
            // handler list.
            EventHandler handler = (EventHandler)this.SelectChanged;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Only the matching button is relabelled; a value outside the three cases changes nothing.
        /// </summary>
        public void SetCheckText(CreateStyles createType, string strText) 
        {
            switch (createType)
            { 
                case CreateStyles.UsePoint:
                    this.rdoPoint.Text = strText;
                    break;
                case  CreateStyles.UseGrid:
                    this.rdoGrid.Text = strText;
                    break;
                case  CreateStyles.UseArea:
                    this.rdoArea.Text = strText;
                    break;
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// 选取的创建方式
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                if (this.rdoPoint.Checked)
                    return CreateStyles.UsePoint;
                else if (this.rdoGrid.Checked)
                    return CreateStyles.UseGrid;
                else if (this.rdoArea.Checked)
                    return CreateStyles.UseArea;
                // Falls back to single point when no button is checked.
                return CreateStyles.UsePoint;
            }
            set
            {
                // Checking one button in the group box clears the others, so each case sets only
                // one button; unlisted values select the point button.
                switch (value)
                { 
                    case CreateStyles.UsePoint:
                        this.rdoPoint.Checked = true;
                        break;
                    case CreateStyles.UseGrid:
                        this.rdoGrid.Checked = true;
                        break;
                    case CreateStyles.UseArea:
                        this.rdoArea.Checked = true;
                        break;
                    default:
                        this.rdoPoint.Checked = true;
                        break;
                }
            }
        }
        #endregion
        #region IAllowSendCmd 成员

        public Type ControlType
        {
            get { return typeof(PickPointSelect); }
        }

        public object GetCtrlData(System.Windows.Forms.Control control)
        {
            // The control argument is ignored; the mode is boxed as an int, so UseGrid, for
            // example, becomes its underlying number.
            return (int)this.CreateType;
        }

        public bool SetCtrlData(System.Windows.Forms.Control control, object value)
        {
            // Expects the value from GetCtrlData, a boxed int or CreateStyles, and always reports
            // success.
            this.CreateType = (CreateStyles)value;
            return true;
        }

        #endregion
    }
}
