// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The type of a host object, with its layered structure.</summary>
    public class HostObjAttributes : ElementType
    {
        private CompoundStructure structure;

        /// <summary>A copy of the type's layers; null when it has none (a curtain wall).</summary>
        public CompoundStructure GetCompoundStructure()
        {
            return structure == null ? null : structure.Copy();
        }

        /// <summary>Sets the type's layers; a roof type with layers has their thickness, as the host computes it.</summary>
        public void SetCompoundStructure(CompoundStructure structure)
        {
            CompoundStructure old = this.structure;
            Record(() => this.structure = old);
            this.structure = structure == null ? null : structure.Copy();
            if (this is RoofType && get_Parameter(BuiltInParameter.ROOF_ATTR_THICKNESS_PARAM) == null) { HostQuantities.AddRoofType((RoofType)this); }
        }

        internal override Element Copy()
        {
            var copy = (HostObjAttributes)base.Copy();
            copy.structure = structure == null ? null : structure.Copy();
            return copy;
        }
    }
}
