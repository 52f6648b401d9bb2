/*
 * Shows a preview image that follows the mouse over a view window, driven by a global mouse hook.
 * On each mouse event it asks the supplied callback for a new image and an offset. It draws the
 * image at the cursor's client position shifted by that offset, hands a clone to Tracker, and
 * disposes the original. The first event that yields an image records the hook's view handle, and
 * later events draw only while the hook still reports that handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Hook;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class ColumnHookWrapper : HookWrapperBase
    {
        /// <summary>
        /// The callback returns the image and, through offset, where its top-left corner sits
        /// relative to the cursor. A null image skips drawing for that event. The wrapper disposes
        /// every image it gets, so the callback must return a new image each time.
        /// </summary>
        public delegate Image CreatePreviewImageHandler(out PointF offset);

        private CreatePreviewImageHandler handler = null;
        private MouseTrackInfo mouseTrackInfo;

        public ColumnHookWrapper(CreatePreviewImageHandler handler, IntPtr viewHwnd)
            : base(KeyBordHookFlags.Mouse, viewHwnd)
        {
            mouseTrackInfo = new MouseTrackInfo();
            this.handler = handler;
            hasInited = true;
        }

        protected override void OnMouseActivity(object sender, MouseActivityEventArgs e)
        {
            if (handler != null)
            {
                PointF offset;
                Image image = handler.Invoke(out offset);
                if (image != null)
                {
                    IntPtr _ViewHwnd = hook.ViewHwnd;
                    // The first event that has an image records the hook's current view as the
                    // window to draw on.
                    if (mouseTrackInfo.CurrentHwnd == IntPtr.Zero)
                    {
                        mouseTrackInfo.CurrentHwnd = _ViewHwnd;
                    }
                    //screen point to view point.
                    if (mouseTrackInfo.CurrentHwnd == _ViewHwnd)
                    {
                        Win32APIMethod.POINTAPI _BPoint = new Win32APIMethod.POINTAPI(e.X, e.Y);
                        Win32APIMethod.ScreenToClient(_ViewHwnd, ref _BPoint);
                        
                        Tracker.PauseRePaint();
                        using (Graphics g = Graphics.FromHwnd(_ViewHwnd))
                        {
                            // Example: with the cursor at client (200, 150) and an offset of (-16,
                            // -16), the image's top-left corner is drawn at (184, 134).
                            PointF drawPoint = _BPoint.ToPointF();
                            drawPoint.X = drawPoint.X + offset.X;
                            drawPoint.Y = drawPoint.Y + offset.Y;
                            Win32APIMethod.RedrawWindow(_ViewHwnd);
                            g.DrawImage(image, drawPoint);

                            // Tracker gets a clone because the original is disposed right after
                            // drawing.
                            Tracker.TrackDrawImageR((Image)image.Clone(), drawPoint);
                            
                            //释放
                            image.Dispose();
                            image = null;
                        }
                        Tracker.StartRePaint(_ViewHwnd);
                    }
                }
            }
        }

    }
}
