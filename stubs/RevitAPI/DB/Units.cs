// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>A document's display units, one FormatOptions per kind of quantity.</summary>
    public class Units
    {
        private readonly Dictionary<UnitType, FormatOptions> options = new Dictionary<UnitType, FormatOptions>();

        /// <summary>The options of the kind; feet for a kind never set.</summary>
        public FormatOptions GetFormatOptions(UnitType unitType)
        {
            FormatOptions result;
            return options.TryGetValue(unitType, out result) ? new FormatOptions(result.DisplayUnits, result.Accuracy) : new FormatOptions(DisplayUnitType.DUT_CUSTOM, 0);
        }

        public void SetFormatOptions(UnitType unitType, FormatOptions formatOptions)
        {
            options[unitType] = new FormatOptions(formatOptions.DisplayUnits, formatOptions.Accuracy);
        }

        internal Units Copy()
        {
            var copy = new Units();
            foreach (var pair in options) { copy.SetFormatOptions(pair.Key, pair.Value); }
            return copy;
        }
    }
}
