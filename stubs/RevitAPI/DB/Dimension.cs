// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A dimension; a multi-segment one has its segments.</summary>
    public class Dimension : Element
    {
        public Dimension()
        {
            Segments = new DimensionSegmentArray();
        }

        public DimensionSegmentArray Segments { get; private set; }
        public int NumberOfSegments { get { return Segments.Size; } }

        /// <summary>
        /// What the dimension measures between, in order; a new array on every read, so changing
        /// it leaves the dimension as it is.
        /// </summary>
        public ReferenceArray References
        {
            get
            {
                var copy = new ReferenceArray();
                foreach (Reference reference in references) { copy.Append(reference); }
                return copy;
            }
        }

        private readonly List<Reference> references = new List<Reference>();

        /// <summary>The line the dimension is drawn along: its location, which moves with it.</summary>
        public Curve Curve { get { return Location == null ? null : ((LocationCurve)Location).Curve; } }

        /// <summary>The view the dimension is drawn in.</summary>
        public View View { get { return Document == null ? null : Document.GetElement(OwnerViewId) as View; } }

        public DimensionType DimensionType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as DimensionType; }
            set { ChangeTypeId(value.Id); }
        }

        /// <summary>The measured length of a one-segment dimension; null for a multi-segment one.</summary>
        public double? Value { get; private set; }

        /// <summary>
        /// Stand-in only: measures between the references along the line: each reference stands
        /// at the point it was picked at, or else at the start of the referenced element's curve
        /// (a grid, a reference plane, a curve-located element) or at its location point.
        /// </summary>
        internal void Measure(Line line, ReferenceArray references)
        {
            Location = new LocationCurve(line);
            XYZ origin = line.GetEndPoint(0);
            XYZ direction = line.Direction;
            // The references stand in their order along the line, whatever order they came in.
            List<Reference> ordered = references.OrderBy(r => (PointOf(r) - origin).DotProduct(direction)).ToList();
            this.references.AddRange(ordered);
            List<double> positions = ordered.Select(r => (PointOf(r) - origin).DotProduct(direction)).ToList();
            // The dimension's value parameter: the length it measures from end to end.
            if (positions.Count > 1) { AddParameter(BuiltInParameter.DIM_VALUE, System.Math.Abs(positions[positions.Count - 1] - positions[0])); }
            if (positions.Count == 2)
            {
                Value = System.Math.Abs(positions[1] - positions[0]);
                return;
            }
            for (int i = 1; i < positions.Count; i++)
            {
                XYZ middle = origin + direction * ((positions[i - 1] + positions[i]) / 2);
                Segments.Append(new DimensionSegment(middle, System.Math.Abs(positions[i] - positions[i - 1])));
            }
        }

        private XYZ PointOf(Reference reference)
        {
            if (reference.GlobalPoint != null) { return reference.GlobalPoint; }
            Element element = Document.GetElement(reference.ElementId);
            Edge edge = reference.GeometryObject as Edge;
            PlanarFace face = reference.GeometryObject as PlanarFace;
            if (edge != null || face != null)
            {
                // An edge or face of a family's symbol geometry stands where the instance places it.
                XYZ point = edge != null ? edge.AsCurve().GetEndPoint(0) : face.Origin;
                var instance = element as Instance;
                return instance != null && instance.GetGeometryObjects().FirstOrDefault() is GeometryInstance ? instance.GetTransform().OfPoint(point) : point;
            }
            if (element is Grid) { return ((Grid)element).Curve.GetEndPoint(0); }
            if (element is ReferencePlane) { return ((ReferencePlane)element).BubbleEnd; }
            if (element is Level) { return new XYZ(0, 0, ((Level)element).Elevation); }
            if (element != null && element.Location is LocationCurve) { return ((LocationCurve)element.Location).Curve.GetEndPoint(0); }
            if (element != null && element.Location is LocationPoint) { return ((LocationPoint)element.Location).Point; }
            return XYZ.Zero;
        }
    

        /// <summary>Text shown before the value.</summary>
        public string Prefix { get; set; }

        /// <summary>Text shown in place of the measured value; null shows the value.</summary>
        public string ValueOverride { get; set; }
}
}
