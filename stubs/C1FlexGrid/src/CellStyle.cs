// Small working replacement of the commercial grid, written from the project's callers: named
// cell styles, the grid's own Normal and EmptyArea styles, and rectangular cell ranges.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Look of a cell. Only what a style sets counts: a cell takes each value from the first of
    /// its own style, its row's, its column's and the grid's Normal style that sets it.
    /// </summary>
    public class CellStyle
    {
        internal TextAlignEnum? textAlign;
        internal Font font;
        internal Color? backColor;
        internal bool? wordWrap;
        internal Margins margins;

        public TextAlignEnum TextAlign
        {
            get { return textAlign ?? TextAlignEnum.LeftCenter; }
            set { textAlign = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Color BackColor
        {
            get { return backColor ?? Color.Empty; }
            set { backColor = value; }
        }

        public bool WordWrap
        {
            get { return wordWrap ?? false; }
            set { wordWrap = value; }
        }

        public CellBorder Border { get; } = new CellBorder();

        /// <summary>Space between the cell's edges and its text.</summary>
        public Margins Margins
        {
            get { return margins ?? (margins = new Margins(2, 2, 1, 1)); }
        }
    }

    public class CellBorder
    {
        internal Color? color;

        public Color Color
        {
            get { return color ?? Color.Empty; }
            set { color = value; }
        }

        public BorderStyleEnum Style { get; set; }
    }

    /// <summary>The grid's styles by name, with the two that every grid has.</summary>
    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>();

        internal CellStyleCollection()
        {
            Normal = new CellStyle();
            EmptyArea = new CellStyle();
        }

        /// <summary>Default style of every cell.</summary>
        public CellStyle Normal { get; }

        /// <summary>Style of the area below and right of the cells; its BackColor fills it.</summary>
        public CellStyle EmptyArea { get; }

        /// <summary>The style of that name, or null.</summary>
        public CellStyle this[string name]
        {
            get
            {
                CellStyle style;
                return styles.TryGetValue(name, out style) ? style : null;
            }
        }

        /// <summary>Adds a style; a name already there gives back the style it has.</summary>
        public CellStyle Add(string name)
        {
            CellStyle style = this[name];
            if (style == null)
            {
                style = new CellStyle();
                styles.Add(name, style);
            }
            return style;
        }
    }

    /// <summary>The cells from (r1, c1) to (r2, c2) of a grid.</summary>
    public class CellRange
    {
        private readonly C1FlexGrid grid;

        internal CellRange(C1FlexGrid grid, int r1, int c1, int r2, int c2)
        {
            this.grid = grid;
            this.r1 = System.Math.Min(r1, r2);
            this.r2 = System.Math.Max(r1, r2);
            this.c1 = System.Math.Min(c1, c2);
            this.c2 = System.Math.Max(c1, c2);
        }

        internal readonly int r1, c1, r2, c2;

        /// <summary>The style of the top left cell; setting it sets it on every cell of the range.</summary>
        public CellStyle Style
        {
            get { return grid.GetCellStyle(r1, c1); }
            set
            {
                for (int r = r1; r <= r2; r++)
                {
                    for (int c = c1; c <= c2; c++)
                    {
                        grid.SetCellStyle(r, c, value);
                    }
                }
                grid.Invalidate();
            }
        }

        internal bool Contains(int row, int col)
        {
            return row >= r1 && row <= r2 && col >= c1 && col <= c2;
        }
    }
}
