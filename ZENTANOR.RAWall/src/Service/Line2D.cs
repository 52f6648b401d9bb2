using System.Drawing;

namespace ZENTANOR.RAWall.Service
{
    /// <summary>
    /// A line between two screen points, as DrawObject draws it.
    /// </summary>
    public class Line2D
    {
        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        public Line2D()
        {
        }

        public Line2D(Line2D line)
        {
            StartPoint = line.StartPoint;
            EndPoint = line.EndPoint;
        }
    }
}
