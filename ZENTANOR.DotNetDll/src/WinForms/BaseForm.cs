/*
 * A base form that takes its icon from resources, stays out of the taskbar and has a fixed border.
 * On load, it runs the InitializeData hook and then makes every ComboBox in FormControls widen its
 * drop-down to fit its items whenever the list opens. On close, it calls SaveFormData before the
 * Closed event is raised.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Security.Principal;
using ZENTANOR.DotNetDll.Configration;

namespace ZENTANOR.DotNetDll.WinForms
{
	public class BaseForm : FormDataProvide
    {
        public BaseForm()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseForm));
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.ShowInTaskbar = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        }

        /// <summary>
        /// 完成窗口加载，并且进行数据初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load first, so Load handlers run before InitializeData and before
            // the ComboBox handlers are attached.
            base.OnLoad(e);
            this.InitializeData();
            this.AutoExtendComboxDropDownWidth();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected virtual void InitializeData()
        {
        }

        /// <summary>
        /// Attaches ComboBox_DropDown to each ComboBox in FormControls, so the drop-down width is
        /// worked out again every time a list opens.
        /// </summary>
        protected  void AutoExtendComboxDropDownWidth()
        {
            Control[] controls = this.FormControls;
            foreach (Control control in controls)
            {
                if (control is ComboBox)
                {
                    ((ComboBox)control).DropDown += new EventHandler(ComboBox_DropDown);
                }
            }
        }
        private void ComboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            if (box == null) { return; }
            int width = box.DropDownWidth;
            using (Graphics g = box.CreateGraphics())
            {
                // When the list has more items than it shows at once, it will scroll, so the
                // scroll bar width plus 5 pixels is added to each measured item.
                int vertScrollBarWidth = (box.Items.Count > box.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth + 5 : 0;

                Font font = box.Font;
                foreach (object s in box.Items)
                {
                    string strItem = s.ToString();
                    int newWidth = (int)Math.Round(g.MeasureString(strItem, font).Width + vertScrollBarWidth);
                    // The width only grows from the current DropDownWidth. For example, starting
                    // at 100 with a widest item of 140.3 pixels and 25 items against 8 visible, a
                    // 17-pixel scroll bar gives 140.3+17+5, which rounds to 162.
                    if (width < newWidth)
                    {
                        width = newWidth;
                    }
                }

                if (box.DropDownWidth != width)
                {
                    box.DropDownWidth = width;
                }
            }
        }

        /// <summary>
        /// 保存对话框数设置
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            //当关闭对话框的时候，设置为对话框数据
            this.SaveFormData();
            // SaveFormData runs before base.OnClosed raises Closed, so Closed handlers run after
            // the save.
            base.OnClosed(e);
        }
    }
}
