/*
 * Extends the single-run calculation with a second run's riser count and a first-run landing
 * length. Compute validates first. It then sets the maximum riser height from the combined riser
 * count and the minimum tread depth from the span left after the landing. StairsWellWidth reads
 * MinTreadDepth, so it gives a value only after Compute has set it.
 */
namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 个单跑的单梯段旋转楼梯的计算类
    /// </summary>
    public class RotationRunCompute : SingleRunCompute
    {
        /// <summary>
        /// 期望的二跑踢面数
        /// </summary>
        public int DesiredRisersNumber2 { get; protected set; }

        /// <summary>
        /// 一跑长度——一跑梯段跑长
        /// </summary>
        public double LandingLength1 { get; protected set; }

        /// <summary>
        /// 期望的总踢面数
        /// </summary>
        public  override int DesiredRisersNumberTotal
        {
            get { return DesiredRisersNumber1+DesiredRisersNumber2; }
        }

        /// <summary>
        /// 楼梯井宽度——梯段宽度+DesiredRisersNumber2*2-2
        /// </summary>
        public override double StairsWellWidth
        {
            get { 
                // Example: RunWidth 1.2, DesiredRisersNumber2 5 and MinTreadDepth 0.28 give 1.2 +
                // 8 × 0.28 = 3.44.
                return RunWidth + (DesiredRisersNumber2 * 2 - 2) * MinTreadDepth.Value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="baseElevation">底标高</param>
        /// <param name="topElevation">顶标高</param>
        /// <param name="stairsSpan">梯段长</param>
        /// <param name="runWidth">梯段宽</param>
        /// <param name="desiredRisersNumber1">梯段一的期望踢面数</param>
        /// <param name="desiredRisersNumber2">梯段二的期望踢面数</param>
        /// <param name="landingLength1">一跑平台长度</param>
        public RotationRunCompute(double baseElevation, double topElevation,double stairsSpan, double runWidth, int desiredRisersNumber1, int desiredRisersNumber2,
             double landingLength1)
            : base(baseElevation, topElevation, stairsSpan, runWidth, desiredRisersNumber1)
        {
            DesiredRisersNumber2 = desiredRisersNumber2;
            LandingLength1 = landingLength1;
            InitDesiredTreadsNumber();
        }
        /// <summary>
        /// 覆盖基类的参数验证函数
        /// </summary>
        /// <returns></returns>
        public override bool ValidateParams()
        {
            if (!base.ValidateParams())
            {
                return false;
            }
            // Zero is rejected here as well as negative counts, and the same holds for
            // LandingLength1 below.
            if (DesiredRisersNumber2 <= 0)
            {
                ErrorMassage = "二跑踢面数不能小于0";
                return false;
            }
            if (LandingLength1 <= 0)
            {
                ErrorMassage = "一跑平台长度不能小于0";
                return false;
            }
            // The landing may equal the span but not exceed it.
            if (LandingLength1 > StairsSpan)
            {
                ErrorMassage = "一跑平台长度不能大于梯段长度";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 构造函数中的常用计算
        /// </summary>
        /// <returns></returns>
        public override bool Compute()
        {
            if (!ValidateParams())
            {
                return false;
            }
            double H = TopElevation - BaseElevation;
            // Example: a height of 3.0 with 10 and 8 risers gives 3.0 / 18 ≈ 0.167 per riser.
            double maxHeight = H / (DesiredRisersNumberTotal);
            // The span minus the landing is divided by one fewer than the first run's risers; span
            // 3.0, landing 0.48 and 10 risers give 2.52 / 9 = 0.28.
            double minDepth = (StairsSpan - LandingLength1) / (DesiredRisersNumber1-1);
            MaxRiserHeight = maxHeight;
            MinTreadDepth = minDepth;
            StairsHeight = H;
            return true;
        }
    }
}
