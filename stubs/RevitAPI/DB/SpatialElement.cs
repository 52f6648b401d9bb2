// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A room or an area: a region on a level bounded by closed loops of segments. Its area and
    /// perimeter come from its boundary; one with no boundary (not placed or not enclosed) has an
    /// area of 0.
    /// </summary>
    public class SpatialElement : Element
    {
        internal List<List<BoundarySegment>> boundary = new List<List<BoundarySegment>>();
        private string number = string.Empty;

        /// <summary>The number, also kept as the ROOM_NUMBER parameter.</summary>
        public string Number
        {
            get { return number; }
            set { AddParameter(BuiltInParameter.ROOM_NUMBER, value ?? string.Empty); }
        }

        /// <summary>The name, also kept as the ROOM_NAME parameter.</summary>
        public override string Name
        {
            get { return base.Name; }
            set { AddParameter(BuiltInParameter.ROOM_NAME, value ?? string.Empty); }
        }

        internal override void ParameterSet(Parameter parameter)
        {
            var definition = parameter.Definition as InternalDefinition;
            if (definition == null) { return; }
            if (definition.BuiltInParameter == BuiltInParameter.ROOM_NUMBER)
            {
                string old = number;
                Record(() => number = old);
                number = parameter.AsString() ?? string.Empty;
            }
            else if (definition.BuiltInParameter == BuiltInParameter.ROOM_NAME)
            {
                base.Name = parameter.AsString();
            }
        }

        /// <summary>The enclosed area: the outer loop's less the inner loops' (square feet).</summary>
        public double Area
        {
            get
            {
                double sum = boundary.Sum(loop => LoopArea(loop));
                return System.Math.Abs(sum);
            }
        }

        public double Perimeter { get { return boundary.Sum(loop => loop.Sum(s => s.Curve.Length)); } }

        /// <summary>The boundary loops; null when the element has none.</summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options)
        {
            if (boundary.Count == 0) { return null; }
            return boundary.Select(loop => (IList<BoundarySegment>)loop.ToList()).ToList();
        }

        /// <summary>
        /// Stand-in only: sets the boundary, one loop of curves (each bounded by the element in
        /// the same place of elements, or by nothing) per list.
        /// </summary>
        public void SetBoundary(IEnumerable<IEnumerable<Curve>> loops, IEnumerable<IEnumerable<Element>> elements = null)
        {
            var old = boundary;
            Record(() => boundary = old);
            var elementLoops = elements == null ? null : elements.Select(e => e.ToList()).ToList();
            boundary = loops.Select((loop, i) => loop.Select((c, j) =>
                new BoundarySegment(elementLoops == null ? null : elementLoops[i][j], c)).ToList()).ToList();
        }

        /// <summary>The signed area of a loop by the shoelace sum over its tessellated curves.</summary>
        private static double LoopArea(List<BoundarySegment> loop)
        {
            List<XYZ> points = new List<XYZ>();
            foreach (BoundarySegment segment in loop)
            {
                IList<XYZ> tessellated = segment.Curve.Tessellate();
                points.AddRange(tessellated.Take(tessellated.Count - 1));
            }
            double sum = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ a = points[i];
                XYZ b = points[(i + 1) % points.Count];
                sum += a.X * b.Y - b.X * a.Y;
            }
            return sum / 2;
        }

        internal override Element Copy()
        {
            var copy = (SpatialElement)base.Copy();
            copy.boundary = new List<List<BoundarySegment>>(boundary.Select(l => l.ToList()));
            return copy;
        }

        /// <summary>Whether the point lies inside the boundary (in plan, even-odd over all loops).</summary>
        internal bool Contains(XYZ point)
        {
            bool inside = false;
            foreach (List<BoundarySegment> loop in boundary)
            {
                List<XYZ> points = new List<XYZ>();
                foreach (BoundarySegment segment in loop)
                {
                    IList<XYZ> tessellated = segment.Curve.Tessellate();
                    points.AddRange(tessellated.Take(tessellated.Count - 1));
                }
                for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
                {
                    XYZ a = points[i], b = points[j];
                    if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                    {
                        inside = !inside;
                    }
                }
            }
            return inside;
        }
    }
}
