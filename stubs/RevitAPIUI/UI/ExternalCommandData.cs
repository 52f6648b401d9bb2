// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>What the host hands a command: the session.</summary>
    public class ExternalCommandData
    {
        /// <summary>Stand-in only: the data for a command run in the session.</summary>
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; private set; }
    }
}
