using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 楼梯编辑域，记住它的名称，供域内的事务命名。
    /// </summary>
    public class StairsEditScopeEx : StairsEditScope
    {
        public StairsEditScopeEx(Document document, string transactionName)
            : base(document, transactionName)
        {
            TransactionName = transactionName;
        }

        /// <summary>
        /// 编辑域的名称
        /// </summary>
        public string TransactionName { get; private set; }
    }
}
