/*
 * Groups string constants for column family types, steel grade names and end-plate placement
 * options, each set kept in its own class of const fields.
 */
namespace ZENTANOR.RevitColumn.STS
{
    public class FamilyConsts
    {
        public const string ColumnEq = "等截面柱";
        // 阶形柱
        public const string ColumnTrapezia = "阶形柱";
        // 变截面柱1
        public const string ColumnUnEq1 = "变截面柱1";
        // 变截面柱2
        public const string ColumnUnEq2 = "变截面柱2";
    }

    public class MaterConsts
    {
        /// <summary>
        /// Grades are held as plain text, so they compare only by exact string.
        /// </summary>
        public const string Q235 = "Q235";
        public const string Q345 = "Q345";
        public const string Q390 = "Q390";
        public const string Q420 = "Q420";
    }
    public class ConnectConsts
    {
        // 端板竖放
        public const string VerticalPut = "端板竖放";
        // 端板平放
        public const string PlanePut = "端板平放";

    }
}
