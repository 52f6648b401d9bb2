using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 标准楼梯配置：梯段之间以休息平台相连的折返楼梯。Run 0 is placed by the stair's transform;
    /// every later run starts beside the end of the run before it, RunOffset away, and climbs back
    /// the other way, so the runs alternate between two lanes. Landing i joins run i to run i + 1
    /// and reaches LandingLengths[i] beyond them. Without landings this is a single straight run.
    /// </summary>
    public class StairsStandardConfiguration : BaseStairsConfiguration
    {
        protected Stairs m_stairs;
        protected StairsType m_stairsType;
        protected Level m_BaseLevel;
        protected double m_BaseElevation;
        protected Transform m_transform;
        protected StairTypeOptions m_stairTypeOption;
        protected int m_numberOfLandings;
        protected int m_riserIncrement;

        public StairsStandardConfiguration(Stairs stairs, StairTypeOptions stairTypeOption, Level baseLevel, Transform transform)
        {
            m_stairs = stairs;
            m_stairTypeOption = stairTypeOption;
            m_BaseLevel = baseLevel;
            m_BaseElevation = baseLevel.Elevation;
            m_transform = transform;
        }

        public override StairTypeOptions StairTypeOption
        {
            get { return m_stairTypeOption; }
        }

        /// <summary>
        /// 梯段宽
        /// </summary>
        public double RunWidth { get; set; }

        /// <summary>
        /// 并排梯段之间的间距
        /// </summary>
        public double RunOffset { get; set; }

        /// <summary>
        /// 休息平台宽（垂直于梯段方向的最小宽度）
        /// </summary>
        public double LandingWidth { get; set; }

        /// <summary>
        /// 各梯段的踢面数；为null时按总踢面数分配
        /// </summary>
        public int[] RiserNumbers { get; set; }

        /// <summary>
        /// 各休息平台的长度
        /// </summary>
        public double[] LandingLengths { get; set; }

        /// <summary>
        /// 梯段是否等分踢面数
        /// </summary>
        public bool EqualizeRuns { get; set; }

        /// <summary>
        /// 楼梯的总踢面数，由Initialize读取
        /// </summary>
        public int RisersNumberTotal { get; protected set; }

        public override int NumberOfRuns
        {
            get { return m_numberOfLandings + 1; }
        }

        public override int NumberOfLandings
        {
            get { return m_numberOfLandings; }
        }

        public void SetNumberOfLandings(int numberOfLandings)
        {
            m_numberOfLandings = numberOfLandings;
        }

        /// <summary>
        /// Reads the stairs type and the riser total of the stairs, once their types are set. Each
        /// run gets an equal share of the risers and the last run the rest; with EqualizeRuns the
        /// total is first raised to a multiple of the run count.
        /// </summary>
        public virtual void Initialize()
        {
            m_stairsType = m_stairs.Document.GetElement(m_stairs.GetTypeId()) as StairsType;
            RisersNumberTotal = m_stairs.DesiredRisersNumber;
            var runs = m_numberOfLandings + 1;
            if (EqualizeRuns && RisersNumberTotal % runs != 0)
            {
                RisersNumberTotal += runs - RisersNumberTotal % runs;
                m_stairs.DesiredRisersNumber = RisersNumberTotal;
            }
            m_riserIncrement = RisersNumberTotal / runs;
        }

        /// <summary>
        /// 休息平台长度，未给出时为null
        /// </summary>
        public double? GetLandingLength(int landingIndex)
        {
            if (LandingLengths == null || landingIndex < 0 || landingIndex >= LandingLengths.Length)
            {
                return null;
            }
            return LandingLengths[landingIndex];
        }

        public virtual IStairsRun GenerateRun(int riserNumber, int offsetRiserNumber, double baseElevation, double treadDepth, double width, Transform transform)
        {
            return new StairsStraightRun(riserNumber, offsetRiserNumber, baseElevation, treadDepth, width, transform);
        }

        /// <summary>
        /// A landing without a length is as deep as the run is wide.
        /// </summary>
        public virtual IStairsLanding GenerateLanding(Line riser1Line, Line riser2Line, XYZ runDirection, double landingElevation, double? landingLength)
        {
            return new StairsRectangleStraightLanding(riser1Line, riser2Line, runDirection, landingElevation, LandingWidth,
                landingLength.HasValue ? landingLength.Value : RunWidth);
        }

        public override StairsRun CreateStairsRun(Document document, ElementId stairsId, int intRunIndex)
        {
            var baseElevation = intRunIndex == 0 ? m_BaseElevation : listRunConfigs[intRunIndex - 1].TopElevation;
            var riserNumber = intRunIndex == NumberOfRuns - 1
                ? RisersNumberTotal - intRunIndex * m_riserIncrement
                : m_riserIncrement;
            if (RiserNumbers != null)
            {
                riserNumber = RiserNumbers[intRunIndex];
            }

            var transform = m_transform;
            if (intRunIndex > 0)
            {
                // The next run starts RunOffset beside the end of the previous one and heads back.
                var previous = listRunConfigs[intRunIndex - 1];
                var previousEnd = previous.GetLastCurve() as Line;
                var previousPath = previous.GetStairsPath()[0];
                var across = previousEnd.Direction.NewZ(0).Normalize();
                var back = (previousPath.StartPoint() - previousPath.EndPoint()).NewZ(0).Normalize();
                transform = Transform.Identity;
                transform.Origin = previous.GetRunEndPoint().NewZ(0) - across * (RunWidth + RunOffset);
                transform.BasisX = across;
                transform.BasisY = back;
                transform.BasisZ = XYZ.BasisZ;
            }

            var offsetRiserNumber = intRunIndex == NumberOfRuns - 1 ? RunOffsetRiserNumbers : 0;
            var run = GenerateRun(riserNumber, offsetRiserNumber, baseElevation, m_stairsType.MinTreadDepth, RunWidth, transform);
            listRunConfigs.Add(run);
            return run.CreateStairsRun(document, stairsId);
        }

        public override StairsLanding CreateStairsLanding(Document document, ElementId stairsId, int landingIndex)
        {
            var run = listRunConfigs[landingIndex];
            var nextRun = listRunConfigs[landingIndex + 1];
            var path = run.GetStairsPath()[0];
            var direction = (path.EndPoint() - path.StartPoint()).Normalize();
            var landing = GenerateLanding(run.GetLastCurve() as Line, nextRun.GetFirstCurve() as Line, direction,
                nextRun.RelativeBaseElevation, GetLandingLength(landingIndex));
            listLandingConfigs.Add(landing);
            return landing.CreateStairsLanding(document, stairsId);
        }
    }
}
