// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a list of objects that a call fills, such as Explode.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
    public class DBObjectCollection : IEnumerable<DBObject>
    {
        private readonly List<DBObject> m_objects = new List<DBObject>();

        internal void Add(DBObject obj)
        {
            m_objects.Add(obj);
        }

        public IEnumerator<DBObject> GetEnumerator()
        {
            return m_objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
