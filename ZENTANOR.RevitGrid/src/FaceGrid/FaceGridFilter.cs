/*
 * Restricts picking to edges whose unbounded curve crosses a reference curve given through
 * EdgeCurve. Elements are never filtered out. AllowReference rejects every reference until a curve
 * has been set.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitGrid.FaceGrid
{
    public class FaceGridFilter : ISelectionFilter
    {
        private Document m_Doc;
        /// <summary>
        /// Unbounded copy of the curve given to EdgeCurve. While it is null, AllowReference returns
        /// false for every reference.
        /// </summary>
        private Curve m_FirstCurve;

        private FaceGridFilter()
        {
        }

        public FaceGridFilter(Document doc, Curve edgeCurve = null)
        {
            m_Doc = doc;
            EdgeCurve = edgeCurve;
        }

        public bool AllowElement(Element elem)
        {
            return true;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            var result = false;
            Element e = m_Doc.GetElement(reference);
            // The cast yields null when the reference is not an edge, and such references are
            // rejected.
            var curEdge = e.GetGeometryObjectFromReference(reference) as Edge;
            //curEdge找到后，判断该边所在的无界曲线是否与m_FirstCurve相交。
            if (null != curEdge && m_FirstCurve != null)
            {
                var cur = curEdge.AsCurve();
                var fi = e as FamilyInstance;
                if (fi != null)
                {
                    var isStructureElement = fi.IsStructuralFraming() || fi.Category.Id.IntegerValue == (int)BuiltInCategory.OST_RoofSoffit;
                    if (isStructureElement)
                    {
                        // Edges of structural framing and roof soffit instances are moved by the
                        // instance transform before the test. Edges of any other element are
                        // tested as returned.
                        cur = cur.GetTransformedEx(fi.GetTransform());
                    }
                }
                // Unbounding the edge makes the test depend on the line the edge lies on, not on
                // where the segment ends.
                cur.MakeUnbound();
                result = cur.GetIntersections(m_FirstCurve).Count > 0;
            }

            return result;
        }

        public Curve EdgeCurve
        {
            set
            {
                // A null value is ignored, so any earlier curve stays. Cloning keeps MakeUnbound
                // from changing the caller's curve.
                if (null != value)
                {
                    m_FirstCurve = value.Clone();
                    m_FirstCurve.MakeUnbound();
                }
            }
        }
    }
}
