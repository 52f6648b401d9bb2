/*
 * Holds a placement transform made of an offset point and a rotation angle. Init, which the
 * constructor runs, sets the offset to an all-zero point and the angle to 0.
 */
namespace Zentanor.T3ptEntityData.Ge
{
    public class TDTranformBy
    {
        public TDTranformBy()
        {
            Init();
        }

        public void Init()
        {
            mOffset = new TDbPoint(0, 0, 0, 0);

            mAngle = 0;
        }

        /// <summary>
        /// 偏移量
        /// </summary>
        public TDbPoint mOffset { get; set; }

        /// <summary>
        /// 放置角度，弧度
        /// </summary>
        public double mAngle { get; set; }
    }
}
