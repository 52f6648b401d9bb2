/*
 * Splits a picked Revit linear dimension in one of two ways. In point mode, each clicked point
 * adds a witness reference there or removes the one it lands on. In part mode, the segment around
 * the first pick is divided into equal parts. Execute runs both modes in one transaction and
 * chooses the mode from the form's IsSelectPoint flag. Each mode rebuilds the dimension line,
 * gathers segment end points through GetDimensionPoints and builds a new ReferenceArray, which may
 * include new model lines drawn across the dimension. It then creates a replacement dimension with
 * the old type and deletes the old one.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Creation;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

///   
/// 该文件定义SplitManage类
/// 尺寸标注拆分/合并管理类.
/// 该类用来实现一些尺寸标注的操作.
///   

namespace ZENTANOR.RevitDimension.SplitCombin
{
    /// <summary>
    /// 按点取点拆分尺寸标注管理类，用来实现一些尺寸标注的操作.
    /// </summary>
    public class SplitManage
    {
        /// <summary>
        /// Supplies the document, the UI application and the creation object used for picking,
        /// creating and deleting elements.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Supplies the IsSelectPoint mode flag and the SplitCount used by GetSplitPoints.
        /// </summary>
        private SplitForm m_Form;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_form">界面</param>
        /// <param name="_wrapper">程序数据</param>
        public SplitManage(SplitForm _form, ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
            m_Form = _form;
        }

        /// <summary>
        /// 拆分尺寸标注
        /// </summary>
        /// <returns>操作结果状态</returns>
        public Result Execute()
        {
            // The transaction is created before the pick but started only after a dimension is
            // chosen, so the catch block checks HasStarted before rolling back.
            Transaction newTransaction = new Transaction(wrapper.Doc, "ZentanorSplitDimension");
            try
            {
                Reference dimensionRef = wrapper.UIApp.PickPointReference("请选择要拆分的尺寸:", null);
                // Cancelled is returned only for a null pick; after a caught exception the message
                // is shown and Succeeded is still returned.
                if (dimensionRef == null) return Result.Cancelled;
                Dimension dim = wrapper.Doc.GetElementT<Dimension>(dimensionRef.ElementId);

                newTransaction.Start();

                if (m_Form.IsSelectPoint)
                {
                    XYZ point = null;
                    // Picks repeat until PickPointT returns null. CreatePick deletes the old
                    // dimension, so dim is replaced by each new one, and Regenerate lets the next
                    // pick work on updated geometry.
                    while ((point = wrapper.UIApp.PickPointT("请点取断开点")) != null)
                    {
                        Dimension result = CreatePick(dim, point);
                        if (result != null) dim = result;
                        wrapper.Doc.Regenerate();
                    }
                }
                else
                {
                    // Part mode splits at the point where the dimension itself was clicked.
                    CreatePart(dim, dimensionRef.GlobalPoint); 
                }
                newTransaction.Commit();
            }
            catch (Exception exception)
            {
                if(newTransaction.HasStarted())
                    newTransaction.RollBack();
                MessageShow.Show(exception);
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 创建拆分尺寸标注
        /// </summary>
        /// <param name="dim">尺寸标注</param>
        /// <param name="point">点</param>
        /// <returns>返回创建的尺寸标注</returns>
        public Dimension CreatePick(Dimension dim, XYZ point)
        {
            Dimension resultDim = null;
            if (dim != null && point != null)
            {
                // If the curve gives no line, nothing is created and null is returned.
                Line line = dim.Curve.ToLine();
                if (line != null)
                {
                    double distance = dim.GetParameterDouble(BuiltInParameter.DIM_VALUE);
                    XYZ origin = line.Origin;
                    // In plan views the origin takes the picked point's Z; in elevation and
                    // section views it stays unchanged.
                    origin = TransformPoint(point, origin);
                    // Rebuilds the line from the old direction, the adjusted origin and the
                    // DIM_VALUE length, so the new dimension is placed on this line.
                    line = line.Direction.VectorToLine(origin, distance, false);
                    List<int> removeIndex;
                    List<XYZ> allPoints = GetDimensionPoints(dim, line, out removeIndex);
                    // Moves every dimension point to the origin's Z in plan views, so the on-curve
                    // tests in TrimReference compare points on one plane.
                    allPoints = TransformPoint(allPoints, origin);
                    ReferenceArray newArray = TrimReference(dim, point, line, removeIndex,allPoints);
                    // A dimension needs at least two references; with fewer nothing is created and
                    // the original is kept.
                    if (newArray.Size > 1)
                    {
                        resultDim = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, newArray);
                        if (resultDim != null)
                        {
                            resultDim.DimensionType = dim.DimensionType;
                            // The old dimension is deleted only after the new one exists and has
                            // taken its type.
                            wrapper.Doc.Deletes(new List<Element> { dim });
                        }
                    }
                }
            }
            return resultDim;
        }

        /// <summary>
        /// 变换点
        /// </summary>
        /// <param name="points">点集</param>
        /// <param name="origin">引用点</param>
        /// <returns>点集</returns>
        private List<XYZ> TransformPoint(List<XYZ> points, XYZ origin)
        {
            List<XYZ> newPoints = new List<XYZ>();
            foreach (var point in points)
            {
                // Arguments are passed in reversed order on purpose, so each point gets the
                // origin's Z rather than the other way round.
                newPoints.Add(TransformPoint(origin, point));
            }
            return newPoints;
        }

        /// <summary>
        /// 变换点
        /// </summary>
        /// <param name="point">点</param>
        /// <param name="origin">相对点</param>
        /// <returns>点</returns>
        private XYZ TransformPoint(XYZ point, XYZ origin)
        {
            // For example, origin (1,2,0) and point (5,5,3) in a plan view give (1,2,3); in an
            // elevation or section the origin is returned as is.
            if (wrapper.Doc.ActiveView.ViewType != ViewType.Elevation && wrapper.Doc.ActiveView.ViewType != ViewType.Section)
            {
                origin = origin.NewZ(point.Z);
            }
            return origin;
        }

        /// <summary>
        /// 裁剪出所需的参照集合
        /// </summary>
        /// <param name="dim">尺寸标注</param>
        /// <param name="point">拆分点</param>
        /// <param name="line">线</param>
        /// <param name="removeIndex">尺寸标注中移除的标注点下标集合</param>
        /// <param name="allPoints">原尺寸标注所有标注点集合</param>
        /// <returns>参照集</returns>
        private ReferenceArray TrimReference(Dimension dim, XYZ point, Line line, List<int> removeIndex,List<XYZ> allPoints)
        {
            // Starts from the references left after dropping those behind zero-length segments.
            ReferenceArray newArray = RemoveDimension(dim, removeIndex);
            XYZ projectPoint = line.VerticalPoint(point);
            // Points from the line toward the pick; a pick on the line normalizes to zero, so a
            // direction perpendicular to the line in the view plane is used instead.
            XYZ direction = (point - projectPoint).Normalize();
            if (direction.IsEqual(XYZ.Zero))
            {
                direction = line.Direction.VectorRotate(wrapper.Doc.ActiveView.ViewDirection, Math.PI / 2.0);
            }
            // This unit-length line at the pick serves both as the test for existing witness
            // points and as the new witness line.
            Line drawLine = projectPoint.PointToLine(direction, 1, false);
            List<Reference> addList = new List<Reference>();
            for (int i = 0; i < allPoints.Count; i++)
            {
                XYZ dimPoint = allPoints[i];
                // A dimension point lying on drawLine is an existing witness at the pick, so the
                // reference with the same index i is left out.
                if (!dimPoint.IsOnCurve(drawLine))
                {
                    addList.Add(newArray.get_Item(i));
                }
            }
            // If nothing was left out, the pick is a new position and a model line there is
            // appended, adding a segment; otherwise the array is rebuilt without the matched
            // reference, merging its two segments.
            if (addList.Count == newArray.Size)
            {
                newArray.Append(new Reference(drawLine.NewModelCurve(null)));
            }
            else
            {
                newArray.Clear();
                addList.ForEach(p => newArray.Append(p));
            }
            return newArray;
        }

        /// <summary>
        /// 去掉不需要的参照
        /// </summary>
        /// <param name="dim">尺寸标注</param>
        /// <param name="removeIndex">移除下标集合</param>
        /// <returns>参照集合</returns>
        private static ReferenceArray RemoveDimension(Dimension dim, List<int> removeIndex)
        {
            // Copies references in order, skipping every index listed in removeIndex; those
            // indexes are segment positions gathered by GetDimensionPoints.
            ReferenceArray newArray = new ReferenceArray();
            ReferenceArray originalArray = dim.References;
            for (int i = 0; i < originalArray.Size;i++ )
            {
                if (!removeIndex.Contains(i))
                {
                    newArray.Append(originalArray.get_Item(i));
                }
            }
            return newArray;
        }

        /// <summary>
        /// 按尺寸段返回尺寸标注点集
        /// </summary>
        /// <param name="dim">尺寸标注</param>
        /// <param name="line">参考线</param>
        /// <param name="removeIndex">需要移除的尺寸段下标</param>
        /// <returns>尺寸标注点集</returns>
        private List<XYZ> GetDimensionPoints(Dimension dim, Line line,out List<int> removeIndex)
        {
            int index = 0;
            List<XYZ> allPoints = new List<XYZ>();
            removeIndex = new List<int>();
            // A single-segment dimension reports no segments, so the else branch handles it.
            if (dim.Segments.Size > 0)
            {
                foreach (DimensionSegment dimSeg in dim.Segments)
                {
                    var dimVal = dimSeg.Value;
                    if (dimVal.Value != 0)
                    {
                        // Each segment spans half its value on both sides of its origin. For
                        // example, origin (5,0,0), value 2 and direction X give (4,0,0) and
                        // (6,0,0).
                        XYZ start = dimSeg.Origin - line.Direction * dimSeg.Value.Value / 2;
                        XYZ end = dimSeg.Origin + line.Direction * dimSeg.Value.Value / 2;
                        // Adjacent segments share an end point, and it is added only once, so n
                        // references with n-1 segments give n points.
                        if (!allPoints.Exists(p => p.IsEqual(start))) allPoints.Add(start);
                        if (!allPoints.Exists(p => p.IsEqual(end))) allPoints.Add(end);
                    }
                    else removeIndex.Add(index);
                    index++;
                }
            }
            else
            {
                // Adds a temporary model line far along the dimension, perpendicular to it in the
                // view plane, and builds a temporary dimension that has real segments. The points
                // are then read by recursion, the far point is removed, and both temporary
                // elements are deleted.
                XYZ point = line.Origin + line.Direction * 1E+8;
                XYZ direction = line.Direction.VectorRotate(wrapper.Doc.ActiveView.ViewDirection, Math.PI / 2.0);
                Line refLine = point.PointToLine(direction, 1, false);
                ReferenceArray newArray = dim.References;
                ModelCurve ModelLine = refLine.NewModelCurve(null);
                newArray.Append(new Reference(ModelLine));
                List<Element> deleter = new List<Element> {ModelLine};
                Dimension newDim =wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, newArray);
                if (newDim != null)
                {
                    allPoints = GetDimensionPoints(newDim, line, out removeIndex);
                    allPoints.RemoveAll(p=>p.IsOnCurve(refLine));
                    deleter.Add(newDim);
                }
                wrapper.Doc.Deletes(deleter);
            }
            return allPoints;
        }

        /// <summary>
        /// 创建拆分尺寸标注
        /// </summary>
        /// <param name="dim">要拆分的尺寸标注</param>
        /// <param name="globalPoint">点</param>
        /// <returns>生成的新尺寸标注</returns>
        public Dimension CreatePart(Dimension dim, XYZ globalPoint)
        {
            Dimension resultDim = null;
            if (dim != null && globalPoint != null)
            {
                Line line = dim.Curve.ToLine();
                if (line != null)
                {
                    double distance = dim.GetParameterDouble(BuiltInParameter.DIM_VALUE);
                    // A zero-length dimension has nothing to split and is left untouched.
                    if (distance != 0)
                    {
                        XYZ origin = line.Origin;
                        if (wrapper.Doc.ActiveView.ViewType != ViewType.Elevation && wrapper.Doc.ActiveView.ViewType != ViewType.Section)
                        {
                            // In plan views both the origin and the pick are moved to the
                            // elevation of the dimension view's level, so GetSplitPoints compares
                            // them on one plane.
                            origin = origin.NewZ(dim.View.GenLevel.Elevation);
                            globalPoint = globalPoint.NewZ(origin.Z);
                        }
                        line = line.Direction.VectorToLine(origin, distance, false);
                        if (line != null)
                        {
                            List<XYZ> splitPoints = GetSplitPoints(dim, globalPoint, line, origin);
                            // The list is empty when SplitCount is 1 or less, and then the
                            // dimension is not changed.
                            if (splitPoints != null && splitPoints.Count > 0)
                            {
                                ReferenceArray newArray = GetSplitReference(dim, line, splitPoints);
                                if (newArray.Size > 1)
                                {
                                    resultDim = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, newArray);
                                    if (resultDim != null)
                                    {
                                        resultDim.DimensionType = dim.DimensionType;
                                        wrapper.Doc.Deletes(new List<Element> { dim });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return resultDim;
        }

        /// <summary>
        /// 获取拆分的尺寸标注对应的参照
        /// </summary>
        /// <param name="dim">尺寸标注</param>
        /// <param name="line">参照线</param>
        /// <param name="addList">拆分点集合</param>
        /// <returns>参照集合</returns>
        private ReferenceArray GetSplitReference(Dimension dim, Line line, List<XYZ> addList)
        {
            // Appends new references to the references taken from dim. Each split point gets a
            // unit-length model line perpendicular to the dimension in the view plane.
            ReferenceArray newArray = dim.References;
            XYZ direction = line.Direction.VectorRotate(wrapper.Doc.ActiveView.ViewDirection, Math.PI / 2.0);
            foreach (var point in addList)
            {
                Line drawLine = point.PointToLine(direction, 1, false);
                ModelCurve ModelLine = drawLine.NewModelCurve(null);
                newArray.Append(new Reference(ModelLine));
            }
            return newArray;
        }

        /// <summary>
        /// 获取拆分尺寸标注点集合
        /// </summary>
        /// <param name="dim">尺寸标注</param>
        /// <param name="globalPoint">点</param>
        /// <param name="line">参照线</param>
        /// <param name="origin">视图坐标起点</param>
        /// <returns>尺寸标注点集合</returns>
        private List<XYZ> GetSplitPoints(Dimension dim, XYZ globalPoint, Line line, XYZ origin)
        {
            List<int> removeIndex;
            List<XYZ> allPoints = GetDimensionPoints(dim, line, out removeIndex);
            // Adds the pick to the dimension points, moves all of them to the origin's Z and sorts
            // them with XYZComparer, so the pick sits between its neighbours.
            allPoints.Add(globalPoint);
            allPoints = TransformPoint(allPoints, origin);
            allPoints.Sort(new XYZComparer());
            List<XYZ> splitPoints = new List<XYZ>();
            XYZ startPoint = null;
            XYZ endPoint = null;
            for (int i = 0; i < allPoints.Count;i++ )
            {
                var point = allPoints[i];
                // The loop has no break, so the last equal match decides. A pick that is first
                // runs to the next point, one in the middle spans its previous and next points,
                // and one that is last runs from the previous point.
                if (point.IsEqual(globalPoint))
                {
                    if (i == 0)
                    {
                        startPoint = point;
                        endPoint = allPoints[i + 1];
                    }
                    else if (i + 1 < allPoints.Count)
                    {
                        startPoint = allPoints[i - 1];
                        endPoint = allPoints[i + 1];
                    }
                    else if (i + 1 >= allPoints.Count)
                    {
                        startPoint = allPoints[i - 1];
                        endPoint = point;
                    }
                }
            }
            if (startPoint != null && endPoint != null)
            {
                double distance = startPoint.FindDistance(endPoint);
                // For example, a span from (0,0,0) to (6,0,0) with SplitCount 3 gives a step of 2
                // and split points at (2,0,0) and (4,0,0).
                double average = distance / m_Form.SplitCount;
                var splitPoint = startPoint;
                // Steps go from the start point toward the end point, whatever the direction of
                // the dimension line.
                XYZ step = (endPoint - startPoint).Normalize() * average;
                for (int i = 0; i < m_Form.SplitCount - 1; i++)
                {
                    splitPoint =splitPoint + step;
                    splitPoints.Add(splitPoint);
                }
            }
            return splitPoints;
        }

        /// <summary>
        /// 将尺寸标注 参照全部无效点都挑出来
        /// </summary>
        /// <param name="dim">要处理的尺寸标注</param>
        public Dimension DeleteValueIsZero(Dimension dim)
        {
            Dimension newDim = null;
            if (dim != null)
            {
                Line line = dim.Curve.ToLine();
                if (line != null)
                {
                    // Only removeIndex from GetDimensionPoints is used here, and the line is not
                    // Z-adjusted.
                    double distance = dim.GetParameterDouble(BuiltInParameter.DIM_VALUE);
                    XYZ origin = line.Origin;
                    line = line.Direction.VectorToLine(origin, distance, false);
                    List<int> removeIndex;
                    GetDimensionPoints(dim, line, out removeIndex);
                    ReferenceArray newArray = RemoveDimension(dim, removeIndex);
                    // A new dimension is created whenever any reference remains. The original is
                    // not deleted here, and its type is not copied.
                    if (newArray != null&& newArray.Size > 0)
                    {
                        newDim = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, newArray);
                    }
                }
            }
            return newDim;
        }
    }
}
