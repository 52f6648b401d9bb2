/*
 * Filters picks against a set of SelectionOption flags, each of which enables one element kind.
 * Kinds are tested in a fixed order, and the first enabled kind that matches decides the answer;
 * an optional delegate is consulted only when none of them matched.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class FreeSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Called only for elements that matched no enabled kind; returning false rejects the
        /// element even when the filter is inverted.
        /// </summary>
        public delegate bool FalseReturnFalse(Element elem);

        private SelectionOption sOption;
        private bool inverse;
        private FalseReturnFalse fRF;

        public FreeSelectionFilter(SelectionOption _sOption)
        {
            sOption = _sOption;
            // With Inverse set, the result is flipped: enabled kinds are rejected and everything
            // else is accepted.
            inverse = (sOption & SelectionOption.Inverse) != 0;
        }

        public FreeSelectionFilter(SelectionOption _sOption, FalseReturnFalse fRF)
        {
            sOption = _sOption;
            inverse = (sOption & SelectionOption.Inverse) != 0;
            this.fRF = fRF;
        }

        /// <summary>
        /// Example: with Wall and Inverse set, a wall returns false at the first test, while a
        /// floor falls through to the end and returns true unless the delegate rejects it; with
        /// Wall alone, the floor returns false.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            if ((sOption & SelectionOption.Wall) > 0 && elem is Wall)
            {
                return inverse ? false : true;
            }

            if ((sOption & SelectionOption.Floor) > 0 && elem is Floor)
            {
                return inverse ? false : true;
            }
            // The column, beam, brace, door, window, foundation and framing tests apply only to
            // family instances; other elements skip them.
            FamilyInstance fi = elem as FamilyInstance;
            bool isFI = null != fi;
            if ((sOption & SelectionOption.Column) > 0)
            {
                if (isFI && fi.IsAcColumn())
                {
                    return inverse ? false : true;
                }
            }
            if ((sOption & SelectionOption.StColumn) > 0)
            {
                if (isFI && fi.IsStColumn())
                {
                    return inverse ? false : true;
                }
            }
            if ((sOption & SelectionOption.Beam) > 0)
            {
                if (isFI && fi.IsBeam())
                {
                    return inverse ? false : true;
                }
            }
            if ((sOption & SelectionOption.Brace) > 0)
            {
                if (isFI && fi.IsBrace())
                {
                    return inverse ? false : true;
                }
            }
            if ((sOption & SelectionOption.Door) > 0)
            {
                if (isFI && fi.IsDoor())
                {
                    return inverse ? false : true;
                }
            }
            if ((sOption & SelectionOption.Window) > 0)
            {
                if (isFI && fi.IsWindow())
                {
                    return inverse ? false : true;
                }
            }
            if ((sOption & SelectionOption.Foundation) > 0)
            {
                if (isFI && fi.IsStFoundation())
                {
                    return inverse ? false : true;
                }
            }
            if ((sOption & SelectionOption.StructuralFraming) > 0)
            {
                if (isFI && fi.IsStructuralFraming())
                {
                    return inverse ? false : true;
                }
            }

            if (fRF != null)
            {
                if (fRF(elem) == false)
                {
                    return false;
                }
            }

            return inverse ? true : false;
        }

        /// <summary>
        /// Returning false blocks reference picks, so only whole elements can be chosen.
        /// </summary>
        public bool AllowReference(Reference refer, XYZ pt)
        {
            return false;
        }
    }
}
