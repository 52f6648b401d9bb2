/*
 * A WinForms user control that lets the user choose one of three Revit pick modes (single,
 * multiple or window) and then runs that pick. Its three radio buttons sit in separate panels of
 * two nested split containers, so the code enforces their mutual exclusion itself and keeps the
 * m_Checked field in step with them. The visibility properties and resize handler re-share the
 * splitter space among the visible buttons. GetSelects reads SelectStyle to choose which pick call
 * to make, and GetCtrlData/SetCtrlData expose that same value as an integer.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.Configration;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    /// <summary>
    /// 选择控件,可以实现单选、多选和框选的功能.
    /// 可以通过设置其属性改变界面中的控件.
    /// </summary>
    public partial class SelectControl : UserControl, IAllowSendCmd, IControlDataAdapter
    {
        /// <summary>
        /// 向用户发送指令
        /// </summary>
        public event EventHandler SelectChanged;

        public SelectControl()
        {
            // Layout must run after InitializeComponent, because it reads the split containers'
            // sizes and the buttons' visibility that the designer sets.
            InitializeComponent();
            SetLeftSplitContainer();
        }

        /// <summary>
        /// Handles CheckedChanged for all three buttons. Each button is in a different panel, so
        /// WinForms' automatic radio grouping never unchecks the others and this method does it.
        /// </summary>
        private void rbSingle_Click(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null)
            {
                if (rb.Checked)
                {
                    // Unchecking the other two buttons re-enters this handler for each of them
                    // with rb.Checked false. Those nested calls only recompute m_Checked and raise
                    // no event.
                    rbSingle.Checked = rb == rbSingle;
                    rbMulti.Checked = rb == rbMulti;
                    rbFrame.Checked = rb == rbFrame;
                }
            }

            if (rbSingle.Checked)
            {
                m_Checked = SelectStyle.Single;
            }
            if (rbMulti.Checked)
            {
                m_Checked = SelectStyle.Multiple;
            }
            if (rbFrame.Checked)
            {
                m_Checked = SelectStyle.Frame;
            }

            // SelectChanged fires after m_Checked is updated, so handlers see the new choice.
            if (rb != null && rb.Checked)
            {
                // Only the button that became checked raises SelectChanged, so one user click
                // gives one event rather than one per button that changed.
                this.OnSelectChanged(e);
            }
        }

        /// <summary>
        /// Falls back to the first visible button in the order single, multiple, frame. If none is
        /// visible, nothing is checked and m_Checked keeps its last value.
        /// </summary>
        private void SetDefaultChecked()
        {
            if (rbSingle.Visible)
            {
                rbSingle.Checked = true;
                return;
            }
            if (rbMulti.Visible)
            {
                rbMulti.Checked = true;
                return;
            }
            if (rbFrame.Visible)
            {
                rbFrame.Checked = true;
            }
        }

        private void OnSelectChanged(EventArgs e)
        {
            if (this.SelectChanged != null)
            {
                this.SelectChanged(this, e);
            }
        }

        public Type ControlType
        {
            get { return typeof(SelectControl); }
        }

        public object GetCtrlData(Control control)
        {
            // Exposes the style as its integer value. The control argument is ignored.
            return (int)this.SelectStyle;
        }

        public bool SetCtrlData(Control control, object value)
        {
            // The value is unboxed straight to SelectStyle, so it must be a boxed SelectStyle or
            // its exact underlying integer type. A style whose button is hidden is ignored by the
            // setter, yet this still returns true.
            this.SelectStyle = (SelectStyle)value;
            return true;
        }

        /// <summary>
        /// 设置左侧的分割线，并调用方法设置右侧分割线.
        /// </summary>
        private void SetLeftSplitContainer()
        {
            if (rbSingle.Visible)
            {
                // Vertical orientation places the panels side by side, so the usable length is the
                // width; otherwise it is the height.
                var len = scLeft.Orientation == Orientation.Vertical ? scLeft.Width : scLeft.Height;

                int count = 1;
                if (rbMulti.Visible)
                {
                    count++;
                }
                if (rbFrame.Visible)
                {
                    count++;
                }
                // Gives the left panel an equal share. For example, a width of 221 with all three
                // buttons visible gives 221 / 3 = 73.
                scLeft.SplitterDistance = len / count;
            }
            else
            {
                // A hidden single button collapses the left panel; Panel1MinSize is 0 in the
                // designer, which allows this.
                scLeft.SplitterDistance = 0;
            }

            SetRightSplitContainer();
        }

        /// <summary>
        /// 设置右侧的分割线.
        /// </summary>
        private void SetRightSplitContainer()
        {
            var len = scRight.Orientation == Orientation.Vertical ? scRight.Width : scRight.Height;

            if (rbMulti.Visible)
            {
                // The right container splits its own length again: half each when both remaining
                // buttons are shown, and all of it to the multiple button when frame is hidden.
                scRight.SplitterDistance = rbFrame.Visible ? len / 2 : len;
            }
            else
            {
                scRight.SplitterDistance = 0;
            }
        }

        /// <summary>
        /// Keeps both containers in the same orientation so the three buttons line up along one
        /// axis.
        /// </summary>
        private Orientation Orientation
        {
            get
            {
                return scLeft.Orientation;
            }
            set
            {
                scLeft.Orientation = value;
                scRight.Orientation = value;
            }
        }

        /// <summary>
        /// 是否显示单选控件.
        /// </summary>
        public bool HasSingle
        {
            get { return rbSingle.Visible; }
            set
            {
                rbSingle.Visible = value;
                // Hiding the checked button moves the check to another visible one, which also
                // updates m_Checked through the CheckedChanged handler.
                if (!rbSingle.Visible && rbSingle.Checked)
                {
                    this.SetDefaultChecked();
                }

                SetLeftSplitContainer();
            }
        }

        /// <summary>
        /// 是否显示多选控件.
        /// </summary>
        public bool HasMulti
        {
            get { return rbMulti.Visible; }
            set
            {
                rbMulti.Visible = value;
                if (!rbMulti.Visible && rbMulti.Checked)
                {
                    this.SetDefaultChecked();
                }

                SetLeftSplitContainer();
            }
        }

        /// <summary>
        /// 是否显示框选控件.
        /// </summary>
        public bool HasFrame
        {
            get { return rbFrame.Visible; }
            set
            {
                rbFrame.Visible = value;
                if (!rbFrame.Visible && rbFrame.Checked)
                {
                    this.SetDefaultChecked();
                }

                SetLeftSplitContainer();
            }
        }

        private SelectStyle m_Checked = SelectStyle.Single;
        /// <summary>
        /// 需要用户选择的选择方式.
        /// </summary>
        public SelectStyle SelectStyle
        {
            get
            {
                return m_Checked;
            }
            set
            {
                RadioButton rb = null;

                // A request for a style whose button is hidden is silently ignored, and the
                // previous style stays in effect.
                if (value == SelectStyle.Single && rbSingle.Visible)
                {
                    rb = rbSingle;
                }
                else if (value == SelectStyle.Multiple && rbMulti.Visible)
                {
                    rb = rbMulti;
                }
                else if (value == SelectStyle.Frame && rbFrame.Visible)
                {
                    rb = rbFrame;
                }

                if (rb != null)
                {
                    // m_Checked is set before the button is checked. Checking the button re-runs
                    // the handler, which derives the same value and raises SelectChanged if the
                    // button was not already checked.
                    m_Checked = value;
                    rb.Checked = true;
                }
            }
        }

        /// <summary>
        /// 窗口大小修改时重新布局
        /// </summary>
        private void scLeft_Resize(object sender, EventArgs e)
        {
            // A control wider than it is tall lays the buttons out side by side; otherwise they
            // are stacked.
            this.Orientation = scLeft.Width > scLeft.Height ? Orientation.Vertical : Orientation.Horizontal;

            SetLeftSplitContainer();
        }


        /// <summary>
        /// 根据界面中选择的选择方式选择图元
        /// </summary>
        public System.Collections.Generic.List<Element> GetSelects(UIApplication app, string statusPrompt = "")
        {
            var eles = new System.Collections.Generic.List<Element>();

            switch (this.SelectStyle)
            {
                case SelectStyle.Single:
                    // A null pick result, not an exception, leaves the list empty; the passed null
                    // filter imposes no restriction.
                    var ele = app.PickElement(statusPrompt, null, ObjectType.Element);
                    if (ele != null) eles.Add(ele);
                    break;
                case SelectStyle.Multiple:
                    // For multiple and frame modes the extension's list is returned as is,
                    // replacing the empty one.
                    eles = app.PickElements(statusPrompt, null);
                    break;
                case SelectStyle.Frame:
                    eles = app.WindowSelectElement(statusPrompt, null);
                    break;
                default:
                    break;
            }

            return eles;
        }

        /// <summary>
        /// 根据界面中选择的选择方式选择图元
        /// </summary>
        public System.Collections.Generic.List<Element> GetSelects(UIApplication app, ISelectionFilter pSelFilter, string statusPrompt = "")
        {
            var eles = new System.Collections.Generic.List<Element>();

            switch (this.SelectStyle)
            {
                case SelectStyle.Single:
                    // Same flow as the overload above, but the filter limits which elements can be
                    // picked in every mode.
                    var ele = app.PickElement(statusPrompt, pSelFilter, ObjectType.Element);
                    if (ele != null) eles.Add(ele);
                    break;
                case SelectStyle.Multiple:
                    eles = app.PickElements(statusPrompt, pSelFilter);
                    break;
                case SelectStyle.Frame:
                    eles = app.WindowSelectElement(statusPrompt, pSelFilter);
                    break;
                default:
                    break;
            }

            return eles;
        }
    }
}
