/*
 * Derives the riser height and the minimum tread depth for a stair with two runs and one landing,
 * extending the single-run calculation. The constructor stores the second-run riser count, the
 * first landing length and the straight/turning flag. ValidateParams checks these values after the
 * base checks. Compute must be called before MaxRiserHeight, MinTreadDepth, StairsHeight or
 * FirstRunOffset are read. In a turning stair the longer run sets the tread depth, and when that
 * is the second run the first run is shifted by FirstRunOffset.
 */
using System;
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
    /// 双跑楼梯的结算公式
    /// </summary>
    public class DoubleRunCompute:SingleRunCompute
    {
        /// <summary>
        /// When false the runs turn back on each other, which changes StairsWellWidth and the
        /// tread-depth rule in Compute.
        /// </summary>
        public Boolean IsStraight { get; protected set; }

        public int DesiredRisersNumber2 { get; protected set; }
        /// <summary>
        /// 第一跑的平台长度
        /// </summary>
        public double LandingLength1 { get; protected set; }
        /// <summary>
        /// The total decides the riser height in Compute, for example 3000 of height over 10 + 10
        /// risers gives 150.
        /// </summary>
        public override int DesiredRisersNumberTotal
        {
            get
            {
                return this.DesiredRisersNumber1 + this.DesiredRisersNumber2;
            }
        }

        /// <summary>
        /// A turning stair reports twice the base value; a straight stair keeps the base value.
        /// </summary>
        public override double StairsWellWidth
        {
            get
            {
                if (this.IsStraight)
                {
                    return base.StairsWellWidth;
                }
                else
                {
                    return base.StairsWellWidth* 2.0;
                }
            }
        }

        /// <summary>
        /// 第二跑梯段的偏移位置
        /// </summary>
        public virtual double? FirstRunOffset { get; protected set; }
        /// <summary>
        /// InitDesiredTreadsNumber runs after the second-run fields are set, so any overridden
        /// member it reads sees these values and not their defaults.
        /// </summary>
        public DoubleRunCompute(double baseElevation, double topElevation, double stairsSpan, double runWidth,
            int desiredRisersNumber1, int desiredRisersNumber2, double landingLength1, Boolean isStraight)
            : base(baseElevation, topElevation, stairsSpan, runWidth, desiredRisersNumber1)
        {
            this.DesiredRisersNumber2 = desiredRisersNumber2;
            this.LandingLength1 = landingLength1;
            this.IsStraight = isStraight;
            this.InitDesiredTreadsNumber();

        }

        /// <summary>
        /// Returns false at the first failed check and leaves the reason in ErrorMassage. The
        /// landing must be positive and no longer than StairsSpan.
        /// </summary>
        public override Boolean ValidateParams()
        {
            if (!base.ValidateParams())
            {
                return false;
            }

            if (this.DesiredRisersNumber2 <= 0)
            {
                this.ErrorMassage = "二跑踢面数不能小于0";
                return false;
            }

            if (this.LandingLength1 <= 0)
            {
                this.ErrorMassage = "一跑平台长度不能小于0";
                return false;
            }
            if (this.LandingLength1 > this.StairsSpan)
            {
                this.ErrorMassage = "一跑平台长度不能大于梯段长度";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false without changing the results if validation fails.
        /// </summary>
        public override Boolean Compute()
        {
            if (!this.ValidateParams())
            {
                return false;
            }
            double stairsHeight = this.TopElevation - this.BaseElevation;
            double maxRiserHeight = stairsHeight / this.DesiredRisersNumberTotal;
            // The straight-stair default: the span left after the landing, divided by the tread
            // count less one.
            double minTreadDepth = (this.StairsSpan - this.LandingLength1) / (this.DesiredTreadsNumber.Value - 1);
            this.FirstRunOffset = null;
            if (!this.IsStraight)
            {
                // Example: with StairsSpan 3000 and LandingLength1 1200, risers 10 and 9 take this
                // branch and give 1800 / 9 = 200, and FirstRunOffset stays null.
                if (this.DesiredRisersNumber1 >= this.DesiredRisersNumber2 + 1)
                {
                    minTreadDepth = (this.StairsSpan - this.LandingLength1) / (this.DesiredRisersNumber1 - 1);
                }
                else
                {
                    // Example: risers 8 and 10 give 1800 / 9 = 200. FirstRunOffset is then 3000 -
                    // 1200 - 200 * 7 = 400, the space the shorter first run leaves before the
                    // landing.
                    minTreadDepth = (this.StairsSpan - this.LandingLength1) / (this.DesiredRisersNumber2 - 1);
                    this.FirstRunOffset = this.StairsSpan - this.LandingLength1 - minTreadDepth * (this.DesiredRisersNumber1 - 1);
                }
            }
            this.MaxRiserHeight = maxRiserHeight;
            this.MinTreadDepth = minTreadDepth;
            this.StairsHeight = stairsHeight;

            return true;
        }
    }
}
