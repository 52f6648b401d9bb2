// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.UI.Events
{
    /// <summary>Raised when the host has nothing to do.</summary>
    public class IdlingEventArgs : EventArgs
    {
        /// <summary>Whether a handler asked to be called again at once rather than after a pause.</summary>
        public bool RaiseWithoutDelay { get; private set; }

        public void SetRaiseWithoutDelay() { RaiseWithoutDelay = true; }
    }
}
