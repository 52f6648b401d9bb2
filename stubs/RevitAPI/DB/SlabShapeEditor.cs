// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Shapes a floor's top: its corner vertices can be raised or lowered.</summary>
    public class SlabShapeEditor
    {
        private readonly Floor floor;

        internal SlabShapeEditor(Floor floor)
        {
            this.floor = floor;
            SlabShapeVertices = new SlabShapeVertexArray();
            SlabShapeCreases = new SlabShapeCreaseArray();
        }

        public SlabShapeVertexArray SlabShapeVertices { get; private set; }
        public SlabShapeCreaseArray SlabShapeCreases { get; private set; }
        public bool IsEnabled { get; private set; }

        /// <summary>Starts shape editing: the profile's corners become vertices, its edges creases.</summary>
        public void Enable()
        {
            if (IsEnabled || floor.Profile == null) { return; }
            IsEnabled = true;
            foreach (Curve curve in floor.Profile)
            {
                SlabShapeCreases.Append(new SlabShapeCrease(curve));
                XYZ corner = curve.GetEndPoint(0);
                if (!SlabShapeVertices.Any(v => v.Position.IsAlmostEqualTo(corner))) { SlabShapeVertices.Append(new SlabShapeVertex(corner)); }
            }
        }

        /// <summary>Ends shape editing: the floor's top is flat again.</summary>
        public void ResetSlabShape()
        {
            IsEnabled = false;
            SlabShapeVertices = new SlabShapeVertexArray();
            SlabShapeCreases = new SlabShapeCreaseArray();
        }

        /// <summary>Raises the vertex by the offset.</summary>
        public void ModifySubElement(SlabShapeVertex vertex, double offset)
        {
            vertex.Position = vertex.Position + new XYZ(0, 0, offset);
        }
    }
}
