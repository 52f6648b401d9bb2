// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the library's run-time services, which its callers open around
// every use of a drawing database. This replacement needs no start-up, so it holds nothing.
using System;

namespace Teigha.Runtime
{
    public class Services : IDisposable
    {
        public Services()
        {
        }

        public void Dispose()
        {
        }
    }
}
