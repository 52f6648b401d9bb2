/*
 * Carries an angle result back to a caller as a base point, an angle and a success flag. Init
 * resets these to a new point, 0 and false.
 */
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
    public  class DataReturnAngle
    {

        public DataReturnAngle()
        {
            Init();
        }

        public void Init()
        {
            ptBase = new TDbPoint();

            mAngle = 0.0;

            oSuccess = false;
        }

        /// <summary>
        /// 基准点坐标
        /// </summary>
        public TDbPoint ptBase { get; set; }
        /// <summary>
        /// 角度
        /// </summary>
        public double mAngle { get; set; }
        /// <summary>
        /// 操作成功否
        /// </summary>
        public bool oSuccess { get; set; }
    };
}
