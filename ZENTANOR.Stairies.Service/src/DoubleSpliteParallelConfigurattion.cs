/*
 * Builds a stair made of one or two groups of three runs in Revit, each group a first run that
 * ends at a landing and two runs that leave it side by side, facing back. CreateStairsRun must be
 * called with increasing indexes, because each run is placed from runs already stored in
 * listRunConfigs, and each result is appended there. CreateStairsLanding reads the three runs of
 * its group from that list, so it must come after them. CreateLandingBeams then works from the
 * stored run configurations. NumberOfRuns follows the length of RiserNumbers.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 双分平行楼梯的扶手扫掠参数
    /// </summary>
    public class DoubleSpliteParallelConfigurattion : StairsStandardConfiguration
    {
        /// <summary>
        /// 梯段间的侧宽
        /// </summary>
        public virtual Double RunWidthSide { get; set; }
        #region 构造函数
        /// <summary>
        /// Uses the identity transform, so runs are placed in the stair's own coordinates.
        /// </summary>
        public DoubleSpliteParallelConfigurattion(Autodesk.Revit.DB.Architecture.Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel)
            : this(stairs, stairTypeOption, baseLevel, Transform.Identity)
        {
        }
        public DoubleSpliteParallelConfigurattion(Autodesk.Revit.DB.Architecture.Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel, Transform transform)
            : base(stairs, stairTypeOption, baseLevel,transform)
        {
        }
        #endregion

        /// <summary>
        /// One run for each entry of RiserNumbers.
        /// </summary>
        public override int NumberOfRuns
        {
            get
            {
                return this.RiserNumbers.Length;
            }
        }
        #region  圈梁
        /// <summary>
        /// 遍历所有坡道得到圈梁起始点
        /// </summary>
        public override FamilyInstance[] CreateLandingBeams()
        {
            // Returns null, not an empty array, when HasLandingBeam is false. It throws unless
            // exactly three runs are stored.
            List<FamilyInstance> landingBeams = new List<FamilyInstance>();
            if (!this.HasLandingBeam)
            {
                return null;
            }
            if (this.listRunConfigs.Count != 3)
            {
                throw new NotSupportedException("梯段数不符合“双分平行梯”的规范");
            }
            IStairsRun stairsRun2 = this.listRunConfigs[1];
            IStairsRun stairsRun3 = this.listRunConfigs[2];

            // The first beam spans between the start curves of the two returning runs, at the
            // elevation of the second run. The next two beams are made from each returning run.
            landingBeams.Add(this.CreateLandingBeam(stairsRun3.GetFirstCurve(), stairsRun2.GetFirstCurve(), stairsRun2.BaseElevation, this.m_BaseLevel));
            landingBeams.Add(this.CreateLandingBeam(stairsRun2, this.m_BaseLevel));
            landingBeams.Add(this.CreateLandingBeam(stairsRun3, this.m_BaseLevel));

            return landingBeams.ToArray();
        }

        #endregion
        #region 构造 StairsRun、StairsLanding
        /// <summary>
        /// Indexes 0–2 form the first group and 3–5 the second. Above 5 it throws
        /// NotSupportedException. A negative index reaches the default branch and ends in
        /// InvalidOperationException.
        /// </summary>
        public override StairsRun CreateStairsRun(Document document, ElementId stairsElementId, int intRunIndex)
        {
            if (intRunIndex > 5)
            {
                throw new NotSupportedException();
            }

            IStairsRun result = null;
            #region 第一跑
            switch (intRunIndex)
            {
                case 0:
                case 3:
                    {
                        Transform runTransform = Transform.Identity;

                        // Index 3 builds on the first run of the first group (index 1 in the list)
                        // and starts at its top elevation.
                        IStairsRun prveStartsRun = intRunIndex == 0 ? null : this.listRunConfigs[intRunIndex - 2];

                        XYZ endPoint = prveStartsRun == null ? XYZ.Zero : prveStartsRun.GetRunEndPoint();
                        double baseElevation = prveStartsRun == null ? this.m_BaseElevation : prveStartsRun.TopElevation;

                        int runRiserNum = this.RiserNumbers[intRunIndex];
                        if (intRunIndex > 0)
                        {
                            Line reverse1 = prveStartsRun.GetLastCurve() as Line;
                            reverse1 = reverse1.Reverse();
                            XYZ dirction = reverse1.Direction;
                            // Moves from the previous run's end point along its reversed last
                            // curve by RunWidth + RunOffset. The transform then rotates around
                            // that point by the curve's slope angle, so the new group follows the
                            // earlier one.
                            XYZ orig11Point = endPoint + dirction * (this.RunWidth + this.RunOffset);
                            orig11Point = orig11Point.NewZ();
                            runTransform = PubMethodR.CreateTranslation(orig11Point);

                            reverse1 = reverse1.Reverse();
                            Transform rotate00 = PubMethodR.CreateRotation(orig11Point, XYZ.BasisZ, reverse1.GetSlopeRadian());
                            runTransform = rotate00.Multiply(runTransform);

                        }
                        else
                        {
                            // The very first run is placed only by the configuration's own
                            // transform.
                            runTransform = runTransform.Multiply(this.m_transform);
                        }
                        result = this.GenerateRun(runRiserNum, 0, baseElevation, this.m_stairsType.MinTreadDepth, this.RunWidth, runTransform);
                    }
                    break;
                case 1:
                case 4:
                    {
                        Transform runTransform = Transform.Identity;

                        // The left returning run starts at the top of the run just created, the
                        // first run of its group.
                        IStairsRun prveStartsRun = this.listRunConfigs[intRunIndex - 1];
                        XYZ endPoint = prveStartsRun.GetRunEndPoint();
                        double baseElevation = prveStartsRun.TopElevation;
                        int runRiserNum = this.RiserNumbers[intRunIndex];
                        // The side offset RunWidthSide + RunOffset is taken along the configured X
                        // axis. The run is then turned half a circle around that point so it
                        // climbs back toward the start.
                        XYZ center01 = endPoint + this.m_transform.OfPoint(new XYZ(this.RunWidthSide+ this.RunOffset, 0, 0));
                        center01 = center01.NewZ();
                        Transform transform11 = PubMethodR.CreateTranslation(center01);//平移
                        Transform transform12 = PubMethodR.CreateRotation(center01, XYZ.BasisZ, Math.PI);
                        // Revit applies the right-hand transform first: translate, then rotate,
                        // then the configured transform.
                        runTransform = transform12.Multiply(transform11);

                        runTransform = runTransform.Multiply(this.m_transform);
                        result = this.GenerateRun(runRiserNum, this.RunOffsetRiserNumbers, baseElevation, this.m_stairsType.MinTreadDepth, this.RunWidthSide, runTransform);
                    }
                    //第3跑运行
                    break;
                case 2:
                case 5:
                    {
                        Transform runTransform = Transform.Identity;

                        // Index - 2 is again the first run of the group, so both returning runs
                        // grow from the same landing edge.
                        IStairsRun prveStartsRun = this.listRunConfigs[intRunIndex - 2];
                        XYZ endPoint = prveStartsRun.GetLastCurve().EndPoint();
                        double baseElevation = prveStartsRun.TopElevation;

                        int runRiserNum = this.RiserNumbers[intRunIndex];

                        // This run sits RunOffset to the other side and is turned half a circle
                        // like its twin.
                        XYZ runCenter01 = endPoint + this.m_transform.OfPoint(new XYZ(-(0 + this.RunOffset), 0, 0));
                        runCenter01 = runCenter01.NewZ();
                        Transform runTransform1 = PubMethodR.CreateTranslation(runCenter01);//平移
                        Transform runTransform2 = PubMethodR.CreateRotation(runCenter01, XYZ.BasisZ, Math.PI);
                        runTransform = runTransform2.Multiply(runTransform1);

                        runTransform = runTransform.Multiply(this.m_transform);
                        result = this.GenerateRun(runRiserNum, this.RunOffsetRiserNumbers, baseElevation, this.m_stairsType.MinTreadDepth, this.RunWidthSide, runTransform);

                    }
                    break;
                default:
                    break;
            }
            #endregion
            // Only the default branch leaves result null.
            if (result == null)
            {
                throw new InvalidOperationException();
            }
            // Stored before the Revit element is made, so later runs, landings and beams can read
            // it.
            this.listRunConfigs.Add(result);
            return result.CreateStairsRun(document, stairsElementId);
        }
        public override StairsLanding CreateStairsLanding(Document document, ElementId stairsElementId, int landingIndex)
        {
            // Landing 0 uses runs 0–2 and landing 1 uses runs 3–5.
            if (landingIndex > 1)
            {
                throw new NotSupportedException();
            }
            IStairsRun stairsRun0 = this.listRunConfigs[landingIndex * 3];
            IStairsRun stairsRun1 = this.listRunConfigs[landingIndex * 3+1];
            IStairsRun stairsRun2 = this.listRunConfigs[landingIndex * 3+2];


            Curve endPath = stairsRun0.GetStairsPath()[0];

            // Unit direction of the first run's path, which the landing extends.
            XYZ tan = (endPath.EndPoint() - endPath.StartPoint()).Normalize();

            double? landingLength = this.GetLandingLength(landingIndex);
            // The landing lies between the first curves of the two returning runs, at the relative
            // base elevation of the first one.
            IStairsLanding result = this.GenerateLanding(stairsRun1.GetFirstCurve() as Line, stairsRun2.GetFirstCurve() as Line, tan, stairsRun1.RelativeBaseElevation, landingLength);
            this.listLandingConfigs.Add(result);
            return result.CreateStairsLanding(document, stairsElementId);

        }
        #endregion
    }
}
