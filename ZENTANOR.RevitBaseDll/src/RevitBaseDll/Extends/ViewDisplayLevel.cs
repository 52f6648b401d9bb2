/*
 * Wraps a Revit View with its GenLevel, read once at construction, so it can be displayed as "name
 * (level)" and used in collections. The hash comes from that display text, while equality compares
 * only the views through IsEqual.
 */
using System;
using Autodesk.Revit.DB;


namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ViewDisplayLevel : IEquatable<ViewDisplayLevel>
    {
        public View View { get; private set; }
        public Level GenLevel { get; private set; }

        public ViewDisplayLevel(View view)
        {
            if (view == null) { throw new ArgumentNullException("view"); }
            View = view;
            GenLevel = view.GenLevel;
        }

        public override string ToString()
        {
            // A view without a level shows as, for example, "Plan (Null)".
            return View.Name + " (" + (GenLevel == null ? "Null" : GenLevel.Name) + ")";
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ViewDisplayLevel);
        }

        public bool Equals(ViewDisplayLevel other)
        {
            if (other == null) { return false; }
            return View.IsEqual(other.View);
        }
    }

}
