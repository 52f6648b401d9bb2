/*
 * Offers a modeless form for picking Revit elements in one of three ways: a single pick, a window
 * box or several picks, all restricted by CurFilter and prompted with TipMesage. On load the
 * single-pick option is checked and GetSelectedElement runs through ExecuteCommand. Checking
 * another option calls AnewExecute. GetSelectedElement gathers the chosen elements and hands them
 * to DoDealElement subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 图元选择窗体。
    /// </summary>
    public partial class ElementSelect : ModelessForm
    {
        /// <summary>
        /// 单选、多选、框选。
        /// </summary>
        public ElementSelect(ISelectionFilter filter, string strMsg)
        {
            // The radio buttons only exist after InitializeComponent, so it must run before
            // anything touches them.
            InitializeComponent();
            AutoConfigForm();
            this.CurFilter = filter;
            this.TipMesage = strMsg;
        }

        /// <summary>
        /// 当前过滤。
        /// </summary>
        public ISelectionFilter CurFilter { get; set; }

        /// <summary>
        /// 提示信息。
        /// </summary>
        public string TipMesage { get; set; }


        #region 图元选择处理事件
        /// <summary>
        /// 触发执行器。
        /// </summary>
        public event SendElementDeal DoDealElement;
        /// <summary>
        /// Handlers are raised only when at least one subscriber exists. With none, a completed
        /// selection is silently dropped.
        /// </summary>
        public virtual void OnDoDealElement(ElementSelectEventArgs e)
        {
            if (DoDealElement != null)
            {
                DoDealElement(e);
            }
        }
        #endregion

      
        /// <summary>
        /// 窗口框选可见性。
        /// </summary>
        public bool RdoWindowVisible
        {
            get
            {
                return this.rdoWindow.Visible;
            }
            set
            {
                this.rdoWindow.Visible = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Setting Checked raises CheckedChanged, so rdo_CheckedChanged calls AnewExecute
            // before the ExecuteCommand call below.
            rdoSingle.Checked = true;
            ExecuteCommand(() =>
            {
                ActiveRevitForm();
                return GetSelectedElement();
            });
        }
        /// <summary>
        /// 选择方式改变。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void rdo_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdo=sender as RadioButton;
            
            // CheckedChanged fires both for the button being cleared and for the one being set.
            // This test makes only the newly checked button restart selection, once per switch.
            if(rdo.Checked)
            {
                base.AnewExecute();
            }
        }
        /// <summary>
        /// 获取选择的图元。
        /// </summary>
        /// <returns></returns>
        public Result GetSelectedElement()
        {

            // The three checks are independent. If no button is checked, els stays null and the
            // event is raised with a null list.
            List<Element> els = null;
            if (rdoSingle.Checked)
            {
                // For example, with TipMesage "墙" the prompt becomes "请选择墙。". A null result is
                // treated as a cancelled pick.
                Element el = wrapper.UIApp.PickElement("请选择" + TipMesage + "。", CurFilter);
                if (el == null)
                {
                    return Result.Cancelled;
                }
                els = new List<Element>();
                els.Add(el);
            }
            if (rdoWindow.Checked)
            {
                
                els = wrapper.UIApp.WindowSelectElement("请框选" + TipMesage + "。", CurFilter);
                if (els == null)
                {
                    return Result.Cancelled;
                }
            }
            if (rdoMutilPick.Checked)
            {
                els = wrapper.UIApp.PickElements("请选择" + TipMesage + "。", CurFilter);
                if (els == null)
                {
                    return Result.Cancelled;
                }
            }
            // The event is raised only after a pick succeeds. A cancelled pick returns before
            // reaching it.
            ElementSelectEventArgs e = new ElementSelectEventArgs(this, els);
            OnDoDealElement(e);
            return Result.Succeeded;
        }
      
    }
}
