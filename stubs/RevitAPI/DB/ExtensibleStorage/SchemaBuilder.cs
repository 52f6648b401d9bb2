// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>Collects a schema's name and fields; Finish registers it.</summary>
    public class SchemaBuilder
    {
        private readonly Guid guid;
        private readonly List<FieldBuilder> fields = new List<FieldBuilder>();
        private string schemaName;

        public SchemaBuilder(Guid guid)
        {
            this.guid = guid;
        }

        public SchemaBuilder SetSchemaName(string name)
        {
            schemaName = name;
            return this;
        }

        public SchemaBuilder SetDocumentation(string documentation) { return this; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel accessLevel) { return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel accessLevel) { return this; }

        /// <summary>A field holding one value of the type.</summary>
        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            var field = new FieldBuilder(fieldName, fieldType, false);
            fields.Add(field);
            return field;
        }

        /// <summary>A field holding a list of values of the type.</summary>
        public FieldBuilder AddArrayField(string fieldName, Type fieldType)
        {
            var field = new FieldBuilder(fieldName, fieldType, true);
            fields.Add(field);
            return field;
        }

        /// <summary>A field holding a dictionary from keys of one type to values of another.</summary>
        public FieldBuilder AddMapField(string fieldName, Type keyType, Type valueType)
        {
            var field = new FieldBuilder(fieldName, valueType, false) { KeyType = keyType };
            fields.Add(field);
            return field;
        }

        public Schema Finish()
        {
            return Schema.Register(new Schema(guid, schemaName, fields.ConvertAll(f => f.Build())));
        }
    }
}
