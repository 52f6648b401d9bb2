// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    /// A bar, or a set of bars laid out along a distribution path, of a shape and bar type in a
    /// host element. Its centerline curves are its geometry, so moving or mirroring it moves them.
    /// A bar made from a shape runs from the box's origin along its x vector.
    /// </summary>
    public class Rebar : Element
    {
        private Rebar(RebarShape shape, RebarBarType barType, Element host, XYZ normal, IEnumerable<Curve> curves)
        {
            RebarShapeId = shape == null ? ElementId.InvalidElementId : shape.Id;
            Host = host;
            Normal = normal;
            ChangeTypeId(barType.Id);
            foreach (Curve curve in curves) { AddGeometry(curve); }
            AddParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, "");
            AddParameter(BuiltInParameter.REBAR_ELEM_LAYOUT_RULE, 0);
            AddParameter(BuiltInParameter.REBAR_ELEM_QUANTITY_OF_BARS, 1);
            AddParameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING, 0.0);
        }

        public ElementId RebarShapeId { get; set; }

        /// <summary>Stand-in only: the host element, and the side the set is laid out to.</summary>
        public Element Host { get; private set; }
        public XYZ Normal { get; private set; }

        /// <summary>Stand-in only: the hooks of a bar made from curves.</summary>
        public RebarHookType StartHook { get; private set; }
        public RebarHookType EndHook { get; private set; }

        /// <summary>
        /// The number of bars of the set: as set, or with the maximum spacing layout (rule 2) as
        /// many as fit the set's width at the spacing.
        /// </summary>
        public int Quantity
        {
            get
            {
                double spacing = get_Parameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING).AsDouble();
                if (get_Parameter(BuiltInParameter.REBAR_ELEM_LAYOUT_RULE).AsInteger() == 2 && arrayLength > 0 && spacing > 0)
                {
                    return (int)Math.Floor(arrayLength / spacing + 1e-9) + 1;
                }
                return get_Parameter(BuiltInParameter.REBAR_ELEM_QUANTITY_OF_BARS).AsInteger();
            }
        }

        private double arrayLength;

        /// <summary>Stand-in only: spreads the set over the width at no more than the spacing.</summary>
        internal void SetLayoutAsMaximumSpacing(double spacing, double width)
        {
            arrayLength = width;
            get_Parameter(BuiltInParameter.REBAR_ELEM_LAYOUT_RULE).Set(2);
            get_Parameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING).Set(spacing);
        }

        /// <summary>A bar of the shape, scaled to the box at origin spanned by xVec and yVec.</summary>
        public static Rebar CreateFromRebarShape(Document doc, RebarShape rebarShape, RebarBarType barType, Element host, XYZ origin, XYZ xVec, XYZ yVec)
        {
            var rebar = new Rebar(rebarShape, barType, host, xVec.CrossProduct(yVec).Normalize(), new Curve[] { Line.CreateBound(origin, origin + xVec) });
            return doc.AddElement(rebar);
        }

        /// <summary>A bar along the curves, in the plane of normal, with a hook at each end.</summary>
        public static Rebar CreateFromCurvesAndShape(Document doc, RebarShape rebarShape, RebarBarType barType, RebarHookType startHook, RebarHookType endHook, Element host, XYZ norm, IList<Curve> curves, RebarHookOrientation startHookOrient, RebarHookOrientation endHookOrient)
        {
            var rebar = new Rebar(rebarShape, barType, host, norm, curves) { StartHook = startHook, EndHook = endHook };
            return doc.AddElement(rebar);
        }

        /// <summary>Refits the bar to the box: it runs from origin along xVec.</summary>
        public void ScaleToBox(XYZ origin, XYZ xVec, XYZ yVec)
        {
            geometry.Clear();
            AddGeometry(Line.CreateBound(origin, origin + xVec));
            Normal = xVec.CrossProduct(yVec).Normalize();
        }

        /// <summary>Spreads the bar into a set of the number of bars at the spacing.</summary>
        public void SetLayoutAsNumberWithSpacing(int numberOfBarPositions, double spacing, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar)
        {
            get_Parameter(BuiltInParameter.REBAR_ELEM_LAYOUT_RULE).Set(3);
            get_Parameter(BuiltInParameter.REBAR_ELEM_QUANTITY_OF_BARS).Set(numberOfBarPositions - (includeFirstBar ? 0 : 1) - (includeLastBar ? 0 : 1));
            get_Parameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING).Set(spacing);
            if (!barsOnNormalSide) { Normal = -Normal; }
        }

        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius)
        {
            return geometry.OfType<Curve>().ToList();
        }

        /// <summary>The line the bars of the set are spread along: from the first bar's start, along the normal.</summary>
        public Line GetDistributionPath()
        {
            XYZ start = geometry.OfType<Curve>().First().GetEndPoint(0);
            double length = get_Parameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING).AsDouble() * (Quantity - 1);
            return Line.CreateBound(start, start + Normal * length);
        }
    }
}
