/*
 * Column marker with three values; UnKnow is zero, the default.
 */
namespace ZENTANOR.FenlabexToRevit
{
    public enum SpecilColumn
    {
        UnKnow,
        UpMore,
        DownMore
    }
}
