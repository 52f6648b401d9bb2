// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An element placed by a transform (a family instance, a linked model).</summary>
    public abstract class Instance : Element
    {
        /// <summary>The transform that places the instance in the model.</summary>
        public Transform GetTransform() { return InstanceTransform(); }

        internal abstract Transform InstanceTransform();
    }
}
