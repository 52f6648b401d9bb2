/*
 * Declares DbTableTypes, which numbers the kinds of family database table, and DowloadOptions,
 * whose four members take the default numbering from 0.
 */
namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 表类型
    /// </summary>
    public enum DbTableTypes
    {
        /// <summary>
        /// Class is fixed at 1 and the rest count on from it, so Family is 2 and FamilyLocked is 8.
        /// </summary>
        Class =1,
        Family,
        FamilyFile,
        FamilyFileClient,
        FamilyParamDef,
        FamilyType,
        FTypeParamValue,
        /// <summary>
        /// 族锁定表
        /// </summary>
        FamilyLocked
    }
    public enum DowloadOptions
    {
        File,
        File2d,
        File3d,
        FileSm
    }
}
