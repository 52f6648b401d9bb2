/*
 * Draws a two-click rubber-band line over a view window from a global mouse hook and inherits its
 * fields and setup from LineHookWrapper. Its mouse handler is a two-state machine on status. In
 * state 0 a left-button event records the first point in client coordinates. In state 1 each later
 * event draws a green line from that point to the cursor, as long as the hook's view handle has
 * not changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Hook;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class BeamTagHookWrapper : LineHookWrapper
    {

        public BeamTagHookWrapper(IntPtr viewHwnd) : base(viewHwnd)
        {  
        }

        /// <summary>
        /// Replaces LineHookWrapper's handler with its own copy of the logic; nothing here calls
        /// the base version.
        /// </summary>
        protected override void OnMouseActivity(object sender, MouseActivityEventArgs e)
        {
            switch (status)
            {
                case 0:
                    {
                        if (MouseButtons.Left == e.Button)
                        {
                            // Hook events carry screen coordinates, and ScreenToClient converts
                            // them so that drawing through Graphics.FromHwnd lands under the
                            // cursor. Example: a click at screen (500, 300) over a client area
                            // that starts at (100, 50) is stored as (400, 250).
                            IntPtr _CurrentHwnd = hook.ViewHwnd;
                            Win32APIMethod.POINTAPI _APoint = new Win32APIMethod.POINTAPI(e.X, e.Y);
                            Win32APIMethod.ScreenToClient(_CurrentHwnd, ref _APoint);
                            mouseTrackInfo.AX = _APoint.X;
                            mouseTrackInfo.AY = _APoint.Y;
                            mouseTrackInfo.CurrentHwnd = _CurrentHwnd;
                            // From here on every mouse event, plain moves included, redraws the
                            // line; nothing in this class sets status back to 0.
                            status = 1;
                        }
                    }
                    break;
                case 1:
                    {
                        // Drawing happens only while the hook's view handle equals the one saved
                        // at the first click, so events after the view changes draw nothing.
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
                                // The window is redrawn before the new line is painted. Tracker's
                                // repainting is paused while the line is drawn and restarted for
                                // the view afterwards.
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
