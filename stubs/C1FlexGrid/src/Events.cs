// Small working replacement of the commercial grid, written from the project's callers: the
// arguments of the grid events that the forms handle.
using System;

namespace C1.Win.C1FlexGrid
{
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        internal RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; }
        public int Col { get; }
    }

    public delegate void SortColEventHandler(object sender, SortColEventArgs e);

    /// <summary>Raised before the grid sorts by a column; Cancel keeps the grid's own sort from running.</summary>
    public class SortColEventArgs : EventArgs
    {
        internal SortColEventArgs(int col, SortFlags order)
        {
            Col = col;
            Order = order;
        }

        public int Col { get; }
        public SortFlags Order { get; }
        public bool Cancel { get; set; }
    }
}
