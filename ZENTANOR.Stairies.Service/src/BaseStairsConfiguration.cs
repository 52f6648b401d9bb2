/*
 * Defines the shared base for stair configurations, which turns lists of run and landing
 * configurations into Revit stair runs and landings and can add concrete landing beams. Create
 * stores the target Stairs element, builds every configured run and then every configured landing,
 * and keeps the wrapped results. The CreateLandingBeam overloads build beam lines from run curves,
 * lengthen them by the stair's side support widths, and record each placed beam.
 * CacheExternalBeamData then writes the recorded beam ids onto the Stairs element. The static
 * Current always points to the most recently constructed configuration.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 楼梯Revit对象配置基类
    /// </summary>
    public abstract class BaseStairsConfiguration : IStairsConfiguration
    {
        /// <summary>
        /// Drives RunOffsetRiserNumbers and decides whether the side support widths are read; only
        /// BeamStairs yields side widths.
        /// </summary>
        public abstract StairTypeOptions StairTypeOption { get; }

        /// <summary>
        /// 平台梁宽度
        /// </summary>
        protected double? m_dLandingBeamWidth;

        /// <summary>
        /// 平台梁高度
        /// </summary>
        protected double? m_dLandingBeamHeight;

        /// <summary>
        /// 楼梯
        /// </summary>
        protected Stairs m_Stairs = null;

        /// <summary>        
        /// 楼段配置
        /// </summary>
        protected List<IStairsRun> listRunConfigs;

        /// <summary>
        /// 休息平台配置
        /// </summary>
        protected List<IStairsLanding> listLandingConfigs;

        /// <summary>
        /// 楼梯对象列表
        /// </summary>
        protected List<StairsObject> listElements;

        /// <summary>
        /// 当前配置
        /// </summary>
        public static BaseStairsConfiguration Current { get; private set; }

        /// <summary>
        /// 构造器。
        /// </summary>
        protected BaseStairsConfiguration()
        {
            listRunConfigs = new List<IStairsRun>();
            listLandingConfigs = new List<IStairsLanding>();
            listElements = new List<StairsObject>();
            m_Stairs = null;
            // Every construction replaces Current, so with two configurations alive only the later
            // one is reachable through it.
            Current = this;
        }


        /// <summary>
        /// Needs m_Stairs, which only Create assigns, so call this after Create and after the beams
        /// have been made.
        /// </summary>
        public void CacheExternalBeamData()
        {
            var extendData = new ElementExternalData(m_Stairs, true);
            var strBuilder = new System.Text.StringBuilder();
            // With no recorded beams nothing is written, so a value stored earlier under the key
            // stays as it was.
            if (CreatedBeams != null && CreatedBeams.Length > 0)
            {
                foreach (var item in CreatedBeams)
                {
                    if (strBuilder.Length > 0)
                    {
                        strBuilder.Append("|");
                    }
                    // Ids are joined with "|" in creation order; beams with ids 101 and 205 give
                    // "101|205".
                    strBuilder.Append(item.Id.IntegerValue.ToString());
                }
                var newkey = "ApplyLandingBeams";
                {
                    string oldValue;
                    // A value already stored under the key is replaced when it differs from the
                    // current id list.
                    if (!extendData.GetExternalData(newkey, out oldValue) || oldValue != strBuilder.ToString())
                    {
                        extendData.SetString(newkey, strBuilder.ToString());
                    }
                    extendData.GetExternalData(newkey, out oldValue);
                }
            }
            
        }

        /// <summary>
        /// 创建的楼梯对象列表
        /// </summary>
        public StairsObject[] CreatedElements
        {
            get
            {
                // Returns a new array on each read; it holds the elements from every Create call
                // on this instance, because the list is only appended to.
                return listElements.ToArray();
            }
        }

        /// <summary>
        /// 楼段配置数量
        /// </summary>
        public virtual int NumberOfRuns { get { return listRunConfigs.Count; } }

        /// <summary>
        /// 通过配置的楼段来创建实际的楼段
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stairsId"></param>
        /// <param name="intRunIndex"></param>
        /// <returns></returns>
        public virtual StairsRun CreateStairsRun(Document document, ElementId stairsId, int intRunIndex)
        {
            // intRunIndex is used directly as a list index, so a value outside 0 to NumberOfRuns -
            // 1 throws from the List indexer.
            return listRunConfigs[intRunIndex].CreateStairsRun(document, stairsId);
        }

        /// <summary>
        /// 批量设置宽度
        /// </summary>
        /// <param name="width"></param>
        public virtual void SetStairsRunWidth(double width)
        {
            // Only the run configurations change; landing configurations keep their own sizes, and
            // only runs created after this call use the new width.
            foreach (var item in listRunConfigs)
            {
                item.Width = width;
            }
        }

        /// <summary>
        /// 休息平台配置的数量
        /// </summary>
        public virtual int NumberOfLandings { get { return listLandingConfigs.Count; } }

        /// <summary>
        /// 根据休息平台配置创建真实的楼梯休息平台对象
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stairsId"></param>
        /// <param name="landingIndex"></param>
        /// <returns></returns>
        public virtual StairsLanding CreateStairsLanding(Document document, ElementId stairsId, int landingIndex)
        {
            // Same indexing rule as CreateStairsRun: landingIndex must lie in 0 to
            // NumberOfLandings - 1.
            return listLandingConfigs[landingIndex].CreateStairsLanding(document, stairsId);
        }

        /// <summary>
        /// 创建楼梯(请依次调用创建楼段和楼梯休息平台)
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stairsId"></param>
        /// <returns></returns>
        public virtual StairsObject[] Create(Document document, ElementId stairsId)
        {
            // The cast yields null if the id is not a Stairs element; the side width getters then
            // return null and no side extension is applied to beams.
            m_Stairs = document.GetElement(stairsId) as Autodesk.Revit.DB.Architecture.Stairs;
            var listRetElements = new List<StairsObject>();

            var intNumberOfRuns = NumberOfRuns;
            // All runs are created before any landing, so in the result runs come first in
            // configuration order and landings follow.
            for (var i = 0; i < intNumberOfRuns; i++)
            {
                listRetElements.Add(new StairsObject(CreateStairsRun(document, stairsId, i)));
            }
            var intNumberOfLandings = NumberOfLandings;
            for (var i = 0; i < intNumberOfLandings; i++)
            {
                listRetElements.Add(new StairsObject(CreateStairsLanding(document, stairsId, i)));
            }
            // Only this call's elements are returned, while listElements keeps the running total
            // across calls.
            listElements.AddRange(listRetElements.ToArray());
            return listRetElements.ToArray();
        }

        /// <summary>
        /// 该楼梯是否有平台梁
        /// </summary>
        public bool HasLandingBeam
        {
            get
            {
                // Both sizes must be set; a width without a height counts as no landing beam.
                return this.LandingBeamWidth.HasValue && this.LandingBeamHeight.HasValue;
            }
        }

        /// <summary>
        /// 平台梁宽度
        /// </summary>
        public double? LandingBeamWidth
        {
            get
            {
                return m_dLandingBeamWidth;
            }
        }

        /// <summary>
        /// 平台梁高度
        /// </summary>
        public double? LandingBeamHeight
        {
            get
            {
                return m_dLandingBeamHeight;
            }
        }

        /// <summary>
        /// 设置平台梁尺寸
        /// </summary>
        /// <param name="dLandingBeamWidth"></param>
        /// <param name="dLandingBeamHeight"></param>
        public virtual void SetLandingBeam(double? dLandingBeamWidth, double? dLandingBeamHeight)
        {
            // Passing null for either value clears it and so turns HasLandingBeam off.
            m_dLandingBeamWidth = dLandingBeamWidth;
            m_dLandingBeamHeight = dLandingBeamHeight;
        }

        /// <summary>
        /// 楼梯偏移一个踏步的数量
        /// </summary>
        public int RunOffsetRiserNumbers
        {
            get
            {
                // BeamStairs always yields 0. SlabStairs and every other option yield 0 when a
                // landing beam is set and -1 without one.
                switch (StairTypeOption)
                {
                    case StairTypeOptions.BeamStairs:
                        return HasLandingBeam ? 0 : 0;
                    case StairTypeOptions.SlabStairs:
                        return HasLandingBeam ? 0 : -1;
                    default:
                        break;
                }
                if(HasLandingBeam)
                {
                    return 0;
                }
                return -1;
            }
        }

        /// <summary>
        /// 获取平台梁类型
        /// </summary>
        /// <returns></returns>
        protected FamilySymbol GetRectangleBeamType()
        {
            var service = new RectangleBeamTypeService();
            // Each call asks the service for a symbol named "平台梁_" followed by a fresh value from
            // CreateUniqueName, so every beam is requested with a different type name.
            return service.GetFamilySymbol("平台梁_" + ZENTANOR.DotNetDll.PubMethod.CreateUniqueName());
        }

        /// <summary>
        /// 获取该楼梯左侧梁的宽度
        /// </summary>
        protected double? StairsLeftSideBeamWidth
        {
            get
            {
                // Returns null for non-beam stairs, before Create has stored the stairs, when the
                // type has no left support, or when the support type lacks the width parameter;
                // otherwise the Revit width is converted with FromAPI.
                if (this.StairTypeOption != StairTypeOptions.BeamStairs)
                {
                    return null;
                }
                if (m_Stairs == null)
                {
                    return null;
                }
                var doc = m_Stairs.Document;
                var stType = doc.GetElement(m_Stairs.GetTypeId()) as StairsType;
                if (stType.LeftSideSupportType == null || stType.LeftSideSupportType == ElementId.InvalidElementId)
                {
                    return null;
                }
                var stSym = doc.GetElement(stType.LeftSideSupportType) as ElementType;
                if (stSym == null)
                {
                    return null;
                }
                if (!stSym.ExsitsParameter(BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH))
                {
                    return null;
                }
                var BeamWidth = stSym.GetParameterDouble(BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH);
                return BeamWidth.FromAPI();
            }
        }


        /// <summary>
        /// 获取该楼梯右侧梁的宽度
        /// </summary>
        protected double? StairsRightSideBeamWidth
        {
            get
            {
                // Mirrors the left-side getter step for step, but reads RightSideSupportType.
                if (this.StairTypeOption != StairTypeOptions.BeamStairs)
                {
                    return null;
                }
                if (m_Stairs == null)
                {
                    return null;
                }
                var doc = m_Stairs.Document;
                var stType = doc.GetElement(m_Stairs.GetTypeId()) as StairsType;
                if (stType.RightSideSupportType == null 
                    || stType.RightSideSupportType == ElementId.InvalidElementId)
                {
                    return null;
                }
                var stSym = doc.GetElement(stType.RightSideSupportType) as ElementType;
                if (stSym == null)
                {
                    return null;
                }
                if (!stSym.ExsitsParameter(BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH))
                {
                    return null;
                }
                var BeamWidth = stSym.GetParameterDouble(BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH);
                return BeamWidth.FromAPI();
            }
        }

        /// <summary>
        /// 创建楼梯时一起创建的平台梁
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance[] CreateLandingBeams()
        {
            // The base adds no beams and returns null, not an empty array; overriding classes can
            // build beams through the protected CreateLandingBeam overloads.
            return null;
        }

        /// <summary>
        /// 楼梯附带的平台梁
        /// </summary>
        private List<FamilyInstance> m_CreatedBeams = new List<FamilyInstance>();

        /// <summary>
        /// 楼梯附带的平台梁
        /// </summary>
        public FamilyInstance[] CreatedBeams
        {
            get
            {
                // Returns a copy of the list, so callers cannot add to or remove from the recorded
                // beams.
                return m_CreatedBeams.ToArray();
            }
        }

        /// <summary>
        /// 创建平台梁
        /// </summary>
        /// <param name="configRun"></param>
        /// <param name="refLevel"></param>
        /// <returns></returns>
        protected virtual FamilyInstance CreateLandingBeam(IStairsRun configRun, Level refLevel)
        {
            var dictProp = ExternalDataWrapper.Current;
            // The beam follows the last curve of the run at that run's TopElevation; if no line
            // comes from that curve, nothing is created or recorded.
            var line = configRun.GetLastCurve().GetLine();
            if (line == null)
            {
                return null;
            }
            return CreateLandingBeam(line, configRun.TopElevation, refLevel);
        }

        /// <summary>
        /// 创建平台梁
        /// </summary>
        /// <param name="configRun1"></param>
        /// <param name="configRun2"></param>
        /// <param name="refLevel"></param>
        /// <returns></returns>
        protected virtual FamilyInstance CreateLandingBeam(IStairsRun configRun1, IStairsRun configRun2, Level refLevel)
        {
            var dictProp = ExternalDataWrapper.Current;
            // Uses the end of the first run and the start of the second, both placed at the first
            // run's TopElevation.
            var line1 = configRun1.GetLastCurve().GetLine();
            var line2 = configRun2.GetFirstCurve().GetLine();
            if (line1 == null || line2 == null)
            {
                return null;
            }
            return CreateLandingBeam(line1, line2, configRun1.TopElevation, refLevel);
        }

        /// <summary>
        /// 创建平台梁
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="dElevation"></param>
        /// <param name="refLevel"></param>
        protected virtual FamilyInstance CreateLandingBeam(Curve curve1, double dElevation, Level refLevel)
        {
            var dictProp = ExternalDataWrapper.Current;
            var line1 = curve1.GetLine();
            if (line1 == null)
            {
                return null;
            }
            // The line is moved to the given elevation before it is lengthened, so the extensions
            // happen at beam height.
            line1 = line1.NewZ(dElevation);
            if (StairsLeftSideBeamWidth.HasValue)
            {
                // The left support width, converted with ToAPI, lengthens the end of the line and
                // the right width lengthens its start, so the beam runs past both supports.
                line1 = (Line)line1.ExtendEnd(StairsLeftSideBeamWidth.Value.ToAPI());
            }
            if (StairsRightSideBeamWidth.HasValue)
            {
                line1 = (Line)line1.ExtendStart(StairsRightSideBeamWidth.Value.ToAPI());

            }
            var sym = GetRectangleBeamType();
            // The beam is placed on refLevel as a structural beam by the document creator held in
            // ExternalDataWrapper.Current.
            FamilyInstance inst = dictProp.DocCreater.NewFamilyInstance(line1, sym, refLevel, StructuralType.Beam);

            // A single-run beam is justified to side 1 (left), while the beam between two runs uses
            // side 2 (right).
            inst.SetHJustification(ZENTANOR.RevitBaseDll.LateralJustification.Side1);

            var elevation = line1.StartPoint().Z;
            var delvationlevel = refLevel.Elevation;
            // B and H are written to the symbol after the instance exists, through SetParameterMm;
            // a size left null keeps whatever the loaded type already holds.
            if (this.LandingBeamWidth.HasValue)
            {
                sym.SetParameterMm("B", this.LandingBeamWidth.Value);
            }
            if (this.LandingBeamHeight.HasValue)
            {
                sym.SetParameterMm("H", this.LandingBeamHeight.Value);
            }

            // Recording the instance makes it visible to CreatedBeams and so to
            // CacheExternalBeamData.
            m_CreatedBeams.Add(inst);
            return inst;
        }

        /// <summary>
        /// 创建平台梁
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <param name="dElevation"></param>
        /// <param name="refLevel"></param>
        protected virtual FamilyInstance CreateLandingBeam(Curve curve1, Curve curve2, double dElevation, Level refLevel)
        {
            var dictProp = ExternalDataWrapper.Current;
            var line1 = curve1.GetLine();
            var line2 = curve2.GetLine();
            if (line1 == null || line2 == null)
            {
                return null;
            }
            // Both lines are set to the same elevation first, so the connecting line found next is
            // level.
            line1 = line1.NewZ(dElevation);
            line2 = line2.NewZ(dElevation);
            
            // The landing beam spans the pair of endpoints that FindLongestEndpointConnection
            // selects between the two run lines, not either run line itself.
            var lineLanding = GeometryUtils.FindLongestEndpointConnection(line1, line2);

            if (StairsLeftSideBeamWidth.HasValue)
            {
                // Only the left support width is added here, through ExtendLength, and the right
                // width is never read in this overload.
                lineLanding = (Line)lineLanding.ExtendLength(StairsLeftSideBeamWidth.Value.ToAPI());
            }
            var sym = GetRectangleBeamType();
            FamilyInstance inst = dictProp.DocCreater.NewFamilyInstance(lineLanding, sym, refLevel, StructuralType.Beam);
            // Unlike the single-curve overload, this beam is placed with Side2 justification.
            inst.SetHJustification(ZENTANOR.RevitBaseDll.LateralJustification.Side2);
            var elevation = lineLanding.StartPoint().Z;
            var delvationlevel = refLevel.Elevation;
            if (this.LandingBeamWidth.HasValue)
            {
                sym.SetParameterMm("B", this.LandingBeamWidth.Value);
            }
            if (this.LandingBeamHeight.HasValue)
            {
                sym.SetParameterMm("H", this.LandingBeamHeight.Value);
            }

            // Beams between two runs are recorded in the same list as single-run beams.
            m_CreatedBeams.Add(inst);
            return inst;
        }

        /// <summary>
        /// Supplies the file, family name and category that FamilySymbolService uses to find the
        /// rectangular concrete beam family.
        /// </summary>
        public class RectangleBeamTypeService : FamilySymbolService
        {
            public override string FamilyFileName
            {
                get
                {
                    var strBase = DotNetDll.AppBaseInfo.AppRunPath;
                    var strFolder = System.IO.Path.Combine(strBase, "ZentanorFamily");

                    var strFolderDLL = System.IO.Path.Combine(strFolder, @"梁\混凝土");
                    // The file name is the family name plus ".rfa", so renaming FamilyName also
                    // changes which file is looked for.
                    var strFilePath = System.IO.Path.Combine(strFolderDLL, FamilyName + ".rfa");
                    // Looks for the family under ZentanorFamily\梁\混凝土 beneath the application run
                    // path, and returns an empty string when the file is absent.
                    if (System.IO.File.Exists(strFilePath))
                    {
                        return strFilePath;
                    }
                    // An empty path means the family file was not found in that folder.
                    return string.Empty;
                }
            }

            public override string FamilyName
            {
                get { return "矩形梁_ZENTANOR"; }
            }

            public override BuiltInCategory FamilyCategory
            {
                // Structural framing is the category the beams created above are placed under.
                get { return BuiltInCategory.OST_StructuralFraming; }
            }
        }
    }
}
