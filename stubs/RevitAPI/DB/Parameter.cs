// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A value stored on one element, of one storage type. Set with a value of another storage
    /// type, or on a read-only parameter, changes nothing and returns false.
    /// </summary>
    public class Parameter
    {
        private object value;

        internal Parameter(Element element, Definition definition, StorageType storageType)
        {
            Element = element;
            Definition = definition;
            StorageType = storageType;
            value = DefaultOf(storageType);
        }

        public Element Element { get; private set; }
        public Definition Definition { get; private set; }
        public StorageType StorageType { get; private set; }

        /// <summary>Whether the value may be changed; a creation call or a test may mark a parameter read-only.</summary>
        public bool IsReadOnly { get; set; }

        public bool HasValue { get; private set; }
        public bool IsShared { get { return Definition is ExternalDefinition; } }

        /// <summary>The shared parameter's GUID; Guid.Empty for others.</summary>
        public Guid GUID { get { return IsShared ? ((ExternalDefinition)Definition).GUID : Guid.Empty; } }

        /// <summary>The built-in parameter's id, or the element-independent id of the definition (a shared parameter's is the document's).</summary>
        public ElementId Id
        {
            get
            {
                var externalDefinition = Definition as ExternalDefinition;
                if (externalDefinition != null && Element.Document != null) { return Element.Document.SharedParameterId(externalDefinition); }
                var internalDefinition = Definition as InternalDefinition;
                return internalDefinition != null && internalDefinition.BuiltInParameter != BuiltInParameter.INVALID
                    ? new ElementId(internalDefinition.BuiltInParameter) : ElementId.InvalidElementId;
            }
        }

        /// <summary>The unit AsValueString shows the value in: the stand-in shows internal units.</summary>
        public DisplayUnitType DisplayUnitType { get { return DisplayUnitType.DUT_CUSTOM; } }

        public double AsDouble() { return value is double ? (double)value : 0; }
        public int AsInteger() { return value is int ? (int)value : 0; }
        public string AsString() { return value as string; }
        public ElementId AsElementId() { return value as ElementId ?? ElementId.InvalidElementId; }

        /// <summary>The value as text: numbers in the current culture, an element id as that element's name.</summary>
        public string AsValueString()
        {
            switch (StorageType)
            {
                case StorageType.Double: return AsDouble().ToString(CultureInfo.CurrentCulture);
                case StorageType.Integer: return AsInteger().ToString(CultureInfo.CurrentCulture);
                case StorageType.String: return AsString();
                case StorageType.ElementId:
                    Element target = Element.Document == null ? null : Element.Document.GetElement(AsElementId());
                    return target == null ? null : target.Name;
                default: return null;
            }
        }

        public bool Set(double value) { return Store(StorageType.Double, value); }
        public bool Set(int value) { return Store(StorageType.Integer, value); }
        public bool Set(string value) { return Store(StorageType.String, value); }
        public bool Set(ElementId value) { return Store(StorageType.ElementId, value); }

        /// <summary>Sets the value from text, read as the storage type wants it.</summary>
        public bool SetValueString(string text)
        {
            double d;
            int i;
            switch (StorageType)
            {
                case StorageType.Double: return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d) && Set(d);
                case StorageType.Integer: return int.TryParse(text, out i) && Set(i);
                case StorageType.String: return Set(text);
                case StorageType.ElementId: return int.TryParse(text, out i) && Set(new ElementId(i));
                default: return false;
            }
        }

        private bool Store(StorageType type, object newValue)
        {
            if (IsReadOnly || type != StorageType) { return false; }
            object oldValue = value;
            bool oldHasValue = HasValue;
            Element.Record(() => { value = oldValue; HasValue = oldHasValue; });
            value = newValue;
            HasValue = true;
            Element.ParameterSet(this);
            return true;
        }

        /// <summary>Sets whatever value a creation call or a test hands in, read-only or not.</summary>
        internal void SetValue(object newValue)
        {
            if (newValue == null) { return; }
            bool readOnly = IsReadOnly;
            IsReadOnly = false;
            Store(StorageTypeOf(newValue), newValue);
            IsReadOnly = readOnly;
        }

        internal Parameter CopyTo(Element element)
        {
            return new Parameter(element, Definition, StorageType) { value = value, HasValue = HasValue, IsReadOnly = IsReadOnly };
        }

        internal static StorageType StorageTypeOf(object value)
        {
            if (value is double) { return StorageType.Double; }
            if (value is int) { return StorageType.Integer; }
            if (value is string) { return StorageType.String; }
            if (value is ElementId) { return StorageType.ElementId; }
            return StorageType.None;
        }

        internal static StorageType StorageTypeOf(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Text: return StorageType.String;
                case ParameterType.Integer: return StorageType.Integer;
                case ParameterType.Invalid: return StorageType.None;
                default: return StorageType.Double;
            }
        }

        private static object DefaultOf(StorageType type)
        {
            switch (type)
            {
                case StorageType.Double: return 0.0;
                case StorageType.Integer: return 0;
                case StorageType.ElementId: return ElementId.InvalidElementId;
                default: return null;
            }
        }
    }
}
