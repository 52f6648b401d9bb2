/*
 * Copies model elements from the active floor plan view to other floor plan views of the same view
 * type, inside one Revit transaction. CopyFloor first gathers the active plan, the floor setup
 * data and the level list through GetPrepareData. It then picks target plans by mode: the next
 * plan, plans the user chooses, or later plans of the same standard floor. CopyFloorPlanElements
 * asks the user which elements to copy, copies them view to view and writes zero into their base
 * and top offset parameters. Further helpers compute remapped levels, elevations and per-element
 * change descriptions, and a failures preprocessor removes duplicate-type paste warnings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitFloor.Forms.FloorCopies
{
    /// <summary>
    /// The wrapper is the only instance state; methods reach the active view and document through
    /// it.
    /// </summary>
    public class FloorCopyManager
    {
        #region Fileds

        /// <summary>
        /// Supplies UIDoc for the active view and Doc for element lookup, level data and
        /// transactions.
        /// </summary>
        private ExternalDataWrapper wrapper; 

        #endregion
        #region Constructor

        public FloorCopyManager(ExternalDataWrapper wrapper)
        {
            this.wrapper=wrapper;
        } 

        #endregion

        #region Revit 开放方法

        /// <summary>
        /// Returns Succeeded when preparation fails or a dialog is dismissed, Cancelled when no
        /// target plan is found, and otherwise the result of CopyFloorPlanElements; an unrecognised
        /// target value falls to Succeeded without copying.
        /// </summary>
        public Autodesk.Revit.UI.Result CopyFloor(ViewDisciplineT viewDisciplineT,CopyToTargets copyToTarget)
        {
            ViewPlan activeView;
            FloorData floorData;
            ViewTypeT viewTypeT;
            FloorPlanLevelInfos levelInfos;

            // GetPrepareData shows its own message before returning false, so nothing more is
            // shown here.
            if (!GetPrepareData(viewDisciplineT, out activeView, out floorData, out viewTypeT, out levelInfos))
            {
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            switch (copyToTarget)
            {
                case CopyToTargets.Super:
                case CopyToTargets.Define:


                    // Stays null when Super finds no next plan, and the empty check below turns
                    // that into Cancelled.
                    ViewPlan[] selPlans = null;

                    if (copyToTarget == CopyToTargets.Define)
                    {
                        // The dialog is built from the level list and the active view, and its
                        // chosen plans become the targets.
                        SelectFoorPlan selFloorPlans = new SelectFoorPlan(levelInfos,activeView);

                        if (selFloorPlans.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return Autodesk.Revit.UI.Result.Succeeded;
                        }

                        selPlans = selFloorPlans.SelectFloorPlans;

                    }
                    else
                    {
                        // Super copies to the single plan that GetNextFloorPlan returns for the
                        // active view.
                        var nextFloorPlan = levelInfos.GetNextFloorPlan(activeView);

                        if (nextFloorPlan != null)
                        {
                            selPlans = new ViewPlan[] { nextFloorPlan };
                        }
                        
                    }
                    if (selPlans == null || selPlans.Length <= 0)
                    {
                        MessageShowBase.Infomation("没有可用的目标楼层平面！");
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }

                    return CopyFloorPlanElements(activeView, selPlans, levelInfos,viewDisciplineT);
                case CopyToTargets.Natural:

                    // Natural targets are the plans of later floors that share the current level's
                    // standard floor.
                    var curViewNaturalFloorPlans = GetCurViewNaturalFloorPlans(activeView,floorData,levelInfos,viewDisciplineT);

                    // Null comes back after GetCurViewNaturalFloorPlans has already reported a
                    // missing level; an empty list means no later floor of that standard floor has
                    // a plan of this type.
                    if (curViewNaturalFloorPlans == null || curViewNaturalFloorPlans.Count<=0)
                    {
                        String mess = viewDisciplineT == ViewDisciplineT.Structure ? "当前层的自然层数量为1，无需复制！"
                            : "当前层的结构层数量为1，无需复制！";

                        MessageShow.Show(mess);
                            
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }

                    return CopyFloorPlanElements(activeView, curViewNaturalFloorPlans.ToArray(), levelInfos,viewDisciplineT);
                default:
                    return Autodesk.Revit.UI.Result.Succeeded;
            }

        } 
         #endregion

        #region
        /// <summary>
        /// 准备数据
        /// </summary>
        /// <param name="viewDisciplineT"></param>
        /// <param name="activeView"></param>
        /// <param name="floorData"></param>
        /// <param name="viewTypeT"></param>
        /// <param name="levelInfos"></param>
        /// <returns></returns>
        private bool GetPrepareData(ViewDisciplineT viewDisciplineT,out ViewPlan activeView, out FloorData floorData, out ViewTypeT viewTypeT , out FloorPlanLevelInfos levelInfos)
        {
            // The as cast yields null for a view that isn't a ViewPlan, and the next check rejects
            // it.
            activeView = this.wrapper.UIDoc.ActiveView as ViewPlan;

            // The outs are set before any return, so every false path leaves them at these
            // defaults.
            floorData = null;
            viewTypeT = ViewTypeT.UnKnow;
            levelInfos = null;

            if (activeView == null || activeView.GenLevel == null)
            {
                MessageShow.Show("请在活动的平面视图中操作，并确保视图为有效楼层平面视图！");
                return false;
            }

            viewTypeT=activeView.GetViewTypeT();

            // Only natural and structural plan types pass; the type also decides which level list
            // GetLevelInfos builds.
            if (viewTypeT != ViewTypeT.NaturalPlan && viewTypeT != ViewTypeT.StructurePlan)
            {
                MessageShow.Show("请在活动的平面视图中操作，并确保视图为有效楼层平面视图！");
                return false;
            }

            // Stored floor setup is used first; when it is absent the user may accept a fallback
            // from AnalyticFloorData, and declining aborts.
            floorData = FloorSetupData.GetFloorData();

            if (floorData == null)
            {
                if (MessageShowBase.Question("在该文档中未发现预先设定的楼层数据，继续复制可能会导致不准确，是否继续？") == false)
                {
                    return false;
                }

                floorData = FloorSetupData.AnalyticFloorData();
            }

            // Checked again because the fallback can also produce null.
            if (floorData == null)
            {
                MessageShow.Show("当前平面无楼层数据信息！");
                return false;
            }

            levelInfos = wrapper.Doc.GetLevelInfos(floorData, viewTypeT);

            if (levelInfos == null)
            {
                MessageShow.Show("当前平面无楼层数据信息！");
                return false;
            }

            // The floor data's FunType must equal the requested discipline; a discipline other
            // than Buildings or Structure is refused.
            if (viewDisciplineT == ViewDisciplineT.Buildings)
            {
                if (floorData.FunType != viewDisciplineT)
                {
                    MessageShow.Show("楼层为建筑楼层，请使用建筑模块楼层复制功能！");
                    return false;
                }
            }
            else if (viewDisciplineT == ViewDisciplineT.Structure)
            {
                if (floorData.FunType != viewDisciplineT)
                {
                    MessageShow.Show("楼层为结构楼层，请使用结构模块楼层复制功能！");
                    return false;
                } 
            }
            else
            {
                MessageShow.Show("不支持此命令方式！");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns null both when there is nothing to copy and when the user cancels, and the
        /// caller turns either case into a quiet Succeeded.
        /// </summary>
        private List<Element> FindWillCopyElements(ViewPlan currentView, FloorPlanLevelInfos levelInfos,ViewDisciplineT viewDisciplineT)
        {
            Level preLevel = null;
            Level nextLevel=null;

            var curLevel = currentView.GenLevel;

            // Structure takes the range from the current level to the next one, and other
            // disciplines take the range from the previous level to the current one. Example: with
            // levels L1, L2, L3 and L2 current, Structure gets L2–L3 and Buildings gets L1–L2.
            if (viewDisciplineT == ViewDisciplineT.Structure)
            {
                preLevel = curLevel;
                nextLevel = levelInfos.GetNextLevel(curLevel);
            }
            else
            {
                preLevel = levelInfos.GetPreLevel(curLevel);
                nextLevel = curLevel;
            }

            SelectElements selForm = new SelectElements(wrapper, levelInfos, preLevel, nextLevel, viewDisciplineT);

            // Elements is read before the dialog is shown, so an empty candidate list is reported
            // without opening the dialog.
            if (selForm.Elements.Count <= 0)
            {
                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("在当前视图中未发现任何可供复制的构件！");
                return null;
            }

            if (selForm.ShowDialog()!=System.Windows.Forms.DialogResult.OK)
            {
                return null;
            }

            var selectedElements=selForm.SelectedElements;

            return selectedElements;
        }

        /// <summary>
        /// 执行复制
        /// </summary>
        /// <param name="currentView"></param>
        /// <param name="targetViews"></param>
        /// <param name="levelInfos"></param>
        /// <returns></returns>
        private Autodesk.Revit.UI.Result CopyFloorPlanElements(ViewPlan currentView, ViewPlan[] targetViews,FloorPlanLevelInfos levelInfos,ViewDisciplineT viewDisciplineT)
        {

            // Validates the levels, asks for the elements, then copies them to each target plan
            // inside one transaction; a progress window appears only when there is more than one
            // target.
            Document doc = wrapper.Doc;

            var curLevel = currentView.GenLevel;
            var preLevel=levelInfos.GetPreLevel(curLevel);
            var nextLevel = levelInfos.GetNextLevel(curLevel);

            // A next level is required for every discipline, and a previous level is also required
            // for Buildings, matching the ranges that FindWillCopyElements builds.
            if (curLevel == null || nextLevel == null)
            {
                MessageShow.Show("当前结构平面无层信息！");
                return Autodesk.Revit.UI.Result.Failed;
            }

            if (viewDisciplineT == ViewDisciplineT.Buildings && preLevel == null)
            {
                MessageShow.Show("当前结构平面无层信息！");
                return Autodesk.Revit.UI.Result.Failed;
            }


            //选择要复制的对象
            var elements = FindWillCopyElements(currentView, levelInfos,viewDisciplineT);

            if (elements == null) 
            {
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            // The transaction is named with a fresh GUID string; it must be started before
            // CopyElements and the parameter writes in AdapterNewView.
            Transaction trans = new Transaction(doc, Guid.NewGuid().ToString());
            trans.Start();
            ProgressStatus statusForm = null;
            if (targetViews.Length > 1)
            {
                statusForm = new ProgressStatus(targetViews.Length, "正在复制构件，请稍候...");
                statusForm.Show();
            }
            int i = 0;
            CopyPasteOptions options = new CopyPasteOptions();

            // The preprocessor is attached to this transaction's failure handling, so it runs when
            // the copied elements are committed.
            var failureOptions = trans.GetFailureHandlingOptions();
            failureOptions.SetFailuresPreprocessor(new HidePasteDuplicateTypesPreprocessor());
            trans.SetFailureHandlingOptions(failureOptions);

            foreach (ViewPlan viewPlan in targetViews)
            {
                // Copies the selected ids from the source view into viewPlan with the identity
                // transform; the returned ids are the new elements that AdapterNewView adjusts.
                var newElementIds = ElementTransformUtils.CopyElements(currentView, elements.ToElementIds(), viewPlan, Transform.Identity, options);
                // Example: with the source level at 3.0 and the target level at 6.0, offset is
                // 3.0, which is passed on as AdapterNewView's elevation argument.
                var offset = viewPlan.GenLevel.Elevation - currentView.GenLevel.Elevation;
                this.AdapterNewView(doc, newElementIds, offset);

                if (statusForm != null)
                {
                    // ++i counts finished targets, so the status reaches targetViews.Length after
                    // the last copy.
                    statusForm.UpdateStatus(++i);
                }
            }
            if (statusForm != null)
            {
                statusForm.Finish();
            }
            // Commit triggers failure processing, where HidePasteDuplicateTypesPreprocessor
            // deletes CannotCopyDuplicates warnings.
            trans.Commit();
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// 获取文档中仍存在的elements
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        private ICollection<ElementId> GetInvalidateElements(Document doc,ICollection<ElementId> ids)
        {
            // An id is kept when GetElement resolves it, so deleted ids drop out and input order
            // is kept. Example: ids 5 and 7 with 7 deleted yield just 5.
            List<ElementId> invalidateIds = new List<ElementId>();
            foreach (var id in ids)
            {
                var el=doc.GetElement(id);
                if (el!=null)
                {
                    invalidateIds.Add(id);
                }
            }

            return invalidateIds;
        }

        /// <summary>
        /// 适配新视图  
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ids"></param>
        /// <param name="elevation"></param>
        private void AdapterNewView(Document doc, ICollection<ElementId> ids,double elevation)
        {
            // Walls get their base and top offset parameters written, and every other element gets
            // the family base and top level offset parameters; ids that no longer resolve are
            // skipped.
            foreach (var id in ids)
            {
                var newElement = doc.GetElement(id);
                if (newElement != null)
                {
                    if (newElement is Wall)
                    {
                       SetParam(elevation, newElement, BuiltInParameter.WALL_BASE_OFFSET);
                       SetParam(elevation, newElement, BuiltInParameter.WALL_TOP_OFFSET);
                    }
                    else 
                    {
                       SetParam(elevation, newElement, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                       SetParam(elevation, newElement, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                    }
                }
            }

        }

        private static void SetParam(double elevation, Element newElement, BuiltInParameter parameterKey)
        {
            // Writes 0d into parameterKey through the SetParameter extension, whatever value the
            // copied element held before.
            newElement.SetParameter(parameterKey,0d);
        }

        /// <summary>
        /// 构建动作
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private ExecuteParameters CreateExecuteParameters(Element element,Level preLevel,Level genLevel, Level nextLevel,
            Level targetLevel, FloorPlanLevelInfos levelInfos,ViewDisciplineT viewDisciplineT)
        {
            // Builds a description of how one element should change for targetLevel: new beam end
            // elevations, a moved location point or curve, or remapped level parameters.
            if (element == null)
            {
                return null;
            }

            ExecuteParameters result = null;

            var offsetParameterKeys = new BuiltInParameter[] { BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, 
                                                               BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION };
            // The category id picks the strategy; other categories, and framing or generic models
            // that miss the inner conditions, fall through to the level remapping below.
            int catId = element.Category.Id.IntegerValue;
            switch (catId)
            {
                case (int)BuiltInCategory.OST_StructuralFramingSystem:
                case (int)BuiltInCategory.OST_StructuralFraming:
                     // Taken when GetParameterReadOnly returns true for HOST_ID_PARAM; this branch
                     // returns here, and returns null when either end elevation parameter is
                     // missing.
                     bool iShost = element.GetParameterReadOnly(BuiltInParameter.HOST_ID_PARAM);
                     if (iShost)
                     {
                         var le = element.ExsitsParameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION);
                         var le2 = element.ExsitsParameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION);
                         if (le && le2)
                         {
                             var sOffset = element.GetFamilyInstance().GetStartOffset();
                             var eOffset = element.GetFamilyInstance().GetEndOffset();

                             var refLevel = genLevel;

                             // Example: genLevel at 10, targetLevel at 13 and sOffset 0.5 give
                             // newElevation 10+3+(0.5-10)=3.5 and offsetAd 3.0, so the start
                             // becomes 3.5 and the end becomes eOffset+3.0.
                             var newElevation = AnalyticTargetElevatin(refLevel, sOffset, targetLevel);
                             var offsetAd = newElevation - sOffset;
                             result = new ExecuteParameters(element, ExecuteActions.Offset);
                             result.OffsetParameters.Add(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, sOffset + offsetAd);
                             result.OffsetParameters.Add(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, eOffset + offsetAd);
                         }
                         return result;
                     }
                    break;

                case (int)BuiltInCategory.OST_GenericModel:
                    Location location = element.Location;
                    if (location != null)
                    {
                        var locationRefLevel = genLevel;
                        // A point location is shifted by the level difference: Z 12 with levels 10
                        // to 13 becomes 15.
                        if (location is LocationPoint)
                        {
                            LocationPoint locationPoint = location as LocationPoint;
                            var elevation =AnalyticTargetElevatin(locationRefLevel, locationPoint.Point.Z, targetLevel);
                            result = new ExecuteParameters(element, ExecuteActions.reLocationPoint);
                            result.LocationPoint = locationPoint.Point.NewZ(elevation);
                            return result;
                        }

                        // Any location that isn't a point is treated as a curve; the shift is
                        // taken from the start point's Z, and the whole curve is translated by it.
                        LocationCurve wLocationCurve = location as LocationCurve;
                        var p= wLocationCurve.Curve.StartPoint();
                        var elevation2 = AnalyticTargetElevatin(locationRefLevel, p.Z, targetLevel);
                        var offsetElevation2 = elevation2 - p.Z;
                        result = new ExecuteParameters(element, ExecuteActions.reLocationCurve);
                        Transform transform = PubMethodR.CreateTranslation(new XYZ(0, 0, offsetElevation2));
                        result.LocationCurve = wLocationCurve.Curve.GetTransformedEx(transform);
                        return result;
                    }
                    break;
            }

            // Fallback: each built-in parameter that refers to a level is remapped by relative
            // level position, and beam end elevations that are present are carried over unchanged.
            result = new ExecuteParameters(element, ExecuteActions.Offset);
            var levelparametes = element.GetBuiltInParameterLevelDatas();
            var levelPramters = new LevelParamData.LevelParamDataSet(levelparametes);
            foreach (var p2 in levelPramters)
            {
                if (p2.Level != null)
                {
                    // A level that can't be mapped comes back null and is left out of
                    // LevelParameters.
                    var tempLevel = AnalyticTargetLevel(genLevel, p2.Level, targetLevel,  levelInfos);
                    if (tempLevel!=null)
                    {
                        result.LevelParameters.Add(p2.BuiltInParam, tempLevel.Id);
                    }
                }
            }

            //偏移量
            foreach (var p2 in offsetParameterKeys)
            {
                if (element.ExsitsParameter(p2))
                {
                    var ov = element.GetParameterDouble(p2);
                    result.OffsetParameters.Add(p2, ov);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取当前层的自然层（这里用到结构层层的第一个自然层）
        /// </summary>
        /// <param name="curView"></param>
        /// <param name="floorData"></param>
        /// <param name="levelInfos"></param>
        /// <returns></returns>
        private List<ViewPlan> GetCurViewNaturalFloorPlans(ViewPlan curView, FloorData floorData, FloorPlanLevelInfos levelInfos,ViewDisciplineT viewDisciplineT)
        {
            // Targets are looked up with the current view's type, so a structural plan finds
            // structural plans.
            var viewType = curView.GetViewTypeT();

            var genLevel = curView.GenLevel;
            //每个结构层的主自然层号
            var curLevelData = floorData.LevelData.Find(p => p.LevelName == genLevel.Name);
            if (curLevelData == null)
            {
                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("当前平面无层信息！");
                return null;
            }

            List<ViewPlan> result = new List<ViewPlan>();
            ViewInfos viewInfos = this.wrapper.Doc.GetViewInfos();
            foreach (LevelFloorData p in floorData.LevelData)
            {
                // Entries in the same standard floor with a greater FloorOrder are targets, in
                // LevelData order, and levels without a plan of this type are skipped. Example:
                // with orders 1, 2 and 3 in one standard floor and 1 current, the result holds the
                // plans for 2 and 3.
                if (p.StandardFloor == curLevelData.StandardFloor
                    && p.FloorOrder>curLevelData.FloorOrder)
                {
                    var level = this.wrapper.Doc.GetElementT<Level>(new ElementId(p.LevelId));

                    var fPlan = viewInfos.FindByLevel(level, viewType);

                    if (fPlan != null)
                    {
                        result.Add(fPlan);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 解析目标层目标层　
        /// </summary>
        /// <param name="refLevel">参照层(对象当前层)</param>
        /// <param name="curLevel">构件当前层</param>
        /// <param name="targetLevel">目标层　(对象目标平面)</param>
        /// <param name="levelInfos"></param>
        private Level AnalyticTargetLevel(Level refLevel,Level curLevel, Level targetLevel, FloorPlanLevelInfos levelInfos)
        {
            // A component on the level named 室外地坪 is mapped against the level after targetLevel
            // instead of targetLevel itself.
            if (curLevel.Name == "室外地坪")
            {
                targetLevel = levelInfos.GetNextLevel(targetLevel);
            }

            var refLevelIndex = levelInfos.IndexOf(refLevel);
            var curLevelIndex=levelInfos.IndexOf(curLevel);
          
            var targetLevelIndex=levelInfos.IndexOf(targetLevel);

            // Moves curLevel by the same index distance as refLevel is from targetLevel. Example:
            // a ref index of 2 and a target index of 4 give offset 2, so GetNextLevelN(curLevel,
            // 2) is used; a negative offset uses GetPreLevelN, and zero throws.
            int offset = targetLevelIndex - refLevelIndex;
            if (offset == 0)
            {
                throw new Exception("目标标高与参照标准相同");
            }

            Level result = null;
            if (offset > 0)
            {
                result= levelInfos.GetNextLevelN(curLevel,offset);
            }
            else
            {
                result= levelInfos.GetPreLevelN(curLevel, Math.Abs(offset));
            }

           return result;
        }


        private double AnalyticTargetElevatin(Level refLevel, double dElevation, Level targetLevel)
        {
            // The result equals dElevation plus the level difference. Example: ref at 10, target
            // at 13 and dElevation 12 give 10+3+2=15; equal elevations under IsEqual throw.
            var offset = targetLevel.Elevation - refLevel.Elevation;

            if (offset.IsEqual(0))
            {
                throw new Exception("目标标高与参照标准相同");
            }

            var scElevation = dElevation - refLevel.Elevation;
            var targetElevation = refLevel.Elevation + offset + scElevation;

            return targetElevation;
        }
        #endregion

        #region 参数数据类
        /// <summary>
        /// Pairs a built-in parameter with its level; the constructor is private, so instances are
        /// created by LevelParamDataSet.Add, which also assigns LevelIndex.
        /// </summary>
        public class LevelParamData : IEquatable<LevelParamData>
        {
            private LevelParamData(BuiltInParameter builtInParam, Level level)
            {
                this.BuiltInParam = builtInParam;
                this.Level = level;
            }

            public BuiltInParameter BuiltInParam { get; private set; }
            public Level Level { get; private set; }

            /// <summary>
            /// The dense rank of Level.Elevation within the owning set, or -1 when Level is null.
            /// </summary>
            public int LevelIndex { get; private set; }

            /// <summary>
            /// Equality compares BuiltInParam alone, so two entries for the same parameter with
            /// different levels are equal.
            /// </summary>
            public bool Equals(LevelParamData other)
            {
                if (other == null)
                {
                    return false;
                }

                return other.BuiltInParam == this.BuiltInParam;
               
            }

            public class LevelParamDataSet : IEnumerable<LevelParamData>
            {
                List<LevelParamData> items=null;

            	public LevelParamDataSet()
            	{
                    items=new List<LevelParamData>();
            	}

                /// <summary>
                /// Each dictionary entry goes through Add, so the list is re-sorted and re-indexed
                /// after every insertion.
                /// </summary>
                public LevelParamDataSet(Dictionary<BuiltInParameter, Level> dictionraies)
                {
                    items = new List<LevelParamData>();
                    foreach (var item in dictionraies)
                    {
                        this.Add(item.Key, item.Value);
                    }
                }

                public int Count
                {
                    get { return items.Count;}
                }

                public LevelParamData this[int index]
                {
                    get { return items[index]; }
                }

                public LevelParamData[] Items
                {
                    // Returns a new array, so changes to it don't affect the set.
                    get{return items.ToArray();}
                }

                public void Add(BuiltInParameter builtInParam,Level level)
                {
                    LevelParamData data = new LevelParamData(builtInParam,level);
                    this.items.Add(data);
                    // Re-sorting on every Add keeps the list ordered by elevation and keeps
                    // LevelIndex current after each call.
                    ComputeLevelIndex();
                }

                private void ComputeLevelIndex()
                {
                    // Sorts ascending by elevation using the IsEqual and IsThan comparisons, with
                    // null levels placed after non-null ones.
                    this.items.Sort((x,y)=>
                    {
                    if (x.Level==null)
                    {
                        return 1;
                    }
                    else
                    {
                        if (y.Level==null)
                        {
                            return -1;
                        }
                        else
                        {
                            return x.Level.Elevation.IsEqual(y.Level.Elevation)?0:
                                x.Level.Elevation.IsThan(y.Level.Elevation)?1:-1;
                        }
                    }
                    });

                    // Dense ranking over the sorted list: elevations 0, 0 and 3 plus a null level
                    // give indices 0, 0, 1 and -1.
                    for (int i = 0; i < items.Count; i++)
                    {
                        var curItem = items[i];
                        if (curItem.Level == null)
                        {
                            curItem.LevelIndex = -1;
                        }
                        else
                        {
                            if (i==0)
                            {
                                curItem.LevelIndex = 0;
                            }
                            else
                            {
                                var preItem = items[i - 1];
                                if (preItem.LevelIndex > -1)
                                {
                                    if (curItem.Level.Elevation.IsEqual(preItem.Level.Elevation))
                                    {
                                        curItem.LevelIndex = preItem.LevelIndex;
                                    }
                                    else
                                    {
                                        curItem.LevelIndex = preItem.LevelIndex + 1;
                                    }
                                }
                                else
                                {
                                    // Thrown when a non-null item follows an item indexed -1.
                                    throw new Exception("序列问题");
                                }
                            }
                        }
                    }
                }

                public IEnumerator<LevelParamData> GetEnumerator()
                {
                    return items.GetEnumerator();
                }

                IEnumerator IEnumerable.GetEnumerator()
                {
                    return items.GetEnumerator();
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Deletes CannotCopyDuplicates failure messages and returns Continue, so other failures keep
    /// their normal handling.
    /// </summary>
    class HidePasteDuplicateTypesPreprocessor : IFailuresPreprocessor
    {
        #region IFailuresPreprocessor Members

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            var failureMessages = failuresAccessor.GetFailureMessages();

            foreach (FailureMessageAccessor failure in failureMessages)
            {
                if ((failure.GetFailureDefinitionId() == BuiltInFailures.CopyPasteFailures
                  .CannotCopyDuplicates))
                {
                    // hide the error
                    failuresAccessor.DeleteWarning(failure);
                }
            }

            return FailureProcessingResult.Continue;
        }
        #endregion
    }
}
