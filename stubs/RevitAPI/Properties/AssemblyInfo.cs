// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Runtime.CompilerServices;

// The UI half of the stand-in sets the document's active view and raises its events.
[assembly: InternalsVisibleTo("RevitAPIUI")]
