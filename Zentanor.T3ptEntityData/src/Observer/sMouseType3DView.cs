/*
 * Holds the mouse selection mode for a 3D view as an integer bit mask.
 */
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;

namespace Zentanor.T3ptEntityData.Observer
{
    public class sMouseType3DView
    {
        /// <summary>
        /// 使用该类型的时候使用
        /// enum emSelMouseType3d 与 将要激活功能对应的枚举值位与运算符鼠标值用来判断
        /// </summary>
        public int mMouseType;

        public sMouseType3DView()
        {
            // Default mask; a function counts as active when its emSelMouseType3d value ANDed with
            // this mask gives a nonzero result.
            mMouseType = 12576;
        }
    }
}
