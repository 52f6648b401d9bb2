/*
 * Ten display choices: everything, or columns, beams and slabs shown plain, general or rebar.
 */
namespace ZENTANOR.FenlabexToRevit
{
    public enum ShowName
    {
        ShowAll,
        ShowColumns,
        ShowGeneralColumns,
        ShowColumnOfRebar,
        ShowBeams,
        ShowGeneralBeams,
        ShowBeamOfRebar,
        ShowSlabs,
        ShowGeneralSlabs,
        ShowSlabOfRebar
    }
}
