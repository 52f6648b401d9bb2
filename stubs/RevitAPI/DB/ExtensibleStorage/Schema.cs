// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>
    /// A registered layout of named, typed fields for data attached to elements. Schemas live for
    /// the session, as in the host: Lookup finds one made earlier by any document.
    /// </summary>
    public class Schema
    {
        private static readonly List<Schema> registered = new List<Schema>();
        private readonly List<Field> fields;

        internal Schema(Guid guid, string schemaName, IEnumerable<Field> fields)
        {
            GUID = guid;
            SchemaName = schemaName;
            this.fields = fields.ToList();
            foreach (Field field in this.fields) { field.Schema = this; }
        }

        public Guid GUID { get; private set; }
        public string SchemaName { get; private set; }

        /// <summary>The schema of the GUID, or null when none was made.</summary>
        public static Schema Lookup(Guid guid)
        {
            lock (registered) { return registered.FirstOrDefault(s => s.GUID == guid); }
        }

        public static IList<Schema> ListSchemas()
        {
            lock (registered) { return registered.ToList(); }
        }

        /// <summary>Forgets every schema (a new session starts).</summary>
        internal static void ForgetAll()
        {
            lock (registered) { registered.Clear(); }
        }

        internal static Schema Register(Schema schema)
        {
            lock (registered)
            {
                if (registered.Any(s => s.GUID == schema.GUID)) { throw new InvalidOperationException("A schema with this GUID exists already."); }
                registered.Add(schema);
            }
            return schema;
        }

        /// <summary>The field of that name, or null.</summary>
        public Field GetField(string fieldName) { return fields.FirstOrDefault(f => f.FieldName == fieldName); }

        public IList<Field> ListFields() { return fields.ToList(); }

        /// <summary>Every schema here is public to read: none sets a vendor-only read level.</summary>
        public bool ReadAccessGranted() { return true; }
    }
}
