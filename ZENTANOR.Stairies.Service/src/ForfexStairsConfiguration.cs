/*
 * Builds a scissor stair of four runs and one landing, with optional landing beams. Runs 0 and 2
 * start at the stair base. Runs 1 and 3 climb from the top of the run before them. Runs 2 and 3
 * are placed as a half-turned copy of the first pair. Each run config is appended to
 * listRunConfigs as it is made, and later runs, the landing and the beams read earlier entries. So
 * CreateStairsRun must be called for indices 0 to 3 in order before CreateStairsLanding or
 * CreateLandingBeams.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    // 对交刀楼梯/Forfex stairs 的创建

    /// <summary>
    /// 交刀楼梯/Forfex stairs 的服务类
    /// </summary>
    public class ForfexStairsConfiguration : StairsStandardConfiguration
    {
        /// <summary>
        /// Uses the identity transform, so runs are placed only by the per-run translations below.
        /// </summary>
        public ForfexStairsConfiguration(Autodesk.Revit.DB.Architecture.Stairs stairs
            , StairTypeOptions stairTypeOption, Autodesk.Revit.DB.Level baseLevel)
            : this(stairs, stairTypeOption, baseLevel, Transform.Identity)
        { }

        public ForfexStairsConfiguration(Autodesk.Revit.DB.Architecture.Stairs stairs
            , StairTypeOptions stairTypeOption, Autodesk.Revit.DB.Level baseLevel
            , Transform transform)
            : base(stairs, stairTypeOption, baseLevel, transform)
        { }

        /// <summary>
        /// There is one run per RiserNumbers entry, but CreateStairsRun accepts only indices 0 to
        /// 3.
        /// </summary>
        public override int NumberOfRuns
        {
            get { return RiserNumbers.Length; }
        }

        public override int NumberOfLandings
        {
            get { return LandingLengths.Length; }
        }

        /// <summary>
        /// Returns null, not an empty array, when HasLandingBeam is false. Otherwise it needs all
        /// four runs and returns four beams. Two are spanned between curve pairs: run 0's end to
        /// run 3's start at run 0's top, and run 2's end to run 1's start at run 1's base. The
        /// other two come from runs 1 and 3 alone.
        /// </summary>
        public override Autodesk.Revit.DB.FamilyInstance[] CreateLandingBeams()
        {
            List<FamilyInstance> listLandingBeams = new List<FamilyInstance>();

            if (!HasLandingBeam)
            { return null; }

            if (listRunConfigs.Count != 4)
            {
                throw new NotSupportedException("梯段数不符合“剪刀防火楼梯”的规范");
            }
            IStairsRun runConfig1 = listRunConfigs[0];
            IStairsRun runConfig2 = listRunConfigs[1]; 
            IStairsRun runConfig3 = listRunConfigs[2];
            IStairsRun runConfig4 = listRunConfigs[3];

            listLandingBeams.Add(this.CreateLandingBeam(runConfig1.GetLastCurve()
               , runConfig4.GetFirstCurve(), runConfig1.TopElevation, m_BaseLevel));
            listLandingBeams.Add(this.CreateLandingBeam(runConfig3.GetLastCurve()
                , runConfig2.GetFirstCurve(), runConfig2.BaseElevation, m_BaseLevel));

            listLandingBeams.Add(this.CreateLandingBeam(runConfig2, m_BaseLevel));
            listLandingBeams.Add(this.CreateLandingBeam(runConfig4, m_BaseLevel));
            return listLandingBeams.ToArray() ;
        }

        /// <summary>
        /// The list position of each new config must equal intRunIndex, because runs 1 to 3 read
        /// listRunConfigs by index.
        /// </summary>
        public override StairsRun CreateStairsRun(Autodesk.Revit.DB.Document document
            , ElementId stairsElementId, int intRunIndex)
        {
            if (intRunIndex > 3)
            { throw new NotSupportedException(); }

            // Run 1 starts at run 0's top and run 3 at run 2's top, giving two interleaved flights
            // from the same base.
            double dBaseElevation = (intRunIndex == 0 || intRunIndex == 2) ? m_BaseElevation : listRunConfigs[intRunIndex - 1].TopElevation;
            int riserNumber = RiserNumbers[intRunIndex];

            Transform translation = Transform.Identity;
            switch (intRunIndex)
            {
                case 0:
                    translation = translation.Multiply(m_transform);
                    break;
                case 1:
                    IStairsRun preRunConfig = listRunConfigs[intRunIndex - 1];
                    Line preLine = preRunConfig.GetStairsPath()[0] as Line;
                    XYZ dir = preLine.Direction;
                    // Shifts run 1 along run 0's path by that path's length plus the first landing
                    // length. For example, a path of 10 and a landing of 4 move it 14 forward.
                    translation = PubMethodR.CreateTranslation(dir * (preLine.Length + LandingLengths[0]));
                    translation = translation.Multiply(m_transform);
                    break;
                case 2:
                case 3:
                    {
                        IStairsRun runConfigPos = listRunConfigs[0];
                        IStairsRun runConfigDongFang = listRunConfigs[1];
                        Line posline = runConfigPos.GetStairsPath()[0] as Line;
                        Curve dongLine = runConfigDongFang.GetStairsPath()[0];

                        // Runs 2 and 3 are turned half a turn about this local point, so a local
                        // point p lands at origin minus p. With run width 4, offset 1, path 10 and
                        // landing 4, run 2 starts at (9,24), and run 3 starts at (9,10) heading
                        // back along -Y.
                        double newX = RunWidth + RunOffset + RunWidth;
                        double newY = posline.Length + LandingLengths[0] + posline.Length;
                        if (intRunIndex == 3)
                            newY = posline.Length;

                        XYZ localOrigin = new XYZ(newX, newY, 0);

                        Transform translation1 = PubMethodR.CreateTranslation(localOrigin);
                        Transform rotation = PubMethodR.CreateRotation(localOrigin, XYZ.BasisZ, -Math.PI);

                        translation = rotation.Multiply(translation1);
                        translation = m_transform.Multiply(translation);
                    }
                    break;
                default: break;
            }

            int intTreadOffset = 0;
            switch (intRunIndex)
            {
                case 0: case 2: intTreadOffset = 0; break;
                // Runs 1 and 3 pass RunOffsetRiserNumbers to GenerateRun as their tread offset;
                // runs 0 and 2 pass zero.
                case 1: case 3: intTreadOffset = RunOffsetRiserNumbers; break;
                default: break;
            }
            // Tread depth is the stair type's minimum. The config is stored before the Revit run
            // is created, so later runs and the landing can read its geometry.
            IStairsRun runConfig = this.GenerateRun(riserNumber, intTreadOffset, dBaseElevation, m_stairsType.MinTreadDepth, RunWidth, translation);
            listRunConfigs.Add(runConfig);

            return runConfig.CreateStairsRun(document, stairsElementId);
        }

        /// <summary>
        /// Only landing 0 is supported. It joins run 0's last curve to run 3's first curve at run
        /// 3's relative base elevation and is oriented by run 0's path direction. Its length comes
        /// from GetLandingLength and may be null.
        /// </summary>
        public override StairsLanding CreateStairsLanding(Autodesk.Revit.DB.Document document
            , ElementId stairsElementId, int landingIndex)
        {
            if (landingIndex > 0)
            { throw new NotSupportedException(); }

            IStairsRun runConfig1 = listRunConfigs[0];
            IStairsRun runConfig2 = listRunConfigs[3];

            Curve curveFirstPath = runConfig1.GetStairsPath()[0];
            XYZ pathDir = (curveFirstPath.EndPoint() - curveFirstPath.StartPoint()).Normalize();

            double? d = GetLandingLength(landingIndex);

            IStairsLanding landingConfig = GenerateLanding(
                runConfig1.GetLastCurve() as Line, runConfig2.GetFirstCurve() as Line, pathDir
                , runConfig2.RelativeBaseElevation, d);
            listLandingConfigs.Add(landingConfig);

            return landingConfig.CreateStairsLanding(document, stairsElementId);
        }

    }
}
