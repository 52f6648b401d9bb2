// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: an object of a Database. Disposing it closes what the
// caller opened; the object stays in its database.
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
    public abstract class DBObject : IDisposable
    {
        public Handle Handle { get; internal set; }

        /// <summary>The run-time class name the callers switch on (AcDbLine, ...).</summary>
        internal abstract string ClassName { get; }

        public RXClass GetRXClass()
        {
            return new RXClass(ClassName);
        }

        public void Dispose()
        {
        }
    }
}
