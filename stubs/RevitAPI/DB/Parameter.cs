// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Globalization;
using System.Linq;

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

        /// <summary>
        /// Stand-in only: for a value the host computes from the element (a length, an area, a
        /// volume), how to compute it; read whenever the value is.
        /// </summary>
        internal Func<Element, double> computed;

        /// <summary>The unit AsValueString shows the value in: the document's unit for the value's kind (internal units where none is set).</summary>
        public DisplayUnitType DisplayUnitType { get { return FormatOptions().DisplayUnits; } }

        /// <summary>The kind of quantity a Double value is: its definition's type, else a built-in parameter's by its name (an area, a volume, a plain number, else a length).</summary>
        private UnitType UnitType
        {
            get
            {
                if (StorageType != StorageType.Double) { return UnitType.UT_Undefined; }
                switch (Definition.ParameterType)
                {
                    case ParameterType.Length: return UnitType.UT_Length;
                    case ParameterType.Area: return UnitType.UT_Area;
                    case ParameterType.Volume: return UnitType.UT_Volume;
                    case ParameterType.Invalid: break;
                    default: return UnitType.UT_Undefined;
                }
                var internalDefinition = Definition as InternalDefinition;
                if (internalDefinition == null || internalDefinition.BuiltInParameter == BuiltInParameter.INVALID) { return UnitType.UT_Undefined; }
                string name = internalDefinition.BuiltInParameter.ToString();
                if (name.Contains("AREA")) { return UnitType.UT_Area; }
                if (name.Contains("VOLUME")) { return UnitType.UT_Volume; }
                if (new[] { "ANGLE", "ROTATION", "SLOPE", "SCALE", "COLOR", "RATIO" }.Any(name.Contains)) { return UnitType.UT_Undefined; }
                return UnitType.UT_Length;
            }
        }

        private FormatOptions FormatOptions()
        {
            UnitType kind = UnitType;
            Document document = Element.Document;
            return kind == UnitType.UT_Undefined || document == null ? new FormatOptions(DisplayUnitType.DUT_CUSTOM, 0) : document.GetUnits().GetFormatOptions(kind);
        }

        /// <summary>Internal units (feet, square and cubic feet) per display unit.</summary>
        private static double FeetPer(DisplayUnitType unit)
        {
            switch (unit)
            {
                case DisplayUnitType.DUT_MILLIMETERS: return 1 / 304.8;
                case DisplayUnitType.DUT_METERS: return 1 / 0.3048;
                case DisplayUnitType.DUT_SQUARE_METERS: return 1 / (0.3048 * 0.3048);
                case DisplayUnitType.DUT_CUBIC_METERS: return 1 / (0.3048 * 0.3048 * 0.3048);
                default: return 1;
            }
        }

        public double AsDouble() { return computed != null ? computed(Element) : value is double ? (double)value : 0; }
        public int AsInteger() { return value is int ? (int)value : 0; }
        public string AsString() { return value as string; }
        public ElementId AsElementId() { return value as ElementId ?? ElementId.InvalidElementId; }

        /// <summary>
        /// The value as text: numbers in the current culture, a length, area or volume in the
        /// document's unit for it (rounded to its accuracy, with no unit symbol: the add-ins read
        /// these texts as numbers under headings that name the unit), an element id as that
        /// element's name.
        /// </summary>
        public string AsValueString()
        {
            switch (StorageType)
            {
                case StorageType.Double:
                    FormatOptions options = FormatOptions();
                    if (options.DisplayUnits == DisplayUnitType.DUT_CUSTOM) { return AsDouble().ToString(CultureInfo.CurrentCulture); }
                    int decimals = options.Accuracy > 0 && options.Accuracy < 1 ? (int)Math.Round(-Math.Log10(options.Accuracy)) : 0;
                    return (AsDouble() / FeetPer(options.DisplayUnits)).ToString("F" + decimals, CultureInfo.CurrentCulture);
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

        /// <summary>Sets the value from text, read as the storage type wants it; a number in the document's unit for it.</summary>
        public bool SetValueString(string text)
        {
            double d;
            int i;
            switch (StorageType)
            {
                case StorageType.Double:
                    DisplayUnitType unit = FormatOptions().DisplayUnits;
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d) && Set(d * FeetPer(unit));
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

        /// <summary>Sets whatever value a creation call or a test hands in, read-only or not; a value handed in stands instead of a computed one.</summary>
        internal void SetValue(object newValue)
        {
            if (newValue == null) { return; }
            computed = null;
            bool readOnly = IsReadOnly;
            IsReadOnly = false;
            Store(StorageTypeOf(newValue), newValue);
            IsReadOnly = readOnly;
        }

        internal Parameter CopyTo(Element element)
        {
            return new Parameter(element, Definition, StorageType) { value = value, HasValue = HasValue, IsReadOnly = IsReadOnly, computed = computed };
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
                case ParameterType.Text: case ParameterType.URL: return StorageType.String;
                case ParameterType.Integer: case ParameterType.YesNo: return StorageType.Integer;
                case ParameterType.Material: return StorageType.ElementId;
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
