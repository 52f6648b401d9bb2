/*
 * Hooks mouse activity on a view window and draws an image from a callback beside the cursor. Only
 * mouse moves and left-button releases count. The first such event only arms drawing by moving
 * mouseTrackInfo.Status from 0 to 1, and each later event draws. Each drawing pass pauses Tracker
 * repainting, redraws the window, draws the image and records it with Tracker, then restarts
 * repainting.
 */
using System;
using ZENTANOR.DotNetDll.Hook;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class ImageHookWrapper : HookWrapperBase
    {
        protected MouseTrackInfo mouseTrackInfo;
        public delegate Image CreatePreviewImageHandler();
        protected CreatePreviewImageHandler previwHandler;
        public ImageHookWrapper(CreatePreviewImageHandler previwHandler, IntPtr viewHwnd)
            : base(KeyBordHookFlags.Mouse, viewHwnd)
        {
            this.previwHandler = previwHandler;
            mouseTrackInfo = new MouseTrackInfo();
            if (hook != null)
                mouseTrackInfo.CurrentHwnd = hook.ViewHwnd;
            hasInited = true;
        }

         protected override void OnMouseActivity(object sender, MouseActivityEventArgs e)
         {
             if (e.ActivityType != MouseActivityType.LButtonUp
                 && e.ActivityType != MouseActivityType.MouseMove )
                 return;

            if (!hasInited || mouseTrackInfo == null)
                return;
            switch (mouseTrackInfo.Status)
            {
                // The first qualifying event draws nothing; it records the hook's window if the
                // constructor had none, and then switches to the drawing state.
                case 0:
                    IntPtr hwnd = hook.ViewHwnd;
                    if (mouseTrackInfo.CurrentHwnd == IntPtr.Zero)
                        mouseTrackInfo.CurrentHwnd = hwnd;
                    mouseTrackInfo.Status = 1;
                    break;
                case 1:
                    Win32APIMethod.POINTAPI api = new Win32APIMethod.POINTAPI(e.X, e.Y);
                    IntPtr ptr = hook.ViewHwnd;

                    // Nothing is drawn when the hook now reports a different window from the
                    // recorded one, or when no callback was given.
                    if (mouseTrackInfo.CurrentHwnd != ptr
                        || previwHandler == null)
                        break;
                    // The hook's coordinates are converted to the view's client space before they
                    // are used as the drawing point.
                    Win32APIMethod.ScreenToClient(ptr, ref api);
                    PointF p = new PointF(api.X, api.Y);
                    Graphics graphics = Graphics.FromHwnd(ptr);

                    Tracker.PauseRePaint();
                    Win32APIMethod.RedrawWindow(ptr);
                    Image image = previwHandler();
                    if (image != null)
                    {
                        // Moves the image up by half its height so it is vertically centred on the
                        // cursor: a 40-pixel image at y=100 is drawn from y=80.
                        p.Y = p.Y - image.Height / 2;
                        graphics.DrawImage(image, p);
                        Tracker.TrackDrawImageR(image, p);
                    }
                    
                    graphics.Dispose();
                    Tracker.StartRePaint(ptr);

                    break;
            }
         }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
