/*
 * Defines a base form whose subclasses can ask subscribers, typically a parent form, to refresh by
 * raising an event that carries an OperateEventArgs. It also sets up the form's default font,
 * font-based scaling and client size.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.Drawing;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 对象类的窗口类型定义
    /// </summary>
    public class DataTransfersForm : ZENTANOR.DotNetDll.WinForms.BaseForm
    {
        public DataTransfersForm()
        {
            // This applies the font, scaling and size set in InitializeComponent, so it has to run
            // before the form is shown.
            InitializeComponent();
        }

        public event DTranEventHandler DoFreshParenForm;
        //显示界面或确定操作后需要执行的操作
        public virtual void OnDoFreshParenForm(OperateEventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed, and every
            // subscriber receives the same OperateEventArgs instance.
            if (DoFreshParenForm != null) DoFreshParenForm(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose and not during
            // finalization, and this happens before the base form cleans up.
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }

        private IContainer components = null;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ClientSize = new System.Drawing.Size(242, 127);
            this.Name = "DataTransfersForm";
            this.Text = "DataTransfersForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
