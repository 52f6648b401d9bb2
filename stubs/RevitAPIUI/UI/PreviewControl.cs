// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// A control that shows one view of a document, hosted in a window; the stand-in draws
    /// nothing.
    /// </summary>
    public class PreviewControl : System.Windows.UIElement, IDisposable
    {
        public PreviewControl(Document document, ElementId viewId)
        {
        }

        public void Dispose()
        {
        }
    }
}
