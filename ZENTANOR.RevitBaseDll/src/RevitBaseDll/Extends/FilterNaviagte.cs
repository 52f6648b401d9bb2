/*
 * Groups elements whose location curves lie on one line or circle and can be united end to end,
 * producing one ElementCombineData per group with the merged curve. Combine walks the caller's
 * list and removes every element it puts into a group, so afterwards the list holds only the
 * elements that stayed alone. Subclasses change only how a curve is taken from an element: a
 * wall's horizontal or vertical location curve, or a column's vertical or slanted axis. The
 * canCombine delegate decides which pairs are tested at all.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;


namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ElementCombine
    {
        public delegate bool ElementCanCombine(Element elem1, Element elem2);
        protected ElementCanCombine m_CanCombine;
        private List<ElementCombineData> m_CombineData = new List<ElementCombineData>();
        public List<ElementCombineData> CombineData { get { return m_CombineData; } }

        protected ElementCombine() { }
        public ElementCombine(List<Element> elementList, ElementCanCombine canCombine)
        {
            m_CanCombine = canCombine;
            Combine(elementList);
        }
        public void Combine(List<Element> elementList)
        {
            int listI = -1;
            m_CombineData.Clear();
            while (++listI < elementList.Count)
            {
                Element elem = elementList[listI];
                List<Element> willCombineElments = new List<Element>();
                willCombineElments.Add(elem);

                // Only lines and arcs are matched; any other curve, or null from GetCurve, leaves
                // the element ungrouped.
                Curve curveBase = GetCurve(elem);
                if (curveBase is Line || curveBase is Arc)
                {
                    List<Element> willCombineElements = new List<Element>();
                    List<Curve> willCombineCurves = new List<Curve>();
                    Curve curve = curveBase.Clone();
                    // The unbound copy is the whole line or the full circle, so candidates are
                    // found anywhere along it, not only where they touch the current segment.
                    curve.MakeUnbound();
                    for (int listCompare = listI + 1; listCompare < elementList.Count; listCompare++)
                    {
                        ElementWillCombine(curve, elem, elementList[listCompare], willCombineElements, willCombineCurves);
                    }
                    int index = -1;
                    while (++index < willCombineElements.Count)
                    {
                        Element elemCombine = willCombineElements[index];
                        // When Unite succeeds, the base curve grows and index is reset to -1,
                        // which rescans all remaining candidates, because one that did not reach
                        // the old curve may touch the longer one. For collinear A[0,1], C[2,3],
                        // B[1,2] with A first: if Unite returns null for A and C, C is skipped, B
                        // joins, and C then joins on the rescan.
                        Curve curveCombine = curveBase.Unite(willCombineCurves[index]);
                        if (null != curveCombine)
                        {
                            curveBase = curveCombine;
                            willCombineElments.Add(elemCombine);
                            elementList.Remove(elemCombine);
                            willCombineElements.RemoveAt(index);
                            willCombineCurves.RemoveAt(index);
                            index = -1;
                        }
                    }
                }
                if (willCombineElments.Count > 1)
                {
                    m_CombineData.Add(new ElementCombineData(willCombineElments, curveBase));
                    // The group's first element is removed as well and listI is stepped back, so
                    // the next increment lands on the element that slid into its slot. The
                    // elements removed above all sat after listI, so earlier positions are
                    // unaffected.
                    elementList.Remove(elem);
                    listI--;
                }
            }
        }

        protected virtual Curve GetCurve(Element elem)
        {
            return elem.Location.GetCurve();
        }

        protected virtual void ElementWillCombine(Curve curve, Element elemBase, Element elemCombine,
            List<Element> willCombineElements, List<Curve> willCombineCurves)
        {
            // The delegate receives the group's first element, not the most recently merged one.
            if (m_CanCombine(elemBase, elemCombine))
            {
                Curve curveCombine = GetCurve(elemCombine);
                // A curve that is parallel and has its start point on the unbound base is taken to
                // lie on the same line or circle.
                if (curve.IsParallel(curveCombine) && curve.IsOnCurve(curveCombine.StartPoint()))
                {
                    willCombineElements.Add(elemCombine);
                    willCombineCurves.Add(curveCombine);
                }
            }
        }
    }
    public class WallHorizonCombine : ElementCombine
    {
        public WallHorizonCombine(List<Element> elementList, ElementCanCombine canCombine)
            : base(elementList, canCombine)
        {
        }

        protected override Curve GetCurve(Element elem)
        {
            if (!(elem is Wall)) return null;
            return (elem as Wall).LocationCurveH();
        }
    }
    public class WallVerticalCombine : ElementCombine
    {
        public WallVerticalCombine(List<Element> elementList, ElementCanCombine canCombine)
            : base(elementList, canCombine)
        {
        }

        protected override Curve GetCurve(Element elem)
        {
            if (!(elem is Wall)) return null;
            return (elem as Wall).LocationCurveV();
        }
    }
    public class ColumnCombine : ElementCombine
    {
        public ColumnCombine(List<Element> elementList, ElementCanCombine canCombine)
            : base(elementList, canCombine)
        {
        }

        protected override Curve GetCurve(Element elem)
        {
            Curve curve = null;
            FamilyInstance fi = elem as FamilyInstance;
            XYZ pt = fi.GetLocationPoint();
            if (pt != null)
            {
                // A point-located column gets a vertical line at its location XY, spanning its
                // model bounding box from Min.Z to Max.Z; otherwise the location curve is used.
                BoundingBoxXYZ box = elem.get_BoundingBox(null);
                curve = PubMethodR.CreateBound(new XYZ(pt.X, pt.Y, box.Min.Z), new XYZ(pt.X, pt.Y, box.Max.Z));
            }
            else
            {
                curve = fi.GetLocationCurve();
            }
            return curve;
        }
    }
}
