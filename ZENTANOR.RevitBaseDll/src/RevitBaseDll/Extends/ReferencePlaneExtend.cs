using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary> Reference扩展方法类。 </summary>
    public static class ReferencePlaneExtend
    {
        /// <summary> 根据ReferencePlane，获取点线。 </summary>
        /// <param name="plane"> 二维参考平面。 </param>
        /// <returns> XYZ点线对象。 </returns>
        public static Line GetLine(this ReferencePlane plane)
        {
            // The line runs from the free end to the bubble end; a plane whose ends coincide
            // cannot form a bound line.
            return PubMethodR.CreateBound(plane.FreeEnd, plane.BubbleEnd);
        }

        /// <summary> 获得参考平面的线3D表示。 </summary>
        /// <param name="plane"> 参考平面。 </param>
        /// <returns> 返回参考平面的3D线。 </returns>
        public static Line GetReferencePlaneLine(this ReferencePlane plane)
        {
            // Z is dropped so the start point lies at elevation zero.
            XYZ referencePlaneTemp1 = new XYZ(plane.BubbleEnd.X, plane.BubbleEnd.Y, 0);
            // The end point lies one unit along the plane direction from the start.
            return PubMethodR.CreateBound(referencePlaneTemp1, referencePlaneTemp1 + plane.Direction);
        }
    }
}
