/*
 * Lays out a three-run stair whose runs turn 120° from one another around a triangle, with a
 * polygon landing at each corner, including one that joins the last run back to the first. Runs
 * must be created in index order, because each run's base elevation is the previous run's top
 * elevation. Runs 1 and 2 are also placed from the stored path lengths of runs 0 and 1.
 * IsClockWise flips the turn direction, InnerOffset pushes each run's start away from the previous
 * run's end, and OuterSideWidth sets how far each landing extends outward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service {
    public class TriangleStairsConfiguration : StairsStandardConfiguration {
        /// <summary>
        /// InnerOffset is the gap between consecutive runs along the turned heading. When
        /// InnerOffset.IsThan(0) is false, landings are built around a shared riser point instead
        /// of a gap.
        /// </summary>
        public virtual double InnerOffset { get; set; }
        /// <summary>
        /// Values at or below 0.1 are ignored, and RunWidth is used as the landing's outer width.
        /// </summary>
        public virtual double OuterSideWidth { get; set; }
        public virtual bool IsClockWise{ get; set; }

        public TriangleStairsConfiguration(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel)
            : this(stairs, stairTypeOption, baseLevel, Transform.Identity) { }
        public TriangleStairsConfiguration(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel, Transform transform)
            : base(stairs, stairTypeOption, baseLevel, transform) { }

        /// <summary>
        /// Three runs pair with three landings, the third landing linking run 2 back to run 0.
        /// </summary>
        public override int NumberOfRuns => 3;

        public override int NumberOfLandings => 3;

        #region 创建
        /// <summary>
        /// 创建楼梯休息平台的“梁图元”
        /// </summary>
        /// <returns></returns>
        public override FamilyInstance[] CreateLandingBeams() {
            var stairsLandingBeams = new List<FamilyInstance>();

            if (!HasLandingBeam)
                return null;

            // Exactly three stored runs are required. Beams go on each run config and on the first
            // riser curves of runs 1 and 2, five in all.
            if (listRunConfigs.Count != 3)
                throw new NotSupportedException("梯段数不符合“三角形楼梯”的规范");

            var firstRunConfigs = listRunConfigs[0];
            var secondRunConfigs = listRunConfigs[1];
            var thirdRunConfigs = listRunConfigs[2];
            stairsLandingBeams.Add(CreateLandingBeam(firstRunConfigs, m_BaseLevel));
            stairsLandingBeams.Add(CreateLandingBeam(secondRunConfigs, m_BaseLevel));
            stairsLandingBeams.Add(CreateLandingBeam(thirdRunConfigs, m_BaseLevel));
            stairsLandingBeams.Add(CreateLandingBeam(secondRunConfigs.GetFirstCurve(), secondRunConfigs.BaseElevation, m_BaseLevel));
            stairsLandingBeams.Add(CreateLandingBeam(thirdRunConfigs.GetFirstCurve(), thirdRunConfigs.BaseElevation, m_BaseLevel));

            return stairsLandingBeams.ToArray();
        }

        /// <summary>
        /// 使用已生成的“楼梯梯段配置信息”创建“楼梯梯段”图元
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public override StairsRun CreateStairsRun(Document document, ElementId stairsElementId, int intRunIndex) {
            if (intRunIndex > 2) {
                throw new NotSupportedException();
            }

            // Each run after the first starts at the previous stored run's top elevation, so calls
            // must come in the order 0, 1, 2.
            double runBaseElevation = intRunIndex == 0 ? m_BaseElevation : listRunConfigs[intRunIndex - 1].TopElevation;
            int numberOfRisers = RiserNumbers[intRunIndex];
            var runTransform = Transform.Identity;

            #region 计算梯段起点坐标
            switch (intRunIndex) {
                case 0:
                    runTransform = runTransform.Multiply(m_transform);
                    break;
                case 1:
                case 2://根据内侧第一跑的坐标生成
                    var firstRunConfigs = listRunConfigs[0];
                    var firstRunPath = firstRunConfigs.GetStairsPath()[0] as Line;
                    var firstRunPathLength = firstRunPath.Length;
                    double x2 = 0;
                    // A positive 2π/3 is a counterclockwise turn about +Z; IsClockWise negates it.
                    var rotationAngle = 2 * Math.PI / 3; //旋转120°
                    if (IsClockWise) {
                        rotationAngle = -rotationAngle; //顺时针旋转120°
                    }

                    #region 第二跑起点
                    // Run 1's start is placed InnerOffset past the end of run 0 along +y. For
                    // example, a path length of 3.0 and an offset of 0.5 give (0, 3.5, 0).
                    x2 = firstRunPathLength + InnerOffset;
                    var startPoint2 = new XYZ(0, x2, 0);
                    var runAxis2 = PubMethodR.CreateBound(startPoint2, new XYZ(0, firstRunPathLength + InnerOffset + 1, 0));
                    // A one-unit line along +y, rotated by the turn angle, yields run 1's heading.
                    // For +120°, the direction (0, 1, 0) becomes about (−0.866, −0.5, 0).
                    var transAxis2 = (Line)(runAxis2.GetTransformedEx(PubMethodR.CreateRotation(runAxis2.StartPoint(), XYZ.BasisZ, rotationAngle)));

                    var direction = transAxis2.Direction;
                    var goStartTranslation = PubMethodR.CreateTranslation(startPoint2);//移动至起点
                    var goStartRotation = PubMethodR.CreateRotation(startPoint2, XYZ.BasisZ, rotationAngle);
                    // For clockwise turns the rotation pivot moves RunWidth along x, while the
                    // translation still targets the x = 0 start point.
                    if(IsClockWise) {
                        startPoint2 = new XYZ(RunWidth, x2, 0);
                        goStartRotation = PubMethodR.CreateRotation(startPoint2, XYZ.BasisZ, rotationAngle);
                    }
                    // The transform translates first, then rotates about the pivot, then shifts
                    // InnerOffset along the new heading. Run 2 builds on this same transform.
                    runTransform = goStartRotation.Multiply(goStartTranslation);

                    var moveDistance = PubMethodR.CreateTranslation(direction * InnerOffset); //第二跑起点在第一跑终点的切线方向上，偏移InnerOffset距离
                    runTransform = moveDistance.Multiply(runTransform);
                    #endregion

                    #region 计算第3跑起点坐标
                    // Run 2 needs run 1 stored, because it advances along run 1's heading by run
                    // 1's path length plus InnerOffset.
                    if(intRunIndex == 2) {
                        var secondRunConfigs = listRunConfigs[1];
                        var secondRunPath = secondRunConfigs.GetStairsPath()[0] as Line;
                        var secondRunOffset = direction * (secondRunPath.Length + InnerOffset);
                        var moveSecondRunOffset = PubMethodR.CreateTranslation(secondRunOffset);//第3跑起点在第二跑终点的切线方向上，偏移第二跑的跑长+InnerOffset 距离
                        runTransform = moveSecondRunOffset.Multiply(runTransform);

                        //以下考虑了第2跑与第3跑之间的楼梯平台
                        var firstThirdRunOffsetPoint = startPoint2 + direction * (secondRunPath.Length + 2 * InnerOffset);
                        var firstThirdRunOffsetPoint2 = firstThirdRunOffsetPoint + direction * (1); //往前偏移1m，构成1条线

                        var firstThirdRunOffsetLine = PubMethodR.CreateBound(firstThirdRunOffsetPoint, firstThirdRunOffsetPoint2);
                        // The second corner pivot is startPoint2 advanced by run 1's length plus
                        // twice InnerOffset. Rotating there by the same angle turns run 2 another
                        // 120°, and a final InnerOffset shift along that new heading moves it off
                        // the corner.
                        var rotationFirstThridAxis = PubMethodR.CreateRotation(firstThirdRunOffsetPoint, XYZ.BasisZ, rotationAngle);
                        var transRotationFirstThridAxis = (Line)firstThirdRunOffsetLine
                            .GetTransformedEx(rotationFirstThridAxis);
                        var rotationFirstThridDirection = transRotationFirstThridAxis.Direction;
                        var moveRotationFirstThridAxis = PubMethodR.CreateTranslation(rotationFirstThridDirection * InnerOffset);

                        runTransform = rotationFirstThridAxis.Multiply(runTransform);
                        runTransform = moveRotationFirstThridAxis.Multiply(runTransform);
                    }
                    #endregion

                    // The stair's own transform is applied last, after all corner offsets.
                    runTransform = m_transform.Multiply(runTransform);

                    break;
            }
            #endregion


            int intOffsetNumber = 0;
            // Only the last run, index 2, gets RunOffsetRiserNumbers; runs 0 and 1 use zero.
            if (intRunIndex == NumberOfRuns - 1) {
                intOffsetNumber = RunOffsetRiserNumbers;
            }


            // All three runs use RunWidth and the stair type's MinTreadDepth.
            IStairsRun loopRunConfig = GenerateRun(numberOfRisers, intOffsetNumber, runBaseElevation, m_stairsType.MinTreadDepth, RunWidth, runTransform);

            //存储至项目中
            listRunConfigs.Add(loopRunConfig);

            return loopRunConfig.CreateStairsRun(document, stairsElementId);
        }

        public override StairsLanding CreateStairsLanding(Document document, ElementId stairsElementId,
            int landingIndex) {
            // Landing i joins run i's last riser to the first riser of run i+1, with landing 2
            // wrapping back to run 0, so all three runs must already be stored.
            if(landingIndex > 2) {
                throw new NotSupportedException();
            }
            CurveLoop boundaryLoop = new CurveLoop();
            List<Curve> newloop = new List<Curve>();

            var currentRun = (Line)listRunConfigs[landingIndex].GetLastCurve();//上跑的梯边最后跑
            var nextRun = (Line)listRunConfigs[landingIndex + 1 > 2 ? 0 : landingIndex + 1].GetFirstCurve();//下跑的梯边 的 第一跑

            //楼梯梯段的第一跑的梯边
            var currentRunIner = (Line)listRunConfigs[landingIndex].GetStairsPath()[0];
            var nextRunIner = (Line)listRunConfigs[landingIndex + 1 > 2 ? 0 : landingIndex + 1].GetStairsPath()[0];

            var outSideWidth = OuterSideWidth <= 0.1 ? RunWidth : OuterSideWidth;

            // The connection returned by FindLongestEndpointConnection gives the landing's two
            // anchor points: its start opens the boundary and its end is where the outward edges
            // begin.
            var currentRunPoint = GeometryUtils.FindLongestEndpointConnection(currentRun, nextRun);

            Line nextRunPoint = null;

            #region 绘制面板边界
            // With an inner offset, the loop has six edges. It runs from the long connection's
            // start to the short connection, along it, and back to the long connection's end. It
            // then goes out by outSideWidth against the next run's inner direction, across to a
            // point outSideWidth along the current run's direction, and back to the start.
            if (InnerOffset.IsThan(0)) {
                nextRunPoint = GeometryUtils.FindShortestEndpointConnection(currentRun, nextRun);
                var loopBeginBound = PubMethodR.CreateBound(currentRunPoint.StartPoint(), nextRunPoint.StartPoint());
                // The opening edge is appended only when CreateBound returns a line.
                if (loopBeginBound != null) {
                    boundaryLoop.Append(loopBeginBound);
                }
                boundaryLoop.Append(nextRunPoint);
                var arcBound = PubMethodR.CreateBound(nextRunPoint.EndPoint(), currentRunPoint.EndPoint());
                boundaryLoop.Append(arcBound);

                var loopNewVPoint1 = currentRunPoint.EndPoint() + (nextRunIner.Direction.Revert() * outSideWidth);
                var endRunBound1 = PubMethodR.CreateBound(currentRunPoint.EndPoint(), loopNewVPoint1);
                boundaryLoop.Append(endRunBound1);
                var loopNewHPoint11 = currentRunPoint.StartPoint() + currentRunIner.Direction * outSideWidth;
                var endBound0 = PubMethodR.CreateBound(loopNewVPoint1, loopNewHPoint11);
                boundaryLoop.Append(endBound0);

                var endBound1 = PubMethodR.CreateBound(loopNewHPoint11, currentRunPoint.StartPoint());

                boundaryLoop.Append(endBound1);

                newloop = new List<Curve>() {
                    loopBeginBound,
                    nextRunPoint,
                    arcBound,
                    endRunBound1,
                    endBound0,
                    endBound1
                };
            } else {
                // Without an offset, the two risers' common point is used. If none is found, the
                // midpoint of their shortest endpoint connection is used instead. The loop then
                // has five edges.
                var samePoint = GeometryUtils.FindSamePoint(currentRun, nextRun);
                if (samePoint == null ) {
                    nextRunPoint = GeometryUtils.FindShortestEndpointConnection(currentRun, nextRun);
                    samePoint = nextRunPoint.MiddlePoint();
                }
                boundaryLoop.Append(PubMethodR.CreateBound(currentRunPoint.StartPoint(), samePoint));
                boundaryLoop.Append(PubMethodR.CreateBound(samePoint, currentRunPoint.EndPoint()));

                var loopNewVPoint1 = currentRunPoint.EndPoint() + (nextRunIner.Direction.Revert() * outSideWidth);
                boundaryLoop.Append(PubMethodR.CreateBound(currentRunPoint.EndPoint(), loopNewVPoint1));//4

                var loopNewHPoint11 = currentRunPoint.StartPoint() + currentRunIner.Direction * outSideWidth;
                boundaryLoop.Append(PubMethodR.CreateBound(loopNewVPoint1, loopNewHPoint11));// 5

                boundaryLoop.Append(PubMethodR.CreateBound(loopNewHPoint11, currentRunPoint.StartPoint()));//6
            }
            #endregion

            // The landing sits at the top of the run it follows, using that run's relative top
            // elevation.
            var runInterval = listRunConfigs[landingIndex].RelativeTopElevation;
            IStairsLanding loopLandingConfig = this.GenerateLanding(boundaryLoop, runInterval);

            listLandingConfigs.Add(loopLandingConfig);
            return loopLandingConfig.CreateStairsLanding(document, stairsElementId);
        }

        public override IStairsLanding GenerateLanding(Line riser1Line, Line riser2Line, XYZ runDirection, double landingElevation, double? landingLength) {
            // Triangle landings are built from boundary loops; this riser-line overload always
            // throws NotSupportedException.
            throw new NotSupportedException();
        }

        public virtual IStairsLanding GenerateLanding(CurveLoop loop, double landingElevation) {
            // Each landing is a StairsPolygonLanding taking the closed boundary loop and elevation
            // unchanged.
            return new StairsPolygonLanding(loop, landingElevation);
        }
        #endregion
    }
}
