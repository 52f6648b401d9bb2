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

        /// <summary>
        /// A grid of the type along each curve of the loop, joined into one multi-segment grid;
        /// the segments take the name of the whole.
        /// </summary>
        public static ElementId Create(Document document, ElementId typeId, CurveLoop curveLoop, ElementId sketchPlaneId)
        {
            var grids = new List<Grid>();
            foreach (Curve curve in curveLoop)
            {
                var grid = document.AddElement(new Grid(curve));
                grid.ChangeTypeId(typeId);
                grids.Add(grid);
            }
            var multiSegmentGrid = document.AddElement(new MultiSegmentGrid(grids.Select(g => g.Id)));
            multiSegmentGrid.ChangeTypeId(typeId);
            return multiSegmentGrid.Id;
        }
    }
}
