using System;
using System.ComponentModel;
using ZENTANOR.RAWall.Creation;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RAWall.Forms
{
    /// <summary>
    /// 幕墙设置窗口基类: the open window is the one cached in CWallSetupCache until it closes, and
    /// each run of its command creates walls through CurtainWallCreate.
    /// </summary>
    public class BaseCurtainSetup : ModelessForm
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public BaseCurtainSetup()
        {
            components = new Container();
            CWallSetupCache.Default = this as ICurtainWallSetup;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            CWallSetupCache.Default = null;
        }

        protected virtual void ExecuteCommand()
        {
            ExecuteCommand(() =>
            {
                var creator = new CurtainWallCreate(wrapper, (ICurtainWallSetup)this);
                return creator.Execute();
            });
        }
    }
}
