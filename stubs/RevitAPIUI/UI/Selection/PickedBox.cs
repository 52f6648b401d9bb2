// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>The box the user dragged: its two corners.</summary>
    public class PickedBox
    {
        /// <summary>Stand-in only: a box between the corners (a test queues one for PickBox).</summary>
        public PickedBox(XYZ min, XYZ max)
        {
            Min = min;
            Max = max;
        }

        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }
}
