// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: state and transactions of the model database (OcDataStore).
using Zentanor.T3ptEntityData.Db;

namespace OFCEP.Database
{
    public class clrCOcDataBaseProxy
    {
        /// <summary>1 when the database changed since it was opened, saved or cleared, else 0.</summary>
        public static int IsModify()
        {
            return OcDataStore.Data.IsModified ? 1 : 0;
        }

        /// <summary>1 when the database holds no record, else 0.</summary>
        public static int IsEmpty()
        {
            return OcDataStore.Data.IsEmpty ? 1 : 0;
        }

        /// <summary>Returns the transaction's id (above 0).</summary>
        public static int BeginTransaction(clrCMDBCommand cmd, long eUpdateType)
        {
            return OcDataStore.Data.BeginTransaction();
        }

        /// <summary>1 when a transaction was open, else 0.</summary>
        public static int Commit()
        {
            return OcDataStore.Data.Commit();
        }

        /// <summary>1 when a transaction was open and its changes are undone, else 0.</summary>
        public static int Rollback()
        {
            return OcDataStore.Data.Rollback();
        }
    }
}
