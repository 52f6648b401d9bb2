/*
 * Tracks keyboard and mouse input over a view window and draws a live rubber-band preview while
 * the user picks points for either a straight line or an arc. Outside code advances the step
 * number through ChangeStatus and sets the first picked object through ChangePickedA. Each mouse
 * move or left-button release then runs the handler for the current step. That handler converts
 * screen coordinates to the view's client coordinates, stores them in the info object and repaints
 * the preview through the Tracker and GDI+.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Hook;
using ZENTANOR.DotNetDll.Geometry;
using POINTAPI = ZENTANOR.DotNetDll.Win32APIMethod.POINTAPI;
using PointD = ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class LineArcHookWrapper : HookWrapperBase
    {
        /// <summary>
        /// Point store for line mode; null in arc mode.
        /// </summary>
        MouseTrackInfo mouseLineInfo;
        /// <summary>
        /// Point store for arc mode, which adds a third point; null in line mode.
        /// </summary>
        MouseArcInfo mouseArcInfo;
        /// <summary>
        /// Fixed at construction. It chooses which handler OnMouseActivity calls and which store
        /// GetB reads.
        /// </summary>
        bool isLine;

        /// <summary>
        /// Hooks both keyboard and mouse for the given view handle. The base constructor must have
        /// set up hook already, since hook.ViewHwnd is read here.
        /// </summary>
        public LineArcHookWrapper(bool isLine, IntPtr viewHwnd)
            : base(KeyBordHookFlags.Keybord | KeyBordHookFlags.Mouse, viewHwnd)
        {
            this.isLine = isLine;

            if (isLine)
            {
                mouseLineInfo = new MouseTrackInfo();
                mouseLineInfo.CurrentHwnd = hook.ViewHwnd;
                mouseArcInfo = null;
            }
            else
            {
                // Arc mode starts at −1, which matches no case in ProcessArcMessage, so nothing is
                // captured until ChangeStatus moves it to 0.
                this.status = -1;
                mouseArcInfo = new MouseArcInfo();
                mouseArcInfo.CurrentHwnd = hook.ViewHwnd;
                mouseLineInfo = null;
            }

            // Set last, so OnMouseActivity ignores events that arrive before the info objects
            // exist.
            this.hasInited = true;
        }



        /// <summary>
        /// After changing the step, the mouse event is raised again so the handler for the new step
        /// runs without waiting for the next mouse move.
        /// </summary>
        public void ChangeStatus(int value)
        {
            this.status = value;
            base.RaiseMouseEvent();
        }
        /// <summary>
        /// Has no effect in line mode. In arc mode, a non-null PA enables the chord preview at step
        /// 1 and switches step 6 from moving A to tracking B.
        /// </summary>
        public void ChangePickedA(Object value)
        {
            if (mouseArcInfo == null)
                return;
            mouseArcInfo.PA = value;
            base.RaiseMouseEvent();
        }
        /// <summary>
        /// Returns B's client x and writes B's y from the store that matches the mode, giving the
        /// values from the last preview frame.
        /// </summary>
        public int GetB(out int y)
        {
            if (isLine)
            {
                y = mouseLineInfo.BY;
                return mouseLineInfo.BX;
            }
            else
            {
                y = mouseArcInfo.BY;
                return mouseArcInfo.BX;
            }
        }
        /// <summary>
        /// Line mode only, because mouseLineInfo is null in arc mode. AX and AY receive x and y
        /// exactly as given; the ScreenToClient result stays in the local point.
        /// </summary>
        public void SetA(int x, int y)
        {
            POINTAPI point = new POINTAPI(x, y);
            IntPtr hWnd = hook.ViewHwnd;
            mouseLineInfo.CurrentHwnd = hWnd;
            mouseLineInfo.AX = point.X;
            mouseLineInfo.AY = point.Y;
            Win32APIMethod.ScreenToClient(hWnd, ref point);
        }




        protected override void OnMouseActivity(object sender, MouseActivityEventArgs e)
        {
            // Only mouse moves and left-button releases reach the handlers; every other activity
            // type is dropped here.
            if (e.ActivityType != MouseActivityType.MouseMove && e.ActivityType != MouseActivityType.LButtonUp)
                return;
            if (this.hasInited == false)
                return;

            if (isLine)
                ProcessLineMessage(e);
            else
                ProcessArcMessage(e);
        }
        void ProcessLineMessage(MouseEventArgs e)
        {
            if (mouseLineInfo == null)
                return;

            // Status 0 waits for a left-button event and records A. Status 1 redraws the line from
            // A to the cursor on every later event. Any other value draws nothing.
            switch (status)
            {
                case 0://画第一个点
                    if (e.Button == MouseButtons.Left)
                    {
                        POINTAPI point = new POINTAPI(e.X, e.Y);
                        IntPtr hWnd = hook.ViewHwnd;
                        if (mouseLineInfo.CurrentHwnd != IntPtr.Zero)
                        {
                            mouseLineInfo.CurrentHwnd = hWnd;
                        }
                        Win32APIMethod.ScreenToClient(hWnd, ref point);
                        mouseLineInfo.AX = point.X;
                        mouseLineInfo.AY = point.Y;

                        // From here on, each event updates only B, so A stays fixed until the
                        // status is changed from outside.
                        this.status = 1;
                    }
                    break;
                case 1://第一个点画好之后

                    POINTAPI point1 = new POINTAPI(e.X, e.Y);
                    IntPtr hWnd1 = hook.ViewHwnd;
                    // Drawing happens only while the stored handle still matches the hooked view.
                    if (mouseLineInfo.CurrentHwnd == hWnd1)
                    {
                        Graphics g1 = Graphics.FromHwnd(hWnd1);
                        Win32APIMethod.ScreenToClient(hWnd1, ref point1);
                        mouseLineInfo.BX = point1.X;
                        mouseLineInfo.BY = point1.Y;

                        // The order matters here. The Tracker is paused and the window redrawn
                        // before painting, so the new preview is drawn over a fresh frame.
                        // StartRePaint comes only after the Graphics is disposed.
                        this.Tracker.PauseRePaint();
                        Win32APIMethod.RedrawWindow(hWnd1);

                        g1.DrawLine(Pens.Green, mouseLineInfo.AX, mouseLineInfo.AY, mouseLineInfo.BX, mouseLineInfo.BY);
                        //参考线
                        this.Tracker.TrackDrawLineR(Pens.Green, mouseLineInfo.AX, mouseLineInfo.AY, mouseLineInfo.BX, mouseLineInfo.BY);

                        Font font = new Font("宋体", 9);

                        g1.Dispose();
                        this.Tracker.StartRePaint(hWnd1);
                    }
                    break;
                default:
                    break;
            }
        }
        void ProcessArcMessage(MouseEventArgs e)
        {
            if (mouseArcInfo == null)
                return;

            // Status −1 (the initial value) and statuses 3 to 5 draw nothing.
            switch (status)
            {
                case 0://画第一个点
                    // Unlike line mode there is no button check, so the first move after status
                    // becomes 0 sets A and advances to 1.
                    POINTAPI point = new POINTAPI(e.X, e.Y);
                    IntPtr hWnd = hook.ViewHwnd;
                    if (mouseArcInfo.CurrentHwnd != IntPtr.Zero)
                    {
                        mouseArcInfo.CurrentHwnd = hWnd;
                    }
                    Win32APIMethod.ScreenToClient(hWnd, ref point);
                    mouseArcInfo.AX = point.X;
                    mouseArcInfo.AY = point.Y;

                    this.status = 1;
                    break;
                case 1://第一个点画好之后
                    #region 固定第二个点
                    // Without a picked object the chord preview stays hidden, even though status
                    // is 1.
                    if (mouseArcInfo.PA != null)
                    {
                        POINTAPI point1 = new POINTAPI(e.X, e.Y);
                        IntPtr hWnd1 = hook.ViewHwnd;
                        if (mouseArcInfo.CurrentHwnd == hWnd1)
                        {
                            Graphics g1 = Graphics.FromHwnd(hWnd1);
                            Win32APIMethod.ScreenToClient(hWnd1, ref point1);

                            mouseArcInfo.BX = point1.X;
                            mouseArcInfo.BY = point1.Y;

                            this.Tracker.PauseRePaint();
                            Win32APIMethod.RedrawWindow(hWnd1);

                            g1.DrawLine(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, point1.X, point1.Y);
                            //参考线
                            this.Tracker.TrackDrawLineR(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, point1.X, point1.Y);

                            Font font = new Font("宋体", 9);

                            // Each endpoint is labelled with its coordinate text, drawn at that
                            // endpoint's position.
                            g1.DrawString(mouseArcInfo.GetAPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.AX, mouseArcInfo.AY));
                            g1.DrawString(mouseArcInfo.GetBPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.BX, mouseArcInfo.BY));

                            //参考文字
                            this.Tracker.TrackDrawString(mouseArcInfo.GetAPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.AX, mouseArcInfo.AY));
                            this.Tracker.TrackDrawString(mouseArcInfo.GetBPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.BX, mouseArcInfo.BY));

                            g1.Dispose();
                            this.Tracker.StartRePaint(hWnd1);
                        }
                    }//if
                    #endregion
                    break;
                case 2:
                    #region 固定第三个点
                    {
                        // Step 2 keeps A and B fixed and tracks C, drawing all three sides of the
                        // triangle A-B-C.
                        POINTAPI point2 = new POINTAPI(e.X, e.Y);
                        IntPtr hWnd2 = hook.ViewHwnd;
                        if (mouseArcInfo.CurrentHwnd == hWnd2)
                        {
                            Graphics g2 = Graphics.FromHwnd(hWnd2);
                            Win32APIMethod.ScreenToClient(hWnd2, ref point2);
                            mouseArcInfo.CX = point2.X;
                            mouseArcInfo.CY = point2.Y;

                            this.Tracker.PauseRePaint();
                            Win32APIMethod.RedrawWindow(hWnd2);

                            g2.DrawLine(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, mouseArcInfo.BX, mouseArcInfo.BY);
                            g2.DrawLine(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, point2.X, point2.Y);
                            g2.DrawLine(Pens.Green, mouseArcInfo.BX, mouseArcInfo.BY, point2.X, point2.Y);
                            //参考线
                            this.Tracker.TrackDrawLineR(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, mouseArcInfo.BX, mouseArcInfo.BY);
                            this.Tracker.TrackDrawLine(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, point2.X, point2.Y);
                            this.Tracker.TrackDrawLine(Pens.Green, mouseArcInfo.BX, mouseArcInfo.BY, point2.X, point2.Y);

                            //画出圆心
                            PointD p = new PointD();
                            double r = 0;
                            // The circle is drawn only when GetCircle returns true. Its bounding
                            // square is (p.X−r, p.Y−r, 2r, 2r); for example, p=(100,80) and r=30
                            // give (70,50,60,60).
                            if (Geometry2d.GetCircle(
                                new PointD(mouseArcInfo.AX, mouseArcInfo.AY),
                                new PointD(mouseArcInfo.BX, mouseArcInfo.BY),
                                new PointD(mouseArcInfo.CX, mouseArcInfo.CY),
                                ref p, ref r))
                            {
                                g2.DrawEllipse(Pens.Green, (float)(p.X - r), (float)(p.Y - r), (float)(2 * r), (float)(2 * r));
                                this.Tracker.TrackDrawEllipse(Pens.Green, (float)(p.X - r), (float)(p.Y - r), (float)(2 * r), (float)(2 * r));
                            }

                            Font font = new Font("宋体", 9);

                            g2.DrawString(mouseArcInfo.GetAPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.AX, mouseArcInfo.AY));
                            g2.DrawString(mouseArcInfo.GetBPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.BX, mouseArcInfo.BY));
                            g2.DrawString(mouseArcInfo.GetCPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.CX, mouseArcInfo.CY));

                            //参考文字
                            this.Tracker.TrackDrawString(mouseArcInfo.GetAPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.AX, mouseArcInfo.AY));
                            this.Tracker.TrackDrawString(mouseArcInfo.GetBPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.BX, mouseArcInfo.BY));
                            this.Tracker.TrackDrawString(mouseArcInfo.GetCPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.CX, mouseArcInfo.CY));

                            g2.Dispose();
                            this.Tracker.StartRePaint(hWnd2);
                        }
                    }
                    #endregion
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6://确认了点，在确定第三个点
                    {
                        // Step 6 has two phases. While PA is null, the cursor moves A and the
                        // handler returns without drawing. Once PA is set, the cursor becomes B
                        // instead.
                        POINTAPI point1 = new POINTAPI(e.X, e.Y);
                        IntPtr hWnd1 = hook.ViewHwnd;
                        if (mouseArcInfo.PA == null)
                        {
                            if (mouseArcInfo.CurrentHwnd != IntPtr.Zero)
                            {
                                mouseArcInfo.CurrentHwnd = hWnd1;
                            }
                            Win32APIMethod.ScreenToClient(hWnd1, ref point1);
                            mouseArcInfo.AX = point1.X;
                            mouseArcInfo.AY = point1.Y;
                            return;
                        }
                        if (mouseArcInfo.CurrentHwnd == hWnd1)
                        {
                            Graphics g1 = Graphics.FromHwnd(hWnd1);
                            Win32APIMethod.ScreenToClient(hWnd1, ref point1);

                            mouseArcInfo.BX = point1.X;
                            mouseArcInfo.BY = point1.Y;

                            this.Tracker.PauseRePaint();
                            Win32APIMethod.RedrawWindow(hWnd1);

                            g1.DrawLine(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, point1.X, point1.Y);

                            this.Tracker.TrackDrawLineR(Pens.Green, mouseArcInfo.AX, mouseArcInfo.AY, point1.X, point1.Y);

                            Font font = new Font("宋体", 9);

                            g1.DrawString(mouseArcInfo.GetAPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.AX, mouseArcInfo.AY));
                            g1.DrawString(mouseArcInfo.GetBPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.BX, mouseArcInfo.BY));

                            //参考文字
                            this.Tracker.TrackDrawString(mouseArcInfo.GetAPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.AX, mouseArcInfo.AY));
                            this.Tracker.TrackDrawString(mouseArcInfo.GetBPointMsg(), font, Brushes.Green, new PointF(mouseArcInfo.BX, mouseArcInfo.BY));

                            PointD A = new PointD(mouseArcInfo.AX, mouseArcInfo.AY);
                            PointD B = new PointD(point1.X, point1.Y);
                            // The circle is centered on A with radius dist. For example,
                            // A=(100,100) and B=(103,104) give dist 5 and a box at (95,95) that is
                            // 10 by 10.
                            double dist = Geometry2d.Dist(A, B);

                            g1.DrawEllipse(Pens.Green, (float)(A.X - dist), (float)(A.Y - dist), (float)(2 * dist), (float)(2 * dist));
                            this.Tracker.TrackDrawEllipse(Pens.Green, (float)(A.X - dist), (float)(A.Y - dist), (float)(2 * dist), (float)(2 * dist));

                            g1.Dispose();
                            this.Tracker.StartRePaint(hWnd1);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Extends the base point store with a third point C and a label for it.
        /// </summary>
        public class MouseArcInfo : MouseTrackInfo
        {
            public int CX;
            public int CY;
            public string GetCPointMsg()
            {
                // The label shows C's client coordinates; for example, CX 40 and CY 25 give "经过点(
                // 40,25 )".
                return "经过点( " + CX + "," + CY + " )";
            }
        }
    }
}
