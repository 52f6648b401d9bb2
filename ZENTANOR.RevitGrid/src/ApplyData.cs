/*
 * Holds one action, an untyped value and a grid position, each of which can be read and set.
 */
namespace ZENTANOR.RevitGrid
{
    public class ApplyData
    {
        public Actions Action
        {
            get;
            set;
        }

        public object Value
        {
            get;
            set;
        }

        public GridPositions GridPosition
        {
            get;
            set;
        }
    }
}
