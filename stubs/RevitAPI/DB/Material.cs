// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class Material : Element
    {
        public Material()
        {
            builtInCategory = BuiltInCategory.OST_Materials;
        }

        private Color color;

        /// <summary>The material's shading colour.</summary>
        public Color Color
        {
            get { return color; }
            set
            {
                Color old = color;
                Record(() => color = old);
                color = value;
            }
        }

        /// <summary>A copy of the material under a new name, in the same document.</summary>
        public Material Duplicate(string name)
        {
            var copy = (Material)Copy();
            copy.Name = name;
            return Document.AddElement(copy);
        }
    }
}
