/*
 * Serves as the base record for the entity data classes here, holding database-object state as
 * plain settable flags and identifiers. The flags are independent booleans with no transitions
 * enforced, so any combination can be stored. Identity appears as ObjectId, Id, Handle and
 * HandleHx, and none of them is derived from another.
 */
using System;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddObject
    {
        public bool IsWriteEnabled { get; set; }

        public bool IsUndoing { get; set; }

        public bool IsTransactionResident { get; set; }

        public bool IsReallyClosing { get; set; }

        public bool IsReadEnabled { get; set; }

        public bool IsPersistent { get; set; }

        public bool IsObjectIdsInFlux { get; set; }

        public bool IsNotifying { get; set; }

        public bool IsNotifyEnabled { get; set; }

        public bool IsNewObject { get; set; }

        public bool IsModifiedXData { get; set; }

        public bool IsModifiedGraphics { get; set; }

        public bool IsModified { get; set; }

        public bool IsEraseStatusToggled { get; set; }

        public bool IsErased { get; set; }

        public bool IsCancelling { get; set; }

        public bool IsAProxy { get; set; }

        public virtual int OwnerId { get; set; }

        public int ObjectId { get; set; }

        public int Id { get; set; }

        public bool HasSaveVersionOverride { get; set; }

        public bool HasFields { get; set; }

        public long Handle { get; set; }

        public string HandleHx { get; set; }

        public int ExtensionDictionary { get; set; }

        /// <summary>
        /// This and OwnerId are the only members here that a subclass can override.
        /// </summary>
        public virtual Guid ClassID { get; set; }

        /// <summary>
        /// Typed as object, so it accepts any value, and callers must cast it back themselves.
        /// </summary>
        public object AcadObject { get; set; }

        public string RXClassName { get; set; }

        public TddObject()
        {
        }
    }
}
