// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the id of an object of a Database; opening it gives the
// object itself. Objects here are never erased, so the open flags change nothing.
using System;

namespace Teigha.DatabaseServices
{
    public struct ObjectId
    {
        private readonly DBObject m_object;

        internal ObjectId(DBObject obj)
        {
            m_object = obj;
        }

        public DBObject Open(OpenMode mode)
        {
            if (m_object == null)
                throw new InvalidOperationException("The object id is null.");
            return m_object;
        }

        public DBObject Open(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            return Open(mode);
        }
    }
}
