/*
 * Builds a three-run stair in Revit where each run turns a quarter circle onto the next, turning
 * left or right as IsLeft sets it, reusing the beam and landing helpers of the double-split
 * configuration. Runs are made with indexes 0, 1 and 2 in that order, and each later run is placed
 * from the stored path lengths of the runs before it and from LandingLengths. Every placement
 * transform is built in the stair's local coordinates and then passed through the configuration
 * transform. Landing i is built from the end of run i and the base elevation of run i + 1, so it
 * needs both runs to exist first. Landings here are plain rectangles, made by the GenerateLanding
 * override.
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
    /// 三跑转角楼梯的扫掠参数
    /// </summary>
    public class ThreeRotationConfigurattion : DoubleSpliteParallelConfigurattion
    {
        /// <summary>
        /// Going up the stair, true makes the runs turn left and false makes them turn right.
        /// IsRight is always its negation.
        /// </summary>
        public virtual Boolean IsLeft { get; set; }
        public Boolean IsRight
        {
            get
            {
                return !this.IsLeft;
            }
        }

        #region 构造函数
        public ThreeRotationConfigurattion(Autodesk.Revit.DB.Architecture.Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel, Boolean isLeft)
            : this(stairs, stairTypeOption, baseLevel, isLeft, Transform.Identity)
        {
        }
        public ThreeRotationConfigurattion(Autodesk.Revit.DB.Architecture.Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel, Boolean isLeft, Transform transform)
            : base(stairs, stairTypeOption, baseLevel, transform)
        {
            this.IsLeft = isLeft;
        }
        #endregion

        #region  圈梁

        /// <summary>
        /// 遍历所有坡道得到圈梁起始点
        /// </summary>
        public override FamilyInstance[] CreateLandingBeams()
        {
            // Returns null when HasLandingBeam is false. It throws unless exactly three runs are
            // stored.
            List<FamilyInstance> landingBeams = new List<FamilyInstance>();
            if (!this.HasLandingBeam)
            {
                return null;
            }
            if (this.listRunConfigs.Count != 3)
            {
                throw new NotSupportedException("梯段数不符合“三跑楼梯”的规范");
            }

            IStairsRun stairsRun1 = this.listRunConfigs[0];
            IStairsRun stairsRun2 = this.listRunConfigs[1];
            IStairsRun stairsRun3 = this.listRunConfigs[2];
            // One beam per run first; then the step-side beams at the start curves of the second
            // and third runs, at their own base elevations.
            landingBeams.Add(this.CreateLandingBeam(stairsRun1, this.m_BaseLevel));
            landingBeams.Add(this.CreateLandingBeam(stairsRun2, this.m_BaseLevel));
            landingBeams.Add(this.CreateLandingBeam(stairsRun3, this.m_BaseLevel));
            //开始生成踏步侧的圈梁
            landingBeams.Add(this.CreateLandingBeam(stairsRun2.GetFirstCurve(), stairsRun2.BaseElevation, this.m_BaseLevel));
            landingBeams.Add(this.CreateLandingBeam(stairsRun3.GetFirstCurve(), stairsRun3.BaseElevation, this.m_BaseLevel));

            return landingBeams.ToArray();
        }

        #endregion
        #region 构造 StairsRun、StairsLanding
        /// <summary>
        /// Only indexes up to 2 are accepted. A negative index ends in InvalidOperationException,
        /// since result stays null.
        /// </summary>
        public override StairsRun CreateStairsRun(Document document, ElementId stairsElementId, int intRunIndex)
        {
            if (intRunIndex > 2)
            {
                throw new NotSupportedException();
            }

            IStairsRun result = null;
            Transform runTransform;
            #region 第一跑
            switch (intRunIndex)
            {
                //第一跑运行
                case 0:
                    {
                        runTransform = Transform.Identity;

                        // This case is reached only with index 0, so the first run always starts
                        // at the base elevation and is placed by the configuration transform
                        // alone.
                        IStairsRun prveStartsRun = intRunIndex == 0 ? null : this.listRunConfigs[intRunIndex - 2];

                        XYZ endPoint = prveStartsRun == null ? XYZ.Zero : prveStartsRun.GetRunEndPoint();
                        double baseElevation = prveStartsRun == null ? this.m_BaseElevation : prveStartsRun.TopElevation;

                        int runRiserNum = this.RiserNumbers[intRunIndex];
                        if (intRunIndex > 0)
                        {
                            Line lastReverse = prveStartsRun.GetLastCurve() as Line;
                            lastReverse = lastReverse.Reverse();
                            XYZ lastReversePointUnit = lastReverse.Direction;
                            XYZ orig11Point = endPoint + lastReversePointUnit * (this.RunWidth + this.RunOffset);
                            runTransform = PubMethodR.CreateTranslation(orig11Point);

                            lastReverse = lastReverse.Reverse();
                            Transform rotate = PubMethodR.CreateRotation(orig11Point, XYZ.BasisZ, lastReverse.GetSlopeRadian());  //相对坐标系的
                            runTransform = rotate.Multiply(runTransform);

                        }
                        else
                        {
                            runTransform = runTransform.Multiply(this.m_transform);
                        }
                        result = this.GenerateRun(runRiserNum, 0, baseElevation, this.m_stairsType.MinTreadDepth, this.RunWidth, runTransform);
                    }
                    break;
                case 1:
                    //第2跑运行
                    {
                        IStairsRun prveStartsRun = this.listRunConfigs[intRunIndex - 1];
                        double baseElevation = prveStartsRun.TopElevation;
                        int runRiserNum = this.RiserNumbers[intRunIndex];

                        runTransform = Transform.Identity;

                        //获取第一跑的直线
                        Line prveCureLine = prveStartsRun.GetStairsPath()[0] as Line;
                        //默认是以上楼进行考虑的，所以要求上去的时候左转或右转不同梯段的顺时针，逆时针是一样的参照
                        if (this.IsRight)
                        {
                            // Right turn: the pivot sits at X = RunWidth and Y = first path length
                            // + LandingLengths[0], and the run is turned a quarter circle
                            // clockwise. For example, a 3000 path, a 1200 landing and a 1100 width
                            // give a pivot at (1100, 4200).
                            XYZ centerPoint01 ;
                            centerPoint01 = new XYZ(this.RunWidth, prveCureLine.Length + this.LandingLengths[0], 0);
                            //顺时针则转-Math.PI/2
                            Transform transform12 = PubMethodR.CreateRotation(centerPoint01, XYZ.BasisZ, -Math.PI / 2);
                            Transform transform11 = PubMethodR.CreateTranslation(centerPoint01);//平移
                            runTransform = transform12.Multiply(transform11);
                            // The configuration transform is applied last here, so the pivots are
                            // computed in local coordinates.
                            runTransform = this.m_transform.Multiply(runTransform);
                        }
                        else
                        {
                            // Left turn: the pivot is at X = 0 and Y = path length +
                            // LandingLengths[0] - RunWidth, and the -3π/2 turn is the same as a
                            // quarter circle anticlockwise. With the numbers above that gives (0,
                            // 3100).
                            XYZ centerPoint01 = new XYZ(0, prveCureLine.Length + (this.LandingLengths[0] - this.RunWidth), 0);
                            //大宽=LandingLengths[0]  小宽=RunWidth
                            Transform transform12 = PubMethodR.CreateRotation(centerPoint01, XYZ.BasisZ, -Math.PI / 2 * 3);
                            Transform transform11 = PubMethodR.CreateTranslation(centerPoint01);
                            runTransform = transform12.Multiply(transform11);
                            runTransform = this.m_transform.Multiply(runTransform);
                        }
                        result = this.GenerateRun(runRiserNum, 0, baseElevation, this.m_stairsType.MinTreadDepth, this.RunWidth, runTransform);
                    }
                    break;
                case 2:
                    //第3跑运行
                    {
                        IStairsRun prveStartsRun1 = this.listRunConfigs[intRunIndex - 2];
                        IStairsRun prveStartsRun2 = this.listRunConfigs[intRunIndex - 1];
                        double baseElevation = prveStartsRun2.TopElevation;

                        int runRiserNum = this.RiserNumbers[intRunIndex];

                        runTransform = Transform.Identity;

                        //获取第一条线路
                        Line prveFirstPath1 = prveStartsRun1.GetStairsPath()[0] as Line;

                        //获取第二条线路
                        Line prveFirstPath2 = prveStartsRun2.GetStairsPath()[0] as Line;
                        if (this.IsRight)
                        {
                            // The value named centerPointY is used as the X coordinate and
                            // centerPointX as Y. Right turn: X = first run width + second path
                            // length + LandingLengths[1].
                            Double centerPointY = prveStartsRun1.Width + prveFirstPath2.Length + this.LandingLengths[1];
                            // Y is the point where the second run began, less its width: first
                            // path length + LandingLengths[0] - second run width.
                            Double centerPointX = prveFirstPath1.Length + (this.LandingLengths[0] - prveStartsRun2.Width);
                            XYZ centerPoint01 = new XYZ( centerPointY, centerPointX, 0);
                            //大宽=LandingLengths[0]  小宽=RunWidth
                            Transform transform12 = PubMethodR.CreateRotation(centerPoint01, XYZ.BasisZ, -Math.PI );
                            Transform transform11 = PubMethodR.CreateTranslation(centerPoint01);//平移
                            runTransform = transform12.Multiply(transform11);
                            runTransform = this.m_transform.Multiply(runTransform);
                        }
                        else
                        {
                            // Left turn mirrors the X offset to the negative side, subtracting the
                            // first run's width from the second landing length.
                            Double centerPointY = -(prveFirstPath2.Length + (this.LandingLengths[1] - prveStartsRun1.Width));
                            Double centerPointX = prveFirstPath1.Length + (this.LandingLengths[0] - prveStartsRun2.Width);
                            XYZ centerPoint01 = new XYZ( centerPointY, centerPointX, 0);
                            Transform transform12 = PubMethodR.CreateRotation(centerPoint01, XYZ.BasisZ, -Math.PI);
                            Transform transform11 = PubMethodR.CreateTranslation(centerPoint01);
                            runTransform = transform12.Multiply(transform11);

                            runTransform = this.m_transform.Multiply(runTransform);
                        }
                        // Only the third run is passed RunOffsetRiserNumbers; the first two get 0.
                        result = this.GenerateRun(runRiserNum, this.RunOffsetRiserNumbers, baseElevation, this.m_stairsType.MinTreadDepth, this.RunWidth, runTransform);
                    }
                    break;
                default:
                    break;
            }
            #endregion
            if (result == null)
            {
                throw new InvalidOperationException();
            }
            this.listRunConfigs.Add(result);
            return result.CreateStairsRun(document, stairsElementId);
        }
        public override StairsLanding CreateStairsLanding(Document document, ElementId stairsElementId, int landingIndex)
        {
            // Landing 0 joins runs 0 and 1, and landing 1 joins runs 1 and 2.
            if (landingIndex > 1)
            {
                throw new NotSupportedException();
            }

            Curve currentEndPath = this.listRunConfigs[landingIndex].GetStairsPath()[0];

            XYZ currentTan = (currentEndPath.EndPoint() - currentEndPath.StartPoint()).Normalize();

            Line line0 = this.listRunConfigs[landingIndex].GetLastCurve() as Line;

            // The far edge of the landing is the run's last curve moved forward along the run by
            // that landing's length.
            Line line1 = PubMethodR.CreateBound(line0.StartPoint() + currentTan * this.LandingLengths[landingIndex], line0.EndPoint() + currentTan * this.LandingLengths[landingIndex]);

            double? landingLength = this.GetLandingLength(landingIndex);
            // The landing takes the base elevation of the run that follows it, so that run must
            // already be stored.
            IStairsLanding result = this.GenerateLanding(line0, line1, currentTan, this.listRunConfigs[landingIndex + 1].RelativeBaseElevation, landingLength);
            this.listLandingConfigs.Add(result);
            return result.CreateStairsLanding(document, stairsElementId);
        }
        #endregion

        /// <summary>
        /// A null landing length becomes 0, and the width always comes from LandingWidth.
        /// </summary>
        public override IStairsLanding GenerateLanding(Line riser1Line, Line riser2Line, XYZ runDirection, double landingElevation, double? landingLength)
        {
            return new StairsRectangleStraightLanding(riser1Line, riser2Line, runDirection, landingElevation, this.LandingWidth, landingLength.HasValue ? landingLength.Value : 0);
        }
    }
}
