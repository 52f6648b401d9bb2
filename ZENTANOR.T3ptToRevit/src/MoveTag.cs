/*
 * Lets the user pick a tagged annotation and a new placement point, then moves that annotation's
 * texts and detail lines inside one transaction. Move handles the picking and the transaction, and
 * Moving turns the element's MoveTagPara string into a TagMoveOption. UpdateToModel then hands
 * that option to one routine per tag style. The I, L and default routines measure the move from
 * OriginLocationXYZ to the picked point. The T routine instead slides the tag onto the host's
 * projected point and turns it to the host direction. TagFilter limits picking to elements that
 * carry MoveTagPara data.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Element = Autodesk.Revit.DB.Element;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 移动平法标注
    /// </summary>
    public class MoveTag
    {
        /// <summary>
        /// 移动方法
        /// </summary>
        public Result Move(ExternalDataWrapper wrapper)
        {
            // Every model change below runs in this one transaction; the early Cancelled returns
            // leave it uncommitted, so it is discarded when the using block disposes it.
            using (Transaction x = new Transaction(wrapper.Doc, "MoveTag"))
            {
                x.Start();
                try
                {
                    // TagFilter only lets through elements whose MoveTagPara string is non-empty,
                    // which is the string Moving parses next.
                    Reference re = wrapper.UIApp.PickReference("请拾取平法标注...", new TagFilter(), ObjectType.Element);
                    if (re != null)
                    {
                        var element = wrapper.Doc.GetElement(re);
                        if (element == null)
                        {
                            return Result.Cancelled;
                        }

                        // The picked point becomes TagMoveOption.LocationXYZ, the target to which
                        // the I, L and default styles measure their move vector.
                        XYZ pt = wrapper.UIApp.PickPointT("拾取放置点(第一行文字插入点为标注定位点)!");
                        if (element == null)
                        {
                            return Result.Cancelled;
                        }

                        Moving(element, pt);
                    }
                    else
                    {
                        return Result.Cancelled;
                    }
                    x.Commit();
                }
                catch (Exception e)
                {
                    // Any exception from picking or moving lands here; it is shown and the whole
                    // transaction is rolled back.
                    MessageShow.Show(e);
                    x.RollBack();
                }
            }
            // Reached after a commit or after a rolled-back failure; a cancelled pick returns
            // Cancelled earlier.
            return Result.Succeeded;
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="pickElement"></param>
        /// <param name="pt"></param>
        private void Moving(Element pickElement, XYZ pt)
        {
            // 获取标注信息
            string data = pickElement.GetElementData<string>(DataEnum.MoveTagPara);
            string[] dataInfo = data.Split(';');
            TagMoveOption tagOption = new TagMoveOption();
            tagOption.LocationXYZ = pt;
            int hostIdIndex = -1;
            for (int i = 1; i < dataInfo.Length; i++)
            {
                if (dataInfo[i].ToInt() < 0)
                {
                    hostIdIndex = i;
                    break;
                }
            }
            // With no negative entry nothing is moved, and Move still commits the unchanged
            // transaction.
            if (hostIdIndex > -1)
            {
                tagOption.Style = (TsptTagStyle)dataInfo[hostIdIndex].ToInt();
                // If the style is the last entry, this index runs past the array and throws, and
                // Move rolls back.
                tagOption.Host = pickElement.Document.GetElement(dataInfo[hostIdIndex + 1].ToInt());
                // Ids that resolve to no element are dropped, so Texts can hold fewer items than
                // the data lists.
                for (int i = 1; i < hostIdIndex; i++)
                {
                    Element element = pickElement.Document.GetElement(dataInfo[i].ToInt());
                    if (element != null)
                    {
                        tagOption.Texts.Add(element);
                    }
                }
                // Lines keep the data order; the style routines treat Lines[0] as the line they
                // reshape or align.
                for (int i = hostIdIndex + 2; i < dataInfo.Length; i++)
                {
                    Element element = pickElement.Document.GetElement(dataInfo[i].ToInt());
                    if (element != null)
                    {
                        tagOption.Lines.Add(element);
                    }
                }
                UpdateToModel(tagOption);
            }
        }
        /// <summary>
        /// 移动标注
        /// </summary>
        /// <param name="tagOption"></param>
        private void UpdateToModel(TagMoveOption tagOption)
        {
            // Failures while moving are passed on to the caller, which shows them and rolls back.
            if (tagOption.Host != null)
            {
                // Any style value other than I, L or T falls to a plain translation of the whole
                // tag.
                switch (tagOption.Style)
                {
                    case TsptTagStyle.I:
                        UpdateToModelI(tagOption);
                        break;
                    case TsptTagStyle.L:
                        UpdateToModelL(tagOption);
                        break;
                    case TsptTagStyle.T:
                        UpdateToModelT(tagOption);
                        break;
                    default:
                        UpdateToModelUnknown(tagOption);
                        break;
                }
            }
        }

        /// <summary>
        /// Texts and lines move together by one vector, so the tag keeps its shape and lands with
        /// its origin on the picked point.
        /// </summary>
        private void UpdateToModelUnknown(TagMoveOption tagOption)
        {
            XYZ originLocation = tagOption.OriginLocationXYZ;
            XYZ moveVector = tagOption.LocationXYZ - originLocation;
            List<ElementId> moveElementIds = new List<ElementId>();
            foreach (Element element in tagOption.Texts)
            {
                moveElementIds.Add(element.Id);
            }
            foreach (Element element in tagOption.Lines)
            {
                moveElementIds.Add(element.Id);
            }
            ElementTransformUtils.MoveElements(tagOption.Host.Document, moveElementIds, moveVector);
        }

        private void UpdateToModelI(TagMoveOption tagOption)
        {
            // Runs only with exactly one line; any other count leaves the tag where it is.
            if (tagOption.Lines.Count == 1)
            {
                DetailLine line = tagOption.Lines[0] as DetailLine;
                XYZ originLocation = tagOption.OriginLocationXYZ;
                XYZ moveVector = tagOption.LocationXYZ - originLocation;
                // The line is not in the moved set, so the start read here is still valid after
                // the move.
                Line crv = line.GeometryCurve as Line;
                LocationCurve crvLoc = line.Location as LocationCurve;
                List<ElementId> moveElementIds = new List<ElementId>();
                foreach (Element element in tagOption.Texts)
                {
                    moveElementIds.Add(element.Id);
                }
                ElementTransformUtils.MoveElements(tagOption.Host.Document, moveElementIds, moveVector);
                // Regenerating first makes the moved texts current before TextBox is read for the
                // link point.
                tagOption.Host.Document.Regenerate();
                XYZ start = crv.StartPoint();
                // The line is redrawn from its fixed start to the point GetLinkPoint picks on
                // TextBox; if CreateBound returns null, the old curve stays.
                Line bound = PubMethodR.CreateBound(start, GetLinkPoint(start, tagOption.TextBox));
                if (null != bound)
                {
                    crvLoc.Curve = bound;
                }
            }
        }

        private void UpdateToModelL(TagMoveOption tagOption)
        {
            if (tagOption.Lines.Count == 2)
            {
                DetailLine line = tagOption.Lines[0] as DetailLine;
                XYZ originLocation = tagOption.OriginLocationXYZ;
                XYZ moveVector = tagOption.LocationXYZ - originLocation;
                Line crv = line.GeometryCurve as Line;
                LocationCurve crvLoc = line.Location as LocationCurve;
                List<ElementId> moveElementIds = new List<ElementId>();
                foreach (Element element in tagOption.Texts)
                {
                    moveElementIds.Add(element.Id);
                }
                // Texts and the second line move by the full vector, while the first line keeps
                // its start and only its end shifts. For example (0,0)-(0,5) moved by (3,1)
                // becomes (0,0)-(3,6).
                moveElementIds.Add(tagOption.Lines[1].Id);
                ElementTransformUtils.MoveElements(tagOption.Host.Document, moveElementIds, moveVector);
                Line bound = PubMethodR.CreateBound(crv.StartPoint(), crv.EndPoint() + moveVector);
                if (null != bound)
                {
                    crvLoc.Curve = bound;
                }
            }
        }

        private void UpdateToModelT(TagMoveOption tagOption)
        {
            //获取梁平面曲线
            LocationCurve beamLocation = tagOption.Host.Location as LocationCurve;
            // Without a curve-based host, nothing is moved.
            if (beamLocation != null)
            {
                Curve beamCurve = tagOption.GetHostCurve(tagOption.OriginLocationXYZ);
                XYZ originProject = beamCurve.Project(tagOption.OriginLocationXYZ).XYZPoint;
                ProjectLocation beamProject = tagOption.BeamProjectLocation;
                // trans carries the old origin's projection on the host curve to
                // BeamProjectLocation.ProjectPoint, so the tag follows the host rather than the
                // picked point.
                XYZ trans = beamProject.ProjectPoint - originProject;
                List<ElementId> moveElementIds = new List<ElementId>();
                foreach (Element element in tagOption.Texts)
                {
                    moveElementIds.Add(element.Id);
                }
                foreach (Element element in tagOption.Lines)
                {
                    moveElementIds.Add(element.Id);
                }
                ElementTransformUtils.MoveElements(tagOption.Host.Document, moveElementIds, trans);
                tagOption.Host.Document.Regenerate();
                // After regeneration, a second move puts the first line's start exactly on
                // ProjectPoint, taking up any offset left by the first move.
                XYZ trans2 = beamProject.ProjectPoint - (tagOption.Lines[0] as DetailCurve).GeometryCurve.StartPoint();
                ElementTransformUtils.MoveElements(tagOption.Host.Document, moveElementIds, trans2);
                tagOption.Host.Document.Regenerate();
                Line crv = tagOption.Lines[0] as DetailLine == null ? null : (tagOption.Lines[0] as DetailLine).GeometryCurve as Line;
                if (crv != null)
                {
                    double angle = crv.Direction.AngleOnPlaneTo(beamProject.Direction, XYZ.BasisZ);
                    // AngleOnPlaneTo returns a value from 0 to 2π; this maps it into [-π, π) so
                    // the turn takes the shorter way, e.g. 3π/2 becomes -π/2.
                    angle = angle < Math.PI ? angle : angle - Math.PI * 2;
                    if (!angle.IsEqual(0))
                    {
                        // The axis is vertical through the line start, which already sits on
                        // ProjectPoint, so that point stays in place during the rotation.
                        Line axis = PubMethodR.CreateBound(crv.StartPoint(), crv.StartPoint() + 1 * XYZ.BasisZ);
                        ElementTransformUtils.RotateElements(tagOption.Host.Document, moveElementIds, axis, angle);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors all texts and lines across the plane through the first line's start, using the
        /// line direction as the normal. This happens only when the picked point projects onto that
        /// start, meaning it lies at or behind the start along the line.
        /// </summary>
        private void MirrorAnnotation(TagMoveOption tagOption)
        {
            XYZ up = tagOption.LocationXYZ;
            DetailLine line = tagOption.Lines[0] as DetailLine;
            Curve crv = (line.Location as LocationCurve).Curve;
            XYZ start = crv.Project(up).XYZPoint;
            if (start.IsAlmostEqualTo(crv.StartPoint()))
            {
                List<ElementId> annotationElementIds = new List<ElementId>();
                foreach (Element element in tagOption.Texts)
                {
                    annotationElementIds.Add(element.Id);
                }
                foreach (Element element in tagOption.Lines)
                {
                    annotationElementIds.Add(element.Id);
                }
                XYZ dir = (crv as Line).Direction;
                ElementTransformUtils.MirrorElements(tagOption.Host.Document, annotationElementIds, new Plane(dir, crv.StartPoint()));
            }
        }

        /// <summary>
        /// Returns the point where a line from start should meet the box. A start inside the box
        /// gives the centre. Otherwise the corner on start's side is chosen, then moved to the
        /// middle of an edge when start lies within the box's Y or X span. For example, with box
        /// (0,0)-(4,2) and start (5,1.5), the corner (4,2) becomes (4,1).
        /// </summary>
        private XYZ GetLinkPoint(XYZ start, BoundingBoxXYZ box)
        {
            XYZ result = null;
            XYZ center = (box.Min + box.Max) / 2;
            if (box.IsInside(start))
            {
                result = center;
            }
            else
            {
                if (start.Y > center.Y)
                {
                    result = start.X > center.X ? box.Max : box.Max.NewX(box.Min.X);
                }
                else
                {
                    result = start.X > center.X ? box.Min.NewX(box.Max.X) : box.Min;
                }
                //左上至左下垂线
                if (start.Y > box.Min.Y && start.Y < box.Max.Y)
                {
                    result = result.NewY(center.Y);
                }
                //右上至右下垂线
                if (start.X > box.Min.X && start.X < box.Max.X)
                {
                    result = result.NewX(center.X);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 只用于拾取标注过滤
    /// </summary>
    public class TagFilter : ISelectionFilter
    {
        /// <summary>
        /// 过滤元素
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public bool AllowElement(Element elem)
        {
            // An element can be picked only when its MoveTagPara string is neither null nor empty,
            // matching what Moving needs to parse.
            return !string.IsNullOrEmpty(elem.GetElementData<string>(DataEnum.MoveTagPara));
        }

        /// <summary>
        /// 过滤平面
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            // Every reference passes; filtering happens per element only.
            return true;
        }
    }
}
