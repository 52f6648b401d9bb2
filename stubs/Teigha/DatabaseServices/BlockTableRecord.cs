// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a named space of a drawing holding its entities, in
// the order the drawing file gives them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
    public class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<Entity> m_entities = new List<Entity>();

        internal BlockTableRecord(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        internal override string ClassName { get { return "AcDbBlockTableRecord"; } }

        internal void Add(Entity entity)
        {
            m_entities.Add(entity);
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return m_entities.Select(e => new ObjectId(e)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
