// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A roof made from a footprint; each footprint line may define a slope.</summary>
    public class FootPrintRoof : RoofBase
    {
        internal CurveArray Footprint { get; set; }

        /// <summary>The footprint's sketch lines, as the creation returned them.</summary>
        internal ModelCurveArray SketchLines { get; set; }

        /// <summary>The footprint loops as model curves.</summary>
        public ModelCurveArrArray GetProfiles()
        {
            var profiles = new ModelCurveArrArray();
            profiles.Append(SketchLines);
            return profiles;
        }

        /// <summary>The footprint's points.</summary>
        internal override List<XYZ> GetExtentPoints()
        {
            return Footprint == null ? base.GetExtentPoints() : Footprint.Cast<Curve>().SelectMany(c => c.Tessellate()).ToList();
        }

        private readonly Dictionary<ModelCurve, double> slopes = new Dictionary<ModelCurve, double>();

        private Solid solid;
        private double solidBottom, solidTop;

        /// <summary>
        /// The given geometry, else a flat roof's solid: its footprint from its base up by its
        /// type's thickness (a sloped roof has none here). It is made again only when its height
        /// changes, so that an edge or face picked on it is one of those it gives later.
        /// </summary>
        internal override IEnumerable<GeometryObject> GetGeometryObjects()
        {
            IEnumerable<GeometryObject> given = base.GetGeometryObjects();
            CompoundStructure structure = RoofType == null ? null : RoofType.GetCompoundStructure();
            if (given.Any() || Footprint == null || slopes.Count > 0 || structure == null) { return given; }
            var level = Document.GetElement(LevelId) as Level;
            Parameter offset = get_Parameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM);
            double bottom = (level == null ? 0 : level.Elevation) + (offset == null ? 0 : offset.AsDouble()), top = bottom + structure.GetWidth();
            if (solid == null || solidBottom != bottom || solidTop != top)
            {
                solid = (Solid)Owned(Solid.CreatePrism(Footprint.Cast<Curve>(), bottom, top));
                solidBottom = bottom;
                solidTop = top;
            }
            return new[] { solid };
        }

        /// <summary>Whether the footprint line gives the roof a slope.</summary>
        public bool get_DefinesSlope(ModelCurve profileCurve) { return slopes.ContainsKey(profileCurve); }

        public void set_DefinesSlope(ModelCurve profileCurve, bool value)
        {
            bool had = slopes.ContainsKey(profileCurve);
            double old = had ? slopes[profileCurve] : 0;
            Record(() => { if (had) { slopes[profileCurve] = old; } else { slopes.Remove(profileCurve); } });
            if (!value) { slopes.Remove(profileCurve); }
            else if (!had) { slopes[profileCurve] = 0; }
        }

        /// <summary>The slope (rise over run) of a slope-defining footprint line; 0 for the others.</summary>
        public double get_SlopeAngle(ModelCurve profileCurve)
        {
            double slope;
            return slopes.TryGetValue(profileCurve, out slope) ? slope : 0;
        }

        public void set_SlopeAngle(ModelCurve profileCurve, double value)
        {
            if (!slopes.ContainsKey(profileCurve)) { throw new Autodesk.Revit.Exceptions.InvalidOperationException("The curve does not define a slope."); }
            double old = slopes[profileCurve];
            Record(() => slopes[profileCurve] = old);
            slopes[profileCurve] = value;
        }
    }
}
