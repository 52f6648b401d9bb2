using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Drawing
{
    /// <summary>
    /// Records drawings made on a window so they can be drawn again after the window repaints
    /// itself. Track* adds a drawing, Track*R replaces all recorded drawings with one. Between
    /// PauseRePaint and StartRePaint(hwnd) nothing is redrawn; StartRePaint watches the window
    /// and draws the records after each of its paints.
    /// </summary>
    public class GraphicsDrawTracked : IDisposable
    {
        private const int WM_PAINT = 0x000F;

        private readonly DisposableSet<GraphicsDrawInfo> drawInfos = new DisposableSet<GraphicsDrawInfo>();
        private RePaintWindow window;
        private bool paused;

        public object Tag { get; set; }

        public void TrackDrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            drawInfos.Add(GraphicsDrawInfo.Create(GraphicsDrawTypes.DrawLine, pen, x1, y1, x2, y2));
        }

        public void TrackDrawLineR(Pen pen, float x1, float y1, float x2, float y2)
        {
            drawInfos.Clear();
            TrackDrawLine(pen, x1, y1, x2, y2);
        }

        public void TrackDrawString(string s, Font font, Brush brush, PointF point)
        {
            drawInfos.Add(GraphicsDrawInfo.Create(GraphicsDrawTypes.DrawString, s, font, brush, point));
        }

        public void TrackDrawString(string s, Font font, Brush brush, float x, float y)
        {
            TrackDrawString(s, font, brush, new PointF(x, y));
        }

        public void TrackDrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
        {
            drawInfos.Add(GraphicsDrawInfo.Create(GraphicsDrawTypes.DrawString, s, font, brush, layoutRectangle, format));
        }

        public void TrackDrawEllipse(Pen pen, float x, float y, float width, float height)
        {
            drawInfos.Add(GraphicsDrawInfo.Create(GraphicsDrawTypes.DrawEllipse, pen, x, y, width, height));
        }

        /// <summary>
        /// Replaces the records with the image; the tracker owns the image from now on.
        /// </summary>
        public void TrackDrawImageR(Image image, PointF point)
        {
            drawInfos.Clear();
            drawInfos.Add(GraphicsDrawInfo.Create(GraphicsDrawTypes.DrawImage, image, point));
        }

        public void PauseRePaint()
        {
            paused = true;
        }

        public void StartRePaint(IntPtr hwnd)
        {
            if (window == null || window.Handle != hwnd)
            {
                ReleaseWindow();
                window = new RePaintWindow(this);
                window.AssignHandle(hwnd);
            }
            paused = false;
        }

        /// <summary>
        /// Draws every record on g.
        /// </summary>
        public void Draw(Graphics g)
        {
            foreach (GraphicsDrawInfo info in drawInfos)
            {
                object[] p = info.DrawParams;
                switch (info.DrawType)
                {
                    case GraphicsDrawTypes.DrawLine:
                        g.DrawLine((Pen)p[0], (float)p[1], (float)p[2], (float)p[3], (float)p[4]);
                        break;
                    case GraphicsDrawTypes.DrawEllipse:
                        g.DrawEllipse((Pen)p[0], (float)p[1], (float)p[2], (float)p[3], (float)p[4]);
                        break;
                    case GraphicsDrawTypes.DrawImage:
                        g.DrawImage((Image)p[0], (PointF)p[1]);
                        break;
                    case GraphicsDrawTypes.DrawString:
                        if (p.Length == 4)
                            g.DrawString((string)p[0], (Font)p[1], (Brush)p[2], (PointF)p[3]);
                        else
                            g.DrawString((string)p[0], (Font)p[1], (Brush)p[2], (RectangleF)p[3], (StringFormat)p[4]);
                        break;
                }
            }
        }

        private void ReleaseWindow()
        {
            if (window != null)
            {
                window.ReleaseHandle();
                window = null;
            }
        }

        public void Dispose()
        {
            ReleaseWindow();
            drawInfos.Dispose();
        }

        /// <summary>
        /// Watches the tracked window and draws the records after its paint.
        /// </summary>
        private class RePaintWindow : NativeWindow
        {
            private readonly GraphicsDrawTracked owner;

            public RePaintWindow(GraphicsDrawTracked owner)
            {
                this.owner = owner;
            }

            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                if (m.Msg == WM_PAINT && !owner.paused && owner.drawInfos.Count > 0)
                {
                    using (Graphics g = Graphics.FromHwnd(this.Handle))
                    {
                        owner.Draw(g);
                    }
                }
            }
        }
    }
}
