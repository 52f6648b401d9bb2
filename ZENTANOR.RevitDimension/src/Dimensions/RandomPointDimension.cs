/*
 * Dimensions the distance between two picked points in the active view, repeating until the user
 * cancels a pick. Each round opens one transaction, collects a start point, an end point and a
 * placement point, and commits a dimension. Temporary detail curves show the picks and are deleted
 * before the dimension is made. CreateRandomDim builds two short reference curves perpendicular to
 * the measured segment and places an aligned dimension between them through the placement point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitDimension.Dimensions
{
    public class RandomPointDimension
    {
        /// <summary>
        /// Supplies the document, UI application and creation object used by every method here.
        /// </summary>
        private ExternalDataWrapper wrapper;

        public RandomPointDimension(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// Returns Succeeded in every case, including after cancellation or an exception.
        /// </summary>
        public Result Execute()
        {
            var trans = new Transaction(wrapper.Doc, "ZentanorRandomPointDimension");
            try
            {
                // Each pass is one dimension in its own transaction. Cancelling any pick, or
                // picking identical start and end points, rolls back that pass's temporary curves
                // and leaves the loop.
                while (true)
                {
                    var pointCross = new List<DetailCurve>();
                    trans.Start();
                    // Point picking needs an active work plane, so one is set for views without a
                    // sketch plane. Drafting views are excluded.
                    if (wrapper.Doc.ActiveView.SketchPlane == null && wrapper.Doc.ActiveView.ViewType != ViewType.DraftingView)
                    {
                        wrapper.Doc.ActiveView.SetWorkPlane();
                    }

                    var startPoint = UIApplicationExtend.PickPointT(wrapper.UIApp, "请选择标注起点:");
                    if (startPoint == null)
                    {
                        trans.RollBack();
                        break;
                    }

                    if (wrapper.Doc.ActiveView.ViewType != ViewType.ThreeD)
                    {
                        // 点十字形
                        pointCross = startPoint.GetCorssLine();
                    }

                    var endPoint = UIApplicationExtend.PickPointT(wrapper.UIApp, "请选择标注终点:");
                    if (endPoint == null)
                    {
                        trans.RollBack();
                        break;
                    }
                    
                    // Equal points would give a zero-length line, so the command ends instead.
                    if (startPoint.IsEqual(endPoint))
                    {
                        trans.RollBack();
                        break;
                    }

                    if (wrapper.Doc.ActiveView.ViewType != ViewType.ThreeD)
                    {
                        // Swaps the start-point marker for a trace between the two points while
                        // the placement point is picked.
                        wrapper.Doc.Deletes(pointCross.ToList());
                        pointCross = startPoint.NewTraceLine(endPoint);
                    }

                    var point = UIApplicationExtend.PickPointT(wrapper.UIApp, "请选择标注定位点:<结束>");
                    if (point == null)
                    {
                        trans.RollBack();
                        break;
                    }

                    // Removes the temporary curves so that only the dimension and its reference
                    // curves stay in the commit.
                    wrapper.Doc.Deletes(pointCross.ToList());
                    CreateRandomDim(PubMethodR.CreateBound(startPoint, endPoint), point);
                    trans.Commit();
                }
            }
            catch (Exception e)
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                e.Show();
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Silently does nothing if the line, the point or the foot of the perpendicular is null.
        /// </summary>
        private void CreateRandomDim(Line line, XYZ point)
        {
            if ((line == null || point == null))
            {
                return;
            }
            var foot = line.VerticalPoint(point); // 垂足
            if (foot == null)
            {
                return;
            }

            var vector = point.Subtract(foot);
            vector = line.UnitVector();
            // Rotating the line direction a quarter turn about the view direction gives the
            // in-view perpendicular, which is the direction of both reference curves.
            vector = vector.VectorRotate(wrapper.Doc.ActiveView.ViewDirection, Math.PI / 2);

            // 对齐点
            var startRef = GetReferenceDetail(line.StartPoint(), vector);
            var endRef = GetReferenceDetail(line.EndPoint(), vector);

            if (startRef != null && endRef != null)
            {
                // 创建尺寸标注
                var ra = new ReferenceArray();
                ra.Append(startRef);
                ra.Append(endRef);
                // Moves the measured line so the dimension line passes through the placement
                // point.
                line = line.OffsetPoint(point);
                var dim = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView,line,ra);
                if (dim != null)
                {
                    dim.DimensionType = wrapper.Doc.GetDimensionType();
                }
            }
        }

        /// <summary>
        /// Returns null if the curve could not be created, and CreateRandomDim then makes no
        /// dimension.
        /// </summary>
        private Reference GetReferenceDetail(XYZ start, XYZ vector)
        {
            Reference reference = null;
            // Shifts the curve's start one converted unit against the view direction, off the
            // plane of the picked point.
            start -= wrapper.Doc.ActiveView.ViewDirection * 1d.ConvertToAPI();
            var line = vector.VectorToLine(start, 1d.ConvertToAPI(), false);
            // Drafting views take a detail curve. Other views take a model curve as the reference.
            if (wrapper.Doc.ActiveView.ViewType == ViewType.DraftingView)
            {
                var detailLine = wrapper.DocCreater.NewDetailCurve(wrapper.Doc.ActiveView, line);
                if (detailLine != null)
                {
                    reference = new Reference(detailLine);
                }
            }
            else
            {
                var modelLine = line.NewModelCurve(null);
                if (modelLine != null)
                {
                    reference = new Reference(modelLine);
                }
            }
            return reference;
        }
    }
}
