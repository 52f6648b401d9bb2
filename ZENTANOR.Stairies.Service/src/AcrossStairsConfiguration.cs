/*
 * Builds a two-run crossing stair. Each call to CreateStairsRun places one run and records it in
 * listRunConfigs, and CreateLandingBeams then reads those records, so both runs must be created,
 * in index order, before the beams. Run 0 uses the configuration transform; run 1 is placed beside
 * the end of run 0 and turned half a revolution.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.Stairies.Service
{
    public class AcrossStairsConfiguration : StairsStandardConfiguration
    {
        public AcrossStairsConfiguration(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel)
            : this(stairs, stairTypeOption, baseLevel, Transform.Identity)
        {
        }

        public AcrossStairsConfiguration(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel, Transform transform)
            : base(stairs, stairTypeOption, baseLevel, transform)
        { 
        }

        public override int NumberOfRuns
        {
            get { return 2; }
        }

        /// <summary>
        /// Returns null when the stair has no landing beam; otherwise it returns one beam per
        /// recorded run, both on the base level.
        /// </summary>
        public override FamilyInstance[] CreateLandingBeams()
        {
            List<FamilyInstance> elementList = new List<FamilyInstance>();
            if (!HasLandingBeam)
            {
                return null;
            }

            if (listRunConfigs.Count != 2)
            {
                throw new NotSupportedException("梯段数不符合“交叉防火楼梯”的规范");
            }
         
            IStairsRun stairsRun0 = listRunConfigs[0];
            IStairsRun stairsRun1 = listRunConfigs[1];

            elementList.Add(CreateLandingBeam(stairsRun0, m_BaseLevel));
            elementList.Add(CreateLandingBeam(stairsRun1, m_BaseLevel));

            return elementList.ToArray();
        }
        public override StairsRun CreateStairsRun(Document document, ElementId stairsElementId, int intRunIndex)
        {
            // 交叉楼梯只需要创建两跑
            if (intRunIndex > 1)
            {
                throw new NotSupportedException();
            }
            // Run 1 starts at the end point of the run recorded just before it, so run 0 must
            // already be in listRunConfigs.
            XYZ startPoint = intRunIndex == 0 ? XYZ.Zero : listRunConfigs[intRunIndex - 1].GetRunEndPoint();
            double baseElevation = m_BaseElevation;
            // Every run gets the full riser total and the same base elevation, so each run climbs
            // the whole height on its own.
            int risersNumber = RisersNumberTotal;

            Transform transform = Transform.Identity;

            if (intRunIndex == 0)
            {
                transform = transform.Multiply(m_transform);
            }
            else
            {
                // The offset is run width plus run offset; with an identity m_transform, RunWidth
                // 1.2 and RunOffset 0.1 give a point 1.3 along X from run 0's end.
                XYZ endPoint = startPoint + m_transform.OfPoint(new XYZ(RunWidth + RunOffset, 0, 0));
                endPoint = endPoint.NewZ();
                Transform tr = PubMethodR.CreateTranslation(endPoint);
                // A turn of π about the vertical axis through that point is combined with the
                // translation and then with m_transform.
                Transform rt = PubMethodR.CreateRotation(endPoint, XYZ.BasisZ, Math.PI);
                transform = rt.Multiply(tr);
                transform = transform.Multiply(m_transform);
            }
            IStairsRun stairsRun = GenerateRun(risersNumber, RunOffsetRiserNumbers, baseElevation,
                m_stairsType.MinTreadDepth, RunWidth, transform);
            // Recording the run here lets the next run and CreateLandingBeams find it.
            listRunConfigs.Add(stairsRun);

            return stairsRun.CreateStairsRun(document, stairsElementId);
        }
    }
}
