/*
 * Whether a run starts with a tread or a riser; 0 names neither.
 */
namespace ZENTANOR.Stairies.Service {
    public enum RunBeginWiths {
        BeginWithTread=1,
        BeginWithRiser=2
    }
}
