// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>A named, typed field of a schema.</summary>
    public class Field
    {
        internal Field(string fieldName, Type valueType, bool isArray, UnitType unitType)
        {
            FieldName = fieldName;
            ValueType = valueType;
            IsArray = isArray;
            UnitType = unitType;
        }

        public string FieldName { get; private set; }
        public Type ValueType { get; private set; }
        public UnitType UnitType { get; private set; }
        internal bool IsArray { get; private set; }
        /// <summary>The key type of a map field; null for simple and array fields.</summary>
        internal Type KeyType { get; set; }
        public Schema Schema { get; internal set; }
    }
}
