/*
 * Carries a window handle and an extended-data handle with a result flag. Init is private, so all
 * three are zeroed only by the constructor.
 */
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
    public class DataReturnJointNodeFloatBarShow
    {
        //参数：程序窗口编号
        public long WindowHandle;

        //XData数据
        public long mXDataHandle;

        //成功否
        public bool oReturn;

        //构造函数
        public DataReturnJointNodeFloatBarShow()
        {
            Init();
        }


        private void Init()
        {
            WindowHandle = 0;
            mXDataHandle = 0;
            oReturn = false;
        }
    }
}
