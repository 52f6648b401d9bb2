using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Preview picture with up to AllowMaxInsert insert points marked on it, at the corners of
    /// the picture: bottom left, top left, top right, bottom right, then round again. A click
    /// picks the nearest point; the picked one is drawn filled.
    /// </summary>
    public class InsertPointPictureBox : PictureBox
    {
        private const int MarkRadius = 5;
        private int insertIndex;

        public InsertPointPictureBox()
        {
            this.AllowMaxInsert = 4;
            this.SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// Number of insert points offered.
        /// </summary>
        public byte AllowMaxInsert { get; set; }

        /// <summary>
        /// Index of the picked insert point; values outside the offered points are ignored.
        /// </summary>
        public int InsertIndex
        {
            get { return insertIndex; }
            set
            {
                if (value >= 0 && value < AllowMaxInsert)
                {
                    insertIndex = value;
                    this.Invalidate();
                }
            }
        }

        public InsertLocations InsertLocation
        {
            get { return (InsertLocations)insertIndex; }
        }

        /// <summary>
        /// Marks the insert points and picks the given one.
        /// </summary>
        public void FillInsertPoint(InsertLocations location = InsertLocations.Point1)
        {
            this.InsertIndex = (int)location;
            this.Invalidate();
        }

        private Point GetInsertPoint(int index)
        {
            Rectangle r = this.ClientRectangle;
            r.Inflate(-MarkRadius - 1, -MarkRadius - 1);
            switch (index % 4)
            {
                case 0: return new Point(r.Left, r.Bottom);
                case 1: return new Point(r.Left, r.Top);
                case 2: return new Point(r.Right, r.Top);
                default: return new Point(r.Right, r.Bottom);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            for (int i = 0; i < AllowMaxInsert; i++)
            {
                Point p = GetInsertPoint(i);
                Rectangle mark = new Rectangle(p.X - MarkRadius, p.Y - MarkRadius, 2 * MarkRadius, 2 * MarkRadius);
                if (i == insertIndex)
                {
                    pe.Graphics.FillEllipse(Brushes.Red, mark);
                }
                pe.Graphics.DrawEllipse(Pens.Red, mark);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int nearest = -1;
            double best = double.MaxValue;
            for (int i = 0; i < AllowMaxInsert; i++)
            {
                Point p = GetInsertPoint(i);
                double d = Math.Pow(p.X - e.X, 2) + Math.Pow(p.Y - e.Y, 2);
                if (d < best)
                {
                    best = d;
                    nearest = i;
                }
            }
            if (nearest >= 0)
            {
                this.InsertIndex = nearest;
            }
        }
    }

    /// <summary>
    /// Insert point picked on an InsertPointPictureBox, by index. For stairs the four points are
    /// Center, Left, Right and Down.
    /// </summary>
    public enum InsertLocations
    {
        Point1 = 0,
        Center = 0,
        Left = 1,
        Right = 2,
        Down = 3
    }
}
