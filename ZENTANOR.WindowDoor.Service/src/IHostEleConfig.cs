/*
 * Holds read-only settings for one door or window placement: optional size and sill values, label
 * text and its visibility, type choices, display options and a named parameter set; Tag alone is
 * writable.
 */
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.WindowDoor.Service
{
    public interface IHostEleConfig
    {
        double? B { get; }
        double? H { get; }
        double? SillHeight { get; }
        double? SideA { get; }
        double? SideB { get; }
        object Tag { get; set; }

        string Lable { get; }
        double? OpenAngle { get; }
        string CurTypeName { get; }
        bool IsShowLable { get; }

        VisiableOptions VisiableOption { get; }
        StandardDoorTypes DoorType { get; }
        StandardWindowTypes WindowType { get; }
        string DetailName { get; }
        NamedParamSet Parameters { get; }
    }
}
