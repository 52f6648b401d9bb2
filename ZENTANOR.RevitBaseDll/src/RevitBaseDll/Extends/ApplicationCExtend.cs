/*
 * Extends the Revit creation Application with a way to build a horizontal plane through a given
 * point from two unit-length lines along +X and +Y.
 */
using System.Linq;

using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ApplicationCExtend
    {
        public static Plane NewPlane(this Application createApp,XYZ centerPoint)
        {
            Line lineX = PubMethodR.CreateBound(centerPoint, new XYZ(centerPoint.X + 1, centerPoint.Y, centerPoint.Z));
            Line lineY = PubMethodR.CreateBound(centerPoint, new XYZ(centerPoint.X, centerPoint.Y + 1, centerPoint.Z));
            CurveArray profile = new CurveArray();

            profile.Append(lineX);
            profile.Append(lineY);
            
            // The argument is a CurveArray, so this calls the Application's own overload rather
            // than this extension, and it does not recurse.
            return createApp.NewPlane(profile);
        }
        
    }
}
