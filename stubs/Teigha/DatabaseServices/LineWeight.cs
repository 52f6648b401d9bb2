// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the line weight of an entity: the named values, or the
// weight in hundredths of a millimetre as the drawing file gives it (its text is then the number).
namespace Teigha.DatabaseServices
{
    public enum LineWeight
    {
        ByLineWeightDefault = -3,
        ByBlock = -2,
        ByLayer = -1,
    }
}
