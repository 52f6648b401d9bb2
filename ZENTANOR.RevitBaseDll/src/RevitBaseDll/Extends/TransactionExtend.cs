using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 事务扩展：开始、提交、回滚时先检查事务状态
    /// </summary>
    public static class TransactionExtend
    {
        /// <summary> 未开始时开始事务，返回事务是否已开始 </summary>
        public static bool StartTrans(this Transaction trans)
        {
            if (trans.GetStatus() != TransactionStatus.Started)
            {
                trans.Start();
            }
            return trans.GetStatus() == TransactionStatus.Started;
        }

        /// <summary>
        /// 提交已开始的事务，返回是否提交成功；rollBackOnFailure 为 true 时提交失败则回滚并返回 false
        /// </summary>
        public static bool CommitTrans(this Transaction trans, bool rollBackOnFailure = false)
        {
            if (trans.GetStatus() != TransactionStatus.Started)
            {
                return false;
            }
            try
            {
                return trans.Commit() == TransactionStatus.Committed;
            }
            catch
            {
                if (!rollBackOnFailure)
                {
                    throw;
                }
                if (trans.GetStatus() == TransactionStatus.Started)
                {
                    trans.RollBack();
                }
                return false;
            }
        }

        /// <summary> 回滚已开始的事务，返回是否回滚 </summary>
        public static bool RollBackTrans(this Transaction trans)
        {
            if (trans.GetStatus() != TransactionStatus.Started)
            {
                return false;
            }
            return trans.RollBack() == TransactionStatus.RolledBack;
        }

        /// <summary> 未开始时开始子事务，返回子事务是否已开始 </summary>
        public static bool StartTrans(this SubTransaction trans)
        {
            if (trans.GetStatus() != TransactionStatus.Started)
            {
                trans.Start();
            }
            return trans.GetStatus() == TransactionStatus.Started;
        }

        /// <summary> 提交已开始的子事务，返回是否提交 </summary>
        public static bool CommitTrans(this SubTransaction trans)
        {
            if (trans.GetStatus() != TransactionStatus.Started)
            {
                return false;
            }
            return trans.Commit() == TransactionStatus.Committed;
        }

        /// <summary> 回滚已开始的子事务，返回是否回滚 </summary>
        public static bool RollBackTrans(this SubTransaction trans)
        {
            if (trans.GetStatus() != TransactionStatus.Started)
            {
                return false;
            }
            return trans.RollBack() == TransactionStatus.RolledBack;
        }
    }
}
