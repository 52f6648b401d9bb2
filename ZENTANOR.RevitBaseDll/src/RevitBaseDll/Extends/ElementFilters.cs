/*
 * Supplies Revit element filters for grids, walls, floors, reference planes, structural framing
 * and columns; each property builds a new filter object on every read.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;


namespace ZENTANOR.RevitBaseDll.Extends
{
    #region ElementFilters
    public class ElementFilters
    {
        #region Grid-ReferencePlane
        public static ElementFilter Grid { get { return new ElementClassFilter(typeof(Grid)); } }
        public static ElementFilter Wall { get { return new ElementClassFilter(typeof(Wall)); } }
        public static ElementFilter Floor { get { return new ElementClassFilter(typeof(Floor)); } }
        public static ElementFilter ReferencePlane { get { return new ElementClassFilter(typeof(ReferencePlane)); } }
        #endregion

        #region Framing/Column
        public static ElementFilter StFraming { get { return new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming); } }
        public static ElementFilter AcColumn { get { return new ElementCategoryFilter(BuiltInCategory.OST_Columns); } }
        public static ElementFilter StColumn { get { return new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns); } }
        /// <summary>
        /// Combines the architectural and the structural column categories with a logical OR, so an
        /// element of either category passes.
        /// </summary>
        public static ElementFilter Column { get { return new LogicalOrFilter(AcColumn, StColumn); } }
        #endregion
    }
    #endregion
}
