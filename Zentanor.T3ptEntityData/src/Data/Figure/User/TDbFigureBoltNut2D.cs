/*
 * Places a bolt symbol by layer, insertion point, mirror flag, rotation and scale. Initialize only
 * creates the insertion point, so nViewAngle and dScale stay at 0 until they are assigned.
 */
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Data.Figure.User
{
    /// <summary>
    /// 门式刚架生成CAD吊车梁螺栓符号
    /// </summary>
    public class TDbFigureBoltNut2D
    {
        public TDbFigureBoltNut2D()
        {
            Initialize();
        }

        public void Initialize()
        {
            mptCenter = new TDbPoint();
        }
        // 图层
        public int midLayer { get; set; }

        // 插入点
        public TDbPoint mptCenter { get; set; }

        // 镜像，1为正常  -1为垂直镜像
        public int nViewAngle { get; set; }

        // 绕插入点旋转的角度
        public double nRotateAngle { get; set; }

        // 缩放比例
        public double dScale { get; set; }
    };
}
