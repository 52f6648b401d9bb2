// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How a sweep runs along its wall: side, height, profile and cutting.</summary>
    public class WallSweepInfo
    {
        public WallSweepInfo(WallSweepType wallSweepType, bool isVertical)
        {
            WallSweepType = wallSweepType;
            IsVertical = isVertical;
        }

        public WallSweepInfo(bool isVertical, WallSweepType wallSweepType) : this(wallSweepType, isVertical)
        {
        }

        public WallSweepType WallSweepType { get; private set; }
        public bool IsVertical { get; private set; }
        public bool CutsWall { get; set; }
        public double DefaultSetback { get; set; }
        /// <summary>The height above the wall's base (or the offset along it, for a vertical sweep).</summary>
        public double Distance { get; set; }
        public DistanceMeasuredFrom DistanceMeasuredFrom { get; set; }
        public int Id { get; set; }
        public bool IsCutByInserts { get; set; }
        public bool IsProfileFlipped { get; set; }
        public ElementId ProfileId { get; set; }
        public WallSide WallSide { get; set; }

        /// <summary>The offset of the sweep from the wall's face.</summary>
        public double WallOffset { get; set; }
    }
}
