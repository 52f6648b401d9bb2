using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 返回基点与角度
    /// </summary>
    public class DataReturnBasdePointAndAngle
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataReturnBasdePointAndAngle()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // ptBase gets a fresh point on every Init, so a point taken from an earlier result
            // keeps its value.
            ptBase = new TDbPoint();
            mAngle = 0.0;
            oSuccess = false;
        }

        /// <summary>
        /// 基准点
        /// </summary>
        public TDbPoint ptBase { get; set; }
        /// <summary>
        /// 角度
        /// </summary>
        public double mAngle { get; set; }
        /// <summary>
        /// 成功
        /// </summary>
        public bool oSuccess { get; set; }
    }
}
