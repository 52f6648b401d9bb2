/*
 * Turns a reference line picked in the view into an angle or a length. PickReferLine is the shared
 * step: PickAngle and PickAPILength return a sentinel (-1024 or -1) when it yields no complete
 * pair of points. PickLength converts and rounds the raw length from PickAPILength.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    ///     界面选择功能类
    /// </summary>
    public class UIUtil
    {
        private readonly ExternalDataWrapper wrapper;

        public UIUtil(ExternalDataWrapper p_wrapper)
        {
            wrapper = p_wrapper;
        }

        public void PickReferLine(out XYZ StartPt, out XYZ EndPt)
        {
            StartPt = null;
            EndPt = null;
            Line line = null;
            StartPt = wrapper.UIApp.PickPointT("请选择角度参照线或参照线起始点");
            if (StartPt != null)
            {
                // A curve-driven element at the picked point supplies its location line; failing
                // that, a grid at that point is tried. Only the first matching element is used.
                var elements = wrapper.Doc.GetElements(StartPt, new ElementIsCurveDrivenFilter());
                if (elements.Count > 0)
                {
                    line = ((elements[0].Location as LocationCurve).Curve) as Line;
                }
                else
                {
                    Grid grid = wrapper.Doc.GetGrid(StartPt);
                    if (grid != null)
                    {
                        line = grid.Curve as Line;
                    }
                }
            }
            else
            {
                return;
            }

            if (line != null)
            {
                StartPt = line.StartPoint();
                EndPt = line.EndPoint();
            }
            else
            {
                // When neither yields a straight line, a second pick supplies the end, and the
                // first pick stays the start.
                EndPt = wrapper.UIApp.PickPointT("请选择角度参照线结束点");
            }
        }

        /// <summary>
        ///     PickAngle  获取参照线与X轴的夹角 [夹角由鼠标选点先后顺序决定]
        /// </summary>
        /// <returns>[默认为左侧的夹角]Angle  两点组成直线与X轴正方向的夹角</returns>
        public double PickAngle()
        {
            XYZ startPt, endPt;
            PickReferLine(out startPt, out endPt);
            if (startPt != null && endPt != null)
            {
                var result = startPt.GetSlopeAngle(endPt);
                result = Math.Round(result);
                return result;
            }
            else
            {
                return -1024;
            }
        }

        public double PickLength()
        {
            var value = PickAPILength();
            // Positive lengths are converted with ConvertFromAPI and rounded. Zero and the -1
            // sentinel are returned unconverted.
            if (value > 0)
            {
                return Math.Round((value.ConvertFromAPI()));
            }
            else
            {
                return value;
            }
        }

        public double PickAPILength()
        {
            XYZ startPt, endPt;
            PickReferLine(out startPt, out endPt);
            if (startPt != null && endPt != null)
            {
                return startPt.FindDistance2(endPt);
            }
            else
            {
                return -1;
            }
        }
    }
}
