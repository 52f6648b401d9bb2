// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the kind of one segment of a Polyline (from vertex i to
// the next). Its numbers are the ones TddSegmentType of ZENTANOR.TsptEntityData.DatabaseServices holds.
namespace Teigha.DatabaseServices
{
    public enum SegmentType
    {
        Line = 0,
        Arc = 1,
        Coincident = 2,
        Point = 3,
        Empty = 4,
    }
}
