/*
 * Wraps a Revit View so it can be displayed by name and used in collections. ToString and the hash
 * come from the view name, while equality uses the views' IsEqual comparison.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ViewDisplay : IEquatable<ViewDisplay>
    {
        public View View { get; private set; }

        public ViewDisplay(View view)
        {
            // Rejecting null here lets ToString and Equals use View without further checks.
            if (view == null) { throw new ArgumentNullException("view"); }
            View = view;
        }

        public override string ToString()
        {
            return View.Name;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ViewDisplay);
        }

        public bool Equals(ViewDisplay other)
        {
            if (other == null) { return false; }
            return View.IsEqual(other.View);
        }
    }
}
