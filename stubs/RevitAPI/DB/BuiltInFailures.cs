// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>The kinds of failure the host raises, by group.</summary>
    public static class BuiltInFailures
    {
        public static class CopyPasteFailures
        {
            /// <summary>A copied type that the target already has under its name.</summary>
            public static readonly FailureDefinitionId CannotCopyDuplicates = new FailureDefinitionId(new Guid("5e7b3b1e-0c66-4a7c-9d0a-31b0f2c1a001"));
        }
    }
}
