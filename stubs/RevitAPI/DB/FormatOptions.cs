// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How values of a kind are shown: the unit and the rounding.</summary>
    public class FormatOptions
    {
        public FormatOptions(DisplayUnitType displayUnits, double accuracy)
        {
            DisplayUnits = displayUnits;
            Accuracy = accuracy;
        }

        public DisplayUnitType DisplayUnits { get; set; }
        public double Accuracy { get; set; }
    }
}
