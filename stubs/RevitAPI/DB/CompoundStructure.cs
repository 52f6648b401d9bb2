// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The layers of a wall, floor or roof type, outside first.</summary>
    public class CompoundStructure
    {
        private List<CompoundStructureLayer> layers = new List<CompoundStructureLayer>();

        /// <summary>Stand-in only: a structure of the layers.</summary>
        public CompoundStructure(IList<CompoundStructureLayer> layers)
        {
            SetLayers(layers);
        }

        public int LayerCount { get { return layers.Count; } }

        /// <summary>The number of exterior shell layers.</summary>
        public int ExteriorShellLayerCount { get; private set; }

        public List<CompoundStructureLayer> GetLayers() { return layers.Select(l => l.Copy()).ToList(); }

        public void SetLayers(IList<CompoundStructureLayer> layers) { this.layers = layers.Select(l => l.Copy()).ToList(); }

        public double GetLayerWidth(int layerIndex) { return layers[layerIndex].Width; }
        public void SetLayerWidth(int layerIndex, double width) { layers[layerIndex].Width = width; }
        public ElementId GetMaterialId(int layerIndex) { return layers[layerIndex].MaterialId; }
        public void SetMaterialId(int layerIndex, ElementId materialId) { layers[layerIndex].MaterialId = materialId; }

        /// <summary>The number of interior shell layers.</summary>
        public int InteriorShellLayerCount { get; private set; }

        public int GetNumberOfShellLayers(ShellLayerType shellLayerType)
        {
            return shellLayerType == ShellLayerType.Interior ? InteriorShellLayerCount : ExteriorShellLayerCount;
        }

        /// <summary>The index of the layer whose material is the structural material.</summary>
        public int StructuralMaterialIndex { get; set; }

        public void SetNumberOfShellLayers(ShellLayerType shellLayerType, int numLayers)
        {
            if (shellLayerType == ShellLayerType.Interior) InteriorShellLayerCount = numLayers;
            else ExteriorShellLayerCount = numLayers;
        }

        /// <summary>The total thickness.</summary>
        public double GetWidth() { return layers.Sum(l => l.Width); }

        internal CompoundStructure Copy() { return new CompoundStructure(layers) { ExteriorShellLayerCount = ExteriorShellLayerCount, InteriorShellLayerCount = InteriorShellLayerCount, StructuralMaterialIndex = StructuralMaterialIndex }; }
    }
}
