/*
 * Finds the index of the thickest layer in a compound structure.
 */
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class CompoundStructureExtend
    {
        public static int GetCoreIndex(this CompoundStructure cs)
        {
            int index = -1;
            double thick = -9999;
            for (int ii = 0; ii < cs.LayerCount; ii++)
            {
                double thickTemp = cs.GetLayerWidth(ii);
                // The strict comparison keeps the first of equal widths: widths 0.1, 0.5, 0.5 give
                // 1, and a structure with no layers gives -1.
                if (thickTemp > thick)
                {
                    index = ii;
                    thick = thickTemp;
                }
            }
            return index;
        }
    }
}
