using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 由用户放置某族类型的实例，返回放置的实例
    /// </summary>
    public class FamilyInstanceWatch : FamilyInstanceCreate
    {
        private FamilySymbol symbol;

        public FamilyInstanceWatch(ExternalDataWrapper wrapper, FamilySymbol symbol)
            : base(wrapper)
        {
            this.symbol = symbol;
        }

        /// <summary>
        /// 逐点放置实例直到用户取消
        /// </summary>
        public FamilyInstance[] CreateInstancesWatch()
        {
            FamilyInstance[] instances;
            FreeLayerInstance(symbol, out instances);
            return instances;
        }
    }
}
