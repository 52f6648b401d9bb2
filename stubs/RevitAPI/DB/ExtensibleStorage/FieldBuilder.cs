// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class FieldBuilder
    {
        private readonly string fieldName;
        private readonly Type valueType;
        private readonly bool isArray;
        private UnitType unitType = UnitType.UT_Undefined;

        internal FieldBuilder(string fieldName, Type valueType, bool isArray)
        {
            this.fieldName = fieldName;
            this.valueType = valueType;
            this.isArray = isArray;
        }

        /// <summary>Whether the value is a measured quantity (floating point or a point), which needs a unit type.</summary>
        public bool NeedsUnits()
        {
            return valueType == typeof(double) || valueType == typeof(float) || valueType == typeof(XYZ) || valueType == typeof(UV);
        }

        public FieldBuilder SetUnitType(UnitType unitType)
        {
            this.unitType = unitType;
            return this;
        }

        /// <summary>The key type of a map field; null for simple and array fields.</summary>
        internal Type KeyType { get; set; }

        internal Field Build() { return new Field(fieldName, valueType, isArray, unitType) { KeyType = KeyType }; }
    }
}
