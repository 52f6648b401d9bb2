/*
 * Works out the riser height and tread depth of a single straight run from its two elevations, its
 * horizontal span and its riser count. The constructor stores the inputs, fixes RunBeginWith to
 * BeginWithRiser and derives DesiredTreadsNumber. Compute validates the inputs, then divides the
 * height by the total riser count and the span by the tread count. It writes the results to
 * nullable properties, which stay null until a Compute call succeeds. The totals, well width,
 * tread derivation and checks are virtual, so derived calculators can change them.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.Stairies.Service
{
    public  class SingleRunCompute
    {
        /// <summary>
        /// 底部高度
        /// </summary>
        public double BaseElevation { get; protected set; }

        /// <summary>
        /// 顶部高度
        /// </summary>
        public double TopElevation { get; protected set; }

        /// <summary>
        /// 梯段宽度
        /// </summary>
        public double RunWidth { get; protected set; }

        /// <summary>
        /// 梯段长
        /// </summary>
        public double StairsSpan { get; protected set; }

        /// <summary>
        /// 从踏步起始
        /// </summary>
        public RunBeginWiths RunBeginWith{ get;protected set; }

        /// <summary>
        /// 第一段踢面数
        /// </summary>
        public int DesiredRisersNumber1 { get; protected set; }

        /// <summary>
        /// 踏面总数
        /// </summary>
        public int? DesiredTreadsNumber { get; protected set; }

        /// <summary>
        /// 计算出的最大踢面高度
        /// </summary>
        public double? MaxRiserHeight { get;protected set; }

        /// <summary>
        /// 计算出的最小踏面深度
        /// </summary>
        public double? MinTreadDepth { get; protected set; }

        /// <summary>
        /// 楼梯总高度
        /// </summary>
        public double? StairsHeight { get; protected set; }


        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMassage { get; protected set; }

        /// <summary>
        /// 总踢面数
        /// </summary>
        public virtual int DesiredRisersNumberTotal
        {
            // With one run, the total number of risers is just the first run's count.
            get { return DesiredRisersNumber1; }
        }

        /// <summary>
        /// 楼梯间宽,筒宽
        /// </summary>
        public virtual double StairsWellWidth
        {
            // With one run, the well is as wide as the run itself.
            get { return RunWidth; }
        }


        public SingleRunCompute(double baseElevation, double topElevation, double stairsSpan, double runWidth, int desiredRisersNumber1)
        {
            RunBeginWith = RunBeginWiths.BeginWithRiser;

            BaseElevation = baseElevation;
            TopElevation = topElevation;
            StairsSpan = stairsSpan;
            RunWidth = runWidth;
            DesiredRisersNumber1 = desiredRisersNumber1;
            // Null until ValidateParams runs, after which it is empty on success or holds the
            // failure text.
            ErrorMassage = null;

            // Runs last so it sees the stored riser count. A derived override runs before the
            // derived constructor body, so it can only rely on what this constructor set.
            InitDesiredTreadsNumber();
        }


        protected virtual void InitDesiredTreadsNumber()
        {
            switch (RunBeginWith)
            {
                case RunBeginWiths.BeginWithRiser:
                    // A run that starts with a riser has one tread fewer than its risers, e.g. 18
                    // risers give 17 treads.
                    DesiredTreadsNumber = DesiredRisersNumberTotal - 1;
                    break;
                case RunBeginWiths.BeginWithTread:
                    DesiredTreadsNumber = DesiredRisersNumberTotal;
                    break;
            }
        }

        /// <summary>
        /// 校验参数
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidateParams()
        {
            // Cleared on each call, so a message left from an earlier failure does not survive a
            // successful check.
            ErrorMassage = string.Empty;

            // Equal elevations pass, which gives a zero stair height.
            if (TopElevation < BaseElevation)
            {
                ErrorMassage = "顶部高度不能小于底部高度";
                return false;
            }

            if (StairsSpan <= 0)
            {
                ErrorMassage = "梯段长度不能小于0";
                return false;
            }

            if (DesiredRisersNumber1 <= 0)
            {
                ErrorMassage = "一跑踢面数不能小于0";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 梯段计算
        /// </summary>
        public virtual bool Compute()
        {
            // On failure, the result properties keep their earlier values and ErrorMassage says
            // why.
            if (!ValidateParams())
            {
                return false;
            }

            var stairsHeight = TopElevation - BaseElevation;

            // Example: a height of 3000 and 20 risers give a riser height of 150, and a span of
            // 4760 with 19 treads gives a tread depth of about 250.5.
            var actualMaxRiserHeight = stairsHeight / DesiredRisersNumberTotal;

            var actualMinTreadHeight = StairsSpan / DesiredTreadsNumber.Value;
            
            MaxRiserHeight = actualMaxRiserHeight;

            MinTreadDepth = actualMinTreadHeight;

            StairsHeight = stairsHeight;

            return true;
        }




    }
}
