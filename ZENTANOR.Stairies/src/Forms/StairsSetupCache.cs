/*
 * Holds one static, settable IStairsSetup that all callers share.
 */
using ZENTANOR.Stairies.Creation;

namespace ZENTANOR.Stairies.Forms
{
    public class StairsSetupCache
    {
        public static IStairsSetup Default { get; set; }
    }
}
