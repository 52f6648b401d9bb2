/*
 * Declares three architecture-type values.
 */
namespace ZENTANOR.XTManageTools.DataModel
{
    public enum ArchTypes
    {
        /// <summary>
        /// Numbering starts at one, so the default value zero matches no member.
        /// </summary>
        Other = 1,
        RVT = 2,
        RVT2 = 3
    }
}
