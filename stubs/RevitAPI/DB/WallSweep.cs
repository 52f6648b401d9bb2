// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A profile swept along a wall (a cornice, a skirting, an apron).</summary>
    public class WallSweep : HostObject
    {
        public WallSweep()
        {
            builtInCategory = BuiltInCategory.OST_Cornices;
        }

        /// <summary>The wall the sweep runs along.</summary>
        public Wall Host { get; internal set; }

        internal WallSweepInfo Info { get; set; }

        /// <summary>Sweeps run along basic (layered) walls only.</summary>
        public static bool WallAllowsWallSweep(Wall wall)
        {
            return wall.WallType != null && wall.WallType.Kind == WallKind.Basic;
        }

        /// <summary>A sweep of the type along the wall, as the info says, its length the wall's.</summary>
        public static WallSweep Create(Wall wall, ElementId wallSweepTypeId, WallSweepInfo wallSweepInfo)
        {
            var sweep = new WallSweep { Host = wall, Info = wallSweepInfo };
            sweep.ChangeTypeId(wallSweepTypeId);
            wall.Document.AddElement(sweep);
            sweep.LevelId = wall.LevelId;
            sweep.AddParameter(BuiltInParameter.WALL_SWEEP_LEVEL_PARAM, wall.LevelId);
            sweep.AddParameter(BuiltInParameter.WALL_SWEEP_OFFSET_PARAM, wallSweepInfo.Distance);
            sweep.AddParameter(BuiltInParameter.WALL_SWEEP_WALL_OFFSET_PARAM, wallSweepInfo.DefaultSetback);
            sweep.AddParameter(BuiltInParameter.CURVE_ELEM_LENGTH, ((LocationCurve)wall.Location).Curve.Length);
            return sweep;
        }

        internal override bool IsDependentOn(Element other) { return Host == other; }

        /// <summary>The walls the sweep runs along.</summary>
        public System.Collections.Generic.IList<ElementId> GetHostIds()
        {
            return Host == null ? new System.Collections.Generic.List<ElementId>() : new System.Collections.Generic.List<ElementId> { Host.Id };
        }
    }
}
