/*
 * A LineHookWrapper bound to a view window handle that lets callers set the PA and PB points of
 * its mouse-track info. Its OnMouseActivity override does nothing and does not call the base.
 */
using System;
using ZENTANOR.DotNetDll.Hook;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class DimensionHookWrapper : LineHookWrapper
    {
        public DimensionHookWrapper(IntPtr viewHwnd) : base(viewHwnd) { }

        public void SetPointA(object v)
        {
            this.mouseTrackInfo.PA = v;
        }

        public void SetPointB(object v)
        {
            this.mouseTrackInfo.PB = v;
        }

        protected override void OnMouseActivity(object sender, MouseActivityEventArgs e)
        {
        }
    }
}
