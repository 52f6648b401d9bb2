// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Several grid segments that act as one grid.</summary>
    public class MultiSegmentGrid : Element
    {
        private readonly List<ElementId> gridIds;

        /// <summary>Stand-in only: joins the grids.</summary>
        public MultiSegmentGrid(IEnumerable<ElementId> gridIds)
        {
            this.gridIds = gridIds.ToList();
        }

        public ICollection<ElementId> GetGridIds() { return gridIds.ToList(); }

        /// <summary>The multi-segment grid the grid belongs to, or InvalidElementId.</summary>
        public static ElementId GetMultiSegementGridId(Grid grid)
        {
            MultiSegmentGrid owner = grid.Document == null ? null
                : grid.Document.Elements.OfType<MultiSegmentGrid>().FirstOrDefault(m => m.gridIds.Contains(grid.Id));
            return owner == null ? ElementId.InvalidElementId : owner.Id;
        }
    }
}
