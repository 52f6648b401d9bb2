/*
 * Holds a grid pair and one or more points on XGrid, and derives tangent lines at those points
 * when XGrid's curve is an arc. ExtendQLines lengthens each tangent by n. It keeps a line only
 * when exactly one end passes a segment-to-centre test against the arc, and sets the line's
 * direction by which end passed.
 */
using System;
using System.Collections.Generic;


using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Exceptions;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class GridXInfo
    {
        public Grid FixGrid { get; set; }
        public Grid XGrid { get; set; }
        public XYZ Point { get; set; }
        public XYZ[] Points { get; set; }
        public Line[] QLines
        {
            get
            {
                // Returns null when Points is null or empty, or when XGrid's curve gives no arc;
                // XGrid must be set once Points has entries, since its Curve is read unguarded.
                if (Points == null || Points.Length <= 0)
                {
                    return null;
                }
                Arc arc = XGrid.Curve.GetArc();
                if (arc == null)
                {
                    return null;
                }
                List<Line> list = new List<Line>();

                foreach (var item in Points)
                {
                    list.Add(arc.GetTangentLine(item));
                }

                return list.ToArray();
            }
        }
        /// <summary>
        /// Recomputes QLines and the arc on every call.
        /// </summary>
        public Line[] ExtendQLines(uint n)
        {
            Line[] qLines = QLines;
            if (qLines == null)
            {
                return null;
            }
            Arc arc = XGrid.Curve.GetArc();
            if (arc == null)
            {
                return null;
            }
            List<Line> list = new List<Line>();
            foreach (var item in qLines)
            {
                // Lines that cannot be extended are skipped; the centre tests below use the ends
                // of the unextended line, not tempLine.
                Line tempLine = item.ExtendLengthByMiddle(n);
                if (tempLine == null)
                {
                    continue;
                }
                XYZ ptStar = item.StartPoint();
                XYZ ptEnd = item.EndPoint();

                Line startToCenter = ptStar.CreateBound(arc.Center);
                Line endToCenter = ptEnd.CreateBound(arc.Center);

                XYZ findPoint = null;
                bool isStartIn = false;
                bool isEndIn = false;
                // findPoint is only an out target; both tests reuse it and the intersection point
                // is discarded.
                if (startToCenter.GetIntersection(arc, out findPoint))
                {
                    isStartIn = true;
                }
                if (endToCenter.GetIntersection(arc, out findPoint))
                {
                    isEndIn = true;
                }
                // A line is dropped when both of its end-to-centre segments meet the arc, or when
                // neither does. It is kept as is when only the end's segment does, and reversed
                // when only the start's does.
                if (isStartIn && isEndIn)
                {

                }
                else if (isStartIn || isEndIn)
                {
                    if (!isStartIn)
                    {

                        list.Add(tempLine);
                    }
                    else if (!isEndIn)
                    {

                        list.Add(tempLine.Reverse());
                    }
                }
            }
            // An empty result becomes null, so callers get null both when there are no points and
            // when every line is filtered out.
            if (list.Count == 0)
            {
                return null;
            }
            return list.ToArray();
        }
        public bool IsSinglePoint
        {
            get
            {
                return Points != null && Points.Length == 1;
            }
        }
    }
}
