/*
 * Lets the user pick an annotation element in a view, mirrors the detail lines and dimensions
 * listed in its stored data, and replaces the originals with the mirrored copies. Mirror(View)
 * reads a semicolon-separated id list from the picked element. GetMirrorPlane and
 * GetPlaneMirrorNormal turn a picked line or point into a vertical mirror plane. The private
 * Mirror overload mirrors the elements, finds the new copies by comparing the view's owned
 * elements before and after, writes the rebuilt id list onto each copy and deletes the sources.
 * Every document change happens inside the one transaction opened by Mirror(View).
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.T3ptToRevit
{
    public class MirrorTag
    {
        /// <summary>
        /// Supplies the document and UI application used for picking, reading and modifying; only
        /// the constructor that takes it is public.
        /// </summary>
        ExternalDataWrapper m_wrapper;

        MirrorTag() { }

        public MirrorTag(ExternalDataWrapper wrapper) { m_wrapper = wrapper; }

        public Result Mirror(View view)
        {
            using (Transaction transaction = new Transaction(m_wrapper.Doc, "MirrorTag"))
            {
                // The early returns below skip Commit, and disposing a started transaction rolls
                // it back, so nothing from that pass is kept.
                transaction.Start();

                try
                {
                    Reference eRef = m_wrapper.UIApp.PickReference("请拾取平法标注...", new TagFilter(), ObjectType.Element);
                    if (null != eRef)
                    {
                        Element element = m_wrapper.Doc.GetElement(eRef); if (null == element) return Autodesk.Revit.UI.Result.Failed;

                        string strEntitys = element.GetElementData<string>(DataEnum.LinkDetailLinesOrModelCurves);
                        // Strings written by the private Mirror overload start with ';', so index
                        // 0 is empty and the loop starts at 1. For ";12;-3;7;15" the split gives
                        // ["", "12", "-3", "7", "15"]: ids 12 and 15 are mirrored, and "-3" with
                        // the "7" after it are copied into strMirror as ";-3;7".
                        string[] entityIds = strEntitys.Split(';');

                        List<ElementId> elementIds = new List<ElementId>();

                        string strMirror = "";
                        //以+标记的是标注线,以-标记的是引指线起始点

                        for (int i = 1; i < entityIds.Length; i ++)
                        {
                            // Positive values are element ids to mirror. A negative value is
                            // copied unchanged together with the entry after it, and i is advanced
                            // past that partner. Zero is ignored.
                            int ni = entityIds[i].ToInt();
                            if (ni > 0)
                            {
                                elementIds.Add(new ElementId(ni));
                            }
                            else if (ni < 0)
                            {
                                strMirror += ";" + entityIds[i].ToString() + ";" + entityIds[i + 1];
                                i++;
                            }                            
                        }

                        // A null plane (no usable line, no picked point, or a failed Plane
                        // construction) skips mirroring, but the transaction is still committed.
                        Plane plane = GetMirrorPlane(elementIds);

                        if (null != plane)
                        {
                            Mirror(elementIds, plane, view, strMirror);
                        }
                    }
                    else return Autodesk.Revit.UI.Result.Failed;

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // After a failure the changes are rolled back, and the method still falls
                    // through to return Succeeded.
                    MessageShow.Show(ex); transaction.RollBack();
                }
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Uses the first DetailLine among the ids as the reference line; when there is none,
        /// baseLine stays null and the user is asked to pick an axis instead. The returned line's
        /// direction becomes the plane normal and its start point the plane origin.
        /// </summary>
        Plane GetMirrorPlane(List<ElementId> tagIds)
        {
            Line baseLine = null;

            foreach(ElementId id in tagIds)
            {
                DetailLine line = m_wrapper.Doc.GetElement(id) as DetailLine;

                if(null != line) { baseLine = line.GeometryCurve as Line;break; }
            }

            Line line2 = GetPlaneMirrorNormal(baseLine);

            Plane plane=null;

            if (null != line2) 
            {
                try
                {
                    plane = new Plane(line2.Direction, line2.StartPoint());
                }
                catch
                {
                    plane = null;
                }
            }

            return plane;
        }

        /// <summary>
        /// Returns a line whose direction is the wanted mirror-plane normal. With no base line, the
        /// picked axis direction crossed with Z gives its horizontal perpendicular: an axis along
        /// (1,0,0) yields (0,-1,0), so the plane contains the axis and reflects across it. The
        /// length 10 only serves to give CreateBound two distinct points.
        /// </summary>
        Line GetPlaneMirrorNormal(Line baseLine = null)
        {
            Line line = null;

            if (null == baseLine)
            {
                Line mLine = m_wrapper.UIApp.PickLine("请拾取镜像轴线", "请拾取镜像轴线");
                line = PubMethodR.CreateBound(mLine.StartPoint(), mLine.StartPoint() + 10 * mLine.Direction.CrossProduct(XYZ.BasisZ));
            }
            else
            {
                XYZ point = m_wrapper.UIApp.PickPointT("请拾取点...");
                if (null != point)
                {
                    // The clone is made unbound so the projection lands on the infinite line
                    // instead of being clamped to the segment's ends.
                    Line axisLine = baseLine.Clone() as Line; axisLine.MakeUnbound();

                    XYZ otherPoint = axisLine.Project(point).XYZPoint;

                    // If the projected point falls within the tag line's extent, the normal is
                    // perpendicular to the line and the copy flips to the other side of it.
                    // Otherwise the tag line itself is the normal, so the plane is perpendicular
                    // to it at its start and the copy flips along its length.
                    line = baseLine.IsOnCurve(otherPoint) ? PubMethodR.CreateBound(baseLine.StartPoint(), baseLine.StartPoint() + 10 * baseLine.Direction.CrossProduct(XYZ.BasisZ)) : baseLine;
                }
            }

            return line;
        }

        /// <summary>
        /// New elements are found as the view-owned elements present after regeneration but not
        /// before, so Regenerate must run before the second snapshot.
        /// </summary>
        void Mirror(ICollection<ElementId> elementsToMirror, Plane plane, View view,string strEntity)
        {   
            IList<Element> _before = GetIndependentTag(view);
            ElementTransformUtils.MirrorElements(m_wrapper.Doc, elementsToMirror, plane);
            m_wrapper.Doc.Regenerate();
            IList<Element> _after = GetIndependentTag(view);

            IList<Element> addElements = GetAddElements(_before, _after);

            if (addElements.Count > 0)
            {
                XYZ directionXYZ = null;
                foreach(Element ele in addElements)
                {
                    if (ele is DetailCurve)//ele是dimension类型或detailCurve直线和弧
                    {
                        if (null == directionXYZ && ele is DetailLine)
                        {
                            directionXYZ = ((ele as DetailLine).GeometryCurve as Line).Direction;
                        }    

                        strEntity += ";" + ele.Id.IntegerValue.ToString();
                    }
                    else
                    {
                        strEntity =";" + ele.Id.IntegerValue.ToString() + strEntity;
                    }
                }

                foreach (Element ele in addElements)
                { 
                    // Every new element gets the same full string, so any one of them can be
                    // picked for a later mirror.
                    ele.SetElementData<string>(DataEnum.LinkDetailLinesOrModelCurves, strEntity);
                }

                if (null != directionXYZ)
                {
                    // Positions are swapped only when the first new detail line runs parallel to
                    // the plane normal, that is, when the copy was flipped along the line's own
                    // length.
                    if (directionXYZ.IsAlmostEqualTo(plane.Normal) || directionXYZ.IsAlmostEqualTo(-plane.Normal))
                    {
                        // The cast succeeds because GetAddElements builds a List<Element>.
                        AdjustPosition(addElements as List<Element>, plane.Origin);
                    }
                }

                // The source elements are deleted only when mirroring produced new elements.
                m_wrapper.Doc.Delete(elementsToMirror);
            }
        }

        /// <summary>
        /// 调整位置，如果新建标注与轴线平行则需要调整
        /// </summary>
        /// <param name="addElements">新建元素集合</param>
        /// <param name="origin">轴线起始点</param>
        public void AdjustPosition(List<Element> addElements, XYZ origin)
        {   
            // Elements without a point location, such as detail curves, are removed from the
            // caller's list; Distance relies on this.
            addElements.RemoveAll(p => null==p.Location as LocationPoint);

            // Sorts the elements nearest first, measured from the axis origin.
            addElements.Sort((p1,p2)=>{ return Distance(p1, origin) > Distance(p2, origin) ? 1 : -1; });

            // Swaps the positions of the i-th nearest and i-th farthest elements; with an odd
            // count the middle one stays. For distances 1, 2 and 5, only the first and last trade
            // places.
            for(int i=0;i<addElements.Count/2;i++)
            {
                Element e1 = addElements[i];

                Element e2 = addElements[addElements.Count - 1 - i];

                XYZ offset = (e1.Location as LocationPoint).Point;

                offset-=(e2.Location as LocationPoint).Point;

                // Moving e1 by -(p1-p2) lands it on p2, and moving e2 by +(p1-p2) lands it on p1.
                ElementTransformUtils.MoveElement(e1.Document, e1.Id, -offset);
                ElementTransformUtils.MoveElement(e2.Document, e2.Id, offset);
            }
        }

        public double Distance( Element elem, XYZ orgin)
        {
            LocationPoint lp = elem.Location as LocationPoint;

            XYZ p1 = lp.Point;

            return p1.DistanceTo(orgin);
        }


        /// <summary>
        /// Collects every element owned by the view, not only tags, for use as the before and after
        /// snapshots.
        /// </summary>
        IList<Element> GetIndependentTag(View view)
        {
            FilteredElementCollector collector = new FilteredElementCollector(m_wrapper.Doc);

            IList<Element> itemTags =  collector.OwnedByView(view.Id).ToElements();

            return itemTags;
        }

        /// <summary>
        /// Keeps each element of newElements whose integer id matches no element of oldElements;
        /// hasSame is true when no match was found.
        /// </summary>
        IList<Element> GetAddElements(IList<Element> oldElements, IList<Element> newElements)
        {
            List<Element> addElements = new List<Element>();            

            foreach (Element ele in newElements)
            {
                bool hasSame = true;

                foreach (Element old in oldElements)
                {
                    if (old.Id.IntegerValue == ele.Id.IntegerValue)
                    {
                        hasSame = false;
                        break;
                    }
                }

                if (hasSame)
                {
                    addElements.Add(ele);
                }
            }

            return addElements;

        }
    }
}
