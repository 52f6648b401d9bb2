/*
 * Maps a model point into 2D drawing coordinates centred on the bounding box midpoint, with Y
 * negated so it grows downward as in System.Drawing.
 */
using System.Drawing;
using Autodesk.Revit.DB;
using ZENTANOR.Roof.Service;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Roof
{
    public class Utils
    {
        //将最小外结矩形中点至于坐标中心点
        public static PointF Translate(XYZ pointXYZ, BoundingBoxXYZ boundingbox)
        {
            double baseX=(boundingbox.Min.X+boundingbox.Max.X)/2;
            double baseY=(boundingbox.Min.Y+boundingbox.Max.Y)/2;
            return new PointF((float)(pointXYZ.X-baseX), -(float)(pointXYZ.Y-baseY));
        }
    }
}
