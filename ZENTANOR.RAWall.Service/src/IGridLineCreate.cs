/*
 * Contract for grid-line creators, pairing the wrapper and config with Execute.
 */
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RAWall.Service
{
    public interface IGridLineCreate
    {
        ExternalDataWrapper Wrapper
        {
            get;
        }

        IGridLineConfig Config
        {
            get;
        }

        Result Execute();
    }
}
