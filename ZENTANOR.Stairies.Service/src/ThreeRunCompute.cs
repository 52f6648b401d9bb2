/*
 * Extends the two-run calculation to three runs, adding a third riser count and a second landing
 * length. ValidateParams adds checks for the third run and for both landings together. Compute
 * sets the riser height from all three counts and the tread depth from the longest run.
 * ThreeRunRoteCompute reruns that calculation and then replaces the tread depth with one based on
 * the first run alone.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Line = Autodesk.Revit.DB.Line;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 三跑楼梯的结算公式
    /// </summary>
    public class ThreeRunCompute : DoubleRunCompute
    {
        public int DesiredRisersNumber3 { get; protected set; }
        public double LandingLength2 { get; protected set; }

        #region 重载基类的属性

        /// <summary>
        /// Riser height in Compute divides the total height by all three counts together.
        /// </summary>
        public override int DesiredRisersNumberTotal
        {
            get
            {
                return this.DesiredRisersNumber1 + this.DesiredRisersNumber2 + this.DesiredRisersNumber3;
            }
        }
        #endregion

        /// <summary>
        /// InitDesiredTreadsNumber is called again here, after the third-run fields are set.
        /// </summary>
        public ThreeRunCompute(double baseElevation, double topElevation, double stairsSpan, double runWidth,
            int desiredRisersNumber1, int desiredRisersNumber2, int desiredRisersNumber3, double landingLength1, double landingLength2,Boolean isStraight)
            : base(baseElevation, topElevation, stairsSpan, runWidth, desiredRisersNumber1, desiredRisersNumber2, landingLength1, isStraight)
        {
            this.DesiredRisersNumber3 = desiredRisersNumber3;
            this.LandingLength2 = landingLength2;
            this.InitDesiredTreadsNumber();

        }

        /// <summary>
        /// Returns false at the first failure, with the reason in ErrorMassage. Both landings must
        /// be positive, and together they must fit within StairsSpan.
        /// </summary>
        public override Boolean ValidateParams()
        {
            if (!base.ValidateParams())
            {
                return false;
            }

            if (this.DesiredRisersNumber3 <= 0)
            {
                this.ErrorMassage = "三跑踢面数不能小于0";
                return false;
            }

            if (this.LandingLength2 <= 0)
            {
                this.ErrorMassage = "二跑平台长度不能小于0";
                return false;
            }

            if (this.LandingLength2 > this.StairsSpan)
            {
                this.ErrorMassage = "二跑平台长度不能大于梯段长度";
                return false;
            }
            if (this.LandingLength1 + this.LandingLength2 > this.StairsSpan)
            {
                this.ErrorMassage = "一跑加上二跑的平台长度不能大于梯段长度";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the two-run Compute and does not use IsStraight, so FirstRunOffset is always
        /// null here.
        /// </summary>
        public override Boolean Compute()
        {
            if (!this.ValidateParams())
            {
                return false;
            }

            double stairsHeight = this.TopElevation - this.BaseElevation;
            double maxRiserHeight = stairsHeight / this.DesiredRisersNumberTotal;

            // Example: StairsSpan 3000, LandingLength1 1200 and risers 9, 11 and 10 give 1800 /
            // (11 - 1) = 180. LandingLength2 does not enter this formula.
            double minTreadDepth = (this.StairsSpan - this.LandingLength1) / (Math.Max(Math.Max(this.DesiredRisersNumber1, this.DesiredRisersNumber2) , this.DesiredRisersNumber3) - 1);
            this.FirstRunOffset = null;
            this.MaxRiserHeight = maxRiserHeight;
            this.MinTreadDepth = minTreadDepth;
            this.StairsHeight = stairsHeight;

            return true;
        }
    }
    /// <summary>
    /// 三跑旋转楼梯的计算参数
    /// </summary>
    public class ThreeRunRoteCompute : ThreeRunCompute
    {
        #region 构造函数
        public ThreeRunRoteCompute(double baseElevation, double topElevation, double stairsSpan, double runWidth,
            int desiredRisersNumber1, int desiredRisersNumber2, int desiredRisersNumber3, double landingLength1, double landingLength2, Boolean isStraight)
            : base(baseElevation, topElevation, stairsSpan, runWidth, desiredRisersNumber1, desiredRisersNumber2,desiredRisersNumber3,landingLength1,landingLength2, isStraight)
        {
            this.InitDesiredTreadsNumber();
        }
        #endregion

        /// <summary>
        /// Runs the three-run Compute first, so validation and the riser height come from there and
        /// a failed check returns false before anything is overwritten.
        /// </summary>
        public override Boolean Compute()
        {
            if (!base.Compute())
            {
                return false;
            }

            // With the numbers above, only the first run counts: 1800 / (9 - 1) = 225.
            double minTreadDepth = (this.StairsSpan - this.LandingLength1) / (this.DesiredRisersNumber1 - 1);

            this.MinTreadDepth = minTreadDepth;

            return true;
        }
    }
}
