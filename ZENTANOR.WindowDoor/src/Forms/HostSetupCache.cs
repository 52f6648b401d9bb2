/*
 * Holds one process-wide setup in a static property for reuse.
 */
using ZENTANOR.WindowDoor.Create;

namespace ZENTANOR.WindowDoor.Forms
{
    public class HostSetupCache
    {
        public static IHostEleSetup Default { get; set; }
    }
}
