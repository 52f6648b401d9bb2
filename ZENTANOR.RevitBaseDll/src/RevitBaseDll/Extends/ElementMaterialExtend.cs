using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 构件的材质
    /// </summary>
    public static class ElementMaterialExtend
    {
        /// <summary>
        /// The materials the element's parameters, then its type's, point at (each once, in that
        /// order); empty when it has none.
        /// </summary>
        public static MaterialSet GetMaterials(this Element elem)
        {
            MaterialSet result = new MaterialSet();
            AddMaterials(elem, result);
            Element type = elem.Document.GetElement(elem.GetTypeId());
            if (type != null)
            {
                AddMaterials(type, result);
            }
            return result;
        }

        private static void AddMaterials(Element elem, MaterialSet result)
        {
            foreach (Parameter p in elem.Parameters)
            {
                if (p.StorageType != StorageType.ElementId)
                {
                    continue;
                }
                Material material = elem.Document.GetElement(p.AsElementId()) as Material;
                if (material != null)
                {
                    result.Insert(material);
                }
            }
        }
    }
}
