/*
 * Creates foundation elements in a Revit document from an options object (IFoundationSetup).
 * Execute branches on the foundation type and then on the create style. In the 独立基础, 垫层 and 条基
 * branch, instances are either placed freely or created at chosen points; they are then given a
 * level, moved down by the symbol's height and rotated. For 桩承台, beam-type instances are created
 * along a grid-derived or picked line. For 圈梁, instances are created along walls, a picked line or
 * grids. Every family type is obtained through the Symbol property, which asks
 * FoundationSymbolService for a type under a freshly generated unique name.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.Foundation.Service;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;


using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;

using Line = Autodesk.Revit.DB.Line;

namespace ZENTANOR.Foundation
{
    /// <summary>
    /// 1.0 创建独基、条基、桩承台的相关对象
    /// </summary>
    public class FoundationCreateNew:AbstractFoundationCreate
    {
        /// <summary>
        /// Typed copy of the options passed to the base constructor. Execute reads the foundation
        /// type, create style, level, offset, angle, parameters and owner form from it.
        /// </summary>
        protected IFoundationSetup setup;
        /// <summary>
        /// 创建独基、条基、桩承台的相关对象
        /// </summary>
        /// <param name="wrapper"></param>
        public FoundationCreateNew(ExternalDataWrapper wrapper,IFoundationSetup setup)
            : base(wrapper,setup)
        {
            // Assigned before symbolService is built, because the family file service is given
            // setup.TransferData.ToString().
            this.setup = setup;
            symbolService = new FoundationSymbolService(wrapper.Doc, new NormalJCFamilyFileService(setup.TransferData.ToString()));
        }

        /// <summary>
        /// Supplies family symbols for the Symbol getter. It is bound to the wrapper's document and
        /// to a NormalJCFamilyFileService built from the setup's transfer data.
        /// </summary>
        protected FoundationSymbolService symbolService;
        /// <summary>
        /// Each read generates a new unique name, so reading Symbol twice asks the service for two
        /// differently named types. In the 桩承台 and point/real branches it is read once per call or
        /// once per loop pass.
        /// </summary>
        public override FamilySymbol Symbol
        {
            get
            {
                string name = PubMethod.CreateUniqueName();
                // 桩承台 types are requested under OST_StructuralFraming. This matches the Beam
                // structural type used when those instances are placed along curves.
                if (this.setup.FoundationType == FoundationTypes.桩承台)
                {
                    return symbolService.GetFamilySymbol(name + "_ZENTANOR", BuiltInCategory.OST_StructuralFraming);
                }
                return symbolService.GetFamilySymbol(name + "_ZENTANOR");
            }
        }

        /// <summary>
        /// Returns Cancelled on any cancellation, missing input, disposed owner form or caught
        /// exception. It returns Succeeded only when the point/real, 桩承台 or 圈梁 branches finish, or
        /// when the inner create-style switch matches no case.
        /// </summary>
        public override Autodesk.Revit.UI.Result Execute()
        {
            try
            {
                ExternalDataWrapper edw = this.Wrapper;
                double dInsertAngle, dOffset;
                ElementId levelId;
                switch (setup.FoundationType)
                {
                    case FoundationTypes.独立基础:
                    case FoundationTypes.垫层:
                    case FoundationTypes.条基:
                        // Only pick, point and real are handled. Any other create style reaches
                        // the break after this switch and the method returns Succeeded without
                        // creating anything.
                        switch (setup.CreateType)
                        {
                            case CreateStyles.pick:
                                {
                                    // The angle and offset are read before the free placement so
                                    // the variables are assigned on every path; they are read
                                    // again below.
                                    dInsertAngle = setup.InsertAngle.Value.ToRadian();
                                    dOffset = setup.OffsetBase.Value.ToAPI();
                                    levelId = setup.RefLevel.Id;
                                    FamilySymbol fs;
                                    FamilyInstance[] instances;
                                    {
                                        Result tag;
                                        // FreeLayerInstance returns both the placed instances and
                                        // the symbol they use. The symbol is needed afterwards to
                                        // read its H parameter.
                                        tag = this.FreeLayerInstance(out instances, out fs);
                                        // An empty or null result is treated as a cancellation
                                        // even if tag reports success, so the transaction below
                                        // never runs without instances.
                                        if (instances == null || instances.Length <= 0)
                                        {
                                            return Result.Cancelled;
                                        }
                                        if (tag == Result.Cancelled)
                                        {
                                            return Result.Cancelled;
                                        }
                                        // After the user finishes placing, the angle, offset and
                                        // level are re-read from the setup while its form is still
                                        // open. The transaction then uses the values as they stand
                                        // at that moment.
                                        if (!setup.OwnerForm.IsDisposed)
                                        {
                                            #region

                                            dInsertAngle = setup.InsertAngle.Value.ToRadian();
                                            dOffset = setup.OffsetBase.Value.ToAPI();
                                            levelId = setup.RefLevel.Id;

                                            #endregion
                                        }

                                        #region 异常判断

                                        ///异常判断
                                        try
                                        {
                                            // Level assignment, height offset and rotation all run
                                            // inside one transaction. An exception in any of them
                                            // rolls back all three steps.
                                            BeginTransaction();
                                            this.ConfigLevel(instances, levelId);
                                            // GetSymbolHeight returns a nullable value; a symbol
                                            // without H contributes 0.
                                            double dH = this.GetSymbolHeight(fs, "H") ?? 0;
                                            // Example: a converted base offset of 1.0 and H of 0.4
                                            // give an offset of 0.6. That value goes to
                                            // OffsetByHeight, so the top of the element sits at
                                            // the base offset.
                                            dOffset -= dH;
                                            this.OffsetByHeight(instances, dOffset);
                                            if (dInsertAngle != 0.0)
                                            {
                                                this.RotateInstances(instances, dInsertAngle);
                                            }
                                            CommitTransaction();
                                        }
                                        catch
                                        {
                                            // The exception is swallowed here, unlike the
                                            // point/real branch. Execution continues to the checks
                                            // below and still returns tag.
                                            this.RollBackTransaction();
                                        }

                                        // A form disposed during placement turns the result into
                                        // Cancelled even when the transaction committed.
                                        if (setup.OwnerForm.IsDisposed)
                                        {
                                            return Result.Cancelled;
                                        }
                                        if (tag == Result.Cancelled)
                                        {
                                            return Result.Cancelled;
                                        }
                                        return tag;

                                        #endregion
                                    }
                                }
                            case CreateStyles.point:
                            case CreateStyles.real:
                                {
                                    ///自定义创建支持流程
                                    #region
                                    dOffset = setup.OffsetBase.Value.ToAPI();
                                    dInsertAngle = setup.InsertAngle.Value.ToRadian();
                                    Level level = setup.RefLevel;
                                    NamedParamSet parameters = setup.Parameters;
                                    // Only point or real can reach this case, so the conditional
                                    // passes the same style as setup.CreateType.
                                    XPointInfoArray arrayPoint = this.GetInsertPoints(setup.CreateType == CreateStyles.point ? CreateStyles.point : CreateStyles.real);
                                    if (arrayPoint == null)
                                    {
                                        return Result.Cancelled;
                                    }

                                    // A form closed while points were being chosen ends the
                                    // command before any transaction starts.
                                    if (setup.OwnerForm.IsDisposed)
                                    {
                                        return Result.Cancelled;
                                    }


                                    // As in the pick case, the angle, offset, level and parameters
                                    // are refreshed after point selection so later form edits are
                                    // used.
                                    if (!setup.OwnerForm.IsDisposed)
                                    {
                                        #region

                                        dInsertAngle = setup.InsertAngle.Value.ToRadian();
                                        dOffset = setup.OffsetBase.Value.ToAPI();
                                        level = setup.RefLevel;
                                        parameters = setup.Parameters;

                                        #endregion
                                    }
                                    #region
                                    try
                                    {
                                        this.TransManager.BeginTransaction();
                                        List<FamilyInstance> listIslntances = new List<FamilyInstance>();
                                        // Read once for the whole batch, so every instance in this
                                        // loop shares one freshly requested symbol.
                                        FamilySymbol fs =Symbol;

                                        foreach (XPointInfo xInfo in arrayPoint)
                                        {
                                            FamilyInstance instance = Create(level, xInfo.Point, fs);
                                            listIslntances.Add(instance);
                                        }
                                        // Parameters are written to the shared symbol after the
                                        // instances exist, so each placed instance takes the
                                        // configured values.
                                        FamilyInstanceCreate.ConfigSymbolParams(fs, parameters);
                                        FamilyInstance[] insertArray = listIslntances.ToArray();
                                        double dH = this.GetSymbolHeight(fs, "H") ?? 0;
                                        // When the symbol has a 深度 parameter, dH finishes at 0, so
                                        // the base offset passes to OffsetByHeight without
                                        // subtracting any height.
                                        if (fs.ExsitsParameter("深度"))
                                        {
                                            dH = this.GetSymbolHeight(fs, "深度") ?? 0;
                                            dH = 0;
                                        }
                                        dOffset -= dH;
                                        this.OffsetByHeight(insertArray, dOffset);
                                        if (dInsertAngle != 0.0)
                                        {
                                            this.RotateInstances(insertArray, dInsertAngle);
                                        }
                                        // Each created instance gets an element data tag of
                                        // "foundation" under DataEnum.创建.
                                        foreach (FamilyInstance instance in insertArray)
                                        {
                                            instance.SetElementData(DataEnum.创建, "foundation");
                                        }
                                        this.TransManager.CommitTransaction();
                                    }
                                    catch
                                    {
                                        // Unlike the pick case, the failure is rethrown after
                                        // rollback. It reaches the outer catch, which shows the
                                        // exception and returns Cancelled.
                                        this.TransManager.RollBackTransaction();
                                        throw ;
                                    }

                                    #endregion

                                    if (setup.OwnerForm.IsDisposed)
                                    {
                                        return Result.Cancelled;
                                    }
                                    #endregion
                                    // The break from the point/real case ends the inner switch and
                                    // falls through to the break of the outer case.
                                    break;
                                }
                        }
                        break;
                    case FoundationTypes.桩承台:
                        {
                            Level level = setup.RefLevel;
                            // The level and offset are read here and read again after curve
                            // selection below.
                            double offset = setup.OffsetBase.Value.ConvertToAPI();
                            ElementCreateStyle createStyleUitls = new ElementCreateStyle(edw, level.Elevation);
                            List<Curve> listCurve =null ;
                            // real uses a curve derived from grids and pick uses one picked line.
                            // Any other style asks GetCreateCurve for a list that depends on that
                            // style.
                            if (setup.CreateType == CreateStyles.real)
                            {
                                Curve helpLine = createStyleUitls.GetCreateCurveUseGrid();
                                if (helpLine == null) { return Result.Cancelled; }
                                listCurve = new List<Curve>() { helpLine };
                            }
                            else if (setup.CreateType == CreateStyles.pick)
                            {
                                CreateStyleUnitls selObj = new CreateStyleUnitls(edw);
                                Line line = selObj.PickLine();
                                if (line == null) { return Result.Cancelled; }
                                listCurve = new List<Curve>() { line };
                            }
                            else
                            {
                                listCurve = createStyleUitls.GetCreateCurve(setup.CreateType);
                            }
                            // Covers a null list from GetCreateCurve; the real and pick paths have
                            // already returned on null.
                            if (listCurve == null) { return Result.Cancelled; }
                            level = setup.RefLevel;
                            offset = setup.OffsetBase.Value.ConvertToAPI();
                            // Example: a level elevation of 10.0 and an offset of 0.5 put every
                            // curve at Z = 10.5.
                            double dNewZ = level.Elevation + offset;
                            List<Curve> temp = new List<Curve>();
                            // The curves are flattened to the level elevation plus the base offset so
                            // every pile cap is placed at that height.
                            listCurve.ForEach(p => { temp.Add(p.NewZ(dNewZ)); });
                            listCurve = temp;
                            NamedParamSet namedParams = setup.Parameters;
                            if (namedParams == null)
                            {
                                throw new Exception("未能获取基础的任何参数");
                            }
                            // Uses its own Revit Transaction with a GUID name rather than
                            // TransManager, so it is started, committed and rolled back locally.
                            Transaction tran = new Transaction(edw.Doc, Guid.NewGuid().ToString());
                            tran.Start();
                            try
                            {
                                foreach (Curve line in listCurve)
                                {
                                    Curve cloned = line.Clone();

                                    // Symbol is read inside the loop, so each curve requests a
                                    // newly named type and gets the parameters configured on it.
                                    FamilySymbol fs =Symbol;
                                    FamilyInstanceCreate.ConfigSymbolParams(fs, namedParams);
                                    // Each instance is placed along a copy of the flattened curve,
                                    // on the reference level, with the Beam structural type.
                                    FamilyInstance instance = edw.DocCreater.NewFamilyInstance(cloned, fs, level, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                    instance.SetElementData(DataEnum.创建, "foundation");
                                }
                                tran.Commit();
                            }
                            catch (Exception ex)
                            {
                                // A failure on any curve rolls back every cap created in this run,
                                // shows the message and returns Cancelled instead of reaching the
                                // outer handler.
                                tran.RollBack();
                                MessageShow.Show(ex.Message);
                                return Result.Cancelled;
                            }
                        }
                        break;
                    case FoundationTypes.圈梁:
                        {
                            List<Curve> listInserts = new List<Curve>();
                            List<Wall> listWalls = new List<Wall>();
                            // When true, placement follows selected walls and each instance takes
                            // its level and base offset from its wall. Otherwise a picked line or
                            // grids are used with the setup's level.
                            bool bCheckRelation = setup.CheckRelation;
                            ///设定创建的信息
                            /// ///设定参数信息
                            CreateStyleUnitls selUtils = new CreateStyleUnitls(edw);
                            if (bCheckRelation)
                            {
                                ///更新后的拾取模式，选择附墙的东西

                                Wall[] selWalls = selUtils.PickWalls(setup.CreateType);
                                // No selected walls gives Failed rather than Cancelled, as does an
                                // empty grid selection below.
                                if (selWalls == null || selWalls.Length <= 0)
                                {
                                    return Result.Failed;
                                }

                                foreach (Wall wall in selWalls)
                                {
                                    // Only walls with a location whose curve is straight are kept.
                                    // Lines and walls are added in the same order, so index i
                                    // refers to the same wall in listInserts and listWalls.
                                    if (wall.Location != null && wall.Location.GetCurve().IsLine())
                                    {
                                        Line line = wall.Location.GetLine();
                                        listInserts.Add(line);
                                        listWalls.Add(wall);
                                    }
                                }
                            }
                            else if (setup.CreateType == CreateStyles.pick)
                            {
                                Line line = selUtils.PickLine();
                                if (line == null) { return Result.Cancelled; }
                                listInserts.Add(line);
                            }
                            else
                            {
                                List<Curve> grids = selUtils.PickGrids(setup.CreateType);
                                if (grids == null || grids.Count <= 0)
                                {
                                    return Result.Failed;
                                }
                                listInserts.AddRange(grids);
                            }
                            ///更新后的拾取模式
                            this.TransManager.BeginTransaction();
                            try
                            {
                                NamedParamSet namedParams =setup.Parameters;
                                if (namedParams == null)
                                {
                                    throw new Exception("未能获取基础的任何参数");
                                }
                                FamilySymbol fs = Symbol;
                                if (fs == null)
                                {
                                    throw new Exception("未能生成基础的类型");
                                }
                                FamilyInstanceCreate.ConfigSymbolParams(fs, namedParams);
                                Level levelRef = setup.RefLevel;
                                dOffset = setup.OffsetBase.Value.ConvertToAPI();
                                for (int i = 0; i < listInserts.Count; i++)
                                {
                                    Line line = listInserts[i].GetLine();
                                    // In wall mode the indices match. In line or grid mode
                                    // listWalls is empty, so relationWall is always null and the
                                    // setup's level is used.
                                    Wall relationWall = i < listWalls.Count ? listWalls[i] : null;
                                    if (line == null) { continue; }
                                    if (bCheckRelation)
                                    {
                                        // In wall mode an entry without a matching wall is skipped
                                        // rather than placed on the reference level.
                                        if (relationWall == null) { continue; }
                                    }

                                    #region
                                    {
                                        FamilyInstance instance = null;
                                        Level level = levelRef;
                                        double offset = dOffset;
                                        if (relationWall != null)
                                        {
                                            // Example: a setup offset of 1.0 and a wall base
                                            // offset of 0.5 give an offset of 1.5 on the wall's
                                            // base level.
                                            level = relationWall.GetBaseLevel();
                                            offset += relationWall.GetBaseOffset();
                                        }
                                        if (level != null)
                                        {
                                            // The host view is searched in order: floor plan of
                                            // the level, then engineering plan, then the
                                            // document's active view.
                                            View view = edw.Doc.GetViewPlan(level,ViewTypeT.FloorPlan);
                                            if (view == null) { view = edw.Doc.GetViewPlan(level,ViewTypeT.EngineeringPlan); }
                                            if (view == null) { view = edw.Doc.ActiveView; }
                                            // The line is moved to the elevation of the view's
                                            // level before placement. A view without a level, such
                                            // as a fallback to a non-plan active view, keeps the
                                            // line's own Z.
                                            if (view.GenLevel != null)
                                            {
                                                line = line.NewZ(view.GenLevel.Elevation);
                                            }
                                            instance = edw.DocCreater.NewFamilyInstance(line, fs, view);
                                            instance.SetElementData(DataEnum.创建, "foundation");
                                            double dH = fs.GetParameterDouble("H");
                                            // The free host offset is the summed offset minus H.
                                            // For example, offset 1.5 and H 0.3 give 1.2, so the
                                            // element's top lies at the offset.
                                            instance.SetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM,
                                                -dH + offset);
                                        }
                                    }
                                    #endregion
                                }
                                this.TransManager.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                // Any failure rolls back every 圈梁 instance from this run and
                                // returns Failed with a message.
                                this.TransManager.RollBackTransaction();
                                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("创建失败：" + ex.Message);
                                return Result.Failed;
                            }
                        }
                        break;
                    default:
                        // Foundation types other than the four handled ones create nothing and
                        // report Cancelled.
                        return Result.Cancelled;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Revit raises this when a pick or selection is cancelled by the user, so
                // cancelling mid-selection ends the command quietly.
                return Result.Cancelled;
            }
            catch(Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                return Result.Cancelled;
            }
            catch (Exception excp)
            {
                // Other exceptions, including ones rethrown from the point/real branch, are shown
                // to the user and reported as Cancelled rather than Failed.
                MessageShow.Show(excp);
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
