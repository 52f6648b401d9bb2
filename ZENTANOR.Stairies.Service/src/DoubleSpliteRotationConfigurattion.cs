/*
 * Builds a stair with one first run, a landing, and two side runs that leave that landing at right
 * angles in opposite directions. Each create call records its run or landing config in shared
 * lists, and later calls read those lists. CreateStairsRun must be called for index 0 before
 * indices 1 and 2, because both side runs take their base elevation and placement from the stored
 * first run. CreateStairsLanding and CreateLandingBeams then read the stored runs. Each run is
 * placed by translating to a start point, rotating about that point, and finally applying the
 * instance-wide transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;
using Stairs = Autodesk.Revit.DB.Architecture.Stairs;

namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 双分转角楼梯梯段参数
    /// </summary>
    public class DoubleSpliteRotationConfigurattion : DoubleSpliteParallelConfigurattion {
        /// <summary>
        /// Without a transform argument, runs are placed with Transform.Identity, so only the
        /// per-run start translations and rotations apply.
        /// </summary>
        public DoubleSpliteRotationConfigurattion(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel) : this(stairs, stairTypeOption, baseLevel, Transform.Identity) { }
        public DoubleSpliteRotationConfigurattion(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel, Transform transform)
            : base(stairs, stairTypeOption, baseLevel, transform) { }
        #region 创建
        /// <summary>
        /// 创建楼梯休息平台的“梁图元”
        /// </summary>
        /// <returns></returns>
        public override FamilyInstance[] CreateLandingBeams() {
            var stairsLandingBeams = new List<FamilyInstance>();

            // Returns null rather than an empty array when there are no landing beams, so callers
            // must check for null.
            if (!HasLandingBeam)
                return null;

            if (listRunConfigs.Count <= 0)
                throw new NotSupportedException("梯段数不符合“双分转角梯,双跑转角梯”的规范");

            var firstRunConfigs = listRunConfigs[0];
            var secondRunConfigs = listRunConfigs[1];
            var thridRunConfigs = listRunConfigs.Count > 2 ? listRunConfigs[2] : null;
            // Adds one beam per stored run config, plus a beam along the first riser curve of each
            // side run at that run's base elevation. With three runs this yields five beams; with
            // two runs it yields three.
            stairsLandingBeams.Add(CreateLandingBeam(firstRunConfigs, m_BaseLevel));
            stairsLandingBeams.Add(CreateLandingBeam(secondRunConfigs, m_BaseLevel));
            stairsLandingBeams.Add(CreateLandingBeam(secondRunConfigs.GetFirstCurve(), secondRunConfigs.BaseElevation, m_BaseLevel));

            if (thridRunConfigs != null) {
                stairsLandingBeams.Add(CreateLandingBeam(thridRunConfigs, m_BaseLevel));
                stairsLandingBeams.Add(CreateLandingBeam(thridRunConfigs.GetFirstCurve(), thridRunConfigs.BaseElevation,
                    m_BaseLevel));
            }

            return stairsLandingBeams.ToArray();
        }

        /// <summary>
        /// 使用已生成的“楼梯梯段配置信息”创建“楼梯梯段”图元
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public override StairsRun CreateStairsRun(Document document, ElementId stairsElementId, int intRunIndex) {
            // Only indices 0, 1 and 2 are handled. A negative index matches no case, leaves
            // loopRunConfig null and reaches the InvalidOperationException below.
            if (intRunIndex > 2) {
                throw new NotSupportedException();
            }

            IStairsRun loopRunConfig = null;

            switch (intRunIndex) {
                case 0: {
                    Transform runTransform = Transform.Identity;
                    // For index 0, prevRunConfigs is null, so the run starts at m_BaseElevation
                    // with a start point of XYZ.Zero.
                    var prevRunConfigs = intRunIndex == 0 ? null : listRunConfigs[intRunIndex - 2];
                    var prevEndPoint = prevRunConfigs == null ? XYZ.Zero : prevRunConfigs.GetRunEndPoint();

                    var runBaseElevation = prevRunConfigs == null
                        ? m_BaseElevation
                        : prevRunConfigs.TopElevation;
                    int numberOfRisers = RiserNumbers[intRunIndex];

                    if(intRunIndex > 0) {
                        var lastRun = prevRunConfigs.GetStairsPath()[0];

                        var firstTwoRunPath = prevRunConfigs.GetLastCurve() as Line;
                        firstTwoRunPath = firstTwoRunPath.Reverse();
                        var firstTwoRunDirection = firstTwoRunPath.Direction;
                        // X轴/Y轴 ^ 第一跑的方向
                        var startPoint = prevEndPoint +
                                            (firstTwoRunDirection *
                                             (RunWidth + RunOffset));
                        var startPoint1 = startPoint.NewZ();
                        var goStartTranslation = PubMethodR.CreateTranslation(startPoint1); //移动至起点
                        firstTwoRunPath = firstTwoRunPath.Reverse();//设置Path的正方向
                        var goStartRotation = PubMethodR.CreateRotation(startPoint1, XYZ.BasisZ, firstTwoRunPath.GetSlopeRadian());//绕楼梯起点为中心，以跑的斜率为Angle，进行旋转
                        runTransform = goStartRotation.Multiply(goStartTranslation);
                    }
                    else {
                        // Identity multiplied by m_transform is just m_transform, so the first run
                        // sits at the stair's own origin and orientation.
                        runTransform = runTransform.Multiply(m_transform);
                    }      

                    loopRunConfig = GenerateRun(numberOfRisers, 0, runBaseElevation,
                        m_stairsType.MinTreadDepth,
                        RunWidth, runTransform);
                    break;
                }
                case 1: {
                    // The first side run starts at the top of run 0, so run 0 must already be
                    // stored in listRunConfigs.
                    var firstRunConfigs = listRunConfigs[intRunIndex - 1];
                    var runBaseElevation = firstRunConfigs.TopElevation;
                    int numberOfRisers = RiserNumbers[intRunIndex];
                    Transform runTransform = Transform.Identity;

                    var firstRunPath = firstRunConfigs.GetStairsPath()[0] as Line;
                    var firstRunDirection = firstRunPath.Direction;

                    //第二跑与第一跑90°的轴线方向获取
                    var firstRunPath90Start = new XYZ(
                        RunWidth,
                        firstRunPath.Length + LandingLengths[0],
                        0);
                    // The start point is RunWidth across and run 0's path length plus the first
                    // landing length forward. For example, a path of 3.0, a landing of 1.2 and a
                    // width of 1.5 give (1.5, 4.2, 0). The run is then turned −π/2, a clockwise
                    // quarter turn, about that point.
                    var goFirstRunPath90StartRotation = PubMethodR.CreateRotation(firstRunPath90Start, XYZ.BasisZ, -Math.PI / 2);//顺时针旋转90°
                    var goFirstRunPath90Startransferation = PubMethodR.CreateTranslation(firstRunPath90Start); //移动至起点
                    // The translation applies first, moving the run's local origin to the start
                    // point, and the rotation then pivots the run there. m_transform is applied
                    // last, so the whole layout follows the stair's placement.
                    runTransform = goFirstRunPath90StartRotation.Multiply(goFirstRunPath90Startransferation);
                    runTransform = m_transform.Multiply(runTransform);

                    // Side runs use RunWidthSide and RunOffsetRiserNumbers instead of the first
                    // run's RunWidth and zero offset.
                    loopRunConfig = GenerateRun(numberOfRisers, RunOffsetRiserNumbers, runBaseElevation,
                        m_stairsType.MinTreadDepth,
                        RunWidthSide, runTransform);

                    break;
                }
                case 2:{
                    // This case also reads listRunConfigs[0], so the second side run starts at the
                    // same elevation as the first side run: the top of run 0.
                    var thirdRunConfigs = listRunConfigs[intRunIndex - 2];
                    var runBaseElevation = thirdRunConfigs.TopElevation;
                    int numberOfRisers = RiserNumbers[intRunIndex];
                    Transform runTransform = Transform.Identity;

                    var firstRunPath = thirdRunConfigs.GetStairsPath()[0] as Line;
                    var firstRunDirection = firstRunPath.Direction;

                    //第二跑与第三跑90°的轴线方向获取
                    var firstRunPath90Start = new XYZ(0,
                        firstRunPath.Length + (LandingLengths[0] - RunWidthSide), 0);

                    // The start point lies on the y axis at run 0's path length plus
                    // LandingLengths[0] minus RunWidthSide. Rotating by −3π/2 equals rotating by
                    // +π/2, a counterclockwise quarter turn, so this run heads opposite to run 1.
                    var goFirstRunPath90StartRotation = PubMethodR.CreateRotation(firstRunPath90Start, XYZ.BasisZ, -3 *
                        Math.PI / 2); //旋转90°
                    var goFirstRunPath90Startransferation = PubMethodR.CreateTranslation(firstRunPath90Start); //移动至起点
                    runTransform = goFirstRunPath90StartRotation.Multiply(goFirstRunPath90Startransferation);
                    runTransform = m_transform.Multiply(runTransform);

                    loopRunConfig = GenerateRun(numberOfRisers, RunOffsetRiserNumbers, runBaseElevation,
                        m_stairsType.MinTreadDepth,
                        RunWidthSide, runTransform);

                    break;
                }
            }
            
            if (loopRunConfig == null) {
                throw new InvalidOperationException();
            }

            // Storing the config makes the run visible to later run, landing and beam calls, all
            // of which index listRunConfigs by position.
            listRunConfigs.Add(loopRunConfig);

            return loopRunConfig.CreateStairsRun(document, stairsElementId);
        }

        public override StairsLanding CreateStairsLanding(Document document, ElementId stairsElementId, int landingIndex)
        {
            // Only one landing is supported: the one between run 0 and the side runs.
            if (landingIndex > 0)
            {
                throw new NotSupportedException();
            }

            var firstRun = listRunConfigs[0];
            var summitRun = listRunConfigs[1];

            var firstRunPath = firstRun.GetStairsPath()[0];
            var firstRunPathDir = (firstRunPath.EndPoint() - firstRunPath.StartPoint()).Normalize();
            var lastCurve = firstRun.GetLastCurve() as Line;

            // The landing's far edge is run 0's last riser line shifted LandingLengths[0] along
            // the run direction. For example, a riser at y = 3 and a length of 1.2 give an edge at
            // y = 4.2 when the run points along +y.
            Line summitLine = PubMethodR.CreateBound((lastCurve.StartPoint() + firstRunPathDir * LandingLengths[landingIndex]),
                                    (lastCurve.EndPoint() + firstRunPathDir * LandingLengths[landingIndex])
                                );
            var customLength = GetLandingLength(landingIndex);
            // The landing elevation comes from the first side run's relative base elevation, so
            // run 1 must exist before this call.
            IStairsLanding loopLandingConfig = GenerateLanding( lastCurve, summitLine, firstRunPathDir, 
                                                                summitRun.RelativeBaseElevation, customLength);
            listLandingConfigs.Add(loopLandingConfig);

            return loopLandingConfig.CreateStairsLanding(document, stairsElementId);

        }

        public override IStairsLanding GenerateLanding(Line riser1Line, Line riser2Line, XYZ runDirection,
            double landingElevation, double? landingLength)
        {
            // A null landing length is passed on as 0, and every landing gets LandingWidth as its
            // width.
            StairsRectangleStraightLanding SL = new StairsRectangleStraightLanding(riser1Line, riser2Line,
                runDirection, landingElevation, LandingWidth, landingLength.HasValue
                    ? landingLength.Value
                    : 0);
            return SL;
        }

        #endregion
    }
}
