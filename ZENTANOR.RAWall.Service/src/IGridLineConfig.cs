/*
 * Grid-line settings with four optional widths, one per side, plus a parameter set and a
 * validation method.
 */
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RAWall.Service
{
    public interface IGridLineConfig
    {
        double? LeftWidth
        {
            get;
        }

        double? RightWidth
        {
            get;
        }

        double? TopWidth
        {
            get;
        }

        double? BottomWidth
        {
            get;
        }

        NamedParamSet Parameters { get; }
        bool ValidateParams();
    }
}
