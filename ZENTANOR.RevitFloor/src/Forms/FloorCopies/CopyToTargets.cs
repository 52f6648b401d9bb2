/*
 * Enumerates three target choices; no values are assigned, so they number 0, 1 and 2.
 */
namespace ZENTANOR.RevitFloor.Forms.FloorCopies
{
    public enum CopyToTargets
    {
        Super,
        Define,
        Natural
    }
}
