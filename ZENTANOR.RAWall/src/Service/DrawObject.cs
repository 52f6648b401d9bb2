// ========================================================
using System.Collections.Generic;
using System.Drawing;
// ========================================================
namespace ZENTANOR.RAWall.Service
{
    /// <summary>
    /// DrawObject
    /// </summary>
    public class DrawObject
    {
        // ====================================================
        private List<KeyValuePair<Line2D, Pen>> m_lines2D;

        /// <summary>
        /// Each entry pairs a 2D segment with the pen that draws it.
        /// </summary>
        public List<KeyValuePair<Line2D, Pen>> Lines2D
        {
            get { return m_lines2D; }
            set { m_lines2D = value; }
        }

        private string m_text;

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Point.Empty, the value set by the constructors and by Clear, stops the text from being
        /// drawn.
        /// </summary>
        private Point m_textPosition;

        public Point TextPosition
        {
            get { return m_textPosition; }
            set { m_textPosition = value; }
        }

        /// <summary>
        /// Neither constructor sets this pen. Draw reads its Brush whenever text and a non-empty
        /// position are present, so it must be assigned before then.
        /// </summary>
        private Pen m_textPen;

        public Pen TextPen
        {
            get { return m_textPen; }
            set { m_textPen = value; }
        }
        // ====================================================

        #region [ constructor ]
        public DrawObject()
        {
            m_lines2D = new List<KeyValuePair<Line2D, Pen>>();
            m_text = string.Empty;
            m_textPosition = Point.Empty;
        }

        public DrawObject(Line2D line, Pen pen)
        {
            m_lines2D = new List<KeyValuePair<Line2D, Pen>>();
            m_lines2D.Add(new KeyValuePair<Line2D, Pen>(new Line2D(line), pen));

            m_text = string.Empty;
            m_textPosition = Point.Empty;
        }

        /// <summary>
        /// Resets lines, text and position but keeps TextPen.
        /// </summary>
        public void Clear()
        {
            m_lines2D.Clear();
            m_text = string.Empty;
            m_textPosition = Point.Empty;
        }
        #endregion

        #region [ method ]
        public void Draw(Graphics graphics)
        {
            foreach (var item in m_lines2D)
            {
                var line = item.Key;
                // An endpoint equal to Point.Empty, i.e. (0,0), marks the segment as unset. A real
                // segment touching the origin is therefore skipped as well.
                if (Point.Empty == line.StartPoint ||
                    Point.Empty == line.EndPoint)
                {
                    continue;
                }
                var pen = item.Value;
                graphics.DrawLine(pen, line.StartPoint, line.EndPoint);
            }

            // draw text
            if (!string.IsNullOrEmpty(m_text) &&
                Point.Empty != m_textPosition)
            {
                // A new 10-point Verdana font is created on every draw that has text.
                var font = new Font("Verdana", 10, FontStyle.Regular);
                // Text is offset 2 pixels right and down, so a TextPosition of (10,20) draws at
                // (12,22).
                graphics.DrawString(
                    m_text,
                    font,
                    m_textPen.Brush,
                    new PointF(m_textPosition.X + 2, m_textPosition.Y + 2)
                );
            }
        }
        #endregion
    }
}
