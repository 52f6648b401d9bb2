/*
 * Contract for curtain creators, giving access to the wrapper, the configuration, the wall type,
 * single-curve wall creation and Execute.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RAWall.Service
{
    public interface ICurtainCreate
    {
        ExternalDataWrapper Wrapper
        {
            get;
        }

        ICurtainConfig Config
        {
            get;
        }

        WallType Symbol
        {
            get;
        }

        Wall Create(Curve curve);

        Result Execute();
    }
}
