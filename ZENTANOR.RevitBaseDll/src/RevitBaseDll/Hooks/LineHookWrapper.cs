/*
 * Lets the user rubber-band a line over a view window through a global mouse hook and exposes its
 * two endpoints as vertical and horizontal relations. The mouse handler is a two-state machine on
 * the inherited status field. In state 0 a left-button event records point A in client coordinates
 * along with its window. In state 1 every later event takes the cursor as point B and draws a
 * green line from A to B, both directly and through Tracker. Subclasses reuse the tracking field
 * and font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Hook;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class LineHookWrapper : HookWrapperBase
    {
        /// <summary>
        /// The wrapper owns this font and releases it in Dispose after the base hook has been
        /// disposed.
        /// </summary>
        protected Font font = new Font("宋体", 11);
        /// <summary>
        /// Holds point A, point B and the window handle saved at the first click. It is protected
        /// so subclasses such as BeamTagHookWrapper update the same record.
        /// </summary>
        protected MouseTrackInfoEx mouseTrackInfo;

        public LineHookWrapper(IntPtr viewHwnd) : base(KeyBordHookFlags.Mouse, viewHwnd)
        {
            mouseTrackInfo = new MouseTrackInfoEx();
            hasInited = true;
        }
        /// <summary>
        /// Each read builds a new relation from the current A and B endpoints, so the value follows
        /// the latest tracked mouse position.
        /// </summary>
        public virtual VTwoPointRelation VRelation
        {
            get
            {
                return new VTwoPointRelation(mouseTrackInfo.APoint, mouseTrackInfo.BPoint);
            }
        }
        public virtual HTwoPointRelation HRelation
        {
            get
            {
                return new HTwoPointRelation(mouseTrackInfo.APoint, mouseTrackInfo.BPoint);
            }
        }

        /// <summary>
        /// The base hook is disposed first, then the font. Setting font to null makes a second
        /// Dispose call skip it.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (font != null)
            {
                font.Dispose();
                font = null;
            }
        }


        protected override void OnMouseActivity(object sender, MouseActivityEventArgs e)
        {
            switch (status)
            {
                case 0:
                    {
                        // Only a left-button event starts a line; mouse moves and other buttons
                        // leave status at 0.
                        if (MouseButtons.Left == e.Button)
                        {
                            IntPtr _CurrentHwnd = hook.ViewHwnd;
                            Win32APIMethod.POINTAPI _APoint = new Win32APIMethod.POINTAPI(e.X, e.Y);
                            // Converts the screen point of the event into client coordinates of
                            // the view. Example: a screen point of (500, 300) over a client origin
                            // of (100, 50) becomes (400, 250).
                            Win32APIMethod.ScreenToClient(_CurrentHwnd, ref _APoint);
                            mouseTrackInfo.AX = _APoint.X;
                            mouseTrackInfo.AY = _APoint.Y;
                            mouseTrackInfo.CurrentHwnd = _CurrentHwnd;
                            // After this, every mouse event redraws the line; this class never
                            // sets status back to 0.
                            status = 1;
                        }
                    }
                    break;
                case 1:
                    {
                        // The line is drawn only while the hook's view handle matches the one
                        // saved at the first click.
                        Win32APIMethod.POINTAPI _BPoint = new Win32APIMethod.POINTAPI(e.X, e.Y);
                        IntPtr _ViewHwnd = hook.ViewHwnd;
                        //screen point to view point.
                        if (mouseTrackInfo.CurrentHwnd == _ViewHwnd)
                        {
                            Win32APIMethod.ScreenToClient(_ViewHwnd, ref _BPoint);
                            using (Graphics g = Graphics.FromHwnd(_ViewHwnd))
                            {
                                bool hasTracked = false;
                                mouseTrackInfo.BX = _BPoint.X;
                                mouseTrackInfo.BY = _BPoint.Y;
                                // The window is redrawn before the line is painted, so the new
                                // line sits on top of the refreshed contents. Tracker's repainting
                                // stays paused until StartRePaint is called with the view handle.
                                Win32APIMethod.RedrawWindow(_ViewHwnd);
                                Tracker.PauseRePaint();
                                g.DrawLine(Pens.Green, mouseTrackInfo.AX, mouseTrackInfo.AY, mouseTrackInfo.BX, mouseTrackInfo.BY);
                                if (hasTracked)
                                {
                                    hasTracked = true;
                                    Tracker.TrackDrawLine(Pens.Green, mouseTrackInfo.AX, mouseTrackInfo.AY, mouseTrackInfo.BX, mouseTrackInfo.BY);
                                }
                                else      //track first time.
                                {
                                    hasTracked = true;
                                    Tracker.TrackDrawLineR(Pens.Green, mouseTrackInfo.AX, mouseTrackInfo.AY, mouseTrackInfo.BX, mouseTrackInfo.BY);
                                }
                            }
                            Tracker.StartRePaint(_ViewHwnd);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
