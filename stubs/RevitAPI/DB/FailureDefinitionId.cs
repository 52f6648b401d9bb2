// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>Names a kind of failure; ids with the same Guid are equal.</summary>
    public class FailureDefinitionId
    {
        public FailureDefinitionId(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; private set; }

        public override bool Equals(object obj)
        {
            FailureDefinitionId other = obj as FailureDefinitionId;
            return other != null && other.Guid == Guid;
        }

        public override int GetHashCode() { return Guid.GetHashCode(); }

        public static bool operator ==(FailureDefinitionId a, FailureDefinitionId b) { return Equals(a, b); }
        public static bool operator !=(FailureDefinitionId a, FailureDefinitionId b) { return !Equals(a, b); }
    }
}
