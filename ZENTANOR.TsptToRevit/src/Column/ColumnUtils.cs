/*
 * Creates a two-reference linear dimension for a line in a view. CreateRandomDim turns the line's
 * direction 90 degrees about the view direction. GetReferenceDetail then draws a short detail
 * curve along that perpendicular at each end. The dimension runs between those two curves, along
 * the line after OffsetPoint moves it with the given point.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Column
{
    internal class ColumnUtils
    {
        public static void CreateRandomDim(Line line, XYZ point, View view, ExternalDataWrapper wrapper)
        {
            // Missing input, or no result from VerticalPoint, leaves the view unchanged.
            if (line == null || point == null)
            {
                return;
            }

            var vPoint = line.VerticalPoint(point);
            if (vPoint != null)
            {
                XYZ refPoint = point.Subtract(vPoint);
                refPoint = line.UnitVector();
                refPoint = refPoint.VectorRotate(view.ViewDirection, Math.PI / 2);
                var refStart = GetReferenceDetail(line.StartPoint(), refPoint, view, wrapper);
                var refEnd = GetReferenceDetail(line.EndPoint(), refPoint, view, wrapper);

                // Both end references are needed; if either detail curve is not created, no
                // dimension is made.
                if (refStart != null && refEnd != null)
                {
                    ReferenceArray ra = new ReferenceArray();
                    ra.Append(new Reference(refStart));
                    ra.Append(new Reference(refEnd));

                    line = line.OffsetPoint(point);
                    var dimension = wrapper.DocCreater.NewDimension(view, line, ra);
                    if (dimension != null)
                    {
                        dimension.DimensionType = wrapper.Doc.GetDimensionType();
                    }
                }
            }
        }

        public static DetailCurve GetReferenceDetail(XYZ start, XYZ vector, View view, ExternalDataWrapper wrapper)
        {
            // The start is shifted against the view direction by 1.0 after ConvertToAPI before the
            // curve is drawn.
            start -= view.ViewDirection * 1.0.ConvertToAPI();
            Line line = vector.VectorToLine(start, 0.01, false);
            return wrapper.DocCreater.NewDetailCurve(view, line);
        }
    }
}
