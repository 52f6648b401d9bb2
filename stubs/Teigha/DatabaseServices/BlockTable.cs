// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the block table of a Database, listing the ids of its
// block table records (*Model_Space, *Paper_Space).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
    public class BlockTable : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<BlockTableRecord> m_records = new List<BlockTableRecord>();

        internal override string ClassName { get { return "AcDbBlockTable"; } }

        /// <summary>The record of that name, added empty when the table has none.</summary>
        internal BlockTableRecord GetOrAdd(string name)
        {
            BlockTableRecord record = m_records.FirstOrDefault(r => r.Name == name);
            if (record == null)
            {
                record = new BlockTableRecord(name);
                m_records.Add(record);
            }
            return record;
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return m_records.Select(r => new ObjectId(r)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
