using System;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Key of one history version of an archive: the archive and the version's serial number.
    /// </summary>
    [Serializable]
    public class ArchDataKey
    {
        [KeyProperty]
        public string Arch_ID { get; set; }

        [KeyProperty]
        public int SerialNo { get; set; }

        public override bool Equals(object obj)
        {
            ArchDataKey key = obj as ArchDataKey;
            if (key == null)
                return false;
            return key.Arch_ID == this.Arch_ID && key.SerialNo == this.SerialNo;
        }

        public override string ToString()
        {
            return Arch_ID + " " + SerialNo.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    /// <summary>
    /// Maps Proj_ArchivesHistory_Tb: one earlier version of an archive. Arch_ID is a read-only
    /// copy of the key column, for queries by archive.
    /// </summary>
    [ActiveRecord("Proj_ArchivesHistory_Tb")]
    public class ArchivesHistoryData : ZentanorRecordBase<ArchivesHistoryData>
    {
        [CompositeKey]
        public ArchDataKey ArchDataKey { get; set; }

        [Property("Arch_ID", Insert = false, Update = false)]
        public string Arch_ID { get; set; }

        public static class Properties
        {
            public static readonly string ArchID = "Arch_ID";
        }
    }
}
