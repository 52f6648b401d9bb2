/*
 * Places foundation family instances in Revit according to an IFoundationSetup. Execute branches
 * first on the foundation type and then on the creation style. It gathers locations (free
 * placement, insert points, picked walls or curves) and creates instances of the symbol returned
 * by the Symbol property. It then sets their level, lowers them and rotates them inside a
 * transaction. The setup object is shared state read throughout, and if its owner form has been
 * disposed mid-run, most branches return Failed. Symbols come from a FoundationSymbolService built
 * from the document and the setup's family file service, which the wall branch rebuilds for each
 * wall. FoundSetupCache holds one static setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.Foundation.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;

namespace ZENTANOR.Foundation
{
    public class FoundationCreate : AbstractFoundationCreate
    {
        /// <summary>
        /// This is the same setup passed to the base constructor, held here as IFoundationSetup so
        /// that Execute can read the type, style, offsets, angle and parameters.
        /// </summary>
        protected IFoundationSetup setup;
        //symbol service to provide symbol use setup data
        protected FoundationSymbolService symbolService;

        /// <summary>
        /// The symbol service is created once here; the wall branch later replaces it for each wall
        /// through UpdateSymbolService.
        /// </summary>
        public FoundationCreate(ExternalDataWrapper wrapper, IFoundationSetup setup)
            : base(wrapper, setup)
        {
            this.setup = setup;
            this.symbolService = new FoundationSymbolService(wrapper.Doc, setup.FamilyFileService);
        }

        /// <summary>
        /// Builds a fresh service against the current document and family file service; the wall
        /// branch calls it after writing TransferData, so that the Parameters and Symbol reads that
        /// follow come after the new wall size is stored.
        /// </summary>
        private void UpdateSymbolService()
        {
            this.symbolService = new FoundationSymbolService(this.wrapper.Doc, this.setup.FamilyFileService);
        }

        /// <summary>
        /// Returns Succeeded when a branch breaks out normally, Cancelled when no walls are picked,
        /// wall creation throws or stake parameters are missing, and otherwise Failed or the
        /// free-placement result. Revit cancellation and invalid-operation exceptions become Failed
        /// without a message, and any other exception is shown before Failed is returned.
        /// </summary>
        public override Result Execute()
        {
            try
            {

                var wrapper = this.Wrapper;
                switch (this.setup.FoundationType)
                {
                    case FoundationTypes.Support:
                        #region 支座
                        switch (this.setup.CreateType)
                        {
                            case CreateStyles.Free:
                                // Angle (in radians) and offset (in API units) are read before
                                // placement, so if the owner form is closed by then, the
                                // transaction below uses these first readings.
                                var insertAngle = setup.InsertAngle;
                                var angle = insertAngle.Value.ToRadian();//旋转角度

                                var offsetBase = setup.OffsetBase;
                                var offsetBaseAPI = offsetBase.Value.ToAPI();//偏移量
                                var levelID = setup.RefLevel.Id;
                                FamilySymbol symbol;
                                FamilyInstance[] instances;
                                // FreeLayerInstance places the instances and reports the symbol
                                // they use; a null or empty array ends the branch with Failed
                                // before any transaction starts, whatever res says.
                                Result res = FreeLayerInstance(out instances, out symbol);
                                if (instances == null || instances.Length <= 0) return Result.Failed;
                                if (res == Result.Failed) return Result.Failed;

                                //初始化数据
                                if (!setup.OwnerForm.IsDisposed)
                                {
                                    // While the form is still open, the values are read again
                                    // after placement, so setup edits made during placement are
                                    // the ones applied.
                                    insertAngle = setup.InsertAngle;
                                    angle = insertAngle.Value.ToRadian();//旋转角度

                                    offsetBase = setup.OffsetBase;
                                    offsetBaseAPI = offsetBase.Value.ToAPI();//偏移量
                                    levelID = setup.RefLevel.Id;
                                }
                                try
                                {
                                    // Level assignment, vertical shift and rotation share one
                                    // transaction; on an exception it is rolled back and not
                                    // rethrown, so the FreeLayerInstance result is still returned
                                    // below.
                                    BeginTransaction();
                                    ConfigLevel(instances, levelID);
                                    //从H中，获取基础的高度
                                    var baseHeight = GetSymbolHeight(symbol, "H");
                                    // A symbol without an H value counts as height zero, so its
                                    // instances move only by the setup offset; for example, offset
                                    // 0.5 and H 2.0 pass -1.5 to OffsetByHeight.
                                    double height = baseHeight == null ? 0 : baseHeight.Value;
                                    //按照 offsetBaseAPI- Height来确定偏移
                                    OffsetByHeight(instances, -height + offsetBaseAPI);
                                    if (angle != 0)//有角度旋转
                                    {
                                        RotateInstances(instances, angle);
                                    }
                                    CommitTransaction();
                                }
                                catch
                                {
                                    RollBackTransaction();
                                }
                                // A closed owner form turns the result into Failed, but the
                                // changes committed above are not undone here.
                                if (this.setup.OwnerForm.IsDisposed)
                                {
                                    return Result.Failed;
                                }
                                if (res == Result.Failed)
                                {
                                    return Result.Failed;
                                }
                                return res;

                            case CreateStyles.Parallel:
                            case CreateStyles.Intervally:
                                insertAngle = setup.InsertAngle;
                                var PointSetAngle = insertAngle.Value.ToRadian();//旋转角度

                                offsetBase = setup.OffsetBase;
                                var offsetBasePointSet = offsetBase.Value.ToAPI();//偏移量

                                var paras = setup.Parameters;

                                // The conditional passes on the current style unchanged, since
                                // only Parallel and Intervally reach this case.
                                var points = GetInsertPoints(
                                    (setup.CreateType == CreateStyles.Parallel)
                                    ? CreateStyles.Parallel : CreateStyles.Intervally);
                                // A null point list ends the branch with Failed before any
                                // transaction; an empty list still runs the transaction and
                                // creates nothing.
                                if (points == null) return Result.Failed;

                                try
                                {
                                    // Unlike the free branch, errors here roll back and then
                                    // rethrow, so the outer handler shows the exception and
                                    // returns Failed.
                                    TransManager.BeginTransaction();
                                    List<FamilyInstance> insts = new List<FamilyInstance>();

                                    // Symbol is read once and reused for every point; each read of
                                    // the property calls CreateUniqueName again, so reading it
                                    // inside the loop would make one lookup per point.
                                    FamilySymbol fmSymbol = this.Symbol;
                                    foreach (var _p in points)
                                    {
                                        FamilyInstance inst = this.Create(_p.Point, fmSymbol);
                                        insts.Add(inst);
                                    }
                                    // Setup parameters are written to the shared type after the
                                    // instances exist; as type values they apply to every instance
                                    // of that type, and they are written before H is read below.
                                    FamilyInstanceCreate.ConfigSymbolParams(fmSymbol, paras);//2018-2-28

                                    FamilyInstance[] instArray = insts.ToArray();

                                    //需要从 "h" 这个参数中，取到基础高度，然后执行移动
                                    //需要从 "h" 这个参数中，取到基础高度，然后执行移动
                                    //需要从 "h" 这个参数中，取到基础高度，然后执行移动
                                    var baseHeight = GetSymbolHeight(fmSymbol, "H");
                                    // A missing H counts as zero; for example, offset 0 and H 1.0
                                    // shift every created instance by -1.0.
                                    double height = baseHeight == null ? 0 : baseHeight.Value;



                                    //按照 offsetBaseAPI- Height来确定偏移
                                    OffsetByHeight(instArray, -height + offsetBasePointSet);


                                    if (PointSetAngle != 0)//有角度旋转
                                    {
                                        RotateInstances(instArray, PointSetAngle);
                                    }

                                    TransManager.CommitTransaction();
                                }
                                catch
                                {
                                    TransManager.RollBackTransaction();
                                    throw;
                                }
                                // This check runs only after commit, so a closed form leaves the
                                // created instances in place but still reports Failed.
                                if (this.setup.OwnerForm.IsDisposed)
                                {
                                    return Result.Failed;
                                }

                                // Breaking out here leads to Succeeded at the end of Execute.
                                break;

                        }
                        #endregion
                        break;
                    // Follows the same flow as the support case, except that the point-set style
                    // passes the reference level to Create.
                    case FoundationTypes.SelfColumn:

                        #region 独立基础
                        switch (this.setup.CreateType)
                        {
                            case CreateStyles.Free:
                                var insertAngle = setup.InsertAngle;
                                var angle_Free = insertAngle.Value.ToRadian();//旋转角度

                                var offsetBase = setup.OffsetBase;
                                var offsetBase_Free1 = offsetBase.Value.ToAPI();//偏移量
                                var levelID_Free = setup.RefLevel.Id;
                                FamilySymbol symbol_Free;
                                FamilyInstance[] instances_Free;
                                Result res_Free = FreeLayerInstance(out instances_Free, out symbol_Free);
                                if (instances_Free == null || instances_Free.Length <= 0) return Result.Failed;

                                if (res_Free == Result.Failed) return Result.Failed;

                                //初始化数据
                                if (!setup.OwnerForm.IsDisposed)
                                {
                                    insertAngle = setup.InsertAngle;
                                    angle_Free = insertAngle.Value.ToRadian();//旋转角度
                                    offsetBase = setup.OffsetBase;
                                    offsetBase_Free1 = offsetBase.Value.ToAPI();//偏移量
                                    levelID_Free = setup.RefLevel.Id;
                                }
                                try
                                {
                                    BeginTransaction();
                                    ConfigLevel(instances_Free, levelID_Free);
                                    //从H中，获取基础的高度
                                    var height = GetSymbolHeight(symbol_Free, "H");
                                    double symbolHeight = height == null ? 0 : height.Value;
                                    // The offset minus the H height gives the shift; for example,
                                    // offset 0 and H 3.0 give -3.0.
                                    var offsetBase_Free = offsetBase_Free1 - symbolHeight;
                                    //按照 offsetBaseAPI- Height来确定偏移
                                    OffsetByHeight(instances_Free, offsetBase_Free);
                                    if (angle_Free != 0)//有角度旋转
                                    {
                                        RotateInstances(instances_Free, angle_Free);
                                    }
                                    CommitTransaction();
                                }
                                catch
                                {
                                    // The exception is swallowed after rollback, and the method
                                    // still returns res_Free below unless the form was closed.
                                    RollBackTransaction();
                                }
                                if (this.setup.OwnerForm.IsDisposed)
                                {
                                    return Result.Failed;
                                }
                                if (res_Free == Result.Failed)
                                {
                                    return Result.Failed;
                                }
                                return res_Free;

                            case CreateStyles.Parallel:
                            case CreateStyles.Intervally:
                                //获取角度
                                insertAngle = setup.InsertAngle;
                                var angle_pointSet = insertAngle.Value.ToRadian();//旋转角度


                                //获取偏移
                                offsetBase = setup.OffsetBase;
                                var offsetBase_pointSet1 = offsetBase.Value.ToAPI();//偏移量

                                var level = setup.RefLevel;
                                var paras = setup.Parameters;

                                var points = GetInsertPoints(
                                    (setup.CreateType == CreateStyles.Parallel)
                                    ? CreateStyles.Parallel : CreateStyles.Intervally);
                                if (points == null) return Result.Failed;

                                try
                                {
                                    TransManager.BeginTransaction();
                                    List<FamilyInstance> insts = new List<FamilyInstance>();

                                    FamilySymbol fmSymbol = this.Symbol;
                                    foreach (var p in points)
                                    {
                                        // This Create overload also takes the reference level,
                                        // which the support and non-structural point-set cases do
                                        // not pass.
                                        FamilyInstance inst = this.Create(level, p.Point, fmSymbol);
                                        insts.Add(inst);
                                    }
                                    FamilyInstanceCreate.ConfigSymbolParams(fmSymbol, paras);//2018-2-28

                                    var symbol_pointSet = fmSymbol;//独立基础的 形成能力不足
                                    FamilyInstance[] instArray = insts.ToArray();

                                    //从H中，获取基础的高度
                                    var height = GetSymbolHeight(symbol_pointSet, "H");
                                    double symbolHeight = height == null ? 0 : height.Value;
                                    var offsetBase_pointSet = offsetBase_pointSet1 - symbolHeight;

                                    //按照 offsetBaseAPI- Height来确定偏移
                                    OffsetByHeight(instArray, offsetBase_pointSet);


                                    if (angle_pointSet != 0)//有角度旋转
                                    {
                                        RotateInstances(instArray, angle_pointSet);
                                    }



                                    TransManager.CommitTransaction();
                                }
                                catch
                                {
                                    TransManager.RollBackTransaction();
                                    throw;
                                }
                                // As in the support case, a closed form reports Failed after the
                                // instances have already been committed.
                                if (this.setup.OwnerForm.IsDisposed)
                                {
                                    return Result.Failed;
                                }

                                break;
                        }
                        #endregion

                        break;
                    // Non-structural variant: instances move by the setup offset alone, with no
                    // symbol height subtracted.
                    case FoundationTypes.SelfColumn_NoStruct:
                        #region 独立基础-非结构
                        switch (this.setup.CreateType)
                        {
                            case CreateStyles.Free:
                                //获取偏移
                                var offsetBase = setup.OffsetBase;
                                var offsetBase_Free = offsetBase.Value.ToAPI();//偏移量

                                var insertAngle = setup.InsertAngle;
                                var angle_Free = insertAngle.Value.ToRadian();//旋转角度

                                var levelID_Free = setup.RefLevel.Id;

                                FamilySymbol symbol_Free1;
                                FamilyInstance[] instances_Free1;
                                // Empty placement or a Failed result ends the branch before the
                                // setup is read again or a transaction is opened.
                                Result res_Free1 = FreeLayerInstance(out instances_Free1, out symbol_Free1);
                                if (instances_Free1 == null || instances_Free1.Length <= 0) return Result.Failed;
                                if (res_Free1 == Result.Failed) return Result.Failed;

                                //初始化数据
                                if (!setup.OwnerForm.IsDisposed)
                                {
                                    offsetBase = setup.OffsetBase;
                                    offsetBase_Free = offsetBase.Value.ToAPI();//偏移量

                                    insertAngle = setup.InsertAngle;
                                    angle_Free = insertAngle.Value.ToRadian();//旋转角度
                                    levelID_Free = setup.RefLevel.Id;
                                }
                                try
                                {
                                    BeginTransaction();
                                    ConfigLevel(instances_Free1, levelID_Free);
                                    GetSymbolHeight(symbol_Free1, "深度");
                                    // Because symbolHeight is fixed at zero, an offset of 0.3
                                    // moves the instances by exactly 0.3.
                                    double symbolHeight = 0;
                                    //按照 offsetBaseAPI- Height来确定偏移
                                    OffsetByHeight(instances_Free1, -symbolHeight + offsetBase_Free);
                                    if (angle_Free != 0)//有角度旋转
                                    {
                                        RotateInstances(instances_Free1, angle_Free);
                                    }
                                    CommitTransaction();
                                }
                                catch
                                {
                                    // The exception is swallowed after rollback, so res_Free1 is
                                    // still returned when the form is open.
                                    RollBackTransaction();
                                }
                                if (this.setup.OwnerForm.IsDisposed)
                                {
                                    return Result.Failed;
                                }
                                if (res_Free1 == Result.Failed)
                                {
                                    return Result.Failed;
                                }
                                return res_Free1;

                            case CreateStyles.Parallel:
                            case CreateStyles.Intervally:
                                var points = GetInsertPoints(
                                    (setup.CreateType == CreateStyles.Parallel)
                                    ? CreateStyles.Parallel : CreateStyles.Intervally);
                                if (points == null) return Result.Failed;
                                // Here the form is checked before anything is created, so a closed
                                // form aborts without touching the model, and the offset and angle
                                // are read only after that check.
                                if (this.setup.OwnerForm.IsDisposed)
                                {
                                    return Result.Failed;
                                }

                                //获取偏移
                                offsetBase = setup.OffsetBase;
                                var offsetBase_pointSet = offsetBase.Value.ToAPI();//偏移量

                                insertAngle = setup.InsertAngle;
                                var angle_pointSet = insertAngle.Value.ToRadian();//旋转角度


                                var paras = setup.Parameters;

                                try
                                {
                                    TransManager.BeginTransaction();
                                    List<FamilyInstance> insts = new List<FamilyInstance>();
                                    FamilySymbol fmSymbol = this.Symbol;
                                    foreach (var p in points)
                                    {
                                        // No level is passed here, unlike the point-set case of
                                        // SelfColumn.
                                        FamilyInstance inst = this.Create(p.Point, fmSymbol);
                                        insts.Add(inst);
                                    }
                                    FamilyInstanceCreate.ConfigSymbolParams(fmSymbol, paras);//2018-2-28

                                    FamilyInstance[] instArray = insts.ToArray();

                                    GetSymbolHeight(fmSymbol, "深度");
                                    double symbolHeight = 0;
                                    //按照 offsetBaseAPI- Height来确定偏移
                                    OffsetByHeight(instArray, -symbolHeight + offsetBase_pointSet);

                                    if (angle_pointSet != 0)//有角度旋转
                                    {
                                        RotateInstances(instArray, angle_pointSet);
                                    }

                                    TransManager.CommitTransaction();
                                }
                                catch
                                {
                                    // Rollback followed by rethrow sends the error to the outer
                                    // handler, which shows it and returns Failed.
                                    TransManager.RollBackTransaction();
                                    throw;
                                }
                                break;
                        }
                        #endregion
                        break;
                    // Creates one line-based instance per straight wall, placed in a plan view of
                    // the wall's base level, with its top elevation set from the wall's base
                    // offset and the type's H.
                    case FoundationTypes.WallBar:
                        var style = new CreateStyleUnitls(wrapper);
                        var walls = style.PickWalls(this.setup.CreateType);
                        // If no walls are picked, the branch returns Cancelled before any
                        // transaction is opened.
                        if (walls == null || walls.Length <= 0) return Result.Cancelled;
                        // The transaction opens before the try; any exception in the loop,
                        // including the one thrown for null Parameters, rolls back the instances
                        // for all walls and returns Cancelled.
                        this.TransManager.BeginTransaction();
                        try
                        {
                            foreach (Wall wall in walls)
                            {
                                // Walls with no location or with a location curve that is not a
                                // line are skipped without notice.
                                if (wall.Location != null && wall.Location.GetCurve().IsLine())
                                {
                                    var size = wall.GetWallSize();
                                    // The wall's Y size, converted from API units, is stored
                                    // before the service is rebuilt and Parameters and Symbol are
                                    // read, so each wall's type is configured after its own size
                                    // is set.
                                    this.setup.TransferData = size.Y.FromAPI();
                                    UpdateSymbolService();
                                    var objParams = this.setup.Parameters;
                                    if (objParams == null) throw new Exception();

                                    Line line = wall.Location.GetLine();
                                    // Symbol is read again for each wall, so each wall triggers
                                    // its own lookup under a newly generated name.
                                    var typeWall = this.Symbol;
                                    FamilyInstanceCreate.ConfigSymbolParams(typeWall, objParams);//2018-3-13
                                    FamilyInstance instNew = null;

                                    // Walls without a base level get no instance.
                                    var wallBaseLevel = wall.GetBaseLevel();
                                    var baseOffsetAPI = wall.GetBaseOffset();
                                    if (wallBaseLevel != null)
                                    {
                                        // The view is chosen in this order: the floor engineering
                                        // plan of the wall's base level, then its ceiling plan,
                                        // then the active view.
                                        View viewPlan = wrapper.Doc.GetViewPlan(wallBaseLevel, ViewTypeT.FloorEngineeringPlan);
                                        if (viewPlan == null)
                                        {
                                            viewPlan = wrapper.Doc.GetViewPlan(wallBaseLevel, ViewTypeT.CeilingPlan);
                                        }
                                        if (viewPlan == null)
                                        {
                                            viewPlan = wrapper.Doc.ActiveView;
                                        }
                                        // The wall line is moved to the view's level elevation; a
                                        // view with no GenLevel keeps the line's own Z.
                                        if (viewPlan.GenLevel != null)
                                        {
                                            line = line.NewZ(viewPlan.GenLevel.Elevation);
                                        }
                                        instNew = wrapper.DocCreater.NewFamilyInstance(line, typeWall, viewPlan);
                                        var height = typeWall.GetParameterDouble("H");
                                        // The top elevation is set to the wall's base offset minus
                                        // H; for example, base offset 0 and H 1.5 put the top at
                                        // -1.5.
                                        instNew.SetParameter(BuiltInParameter.STRUCTURAL_ELEVATION_AT_TOP, -height+baseOffsetAPI);
                                    }
                                }
                            }
                            this.TransManager.CommitTransaction();
                        }
                        catch
                        {
                            this.TransManager.RollBackTransaction();
                            return Result.Cancelled;
                        }
                        break;
                    case FoundationTypes.StakeBar:
                        #region 桩基础
                        // The level used is GenLevel from GetLevelInfos in a structural view and
                        // PreLevel in any other view.
                        ViewDisciplineT disc = wrapper.Doc.ActiveView.GetDiscipline();
                        Level selLevel;
                        LevelInfos levelInfo = wrapper.Doc.GetLevelInfos();
                        if (disc == ViewDisciplineT.Structure)
                        {
                            selLevel = levelInfo.GenLevel;
                        }
                        else
                        {
                            selLevel = levelInfo.PreLevel;
                        }
                        ZENTANOR.FrameSection.ElementCreateStyle ecs = new ZENTANOR.FrameSection.ElementCreateStyle(this.Wrapper, selLevel.Elevation);
                        List<Curve> lstCurves = null;
                        // Picking by grid yields a single curve, and a null curve ends the branch
                        // with Failed; the other styles may return several curves.
                        if (this.setup.CreateType == CreateStyles.PickByGrid)
                        {
                            Curve c = ecs.GetCreateCurveUseGrid();
                            if (c == null) return Result.Failed;
                            lstCurves = new List<Curve> { c };
                        }
                        else
                        {
                            lstCurves = ecs.GetCreateCurve(this.setup.CreateType);
                        }
                        if (lstCurves == null) return Result.Failed;
                        // Every curve is flattened onto the chosen level's elevation before it is
                        // extended.
                        var NewZ = selLevel.Elevation;

                        var temp = new List<Curve>();
                        lstCurves.ForEach(p =>
                        {
                            temp.Add(p.NewZ(NewZ));
                        });
                        lstCurves = temp;



                        var stakeParas = this.setup.Parameters;
                        // Missing parameters end the branch with Cancelled before the transaction
                        // starts.
                        if (stakeParas == null) return Result.Cancelled;

                        // This branch uses a Revit Transaction named with a fresh GUID instead of
                        // TransManager, and it reports its own errors and returns Failed.
                        var trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                        trans.Start();
                        try
                        {
                            var startParamExtend = this.setup.ParametersExtend;
                            // The first value of each extend parameter, converted from API units,
                            // is passed to ExtendStartMm and ExtendEndMm for the curve's start and
                            // end.
                            double startExtend = startParamExtend.GetValueT<double>(0).FromAPI();

                            var endParamExtend = this.setup.ParametersExtend1;
                            double endExtend = endParamExtend.GetValueT<double>(0).FromAPI();
                            foreach (Curve c in lstCurves)
                            {
                                // Cloning keeps the flattened curve in lstCurves unchanged by the
                                // extension calls.
                                Curve newCurve = c.Clone();
                                newCurve = newCurve.ExtendStartMm(startExtend);
                                newCurve = newCurve.ExtendEndMm(endExtend);

                                var fmSymbol = this.Symbol;
                                // Each curve reads Symbol again and writes the setup parameters to
                                // that type before placing the instance.
                                FamilyInstanceCreate.ConfigSymbolParams(fmSymbol, stakeParas);//2018-2-28
                                // Each extended curve becomes a framing instance of structural
                                // type Beam on the selected level.
                                wrapper.DocCreater.NewFamilyInstance(newCurve, fmSymbol, selLevel, StructuralType.Beam);

                            }
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.RollBack();
                            MessageShow.Show(ex.Message);
                            return Result.Failed;
                        }
                        #endregion
                        break;
                    default:
                        return Result.Failed;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Failed;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                return Result.Failed;
            }
            catch (Exception e)
            {
                // Any other exception, including those rethrown by the point-set cases, is shown
                // to the user.
                MessageShow.Show(e);
                return Result.Failed;
            }
            // Reached only by branches that break out of the switch instead of returning.
            return Result.Succeeded;
        }

        /// <summary>
        /// Each read calls CreateUniqueName again and asks for a symbol under that name plus
        /// _ZENTANOR; stake bars look in the structural framing category, and other types use the
        /// overload without a category.
        /// </summary>
        public override FamilySymbol Symbol
        {
            get
            {
                var name = PubMethod.CreateUniqueName();
                if (this.setup.FoundationType == FoundationTypes.StakeBar)
                {
                    return this.symbolService.GetFamilySymbol(name + "_ZENTANOR", BuiltInCategory.OST_StructuralFraming);
                }
                else
                {
                    return this.symbolService.GetFamilySymbol(name + "_ZENTANOR");
                }
            }
        }
    }


    /// <summary>
    /// Holds one IFoundationSetup in a static property shared by all code that reads it; it stays
    /// null until assigned.
    /// </summary>
    public class FoundSetupCache
    {
        public static IFoundationSetup Default { get; set; }
    }
}
