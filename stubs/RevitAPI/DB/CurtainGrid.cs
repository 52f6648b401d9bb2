// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The grid of a curtain wall: U lines run level along the wall, V lines stand upright from
    /// its base to its top; each line is a CurtainGridLine element in the wall's document.
    /// </summary>
    public class CurtainGrid
    {
        private readonly Wall wall;
        private readonly List<ElementId> uLines = new List<ElementId>();
        private readonly List<ElementId> vLines = new List<ElementId>();
        internal readonly List<ElementId> panels = new List<ElementId>();

        internal CurtainGrid(Wall wall)
        {
            this.wall = wall;
        }

        public ICollection<ElementId> GetUGridLineIds() { FollowTypeLayout(); return new List<ElementId>(uLines); }

        public ICollection<ElementId> GetVGridLineIds() { FollowTypeLayout(); return new List<ElementId>(vLines); }

        private string layout;
        private readonly List<ElementId> layoutLines = new List<ElementId>();

        /// <summary>
        /// The lines that the wall type's grid layout gives: its horizontal grid (U lines up the
        /// wall's height) and its vertical grid (V lines along its curve); made again when the
        /// layout or the wall's size changes. Lines added by AddGridLine stay.
        /// </summary>
        private void FollowTypeLayout()
        {
            var location = wall.Location as LocationCurve;
            if (wall.Document == null || location == null) { return; }
            Curve curve = location.Curve;
            double bottom, top;
            wall.GetBaseAndTop(out bottom, out top);
            List<double> heights = Positions(top - bottom, BuiltInParameter.SPACING_LAYOUT_HORIZ, BuiltInParameter.SPACING_LENGTH_HORIZ, BuiltInParameter.SPACING_NUM_DIVISIONS_HORIZ, BuiltInParameter.SPACING_JUSTIFICATION_HORIZ);
            List<double> lengths = Positions(curve.Length, BuiltInParameter.SPACING_LAYOUT_VERT, BuiltInParameter.SPACING_LENGTH_VERT, BuiltInParameter.SPACING_NUM_DIVISIONS_VERT, BuiltInParameter.SPACING_JUSTIFICATION_VERT);
            string wanted = bottom + "," + top + ":" + string.Join(",", heights) + ":" + string.Join(",", lengths);
            if (wanted != layout || !layoutLines.TrueForAll(id => wall.Document.GetElement(id) != null))
            {
                foreach (ElementId id in layoutLines)
                {
                    uLines.Remove(id);
                    vLines.Remove(id);
                    if (wall.Document.GetElement(id) != null) { wall.Document.Delete(id); }
                }
                layoutLines.Clear();
                layout = wanted;
                foreach (double height in heights) { layoutLines.Add(AddGridLine(true, new XYZ(0, 0, bottom + height), false).Id); }
                foreach (double length in lengths) { layoutLines.Add(AddGridLine(false, curve.Evaluate(length / curve.Length, true), false).Id); }
            }
            // The lines left, in order up the wall and along its curve.
            uLines.RemoveAll(id => wall.Document.GetElement(id) == null);
            vLines.RemoveAll(id => wall.Document.GetElement(id) == null);
            uLines.Sort((a, b) => Start(a).Z.CompareTo(Start(b).Z));
            vLines.Sort((a, b) => curve.Project(Start(a)).Parameter.CompareTo(curve.Project(Start(b)).Parameter));
        }

        private XYZ Start(ElementId line) { return ((CurtainGridLine)wall.Document.GetElement(line)).FullCurve.GetEndPoint(0); }

        /// <summary>
        /// The distances of the layout's lines from the start of the span: none (layout 0), every
        /// spacing from the justified end or centre (1), the number of lines evenly spaced (2), or
        /// even panels no wider (3) or no narrower (5) than the spacing.
        /// </summary>
        private List<double> Positions(double span, BuiltInParameter layoutParameter, BuiltInParameter lengthParameter, BuiltInParameter countParameter, BuiltInParameter justificationParameter)
        {
            var positions = new List<double>();
            WallType type = wall.WallType;
            Parameter layoutValue = type.get_Parameter(layoutParameter), length = type.get_Parameter(lengthParameter), count = type.get_Parameter(countParameter), justification = type.get_Parameter(justificationParameter);
            int kind = layoutValue == null ? 0 : layoutValue.AsInteger();
            double spacing = length == null ? 0 : length.AsDouble();
            int panels = 0;
            if (kind == 2 && count != null) { panels = count.AsInteger() + 1; }
            if ((kind == 3 || kind == 5) && spacing > 1e-9) { panels = (int)(kind == 3 ? Math.Ceiling(span / spacing - 1e-9) : Math.Max(1, Math.Floor(span / spacing + 1e-9))); }
            for (int i = 1; i < panels; i++) { positions.Add(span * i / panels); }
            if (kind == 1 && spacing > 1e-9)
            {
                // Justification: 1 or 4 the start, 3 or 5 the end, else the centre.
                int from = justification == null ? 1 : justification.AsInteger();
                double first = from == 1 || from == 4 ? spacing : from == 3 || from == 5 ? span % spacing : (span / 2) % spacing;
                for (double at = first; at < span - 1e-9; at += spacing)
                {
                    if (at > 1e-9) { positions.Add(at); }
                }
            }
            return positions;
        }

        public ICollection<ElementId> GetPanelIds() { return new List<ElementId>(panels); }

        /// <summary>
        /// A U line at the point's height, or a V line through the point's foot on the wall's
        /// curve; a point outside the wall (or at its edge) throws ArgumentException.
        /// </summary>
        public CurtainGridLine AddGridLine(bool isUGridLine, XYZ position, bool oneSegmentOnly)
        {
            Curve curve = ((LocationCurve)wall.Location).Curve;
            double bottom, top;
            wall.GetBaseAndTop(out bottom, out top);
            Curve full;
            if (isUGridLine)
            {
                if (position.Z <= bottom + 1e-9 || position.Z >= top - 1e-9)
                {
                    throw new ArgumentException("The point is outside the curtain wall.");
                }
                XYZ start = curve.GetEndPoint(0);
                full = curve.CreateTransformed(Transform.CreateTranslation(new XYZ(0, 0, position.Z - start.Z)));
            }
            else
            {
                IntersectionResult foot = curve.Project(position);
                double t0 = curve.GetEndParameter(0), t1 = curve.GetEndParameter(1);
                if (foot.Parameter <= t0 + 1e-9 || foot.Parameter >= t1 - 1e-9)
                {
                    throw new ArgumentException("The point is outside the curtain wall.");
                }
                XYZ p = foot.XYZPoint;
                full = Line.CreateBound(new XYZ(p.X, p.Y, bottom), new XYZ(p.X, p.Y, top));
            }
            var line = wall.Document.AddElement(new CurtainGridLine(full, isUGridLine));
            List<ElementId> lines = isUGridLine ? uLines : vLines;
            lines.Add(line.Id);
            wall.Record(() => lines.Remove(line.Id));
            return line;
        }

        /// <summary>Gives the panel the new type and returns it.</summary>
        public Element ChangePanelType(Element panel, ElementType newSymbol)
        {
            panel.ChangeTypeId(newSymbol.Id);
            return panel;
        }
    }
}
