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

        public ICollection<ElementId> GetUGridLineIds() { return new List<ElementId>(uLines); }

        public ICollection<ElementId> GetVGridLineIds() { return new List<ElementId>(vLines); }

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
