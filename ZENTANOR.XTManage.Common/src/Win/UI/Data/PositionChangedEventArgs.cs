using System;

namespace ZENTANOR.Win.UI.Data
{
    /// <summary>
    /// Raised by ZentanorDropDownList when its selected position changes; Position is the new
    /// index, -1 when nothing is selected.
    /// </summary>
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}
