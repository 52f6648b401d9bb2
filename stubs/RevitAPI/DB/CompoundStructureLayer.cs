// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>One layer: thickness, role and material.</summary>
    public class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }

        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }

        internal CompoundStructureLayer Copy() { return new CompoundStructureLayer(Width, Function, MaterialId); }
    

        /// <summary>A layer to be filled in (width 0, structure function, no material).</summary>
        public CompoundStructureLayer() : this(0, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId)
        {
        }
}
}
