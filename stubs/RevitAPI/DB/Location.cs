// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Where an element stands: a point or a curve.</summary>
    public abstract class Location
    {
        internal Element Owner { get; set; }

        /// <summary>Moves the element by the vector.</summary>
        public abstract bool Move(XYZ translation);

        /// <summary>Turns the element by the angle (radians) around the axis.</summary>
        public abstract bool Rotate(Line axis, double angle);

        internal abstract Location Copy(Element owner);

        protected void Record(System.Action undo)
        {
            if (Owner != null) { Owner.Record(undo); }
        }
    }
}
