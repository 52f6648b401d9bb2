// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>
    /// Values for the fields of one schema; Element.SetEntity stores a copy on the element. An
    /// entity without a schema (what GetEntity returns when the element has none) is not valid.
    /// </summary>
    public class Entity
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Entity()
        {
        }

        public Entity(Schema schema)
        {
            Schema = schema;
        }

        public Entity(Entity other)
        {
            Schema = other.Schema;
            foreach (var pair in other.values) { values[pair.Key] = pair.Value; }
        }

        public Schema Schema { get; private set; }

        public bool IsValid() { return Schema != null; }

        /// <summary>Whether the field belongs to this entity's schema.</summary>
        public bool RecognizedField(Field field) { return Schema != null && field.Schema == Schema; }

        /// <summary>The field's value; a field never set gives the type's default (an empty list for an array field).</summary>
        public T Get<T>(Field field)
        {
            CheckField(field);
            object value;
            if (values.TryGetValue(field.FieldName, out value)) { return (T)value; }
            if (field.IsArray && typeof(T).IsGenericType)
            {
                return (T)(object)Activator.CreateInstance(typeof(List<>).MakeGenericType(typeof(T).GetGenericArguments()[0]));
            }
            return default(T);
        }

        public T Get<T>(Field field, DisplayUnitType unitType) { return Get<T>(field); }

        public void Set<T>(Field field, T value)
        {
            CheckField(field);
            values[field.FieldName] = value;
        }

        public void Set<T>(Field field, T value, DisplayUnitType unitType) { Set(field, value); }

        /// <summary>The value of the schema's field of that name.</summary>
        public T Get<T>(string fieldName) { return Get<T>(Schema.GetField(fieldName)); }

        public void Set<T>(string fieldName, T value) { Set(Schema.GetField(fieldName), value); }

        private void CheckField(Field field)
        {
            if (!RecognizedField(field)) { throw new ArgumentException("The field does not belong to the entity's schema."); }
        }
    }
}
