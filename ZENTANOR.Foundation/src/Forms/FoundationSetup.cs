/*
 * Base modeless window for foundation parameter setup. Its data setup stretches an optional
 * plan-view picture. Its command runs foundation creation through the inherited ExecuteCommand
 * wrapper, passing itself as IFoundationSetup. On close it clears the shared
 * FoundSetupCache.Default.
 */
using Autodesk.Revit.DB;
using System;
using System.Windows.Forms;
using ZENTANOR.Foundation.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.Foundation.Forms
{
    /// <summary>
    /// 基础参数设定窗体基类
    /// </summary>
    public class FoundationSetup :ModelessForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FoundationSetup";


        }

        #endregion
        public FoundationSetup()
        {
            InitializeComponent();
        }
        protected override void InitializeData()
        {
            base.InitializeData();
            // The control is looked up by name, so derived forms without a picPlanView simply skip
            // the stretch.
            PictureBox picPlanView = this.FindControl<PictureBox>("picPlanView");
            if (picPlanView != null)
            {
                picPlanView.SizeMode = PictureBoxSizeMode.StretchImage;
            }
        }
        #region 重写父类函数：OnClosed

        /// <summary>
        /// 重写父类函数，在最后执行
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Cleared after base close handling, so no later reader sees a Default left from this
            // closed window.
            FoundSetupCache.Default = null;
        }
        #endregion
        protected virtual void ExecuteCommand()
        {
            this.ExecuteCommand(() =>
            {
                // Derived forms must implement IFoundationSetup, or this cast throws at run time.
                FoundationCreate cmd = new FoundationCreate(wrapper, (IFoundationSetup)this);
                return cmd.Execute();
            });
        }
    }

}
