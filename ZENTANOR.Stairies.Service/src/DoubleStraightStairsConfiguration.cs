/*
 * Builds a straight stair whose runs continue in the same direction, separated by rectangular
 * landings, creating one Revit run per call. Each run's base elevation, riser count and position
 * come from the run created just before it and stored in listRunConfigs. Runs must therefore be
 * created in index order 0, 1, 2 and so on. GenerateLanding supplies the rectangular straight
 * landing placed between two riser lines.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    public class DoubleStraightStairsConfiguration : StairsStandardConfiguration
    {
        public DoubleStraightStairsConfiguration(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel)
            : this(stairs, stairTypeOption, baseLevel, Transform.Identity)
        {
        }

        public DoubleStraightStairsConfiguration(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel,
            Transform transform)
            : base(stairs, stairTypeOption, baseLevel, transform)
        {
        }

        public override StairsRun CreateStairsRun(Document document, ElementId stairsElementId, int intRunIndex)
        {
            // Run 0 starts at the configuration's base elevation, and every later run starts at
            // the previous run's top, so listRunConfigs must already hold run intRunIndex - 1.
            double runBaseElevation = intRunIndex == 0 ? m_BaseElevation : listRunConfigs[intRunIndex - 1].TopElevation;
            var actualRiserNumber = m_riserIncrement;

            // The run whose index equals the landing count takes the remainder, e.g. 20 risers in
            // total, 1 landing and an increment of 9 give 20 - 9 = 11 risers for the second run.
            if (intRunIndex == m_numberOfLandings)
            {
                actualRiserNumber = RisersNumberTotal - m_numberOfLandings * m_riserIncrement;
            }

            // An explicit RiserNumbers list overrides both the increment and the remainder.
            if (RiserNumbers != null)
            {
                actualRiserNumber = RiserNumbers[intRunIndex];
            }
            var transform = Transform.Identity;

            if (intRunIndex > 0)
            {
                var previousRun = listRunConfigs[intRunIndex - 1];
                // Direction and length come from the first curve of the previous run's path, which
                // is cast to Line.
                var path = (previousRun.GetStairsPath()[0]) as Line;

                //梯段下一步的方向向量
                var direction = (path.EndPoint() - path.StartPoint()).Normalize();
                if (LandingLengths != null)
                {
                    // Shift by the previous path's length plus that landing's length, e.g. path 10
                    // and landing 4 move the new run 14 along the direction.
                    transform = PubMethodR.CreateTranslation(direction * (path.Length + LandingLengths[intRunIndex - 1]));
                }
                else
                {
                    transform = PubMethodR.CreateTranslation(direction*(path.Length + LandingWidth));
                    //梯段下一步的变换矩阵=梯段下一步的移动向量 转换为 转换矩阵
                }
                //将下一步变换矩阵与全局变换矩阵计算，可得到新的变换矩阵
                transform = transform.Multiply(m_transform);
            }
            else
            {
                // Run 0 gets only the global transform, with no shift.
                transform = transform.Multiply(m_transform);
            }

            int offsetRiserNumber = 0;
            // Only the last run receives RunOffsetRiserNumbers, and every other run passes 0.
            if (intRunIndex == NumberOfRuns - 1)
            {
                offsetRiserNumber = RunOffsetRiserNumbers;
            }

            var run = GenerateRun(actualRiserNumber, offsetRiserNumber, runBaseElevation, m_stairsType.MinTreadDepth,
                RunWidth, transform);

            // Stored before the Revit element is created, so the next call can read this run's top
            // elevation and path.
            listRunConfigs.Add(run);

            var stairsRun = run.CreateStairsRun(document, stairsElementId);

            return stairsRun;
        }

        public override IStairsLanding GenerateLanding(Line riser1Line, Line riser2Line, XYZ runDirection, double landingElevation, double? landingLength)
        {
            // A missing landing length is passed to the landing as 0.
            IStairsLanding landing=new StairsRectangleStraightLanding(riser1Line, riser2Line, runDirection, landingElevation, LandingWidth, landingLength.HasValue?landingLength.Value:0);

            return landing;
        }
    }
}
