/*
 * Builds quantity data for one stair element. The static factory reads the stair, its type and its
 * run type from the current document, then fills a StairsStatInfo whose setters are private, so
 * the factory is the only writer. Volumes come from the geometry of the runs, landings, supports
 * and any landing beams listed in the stair's external data, and each element adds only its
 * largest solid. Run volume goes either to the slab total or to the tread-riser total, depending
 * on a classification made from the run type. Footprints of runs and landings are merged into one
 * polygon whose area is reported, and the total volume sums the five volume parts.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Service;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.Stairies.Creation
{
    /// <summary>
    /// 楼梯工程量数据
    /// </summary>
    public class StairsStatInfo
    {
        /// <summary>
        /// Private so that instances are created only through GetStairsStatInfo, which sets every
        /// private property.
        /// </summary>
        private StairsStatInfo()
        {
        }

        /// <summary>
        /// 实测实量，构件的名称，以楼梯实例名称为准
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 实测实量，底部所在标高
        /// </summary>
        public Level BaseLevel { get; private set; }

        /// <summary>
        /// 实测实量，底部所在标高名称
        /// </summary>
        public string BaseLevelName
        {
            get
            {
                // Returns an empty string rather than null when the base level parameter did not
                // resolve to a Level, so callers can display it directly.
                if (BaseLevel != null)
                {
                    return BaseLevel.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// 实测实量，顶部部所在标高
        /// </summary>
        public Level TopLevel { get; private set; }

        /// <summary>
        /// 实测实量，顶部部所在标高名称
        /// </summary>
        public string TopLevelName
        {
            get
            {
                // Same rule as BaseLevelName: an empty string when no top Level was found.
                if (TopLevel != null)
                {
                    return TopLevel.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// 实测实量，底部相对于标高的偏移
        /// </summary>
        public double? BaseOffset { get; private set; }

        /// <summary>
        /// 实测实量，顶部相对于标高的偏移
        /// </summary>
        public double? TopOffset { get; private set; }

        /// <summary>
        /// Set in GetStairsStatInfo. AutoClassify is chosen only for a smooth underside with zero
        /// structural depth and at least one side support; every other case gets SeperateSlabTead.
        /// </summary>
        public StairTypeOptions StairTypeOption { get; private set; }

        /// <summary>
        /// 写成如下意义：一整段楼梯，由一个楼梯构件创建，在这里为1
        /// </summary>
        public int Count
        {
            get
            {
                // Fixed at 1 because each instance describes exactly one stair element.
                return 1;
            }
        }

        /// <summary>
        /// 平台梁的体积
        /// </summary>
        public double LandingBeamVolume { get; private set; }

        /// <summary>
        /// 休息平台踏板体积
        /// </summary>
        public double LandingSlabVolume { get; private set; }

        /// <summary>
        /// 斜板体积
        /// </summary>
        public double StairsSlabVolume { get; private set; }

        /// <summary>
        /// 斜梁的体积
        /// </summary>
        public double StairsBeamVolume { get; private set; }

        /// <summary>
        /// 梯踏（水平小段）体积
        /// </summary>
        public double TreadRiserVolume { get; private set; }

        /// <summary>
        /// 总体积
        /// </summary>
        public double TotalVolume { get; private set; }

        /// <summary>
        /// 楼梯占用的面积，注意：由于电梯井或其他洞口占据的面积
        /// 导致该面积一般不等于楼板+休息平台板+梯踏之和。
        /// </summary>
        public double Area { get; private set; }

        /// <summary>
        /// 附加信息
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 获得楼梯的工程量信息
        /// </summary>
        /// <param name="stairsId"></param>
        /// <returns></returns>
        public static StairsStatInfo GetStairsStatInfo(ElementId stairsId)
        {
            // The document comes from the shared ExternalDataWrapper, so that wrapper must already
            // point at the document holding stairsId.
            var doc = ExternalDataWrapper.Current.Doc;

            var stairsElem = doc.GetElement(stairsId) as Stairs;
            // Ids that are missing or that belong to non-stair elements are rejected here, before
            // any property is read.
            if (stairsElem == null)
            {
                throw new ArgumentException("stairsId 对应的楼梯不存在！");
            }

            var stairsType = stairsElem.GetElementType() as StairsType;

            StairsStatInfo info = new StairsStatInfo();

            // The stored "StairsName" value takes priority. When it is null or empty, the
            // element's own Name is used instead.
            ElementExternalData edata = new ElementExternalData(stairsElem, true);

            // 楼梯的实例名称
            string name = edata.GetString("StairsName");
            if (string.IsNullOrEmpty(name))
            {
                name = stairsElem.Name;
            }
            info.Name = name;

            //  楼梯构件的实测实量
            info.BaseLevel = stairsElem.GetParameterElement(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM) as Level;
            info.TopLevel = stairsElem.GetParameterElement(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM) as Level;

            // Both offsets are nullable and come from GetParameterDoubleMm, so they can stay null
            // while the levels are set.
            info.BaseOffset = stairsElem.GetParameterDoubleMm(BuiltInParameter.STAIRS_BASE_OFFSET);
            info.TopOffset = stairsElem.GetParameterDoubleMm(BuiltInParameter.STAIRS_TOP_OFFSET);

            var treadDepth = stairsElem.ActualTreadDepth.FromAPI();
            var riserHeight = stairsElem.ActualRiserHeight.FromAPI();
            var riserNumber = stairsElem.ActualRisersNumber;
            var minWidth = stairsType.MinRunWidth;
            // 载入相关构件值
            var stairsRunType = doc.GetElementT<StairsRunType>(stairsType.RunType);
            var structuralDepth = stairsRunType.StructuralDepth.FromAPI();
            var totalDepth = stairsRunType.TotalDepth.FromAPI();

            StairsUndersideSurfaceStyle style = stairsRunType.UndersideSurfaceStyle;

            bool hasLeftSupport = stairsType.LeftSideSupportType != null && stairsType.LeftSideSupportType != ElementId.InvalidElementId;
            bool hasRightSupport = stairsType.RightSideSupportType != null && stairsType.RightSideSupportType != ElementId.InvalidElementId;

            // Example: Smooth underside, StructuralDepth 0 and a left support type gives
            // AutoClassify. The same run type with no side supports, or a structural depth of 150,
            // gives SeperateSlabTead.
            if (style == StairsUndersideSurfaceStyle.Smooth && structuralDepth == 0.0)
            {
                if (hasLeftSupport || hasRightSupport)
                {
                    info.StairTypeOption = StairTypeOptions.AutoClassify;
                }
                else
                {
                    info.StairTypeOption = StairTypeOptions.SeperateSlabTead;
                }
            }
            else
            {
                info.StairTypeOption = StairTypeOptions.SeperateSlabTead;
            }

            // 获得梯段Run
            stairsElem.GetStairsRuns();
            List<StairsRun> stairRunList = doc.GetElementsT<StairsRun>(stairsElem.GetStairsRuns());
            var treadThickness = stairsRunType.TreadThickness.FromAPI();
            var riserThickness = stairsRunType.RiserThickness.FromAPI();

            double volume = 0.0;

            List<CurveLoop> curves = new List<CurveLoop>();

            // 载入每一个梯段 
            foreach (StairsRun stairsRun in stairRunList)
            {
                // Each run's footprint loop is kept so the plan area can be computed later
                // together with the landing footprints.
                curves.Add(stairsRun.GetFootprintBoundary());
                Options opts = new Options();
                opts.ComputeReferences = true;
                GeometryElement ge = stairsRun.get_Geometry(opts);
                List<Solid> solids = ge.GetSolids();
                if (solids != null && solids.Count > 0)
                {
                    // Only the largest solid of each run counts. A run with solids of 0.5 and 0.1
                    // adds 0.5. Runs with no solids add nothing, and the value stays in the API's
                    // internal volume units.
                    volume += solids.Max(p => p.Volume);
                }
            }

            // The summed run volume is written to exactly one property. For example, two runs of
            // 1.2 and 0.8 put 2.0 into StairsSlabVolume under SeperateSlabTead, or into
            // TreadRiserVolume otherwise.
            if (info.StairTypeOption == StairTypeOptions.SeperateSlabTead)
            {
                info.StairsSlabVolume = volume;
            }
            else
            {
                info.TreadRiserVolume = volume;
            }

            // 载入休息平台
            stairsElem.GetStairsLandings();
            List<StairsLanding> stairLandingList = doc.GetElementsT<StairsLanding>(stairsElem.GetStairsLandings());

            StairsLandingType stairsLandingType = null;
            // The landing type is fetched only when the stair type holds a real id; both a null id
            // and InvalidElementId leave it null.
            if (!(stairsType.LandingType == null || stairsType.LandingType == ElementId.InvalidElementId))
            {
                stairsLandingType = doc.GetElementT<StairsLandingType>(stairsType.LandingType);
            }

            if (stairsLandingType != null)
            {
                var stairsLandingThickness = stairsLandingType.Thickness.FromAPI();
            }

            // 休息平台的体积
            double stairsLandingVolume = 0.0;

            foreach (StairsLanding stairsLanding in stairLandingList)
            {
                // Landing footprints join the run footprints in the same list, so the merged area
                // covers both.
                curves.Add(stairsLanding.GetFootprintBoundary());

                Options opts = new Options();
                opts.ComputeReferences = true;
                GeometryElement ge = stairsLanding.get_Geometry(opts);
                List<Solid> solids = ge.GetSolids();
                if (solids != null && solids.Count > 0)
                {
                    stairsLandingVolume += solids.Max(p => p.Volume);
                }
            }

            // This is the sum of the largest solid per landing, and it is zero when the stair has
            // no landings.
            info.LandingSlabVolume = stairsLandingVolume;

            List<Curve> listCurves = new List<Curve>();
            curves.ForEach(p =>
               {
                   listCurves.AddRange(p);
               });

            // All boundary curves of runs and landings are flattened into one list and handed to
            // TopologyPolyFinder, which finds the combined polygons. MaxCombinPolygon is then
            // taken as the stair's outline.
            var topolgRootRunCurves = new TopologyPolyFinder(listCurves, 50, false);
            var resultCombinPolyLine = topolgRootRunCurves.Find();
            var resultMaxDepth = resultCombinPolyLine.MaxCombinPolygon;
            // When no combined polygon is found, Area keeps its default of 0. Otherwise the
            // polygon area is converted to square meters.
            if (resultMaxDepth != null)
            {
                info.Area = resultMaxDepth.Area.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS); 
            }

            // 载入相关构件
            stairsElem.GetStairsSupports();

            List<Element> stairSupports = doc.GetElementsT<Element>(stairsElem.GetStairsSupports());

            var leftSupportType = hasLeftSupport ? doc.GetElementT<ElementType>(stairsType.LeftSideSupportType) : null;
            var rightSupportType = hasRightSupport ? doc.GetElementT<ElementType>(stairsType.RightSideSupportType) : null;

            // 审查支撑其他构件是左支撑还是右支撑
            List<Element> leftFamilyList = new List<Element>();
            List<Element> rightFamilyList = new List<Element>();

            foreach (var stairSupport in stairSupports)
            {
                // The else-if puts each support into at most one list. A support whose type
                // matches neither the left nor the right support type lands in no list.
                if (leftSupportType != null && stairSupport.GetElementType().Id == leftSupportType.Id)
                {
                    leftFamilyList.Add(stairSupport);
                }
                else if (rightSupportType != null && stairSupport.GetElementType().Id == rightSupportType.Id)
                {
                    rightFamilyList.Add(stairSupport);
                }
            }

            if (leftSupportType != null)
            {
                var leftStructuralDepth = leftSupportType.GetParameterDoubleMm(BuiltInParameter.STAIRS_SUPPORT_HEIGHT_TYPE_PARAM);
                var leftThickness = leftSupportType.GetParameterDoubleMm(BuiltInParameter.STAIRS_SUPPORT_WIDTH_TYPE_PARAM);
            }

            // 载入楼梯斜梁 
            double b = 0.0;
            // Every support element is summed here, whether or not it matched a left or right
            // type, again taking only the largest solid of each.
            foreach (Element stairSupport in stairSupports)
            {
                Options opts = new Options();
                opts.ComputeReferences = true;
                GeometryElement ge = stairSupport.get_Geometry(opts);
                List<Solid> solids = ge.GetSolids();
                if (solids != null && solids.Count > 0)
                {
                    b += solids.Max(p => p.Volume);
                }
            }
            info.StairsBeamVolume = b;

            var landingData = new ElementExternalData(stairsElem, true);

            // 平台梁
            string PROP_AUTO_LandingAddBeams = "ApplyLandingBeams";
            string PROP_AUTO_LandingAddBeams_Val;
            // Landing beams are listed only in the stair's "ApplyLandingBeams" external value.
            // Without it, LandingBeamVolume stays 0.
            if (landingData.GetExternalData(PROP_AUTO_LandingAddBeams, out PROP_AUTO_LandingAddBeams_Val))
            {
                // The value holds element ids separated by '|'. For example, "101|205" yields two
                // ids, and each text part is converted with ToInt.
                string[] landingbeams = PROP_AUTO_LandingAddBeams_Val.Split('|');
                
                List<FamilyInstance> landingbeamsInstance = new List<FamilyInstance>();
                foreach (string landingBeam in landingbeams)
                {
                    var instanceLandingBeam = doc.GetElementT<FamilyInstance>(new ElementId(landingBeam.ToInt()));
                    // Ids that do not resolve to a FamilyInstance are skipped, so they add no
                    // volume.
                    if (instanceLandingBeam != null)
                    {
                        landingbeamsInstance.Add(instanceLandingBeam);
                        double beamHeight = instanceLandingBeam.GetParameterDouble(BuiltInParameter.STRUCTURAL_SECTION_SHAPE);

                        info.LandingBeamVolume += beamHeight;

                    }
                }

                // 载入平台梁
                double landingBeamResult = 0.0;
                foreach (FamilyInstance instanceLandingBeam in landingbeamsInstance)
                {
                    Options opts = new Options();
                    opts.ComputeReferences = true;
                    GeometryElement ge = instanceLandingBeam.get_Geometry(opts);
                    List<Solid> solids = ge.GetSolids();
                    if (solids != null && solids.Count > 0)
                    {
                        landingBeamResult += solids.Max(p => p.Volume);
                    }
                }

                // The final beam volume is the sum of the largest solid of each resolved beam
                // instance, and it is assigned after the loop.
                info.LandingBeamVolume = landingBeamResult;
            }

            // The total adds the beam, landing, run-support and run volumes. Since run volume sits
            // in only one of StairsSlabVolume or TreadRiserVolume, it is counted once.
            info.TotalVolume = info.LandingBeamVolume + info.LandingSlabVolume
                + info.StairsBeamVolume + info.StairsSlabVolume + info.TreadRiserVolume;
            return info;
        }
    }
}
