/*
 * Read-only settings for building a curtain wall. They include the levels and offsets that set its
 * height and the end trims for curves taken from walls. They also cover the panel type, mullion
 * hiding, room bounding, and the grid justification, angle, origin, spacing and mullion types for
 * each direction. Tag is the only member that can be set.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RAWall.Service
{
    public interface ICurtainConfig
    {
        Level BaseLevel
        {
            get;
        }

        /// <summary>
        /// Converted with ToAPI before it is used as the wall's base offset.
        /// </summary>
        double BaseOffset
        {
            get;
        }

        Level TopLevelR
        {
            get;
        }

        double TopOffset
        {
            get;
        }

        /// <summary>
        /// Subtracted from the start of each picked wall's curve by AbstractCurtainCreate.
        /// </summary>
        double LeftOffset
        {
            get;
        }

        /// <summary>
        /// Subtracted from the end of each picked wall's curve by AbstractCurtainCreate.
        /// </summary>
        double RightOffset
        {
            get;
        }

        string PanelTypeName
        {
            get;
        }

        double PanelTypeOffset
        {
            get;
        }

        HideMullionFuns HideMullionFun
        {
            get;
        }

        bool RoomBounding
        {
            get;
        }

        double Height
        {
            get;
        }

        //水平方向
        int SpacingJustificationH
        {
            get;
        }

        double AngleH
        {
            get;
        }

        double OriginH
        {
            get;
        }

        //垂直方向
        int SpacingJustificationV
        {
            get;
        }

        double AngleV
        {
            get;
        }

        double OriginV
        {
            get;
        }

        //竖梃布局
        //水平
        int SpacingLayoutH
        {
            get;
        }

        double SpacingLengthH
        {
            get;
        }

        bool AdjustBorderH
        {
            get;
        }

        //竖梃类型
        ElementId MullionInteriorH
        {
            get;
        }

        ElementId MullionBorder1H
        {
            get;
        }

        ElementId MullionBorder2H
        {
            get;
        }

        //垂直
        int SpacingLayoutV
        {
            get;
        }

        double SpacingLengthV
        {
            get;
        }

        bool AdjustBorderV
        {
            get;
        }

        //竖梃类型
        ElementId MullionInteriorV
        {
            get;
        }

        ElementId MullionBorder1V
        {
            get;
        }

        ElementId MullionBorder2V
        {
            get;
        }

        object Tag
        {
            get;
            // Tag is the only writable member, so callers can attach their own data to a
            // configuration.
            set;
        }

        CurtainNormerTypes NormerType
        {
            get;
        }

        bool ValidateParams();
        NamedParamSet Parameters { get; }
    }
}
