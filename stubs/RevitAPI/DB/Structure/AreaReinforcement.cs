// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    /// Bars over an area of a host (a floor), in layers: top and bottom in the major direction
    /// (1), bottom in the minor direction (2). Removing the system leaves one Rebar set per active
    /// layer, spread across the area at the layer's spacing.
    /// </summary>
    public class AreaReinforcement : Element
    {
        /// <summary>The spacing a direction gets when none is set (200 mm, in feet).</summary>
        private const double DefaultSpacing = 200 / 304.8;

        private readonly List<Curve> boundary;
        private readonly XYZ majorDirection;

        private AreaReinforcement(Element host, IList<Curve> curves, XYZ majorDirection)
        {
            Host = host;
            boundary = curves.ToList();
            this.majorDirection = majorDirection.Normalize();
            foreach (BuiltInParameter p in new[] { BuiltInParameter.REBAR_SYSTEM_ACTIVE_TOP_DIR_1, BuiltInParameter.REBAR_SYSTEM_ACTIVE_TOP_DIR_1_GENERIC,
                BuiltInParameter.REBAR_SYSTEM_ACTIVE_BOTTOM_DIR_1, BuiltInParameter.REBAR_SYSTEM_ACTIVE_BOTTOM_DIR_2 })
            {
                AddParameter(p, 1);
            }
            AddParameter(BuiltInParameter.REBAR_SYSTEM_SPACING_TOP_DIR_1_GENERIC, DefaultSpacing);
            AddParameter(BuiltInParameter.REBAR_SYSTEM_SPACING_TOP_DIR_2_GENERIC, DefaultSpacing);
        }

        public Element Host { get; private set; }

        public static AreaReinforcement Create(Document document, Element hostElement, IList<Curve> curveArray, XYZ majorDirection)
        {
            return document.AddElement(new AreaReinforcement(hostElement, curveArray, majorDirection));
        }

        /// <summary>Deletes the system and adds its bar sets, one per active layer; returns their ids.</summary>
        public static IList<ElementId> RemoveAreaReinforcementSystem(Document doc, AreaReinforcement system)
        {
            var ids = new List<ElementId>();
            XYZ minor = XYZ.BasisZ.CrossProduct(system.majorDirection).Normalize();
            double spacing1 = system.Spacing(BuiltInParameter.REBAR_SYSTEM_SPACING_TOP_DIR_1_GENERIC);
            if (system.Active(BuiltInParameter.REBAR_SYSTEM_ACTIVE_TOP_DIR_1) && system.Active(BuiltInParameter.REBAR_SYSTEM_ACTIVE_TOP_DIR_1_GENERIC))
            {
                ids.Add(system.LayBars(doc, system.majorDirection, minor, spacing1));
            }
            if (system.Active(BuiltInParameter.REBAR_SYSTEM_ACTIVE_BOTTOM_DIR_1))
            {
                ids.Add(system.LayBars(doc, system.majorDirection, minor, spacing1));
            }
            if (system.Active(BuiltInParameter.REBAR_SYSTEM_ACTIVE_BOTTOM_DIR_2))
            {
                ids.Add(system.LayBars(doc, minor, system.majorDirection, system.Spacing(BuiltInParameter.REBAR_SYSTEM_SPACING_TOP_DIR_2_GENERIC)));
            }
            doc.Delete(system.Id);
            return ids;
        }

        private bool Active(BuiltInParameter layer)
        {
            return get_Parameter(layer).AsInteger() != 0;
        }

        private double Spacing(BuiltInParameter p)
        {
            double spacing = get_Parameter(p).AsDouble();
            return spacing > 0 ? spacing : DefaultSpacing;
        }

        /// <summary>
        /// A set of bars along the direction over the area's extent: the first at the area's edge,
        /// the others at the spacing across it.
        /// </summary>
        private ElementId LayBars(Document doc, XYZ along, XYZ across, double spacing)
        {
            List<XYZ> points = boundary.Select(c => c.GetEndPoint(0)).ToList();
            double minAlong = points.Min(p => p.DotProduct(along)), maxAlong = points.Max(p => p.DotProduct(along));
            double minAcross = points.Min(p => p.DotProduct(across)), maxAcross = points.Max(p => p.DotProduct(across));
            double z = points.Min(p => p.Z);
            XYZ start = along * minAlong + across * minAcross, end = along * maxAlong + across * minAcross;
            Line line = Line.CreateBound(new XYZ(start.X, start.Y, z), new XYZ(end.X, end.Y, z));
            RebarBarType barType = new FilteredElementCollector(doc).OfClass(typeof(RebarBarType)).Cast<RebarBarType>().FirstOrDefault()
                ?? doc.AddElement(new RebarBarType());
            Rebar rebar = Rebar.CreateFromCurvesAndShape(doc, null, barType, null, null, Host, across, new Curve[] { line }, RebarHookOrientation.Left, RebarHookOrientation.Right);
            rebar.SetLayoutAsMaximumSpacing(spacing, maxAcross - minAcross);
            return rebar.Id;
        }
    }
}
