/*
 * Wraps a Revit Material and exposes its name and the object itself as read-only properties.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;


namespace ZENTANOR.FrameSection.CommonForm
{
    public class MaterialMap
    {
        private Material material = null;
        public MaterialMap(Material material)
        {
            this.material = material;
        }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string MaterialName
        {
            get
            {
                // The name is read from the Material on every access. A null Material passed to
                // the constructor makes this throw.
                return material.Name;
            }
        }
        /// <summary>
        /// 材料对象
        /// </summary>
        public Material Material
        {
            get
            {
                return material;
            }
        }
    }
}
