/*
 * Describes a curved stair with one run and no intermediate landings. The constructor records the
 * stairs, the level and the layout option, and sets the landing-beam size through the base class.
 * It then reads the minimum tread depth and minimum run width from the stairs' current type and
 * adds a single CurvedStairsRun to listRunConfigs. CreateLandingBeams depends on that single run
 * and places at most one beam, on the base level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 表示弧形楼梯参数。
    /// </summary>
    public class ArcStairsConfiguration : BaseStairsConfiguration
    {
        /// <summary>
        /// 表示当前楼梯。
        /// </summary>
        protected Autodesk.Revit.DB.Architecture.Stairs m_stairs;

        /// <summary>
        /// 表示当前标高。
        /// </summary>
        protected Autodesk.Revit.DB.Level m_BaseLevel;

        /// <summary>
        /// 静态台阶的布置。
        /// </summary>
        protected StairTypeOptions m_stairTypeOption;
        

        /// <summary>
        /// 创建一个 "ArcStairsConfiguration" 的实例。
        /// </summary>
        /// <param name="stairs">当前楼梯。</param>
        /// <param name="dLandingBeamWidth">平台梁宽度。</param>
        /// <param name="dLandingBeamHeight">平台梁高度。</param>
        /// <param name="baseLevel">标高。</param>
        /// <param name="innerRadius">心半径。</param>
        /// <param name="clockWise">是否为顺时针。</param>
        /// <param name="transform">转换。</param>
        public ArcStairsConfiguration(Autodesk.Revit.DB.Architecture.Stairs stairs, StairTypeOptions stairTypeOption, double? dLandingBeamWidth, double? dLandingBeamHeight, Autodesk.Revit.DB.Level baseLevel,
            double innerRadius, bool clockWise, Autodesk.Revit.DB.Transform transform)
        {
            m_BaseLevel = baseLevel;//当前 标高

            m_stairTypeOption = stairTypeOption;
            
            m_stairs = stairs;//当前 楼梯

            // Runs before the run is built, so that HasLandingBeam in CreateLandingBeams reflects
            // the width and height passed in here.
            SetLandingBeam(dLandingBeamWidth, dLandingBeamHeight);

            // The type is looked up through the stairs' own document, so its minimum tread depth
            // and minimum run width come from the type assigned at construction time.
            Autodesk.Revit.DB.Architecture.StairsType type = stairs.Document.GetElement(stairs.GetTypeId()) as Autodesk.Revit.DB.Architecture.StairsType;

            // The run gets the desired riser count, the base level elevation as its height origin,
            // the radius, the turn direction, the application's creation object and the placement
            // transform.
            listRunConfigs.Add(new CurvedStairsRun(
                stairs.DesiredRisersNumber, 
                RunOffsetRiserNumbers, 
                baseLevel.Elevation, 
                type.MinTreadDepth, 
                type.MinRunWidth,
                innerRadius, 
                clockWise, 
                stairs.Document.Application.Create, 
                transform));
        }

        /// <summary>
        /// 获取休息平台的放置条数量。
        /// </summary>
        public override int NumberOfLandings
        {
            get
            {
                // A curved stair here has no intermediate landings, so this always returns 0.
                return 0;
            }
        }

        /// <summary>
        /// 创建休息平台的放置条。
        /// </summary>
        /// <returns></returns>
        public override Autodesk.Revit.DB.FamilyInstance[] CreateLandingBeams()
        {
            List<Autodesk.Revit.DB.FamilyInstance> output = new List<Autodesk.Revit.DB.FamilyInstance>();

            
            //如果不存在梯边梁，则返回null
            if (!HasLandingBeam)
            {
                // With no landing beam configured, the caller gets null rather than an empty
                // array.
                return null;
            }

            // The constructor adds exactly one run, so this throws only if listRunConfigs was
            // changed afterwards.
            if (listRunConfigs.Count != 1)
            {
                throw new NotSupportedException("梯段数不符合“弧形楼梯”的规范");//梯段只能有一个!
            }

            IStairsRun endingConfig = listRunConfigs[0];

            // The single run is used as the ending run, and its beam is placed at the base level,
            // so the array always holds one element.
            output.Add(CreateLandingBeam(endingConfig, m_BaseLevel));

            return output.ToArray();
        }

        /// <summary>
        /// 静态台阶的布置。
        /// </summary>
        public override StairTypeOptions StairTypeOption
        {
            get { return m_stairTypeOption; }
        }

    }
}
