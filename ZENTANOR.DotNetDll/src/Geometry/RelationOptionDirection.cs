/*
 * Classifies pairs of RelationOptions values by the side they share. IsSameDirectionH is true when
 * both values lie on the left (Left, LeftUp, LeftDown) or both on the right, and IsSameDirectionV
 * does the same for up and down. Diagonal values count on both axes, so LeftUp with RightUp is
 * false horizontally but true vertically.
 */
namespace ZENTANOR.DotNetDll.Geometry
{
    public class RelationOptionDirection
    {
        /// <summary>
        /// 判断两个都是水平方向的方向关系
        /// </summary>
        public static bool IsSameDirectionH(RelationOptions a, RelationOptions b)
        {
            // Only the left and right groups are matched, so Up, Down or any other option in a
            // falls through to false whatever b is.
            switch (a)
            {
                case RelationOptions.LeftUp:        //左上
                case RelationOptions.LeftDown:      //左下
                case RelationOptions.Left:          //左
                    if (b == RelationOptions.LeftDown || b == RelationOptions.LeftUp || b == RelationOptions.Left)
                        return true;
                    break;
                case RelationOptions.RightDown:     //右下
                case RelationOptions.RightUp:       //右上
                case RelationOptions.Right:         //右
                    if (b == RelationOptions.RightUp || b == RelationOptions.RightDown || b == RelationOptions.Right)
                        return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// 判断两个都是垂直方向的方向关系
        /// </summary>
        public static bool IsSameDirectionV(RelationOptions a, RelationOptions b)
        {
            // Mirrors the horizontal check with the up and down groups; Left or Right in a gives
            // false.
            switch (a)
            {
                case RelationOptions.RightUp:       //右上
                case RelationOptions.LeftUp:        //左上
                case RelationOptions.Up:            //上
                    if (b == RelationOptions.LeftUp || b == RelationOptions.RightUp || b == RelationOptions.Up)
                        return true;
                    break;
                case RelationOptions.RightDown:     //右下
                case RelationOptions.LeftDown:      //左下
                case RelationOptions.Down:           //下
                    if (b == RelationOptions.RightDown || b == RelationOptions.LeftDown || b == RelationOptions.Down)
                        return true;
                    break;
            }
            return false;
        }
    }
}
