/*
 * Three beam rebar kinds: UpThroughRebar, DownRebar and SeatUpRebar.
 */
namespace ZENTANOR.FenlabexToRevit.Beam
{
    public enum CRebarType
    {
        UpThroughRebar,
        DownRebar,
        SeatUpRebar,
    }
}
