/*
 * Elevator stair kinds; numbering starts at 1, so 0 names none.
 */
namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 电梯楼梯的类型
    /// </summary>
    public enum ElectricityStairsTypes {
        House = 1,
        Business = 2,
        Freight = 3
    };
}
