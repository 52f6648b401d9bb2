/*
 * Shares one static beam setup, null until some caller assigns it.
 */
namespace ZENTANOR.RevitBeam.STS
{
    public class BeamSetupCache
    {
        private static ISTSBeamSetup defaultSetup=null;
        public static ISTSBeamSetup Default { get => defaultSetup; set => defaultSetup = value; }
    }
}
