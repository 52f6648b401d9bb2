using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitColumn.Columns
{
    /// <summary>
    /// The section kind a column family keeps in its integer "Kind" type parameter: the section
    /// numbers of the frame-section part (SectionEnum) under the names ColumnModifySetupBus reads
    /// them by. The kinds that it names no section for (Fnround, FUcolumn, FCircleInRect,
    /// FRectInCircle, FRectInBendBox) have numbers of their own.
    /// </summary>
    public enum KindInColumn
    {
        Frect = SectionEnum.SectRect,
        Fgong = SectionEnum.SectIShaped,
        Fround = SectionEnum.SectCircle,
        Fmulti = SectionEnum.SectPolygon,
        Fcao = SectionEnum.SectGroove,
        Fshi = SectionEnum.SectCross,
        Fbox = SectionEnum.SectBox,
        Fhuan = SectionEnum.SectCylinder,
        Fquzi = SectionEnum.SectGrooveCombin,
        Fjgong = SectionEnum.SectWingCross,
        Ftixing = SectionEnum.SectTrapezium,
        FL = SectionEnum.SectLShaped,
        FT = SectionEnum.SectTShaped,
        FCircleInRound = SectionEnum.SectSteelCircleTube,
        Fboxround = SectionEnum.SectSteelBoxTube,
        FRectInRoundTube = SectionEnum.SectRectSteelTube,
        FRectInGong = SectionEnum.SectRectSteelIShaped,
        FRectInBox = SectionEnum.SectRectSteelBox,
        FRectInXgong = SectionEnum.SectRectSteelWingCross,
        FCircleInGong = SectionEnum.SectCircleSteelIShape,
        FCircleInCircle = SectionEnum.SectCircleSteelTube,
        FCircleInXGong = SectionEnum.SectCircleSteelWingCross,
        Fnround = 1001,
        FUcolumn = 1002,
        FCircleInRect = 1003,
        FRectInCircle = 1004,
        FRectInBendBox = 1005
    }
}
