/*
 * Pairs a Revit element with one curve taken from it, and keeps a collection of such pairs that
 * can be searched, lengthened, moved in Z and turned into a Revit CurveArray. The curve comes
 * either from GetSideCurve, which picks a source by element kind, or is given directly by the
 * caller. Both the single object and the set change curves in place, so any later Find compares
 * against the lengthened or moved curves. Equality of two pairs rests on their curves alone, and
 * the set uses that equality when it removes duplicates from search results.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

using static ZENTANOR.DotNetDll.Geometry.Geometry2d;
using RDB = Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Holds an element, its working curve, a free tag for the caller and a flag that records
    /// whether the current curve came from ExtendLength.
    /// </summary>
    public class CurveRefObject
    {
        private Element element;
        private Curve curve;
        private object tag;
        /// <summary>
        /// Set to true only by ExtendLength; the constructors and the Curve setter reset it to
        /// false, while NewCurveZ leaves it as it is.
        /// </summary>
        private bool isExtendedLength;

        public CurveRefObject(Element element)
            : this(element, SideTypes.Center)
        {
        }

        /// <summary>
        /// Throws NullReferenceException when the element is null or when GetSideCurve finds no
        /// curve for it, so a built object always starts with a non-null curve.
        /// </summary>
        public CurveRefObject(Element element, SideTypes sideType)
        {
            if (element == null)
            {
                throw new NullReferenceException();
            }
            this.element = element;
            this.curve = GetSideCurve(sideType);
            if (this.curve == null)
            {
                throw new NullReferenceException();
            }
            this.tag = null;
            isExtendedLength = false;
        }

        public CurveRefObject(Element element, Curve curve)
            : this(element, curve, null)
        {
        }

        /// <summary>
        /// Only the curve is checked here; the element may be null, and Element then returns null.
        /// </summary>
        public CurveRefObject(Element element, Curve curve, object tag)
        {
            if (curve == null)
            {
                throw new NullReferenceException();
            }
            this.element = element;
            this.curve = curve;
            this.tag = tag;
            isExtendedLength = false;
        }

        public Curve Curve
        {
            get
            {
                return this.curve;
            }
            set
            {
                // Assigning a new curve clears the extended flag, because the new curve has not
                // been lengthened.
                this.curve = value;
                isExtendedLength = false;
            }
        }
        public Element Element
        {
            get
            {
                return this.element;
            }
        }
        public object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }
        public bool IsLine
        {
            get
            {
                return this.curve != null && this.curve.IsLine();
            }
        }

        public bool IsArc
        {
            get
            {
                return this.curve != null && this.curve.IsArc();
            }
        }

        public Line Line
        {
            get
            {
                if (IsLine)
                {
                    return this.curve.GetLine();
                }
                return null;
            }
        }

        public Arc Arc
        {
            get
            {
                if (IsArc)
                {
                    return this.curve.GetArc();
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a 2D segment from the line's start and end points; returns null for arcs and
        /// every other curve type.
        /// </summary>
        public LineSeg LineSeg
        {
            get
            {
                if (!IsLine)
                {
                    return null;
                }
                Line l=Line;
                return new LineSeg(l.StartPoint().ToGeometry2d(), l.EndPoint().ToGeometry2d());
            }
        }
        public bool IsExtendedLength
        {
            get
            {
                return isExtendedLength;
            }
        }

        /// <summary>
        /// Writes the lengthened curve straight to the field rather than through the Curve setter,
        /// so the flag stays true; returns false without any change for curves that are neither
        /// lines nor arcs.
        /// </summary>
        public bool ExtendLength(double offset)
        {
            if (IsArc || IsLine)
            {
                Curve c = this.Curve;
                this.curve = c.ExtendLengthMm(offset);
                isExtendedLength = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Grids return their own curve and ignore sideType; walls and structural framing instances
        /// defer to their side-curve helpers, and a null from either is returned as it is. Any
        /// other element, including family instances of other categories, falls back to its
        /// LocationCurve, and the result is null when the location is not a curve.
        /// </summary>
        public Curve GetSideCurve(SideTypes sideType)
        {
            if (element is RDB.Grid)
            {
                RDB.Grid grid = element as RDB.Grid;

                return grid.Curve;
            }
            else if (element is RDB.Wall)
            {
                return WallExtend.GetSideCurve(element as RDB.Wall, sideType);
            }
            else if (element is FamilyInstance)
            {
                RDB.FamilyInstance fi = element as RDB.FamilyInstance;

                switch (fi.Category.Id.IntegerValue)
                {
                    case (int)BuiltInCategory.OST_StructuralFraming:
                        return fi.GetBeamSideCurve(0, sideType);

                    default:
                        break;
                }
            }

            RDB.LocationCurve lc = element.Location as RDB.LocationCurve;
            if (lc != null)
            {
                return lc.Curve;
            }
            return null;
        }

        /// <summary>
        /// Replaces the curve with the result of NewZ(z) and throws InvalidOperationException only
        /// if the curve was set to null through the setter.
        /// </summary>
        public void NewCurveZ(double z)
        {
            if (this.curve == null)
            {
                throw new InvalidOperationException();
            }
            this.curve = this.curve.NewZ(z);
        }

        /// <summary>
        /// Two objects count as equal when their curves pass Curve.IsEqual; the element and the tag
        /// are not compared.
        /// </summary>
        public bool IsEqual(CurveRefObject other)
        {
            if (other == null)
            {
                return false;
            }
            return this.Curve.IsEqual(other.Curve);
        }

        public override bool Equals(object obj)
        {
            return this.IsEqual(obj as CurveRefObject);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            return base.ToString();
        }
    }

    /// <summary>
    /// Ordered collection of curve objects; Contains and Remove use the curve-based Equals above.
    /// </summary>
    public class CurveRefObjectSet : System.Collections.ObjectModel.Collection<CurveRefObject>
    {
        public CurveRefObjectSet()
        {
        }

        public CurveRefObjectSet(IList<CurveRefObject> list)
            : base(list)
        {
        }

        public Curve[] Curvies
        {
            get
            {
                List<Curve> crvs = new List<Curve>();
                foreach (CurveRefObject crvRfObj in this.Items)
                {
                    crvs.Add(crvRfObj.Curve);
                }
                return crvs.ToArray();
            }
        }

        public Element[] Elements
        {
            get
            {
                List<Element> ests = new List<Element>();
                foreach (CurveRefObject clr in this)
                {
                    ests.Add(clr.Element);
                }
                return ests.ToArray();
            }
        }

        public CurveRefObject Find(Curve curve)
        {
            if (curve == null)
            {
                return null;
            }
            foreach (CurveRefObject crv in this.Items)
            {
                if (crv.Curve.IsEqual(curve))
                {
                    return crv;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the NewZ() results of both curves rather than the stored curves themselves.
        /// Each match has its Tag overwritten with that model curve, so an object matched by two
        /// model curves ends up tagged with the later one. Because Contains relies on curve
        /// equality, a second object whose curve equals one already collected is not added.
        /// </summary>
        public CurveRefObjectSet Find(ModelCurveArray modelCurvies)
        {
            CurveRefObjectSet crvs = new CurveRefObjectSet();
            if (modelCurvies == null || modelCurvies.Size <= 0)
                return crvs;
            foreach (ModelCurve modelCrv in modelCurvies)
            {
                foreach (CurveRefObject crv in this)
                {
                    if (crv.Curve.NewZ().IsEqual(modelCrv.GeometryCurve.NewZ()))
                    {
                        crv.Tag = modelCrv;
                        if (!crvs.Contains(crv))
                        {
                            crvs.Add(crv);
                        }
                    }
                }
            }
            return crvs;
        }

        /// <summary>
        /// Matches on the stored curves directly and does not touch Tag; duplicates are removed by
        /// curve equality, as in the overload above.
        /// </summary>
        public CurveRefObjectSet Find(Curve[] curvies)
        {
            CurveRefObjectSet crvs = new CurveRefObjectSet();
            if (curvies == null || curvies.Length <= 0)
                return crvs;
            foreach (Curve modelCrv in curvies)
            {
                foreach (CurveRefObject crv in this)
                {
                    if (crv.Curve.IsEqual(modelCrv) && !crvs.Contains(crv))
                    {
                        crvs.Add(crv);
                    }
                }
            }
            return crvs;
        }

        /// <summary>
        /// Tries every item even after a failure and returns false if any item could not be
        /// lengthened; an empty set returns true.
        /// </summary>
        public bool ExtendLength(double offset)
        {
            bool isSuccess = true;
            foreach (CurveRefObject crv in this.Items)
            {
                if (!crv.ExtendLength(offset))
                {
                    isSuccess = false;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Moves each item in turn; if one throws, the items before it stay moved.
        /// </summary>
        public void NewCurveZ(double offset)
        {
            foreach (CurveRefObject crv in this.Items)
            {
                crv.NewCurveZ(offset);
            }
        }

        public CurveArray GetCurveArray()
        {
            CurveArray crvArry = new CurveArray();
            foreach (CurveRefObject crv in this)
            {
                crvArry.Append(crv.Curve);
            }
            return crvArry;
        }
        public override string ToString()
        {
            System.Text.StringBuilder data = new System.Text.StringBuilder();
            foreach (CurveRefObject c in this)
            {
                data.AppendLine(c.Curve.GetFormatString());
            }
            return data.ToString();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
