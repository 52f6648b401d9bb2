using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.XTManage.Common.Forms
{
    /// <summary>
    /// Uses the same container pattern as ZentanorPanel. Its components are released only through
    /// Dispose(true).
    /// </summary>
    public class ZentanorUserControl : UserControl
    {
        public ZentanorUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the control to the given container so the container disposes it. A null container
        /// throws before InitializeComponent runs.
        /// </summary>
        public ZentanorUserControl(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            //
            // This call is required by the Windows.Forms Designer.
            //
            InitializeComponent();
        }

        private IContainer components;

        ///
        /// Clean up any resources being used.
        ///
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        //发生在控件激活时
        public void OnActived(EventArgs e)
        {


        }

        //发生在控件首次初始化加载时
        public void OnInitLoad(EventArgs e)
        {


        }

    }




}
