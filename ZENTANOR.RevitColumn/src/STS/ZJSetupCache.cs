/*
 * Holds one process-wide ISTSZJSetup in a static property that any caller can read or replace.
 */
namespace ZENTANOR.RevitColumn.STS
{
    public class ZJSetupCache
    {
        public static ISTSZJSetup Default { get; set; }
    }
}
