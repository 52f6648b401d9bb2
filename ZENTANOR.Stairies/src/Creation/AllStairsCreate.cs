/*
 * Builds Revit stairs and related elements from a user-filled setup. Execute validates the
 * parameters first. Elevator, escalator and floor-slab styles go to family-instance placement.
 * Every other style asks the user to pick a line, shifts that line by the computed stair
 * footprint, and builds the runs inside a stairs edit scope with a configuration object chosen for
 * the style. After the scope commits, landing beams are created through the static
 * BaseStairsConfiguration.Current, beam end elevations and stair offsets are adjusted when an
 * offset is non-zero, and railings are set up. The inherited config and wrapper fields feed every
 * step, and each model change runs in its own transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Creation
{
    /// <summary>
    /// 创建楼梯总体类
    /// </summary>
    public class AllStairsCreate : BaseStairsCreate
    {
        /// <summary>
        /// Same setup object that is passed to the base constructor, kept here so Execute can call
        /// ValidateParams on it directly.
        /// </summary>
        protected IStairsSetup setup;

        /// <summary>
        /// 创建楼梯总体类
        /// </summary>
        public AllStairsCreate(IStairsSetup setup, ExternalDataWrapper wrapper)
            : base(setup, wrapper)
        {
            this.setup = setup;
        }

        /// <summary>
        /// 创建楼梯
        /// </summary>
        public override Result Execute()
        {
            // The outer try turns a Revit OperationCanceledException into Cancelled. Any other
            // exception is shown to the user and ends as Failed.
            try
            {
                // Failing validation ends the command before any transaction or pick is started.
                if (!setup.ValidateParams())
                {
                    return Result.Cancelled;
                }

                //如果类型是元素类型
                var document = base.wrapper.Doc;
                // These four styles are placed as family instances rather than assembled from runs
                // and landings. They skip the line pick and the edit scope entirely.
                if (base.CreateType == StairsStyles.Elec
                 || base.CreateType == StairsStyles.Auto
                 || base.CreateType == StairsStyles.Floor
                 || base.CreateType == StairsStyles.SingleRunFloor)
                {
                    return this.CreateOtherStairs();
                }

                // Starts as null so a failed or abandoned pick falls through to the null check
                // below.
                Line insertLine = null;
                // The pick runs inside a throwaway transaction that commits at once. Any exception
                // from the pick, including the user cancelling it, is swallowed by the empty catch
                // after a rollback, leaving insertLine null.
                using (Transaction transaction = new Transaction(document, PubMethod.CreateGuidKey()))
                {
                    try
                    {
                        transaction.Start();
                        insertLine = this.wrapper.UIApp.PickLine();
                        transaction.Commit();
                    }
                    catch { transaction.RollBack(); }
                }

                //判断插入线是否获取到
                if (insertLine == null)
                {
                    // No line means nothing to anchor the stairs to, so the command stops quietly
                    // as Cancelled.
                    return Result.Cancelled;
                }

                // TopLevelR is the level whose id bounds the stairs at the top when the scope
                // starts.
                Level baseLevel = this.config.BaseLevel;
                Level topLevel = this.config.TopLevelR;
                ElementId baseId = baseLevel.Id;
                ElementId topId = topLevel.Id;
                // Both offsets are converted now but applied only after the scope commits, to the
                // created beams and to the stairs' own offset parameters.
                double baseOffset = this.config.BaseOffset.ToAPI();
                double topOffset = this.config.TopOffset.ToAPI();
                // Starting the scope with the base and top level ids yields the id of a new Stairs
                // element. Runs and landings are then created inside it through a nested
                // transaction.
                using (StairsEditScopeEx scope = new StairsEditScopeEx(document, PubMethod.CreateGuidKey()))
                {
                    ElementId startedId = scope.Start(baseId, topId);
                    var newStairs = document.GetElement(startedId) as Stairs;
                    // The nested transaction's name is the scope's name with the digit 1 appended,
                    // since string plus int concatenates.
                    using (Transaction subTrans = new Transaction(document, scope.TransactionName + 1))
                    {
                        // Wraps the new stairs so each case below can store a StairsName string on
                        // it.
                        var eED = new ElementExternalData(newStairs, false);
                        subTrans.Start();
                        // Runs before the line adjustments, so the ActualTreadDepth and
                        // DesiredRisersNumber read by CheckChangeInsertLine are those of the
                        // stairs after ConfigurationStairsTypes.
                        this.ConfigurationStairsTypes(newStairs);

                        // First shifts the picked line for the style and insert location, then
                        // passes it with the base level elevation and run width to
                        // GetElevationInsertLine.
                        insertLine = this.CheckChangeInsertLine(insertLine, newStairs, this.config);
                        insertLine = this.GetElevationInsertLine(insertLine, baseLevel.Elevation, this.config.RunWidth.ConvertToAPI());

                        // Built from the final adjusted line and passed to every configuration
                        // below, so each style is placed relative to the same frame.
                        Transform transform = this.CreateTransform(insertLine);
                        // Most cases follow one pattern: store a name, set the landing count and
                        // landing beam, set widths and per-run riser counts, give one landing
                        // length per landing, turn off EqualizeRuns, then Initialize and Create
                        // against the started stairs id.
                        switch (base.CreateType)
                        {
                            case StairsStyles.One: //直跑楼梯
                                {
                                    eED.SetString("StairsName", "单跑直梯");
                                    StairsStandardConfiguration oneconfig = new StairsStandardConfiguration(newStairs, config.StairTypeOption, baseLevel, transform);
                                    // A single run, so there are no landings and no riser or
                                    // landing-length arrays.
                                    oneconfig.SetNumberOfLandings(0);
                                    oneconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                    oneconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                    oneconfig.Initialize();
                                    oneconfig.Create(document, startedId);
                                }
                                break;
                            case StairsStyles.Two://双跑直梯
                                {
                                    eED.SetString("StairsName", "双跑直梯");
                                    DoubleStraightStairsConfiguration twoconfig = new DoubleStraightStairsConfiguration(newStairs, config.StairTypeOption, baseLevel, transform);
                                    twoconfig.SetNumberOfLandings(1);
                                    twoconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                    twoconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                    // Two runs joined by one landing, so two riser counts and one
                                    // landing length.
                                    twoconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2 };
                                    twoconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI() };
                                    twoconfig.EqualizeRuns = false;
                                    twoconfig.Initialize();
                                    twoconfig.Create(document, startedId);
                                }
                                break;
                            case StairsStyles.Three://双跑直梯，两个跑并排摆放
                                {
                                    eED.SetString("StairsName", "双跑平行梯");
                                    StairsStandardConfiguration threeconfig = new StairsStandardConfiguration(newStairs, config.StairTypeOption, baseLevel, transform);
                                    threeconfig.SetNumberOfLandings(1);
                                    threeconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                    threeconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                    // RunOffset carries the gap between the two side-by-side runs.
                                    threeconfig.RunOffset = config.RunParallelOffset.Value.ConvertToAPI();
                                    threeconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2 };
                                    threeconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI() };
                                    threeconfig.EqualizeRuns = false;
                                    threeconfig.Initialize();
                                    threeconfig.Create(document, startedId);
                                }
                                break;
                            case StairsStyles.Four://三折平行楼梯
                                {
                                    eED.SetString("StairsName", "三折平行梯");
                                    StairsStandardConfiguration fourconfig = new StairsStandardConfiguration(newStairs, config.StairTypeOption, baseLevel, transform);
                                    fourconfig.SetNumberOfLandings(2);
                                    fourconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                    fourconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                    fourconfig.RunOffset = config.RunParallelOffset.Value.ConvertToAPI();
                                    // Three runs need two landings, so there are three riser
                                    // counts and two landing lengths.
                                    fourconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2, config.RisersNumber3 };
                                    fourconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI(), config.LandingLength2.Value.ConvertToAPI() };
                                    fourconfig.EqualizeRuns = false;
                                    fourconfig.Initialize();
                                    fourconfig.Create(document, startedId);
                                }
                                break;
                            case StairsStyles.Five://双分平行楼梯
                                {
                                    eED.SetString("StairsName", "双分平行梯");
                                    DoubleSpliteParallelConfigurattion fiveconfig = new DoubleSpliteParallelConfigurattion(newStairs, config.StairTypeOption, baseLevel, transform);
                                    fiveconfig.SetNumberOfLandings(1);
                                    fiveconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                    fiveconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                    fiveconfig.RunWidthSide = config.RunWidthSide.Value.ConvertToAPI();
                                    fiveconfig.RunOffset = config.RunParallelOffset.Value.ConvertToAPI();
                                    // Three runs: the first takes RisersNumber1, and both split
                                    // runs take RisersNumber2, so they always match. RisersNumber3
                                    // is not read here.
                                    fiveconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2, config.RisersNumber2 };
                                    fiveconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI() };
                                    fiveconfig.EqualizeRuns = false;
                                    fiveconfig.Initialize();
                                    fiveconfig.Create(document, startedId);
                                }
                                break;
                            case StairsStyles.Six://双分平行90度转弯楼梯
                                {
                                    eED.SetString("StairsName", "双分转角梯");
                                    DoubleSpliteRotationConfigurattion sixconfig = new DoubleSpliteRotationConfigurattion(newStairs, config.StairTypeOption, baseLevel, transform);
                                    sixconfig.SetNumberOfLandings(1);
                                    sixconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                    sixconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                    sixconfig.RunWidthSide = config.RunWidthSide.Value.ConvertToAPI();
                                    // Same three-entry riser layout as the previous case, with a
                                    // side width but no RunOffset.
                                    sixconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2, config.RisersNumber2 };
                                    sixconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI() };
                                    sixconfig.EqualizeRuns = false;
                                    sixconfig.Initialize();
                                    sixconfig.Create(document, startedId);
                                }
                                break;
                            case StairsStyles.Seven://双跑转角楼梯
                                {
                                    eED.SetString("StairsName", "双跑转角梯");
                                    // Uses the same configuration class as the previous case but
                                    // with only two riser counts.
                                    DoubleSpliteRotationConfigurattion sevenconfig = new DoubleSpliteRotationConfigurattion(newStairs, config.StairTypeOption, baseLevel, transform);
                                    sevenconfig.SetNumberOfLandings(1);
                                    sevenconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                    sevenconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                    sevenconfig.RunWidthSide = config.RunWidthSide.Value.ConvertToAPI();
                                    sevenconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2 };
                                    sevenconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI() };
                                    sevenconfig.EqualizeRuns = false;
                                    sevenconfig.Initialize();
                                    sevenconfig.Create(document, startedId);
                                }
                                break;
                            case StairsStyles.Eight://三跑楼梯
                                eED.SetString("StairsName", "三跑楼梯");
                                // Three runs with two landings, each landing given its own length.
                                ThreeRotationConfigurattion eightconfig = new ThreeRotationConfigurattion(newStairs, config.StairTypeOption, baseLevel, false, transform);
                                eightconfig.SetNumberOfLandings(2);
                                eightconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                eightconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                eightconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2, config.RisersNumber3 };
                                eightconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI(), config.LandingLength2.Value.ConvertToAPI() };
                                eightconfig.EqualizeRuns = false;
                                eightconfig.Initialize();
                                eightconfig.Create(document, startedId);
                                break;
                            case StairsStyles.Ten://剪刀防火楼梯
                                eED.SetString("StairsName", "剪刀防火楼梯");
                                ForfexStairsConfiguration tenconfig = new ForfexStairsConfiguration(newStairs, config.StairTypeOption, baseLevel, transform);
                                tenconfig.SetNumberOfLandings(1);
                                tenconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                tenconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                tenconfig.RunOffset = config.RunParallelOffset.Value.ConvertToAPI();
                                // Four riser entries repeat the RisersNumber1, RisersNumber2 pair,
                                // while only one landing length is given.
                                tenconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2, config.RisersNumber1, config.RisersNumber2 };
                                tenconfig.LandingLengths = new double[] { config.LandingLength1.Value.ConvertToAPI() };
                                tenconfig.EqualizeRuns = false;
                                tenconfig.Initialize();
                                tenconfig.Create(document, startedId);
                                break;
                            case StairsStyles.Eleven://交叉梯
                                eED.SetString("StairsName", "交叉防火楼梯");
                                AcrossStairsConfiguration elevenconfig = new AcrossStairsConfiguration(newStairs, config.StairTypeOption, baseLevel, transform);
                                // No landings, and no riser counts, landing lengths or
                                // EqualizeRuns are set in this case.
                                elevenconfig.SetNumberOfLandings(0);
                                elevenconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                elevenconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                elevenconfig.Initialize();
                                elevenconfig.Create(document, startedId);
                                break;
                            case StairsStyles.Twelve://圆弧楼梯
                                eED.SetString("StairsName", "圆弧楼梯");
                                // The arc configuration takes beam sizes, inner radius, direction
                                // and transform through its constructor and is created without an
                                // Initialize call. If config does not implement IArcStairsConfig,
                                // the cast throws and the outer catch returns Failed.
                                ArcStairsConfiguration twelveconfig = new ArcStairsConfiguration(
                                    newStairs,
                                    config.StairTypeOption,
                                    config.LandingBeamWidth,
                                    config.LandingBeamHeight,
                                    baseLevel,
                                    ((IArcStairsConfig)config).InnerRadius.ConvertToAPI(),
                                    ((IArcStairsConfig)config).IsClockWise,
                                    transform);
                                twelveconfig.Create(document, startedId);
                                break;
                            case StairsStyles.Nine://三角形楼梯
                                eED.SetString("StairsName", "三角型楼梯");
                                // The config must implement both ITriangleConfig and
                                // IArcStairsConfig, or the casts throw into the outer catch.
                                TriangleStairsConfiguration thirdconfig = new TriangleStairsConfiguration(newStairs, config.StairTypeOption, baseLevel, transform);
                                thirdconfig.SetNumberOfLandings(3);
                                thirdconfig.SetLandingBeam(config.LandingBeamWidth, config.LandingBeamHeight);
                                thirdconfig.RunWidth = config.RunWidth.ConvertToAPI();
                                thirdconfig.RiserNumbers = new int[] { config.RisersNumber1, config.RisersNumber2, config.RisersNumber3 };
                                thirdconfig.InnerOffset = ((ITriangleConfig)config).InnerOffset.ConvertToAPI();
                                thirdconfig.OuterSideWidth = ((ITriangleConfig)config).OuterSideWidth.ConvertToAPI();
                                thirdconfig.IsClockWise = ((IArcStairsConfig)config).IsClockWise;
                                thirdconfig.EqualizeRuns = false;
                                thirdconfig.Initialize();
                                thirdconfig.Create(document, startedId);
                                break;
                            default:
                                // Returning here leaves subTrans started but uncommitted.
                                // Disposing a started Revit Transaction rolls it back.
                                return Result.Cancelled;
                        }
                        // Commits the runs and landings before the scope itself is committed.
                        subTrans.Commit();
                    }

                    // Commits the stairs before landing beams are built in a separate transaction.
                    scope.Commit();

                    // Reads the static Current rather than the local configuration object, so it
                    // depends on what Current holds once the switch has run.
                    this.CreateLandingBeam(BaseStairsConfiguration.Current);

                    //缓存加载起步梁信息
                    var creator = BaseStairsConfiguration.Current;
                    // Called after the landing beams exist, so CreatedBeams is read below once
                    // beam data has been cached.
                    creator.CacheExternalBeamData();
                    //标高参数调整
                    if (baseOffset != 0 || topOffset != 0)
                    {
                        try
                        {
                            // base.BeginTransaction, RollBackTransaction and CommitTransaction
                            // bracket all the offset edits as one unit.
                            base.BeginTransaction();
                            var beams = creator.CreatedBeams;
                            if (beams != null && beams.Length > 0)
                            {
                                foreach (var item in beams)
                                {
                                    // Each beam's start elevation is shifted by the base offset
                                    // and its end elevation by the top offset. For example, with
                                    // end0 = 0 and baseOffset = 0.5, end0 becomes 0.5.
                                    double baseOff = item.GetParameterDouble(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION);
                                    double topOff = item.GetParameterDouble(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION);
                                    item.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, baseOff + baseOffset);
                                    item.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, topOff + topOffset);
                                }
                            }
                            // Both stair offsets are written even when only one of them is
                            // non-zero.
                            newStairs.SetParameter(BuiltInParameter.STAIRS_BASE_OFFSET, baseOffset);
                            newStairs.SetParameter(BuiltInParameter.STAIRS_TOP_OFFSET, topOffset);
                        }
                        catch
                        {
                            // Rolls back the partial edits and rethrows, so the outer catch shows
                            // the error and returns Failed. CommitTransaction runs only when the
                            // block finishes.
                            base.RollBackTransaction();
                            throw;
                        }
                        base.CommitTransaction();
                    }
                    // Railings are handled last, after offsets are applied, and errors inside are
                    // shown but not rethrown.
                    this.CreateRailings(newStairs);
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Failed;
            }

            // Also reached when CreateRailings fails, because that method handles its own errors.
            return Result.Succeeded;
        }

        /// <summary>
        /// 计算楼梯跨度，楼梯宽度
        /// </summary>
        protected bool GetStairSpanAndWidth(Stairs stairs, IStairsConfig config, out double dStairSpan, out double dStairWidth)
        {
            //提前定义好值，避免为空
            var dRiserHeight = stairs.ActualTreadDepth;
            // The local named dRiserHeight actually holds ActualTreadDepth. Span is built from
            // tread depth times a riser count, giving the length along the run direction.
            var dNumberOfRisers = stairs.DesiredRisersNumber;
            // The default span is tread depth times the desired riser count, and the default width
            // is one run width. For example, 0.9 × 18 = 16.2. Styles without their own case keep
            // these values but still return false.
            dStairSpan = dRiserHeight * dNumberOfRisers;
            dStairWidth = config.RunWidth.ToAPI();

            switch (config.StairsStyle)
            {
                case StairsStyles.One: //直跑楼梯
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // A landing beam replaces one tread in the span. For example, 0.9 × (18 −
                        // 1) + 0.6 = 15.9. Without a beam, the default 16.2 is kept.
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 1) +
                            config.LandingBeamWidth.Value.ToAPI();
                    }
                    return true;
                case StairsStyles.Two://双跑楼梯
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // With a beam, two treads are dropped and the beam width and landing
                        // length are added. Without one, a single tread is dropped and the landing
                        // length is added.
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 2)
                        + config.LandingBeamWidth.Value.ToAPI()
                        + config.LandingLength1.Value.ToAPI();
                    }
                    else
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 1)
                        + config.LandingLength1.Value.ToAPI();
                    }

                    return true;
                case StairsStyles.Three://双跑平行楼梯
                    var LE3RR = config.RunParallelOffset.Value;
                    var LE3LR = config.LandingLength1.Value;
                    double travelParallelOffsetValue = LE3RR.ConvertToAPI();
                    double travelLengthValue = LE3LR.ConvertToAPI();

                    // The runs lie side by side, so the longer run's riser count decides the span.
                    dNumberOfRisers = Math.Max(config.RisersNumber1, config.RisersNumber2);
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 2)
                        + config.LandingBeamWidth.Value.ToAPI() + travelLengthValue;
                    }
                    else
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 1) + travelLengthValue;
                    }

                    // Width covers two runs plus the gap between them. For example, 2 × 4 + 0.5 =
                    // 8.5.
                    dStairWidth = config.RunWidth.ConvertToAPI() * 2 + travelParallelOffsetValue;
                    return true;
                case StairsStyles.Four://三跑平行楼梯
                    var LE4RR = config.RunParallelOffset.Value;
                    var LE4LR = config.LandingLength1.Value;
                    double travelParallelOffsetValue4 = LE4RR.ConvertToAPI();
                    double travelLengthValue4 = LE4LR.ConvertToAPI();

                    // The span follows the longest of the three runs' riser counts.
                    dNumberOfRisers = Math.Max(Math.Max(config.RisersNumber1, config.RisersNumber2), config.RisersNumber3);
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 2)
                        + config.LandingBeamWidth.Value.ToAPI() + travelLengthValue4;
                    }
                    else
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 1) + travelLengthValue4;
                    }

                    // Width again counts two run widths plus one parallel offset, although this
                    // style has three runs.
                    dStairWidth = config.RunWidth.ConvertToAPI() * 2 + travelParallelOffsetValue4;
                    return true;
                case StairsStyles.Five://双分平行楼梯
                    var LE5RR = config.RunParallelOffset.Value;
                    var LE5LR = config.LandingLength1.Value;
                    double travelParallelOffsetValue5 = LE5RR.ConvertToAPI();
                    double travelLengthValue5 = LE5LR.ConvertToAPI();

                    dNumberOfRisers = Math.Max(config.RisersNumber1, config.RisersNumber2);
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 2)
                        + config.LandingBeamWidth.Value.ToAPI() + travelLengthValue5;
                    }
                    else
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 1) + travelLengthValue5;
                    }

                    // Width is the central run plus two side runs and two gaps. For example, 5 + 2
                    // × 3 + 2 × 0.5 = 12.
                    dStairWidth = config.RunWidth.ConvertToAPI() + config.RunWidthSide.Value.ToAPI() * 2 + travelParallelOffsetValue5 * 2;
                    return true;
                case StairsStyles.Six://双分平行90度转弯楼梯
                    var LE6LR = config.LandingLength1.Value;
                    double travelLengthValue6 = LE6LR.ConvertToAPI();

                    dNumberOfRisers = Math.Max(config.RisersNumber1, config.RisersNumber2);
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // The span uses only the first run's treads plus the landing length. Width
                        // adds the horizontal length of both turned side runs to the central
                        // width, with one tread replaced by a beam on each side.
                        dStairSpan = dRiserHeight * (config.RisersNumber1 - 1)
                        + travelLengthValue6;
                        dStairWidth = config.RunWidth.ConvertToAPI()
                        + dRiserHeight * (config.RisersNumber2 - 1) * 2
                        + config.LandingBeamWidth.Value.ToAPI() * 2;
                    }
                    else
                    {
                        dStairSpan = dRiserHeight * (config.RisersNumber1 - 1)
                        + travelLengthValue6;
                        // Without a beam, each side run counts a full RisersNumber2 treads. For
                        // example, 4 + 0.9 × 8 × 2 = 18.4.
                        dStairWidth = config.RunWidth.ConvertToAPI()
                        + dRiserHeight * (config.RisersNumber2) * 2;
                    }
                    return true;
                case StairsStyles.Seven://双跑90度楼梯
                    var LE7LR = config.LandingLength1.Value;
                    double travelLengthValue7 = LE7LR.ConvertToAPI();

                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // Like the previous style but with one turned run, so the side length and
                        // beam are counted once.
                        dStairSpan = dRiserHeight * (config.RisersNumber1 - 1) +
                            travelLengthValue7;
                        dStairWidth = config.RunWidth.ConvertToAPI()
                               + dRiserHeight * (config.RisersNumber2 - 1)
                               + config.LandingBeamWidth.Value.ToAPI();
                    }
                    else
                    {
                        dStairSpan = dRiserHeight * (config.RisersNumber1 - 1) +
                          travelLengthValue7;
                        dStairWidth = config.RunWidth.ConvertToAPI()
                               + dRiserHeight * config.RisersNumber2;
                    }
                    return true;
                case StairsStyles.Eight://三跑楼梯
                    var LE8LR = config.LandingLength1.Value;
                    double travelLengthValue8 = LE8LR.ConvertToAPI();

                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // The span is the larger of the first run and the third run, each plus the
                        // landing length. Width is two run widths plus the length of the middle
                        // run.
                        dStairSpan = Math.Max(dRiserHeight * (config.RisersNumber1 - 1) + travelLengthValue8,
                            dRiserHeight * (config.RisersNumber3 - 3) + travelLengthValue8
                            + config.LandingBeamWidth.Value.ToAPI());
                        dStairWidth = config.RunWidth.ConvertToAPI() * 2
                            + dRiserHeight * (config.RisersNumber2);
                    }
                    else
                    {
                        dStairSpan = Math.Max(dRiserHeight * (config.RisersNumber1 - 1) + travelLengthValue8,
                              dRiserHeight * (config.RisersNumber3 - 2) + travelLengthValue8);
                        dStairWidth = config.RunWidth.ConvertToAPI() * 2
                            + dRiserHeight * (config.RisersNumber2);
                    }
                    return true;
                case StairsStyles.Ten://剪刀梯
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // Uses the stairs' overall desired riser count rather than the per-run
                        // numbers.
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 2)
                        + config.LandingBeamWidth.Value.ToAPI() + config.LandingLength1.Value.ToAPI();
                    }
                    else
                    {
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 1) +
                            config.LandingLength1.Value.ToAPI();
                    }
                    return true;
                case StairsStyles.Eleven://交叉梯
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // Without a beam, the default span of tread depth times riser count stays
                        // in place.
                        dStairSpan = dRiserHeight * (dNumberOfRisers - 1)
                        + config.LandingBeamWidth.Value.ToAPI();
                    }
                    return true;
                case StairsStyles.Twelve://圆弧梯
                    // Returning false makes CheckChangeInsertLine skip the insert-location shift.
                    return false;
            }
            return false;
        }

        /// <summary>
        /// 检查改变插入直线
        /// </summary>
        protected Line CheckChangeInsertLine(Line insertLine, Stairs stairs, IStairsConfig config)
        {
            // Two styles shift the picked line sideways first: one by the side width plus the
            // parallel offset, the other by the horizontal length of a side run. The offset
            // direction is taken from the line turned by RotateByStart(−π/2).
            switch (config.StairsStyle)
            {
                case StairsStyles.Five: //双分平行楼梯
                    Transform transform5 = (insertLine.RotateByStart(-Math.PI * 0.5).Direction
                        * (config.RunWidthSide.Value.ToAPI() + config.RunParallelOffset.Value.ToAPI())).GetTransform();
                    insertLine = insertLine.GetTransformedEx(transform5) as Line;
                    break;
                case StairsStyles.Six://双分平行90度转弯楼梯
                    Transform transform6 = null;
                    //起步梁后扣除
                    if (config.LandingBeamWidth != null)
                    {
                        // With a beam, the shift is one tread short of RisersNumber2 treads plus
                        // the beam width. This matches the width term used in
                        // GetStairSpanAndWidth.
                        transform6 = (insertLine.RotateByStart(-Math.PI * 0.5).Direction
                            * ((config.RisersNumber2 - 1)
                            * stairs.ActualTreadDepth
                            + config.LandingBeamWidth.Value.ToAPI())).GetTransform();
                    }
                    else
                    {
                        transform6 = (insertLine.RotateByStart(-Math.PI * 0.5).Direction
                            * (config.RisersNumber2
                            * stairs.ActualTreadDepth)).GetTransform();
                    }

                    insertLine = insertLine.GetTransformedEx(transform6) as Line;
                    break;
            }

            // The fallback result is the line turned by RotateByStart(−π/2), returned unchanged
            // when no span or width is available.
            Line line = insertLine.RotateByStart(-Math.PI * 0.5);
            //是否有计算
            var value = this.GetStairSpanAndWidth(stairs, config, out double dStairSpan, out double dStairWidth);
            if (!value)
            {
                return line;
            }
            // Center keeps the turned line. Left moves it back along the picked direction by the
            // span. Right does that and then also moves it back along the turned direction by the
            // width. Down moves it by the width only. Any other value keeps the fallback.
            switch (config.InsertLocation)
            {
                case InsertLocations.Center:
                    line = insertLine.RotateByStart(-Math.PI * 0.5);
                    break;
                case InsertLocations.Left:
                    Line left = insertLine.RotateByStart(-Math.PI * 0.5);
                    // For example, with a span of 15.9 the turned line moves 15.9 against the
                    // picked line's direction.
                    Transform leftT = (insertLine.Reverse().Direction * dStairSpan).GetTransform();
                    line = left.GetTransformedEx(leftT) as Line;
                    break;
                case InsertLocations.Right:
                    Line right = insertLine.RotateByStart(-Math.PI * 0.5);
                    Transform rightT = (insertLine.Reverse().Direction * dStairSpan).GetTransform();
                    Line line2 = right.GetTransformedEx(rightT) as Line;
                    Transform LeftT2 = (line2.Reverse().Direction * dStairWidth).GetTransform();
                    line = line2.GetTransformedEx(LeftT2) as Line;
                    break;
                case InsertLocations.Down:
                    Line down = insertLine.RotateByStart(-Math.PI * 0.5);
                    Transform downT = (down.Reverse().Direction * dStairWidth).GetTransform();
                    line = down.GetTransformedEx(downT) as Line;
                    break;
            }
            return line;
        }

        /// <summary>
        /// 添加栏杆
        /// </summary>
        /// <param name="stairs"></param>
        protected void CreateRailings(Stairs stairs)
        {
            // Runs in one transaction. An exception rolls it back and is shown, but is not
            // rethrown to Execute.
            var document = this.wrapper.Doc;
            using (Transaction subTrans = new Transaction(document, PubMethod.CreateUniqueName()))
            {
                try
                {
                    subTrans.StartTrans();

                    var railTypes = document.FilterElements<RailingType>();
                    var handTypes = document.FilterElements<HandRailType>();
                    var topTypes = document.FilterElements<TopRailType>();

                    // Looks up three template types by fixed unique id. If any one is missing, the
                    // method returns before CommitTrans, so no railing change is kept.
                    RailingType railType = railTypes.Find(p => p.UniqueId == "4af8a1f0-9b83-4b48-9c13-c40a35b39d12-00006287");
                    HandRailType handType = handTypes.Find(p => p.UniqueId == "e13e7357-515c-4938-9550-853713cd0607-0003b5a8");
                    TopRailType topType = topTypes.Find(p => p.UniqueId == "61478c9b-abaa-4b00-afb9-9490012b719e-0003b568");
                    if (railType == null || handType == null || topType == null)
                    {
                        return;
                    }
                    // Duplicates each template under its name plus a unique suffix. The duplicated
                    // railing type is then pointed at the duplicated handrail and top rail types,
                    // so edits do not reach the templates.
                    railType = railType.DuplicateT(railType.Name + PubMethod.CreateUniqueName());
                    handType = handType.DuplicateT(handType.Name + PubMethod.CreateUniqueName());
                    topType = topType.DuplicateT(topType.Name + PubMethod.CreateUniqueName());
                    railType.PrimaryHandrailType = handType.Id;
                    railType.TopRailType = topType.Id;

                    List<Element> rails = new List<Element>();

                    // Railings already hosted by the new stairs. The rails list stays empty when
                    // there are none.
                    var railingIds = stairs.GetAssociatedRailings();
                    if (railingIds != null && railingIds.Count > 0)
                    {
                        rails = railingIds.Select(document.GetElement).ToList();
                    }

                    // With no handrails chosen, every associated railing is deleted.
                    if (config.HandRailOption == HandRailOptions.None)
                    {
                        document.Delete(railingIds);
                    }
                    else
                    {
                        // If the stairs have no railing yet, one is created on the treads with the
                        // duplicated type. Otherwise each existing Railing is switched to that
                        // type.
                        if (railingIds.Count <= 0)
                        {
                            Railing.Create(document, stairs.Id, railType.Id, RailingPlacementPosition.Treads);
                        }
                        else
                        {
                            //更改类型
                            foreach (var item in rails.OfType<Railing>())
                            {
                                item.ChangeTypeId(railType.Id);
                            }
                        }


                        // For one-sided options, the railings are queried again so that a railing
                        // just created is included.
                        if (config.HandRailOption != HandRailOptions.Both)
                        {
                            railingIds = stairs.GetAssociatedRailings();
                            rails.Clear();
                            if (railingIds != null)
                            {
                                rails = railingIds.Select(document.GetElement).ToList();
                            }
                            // Deletion happens only when exactly two railings exist and both are
                            // Railing elements. The Left option deletes the first of the two and
                            // the Right option the second.
                            if (rails.Count == 2)
                            {
                                if (rails.TrueForAll(p => p is Railing))
                                {
                                    var leftRail = rails[0] as Railing;
                                    var rightRail = rails[1] as Railing;
                                    if (config.HandRailOption == HandRailOptions.Left)
                                    {
                                        document.Delete(leftRail.Id);
                                    }
                                    if (config.HandRailOption == HandRailOptions.Right)
                                    {
                                        document.Delete(rightRail.Id);
                                    }
                                }
                            }
                        }
                    }

                    subTrans.CommitTrans();
                }
                catch (Exception ex)
                {
                    // The error is shown here, and Execute still reports success afterwards.
                    subTrans.RollBackTrans();
                    MessageShow.Show(ex);
                }
            }
        }

        /// <summary>
        /// 创建其他楼梯
        /// </summary>
        /// <returns></returns>
        public Result CreateOtherStairs()
        {
            // Each style first loads its family symbol inside a short transaction, then checks
            // that the setup still has parameters and an open form, and finally places the
            // instance through FreeLayerInstance outside that transaction.
            var document = this.wrapper.Doc;
            switch (base.CreateType)
            {
                case StairsStyles.Elec:
                    Transaction subTrans = new Transaction(document, PubMethod.CreateGuidKey());
                    try
                    {
                        subTrans.StartTrans();
                        // A config that is not an IElecStairsSetup makes setup null, and the next
                        // access throws into the catch below.
                        IElecStairsSetup setup = this.config as IElecStairsSetup;
                        ElecSymbolService configService = new ElecSymbolService(document, setup.ElecStairsType);
                        // The symbol is looked up by the service's family name plus a fixed
                        // suffix. A null result undoes the load, informs the user and returns
                        // Cancelled.
                        var symbol = configService.GetFamilySymbol(configService.FamilyName + "_ZENTANOR");
                        if (symbol == null)
                        {
                            subTrans.RollBackTrans();
                            MessageShowBase.Infomation("当前的电梯类型无法加载");
                            return Result.Cancelled;
                        }
                        // The load is committed before the checks, so the family stays loaded even
                        // when a later check cancels.
                        subTrans.CommitTrans();
                        NamedParamSet parameters = setup.Parameters;
                        if (parameters == null || parameters.Count <= 0)
                        {
                            return Result.Cancelled;
                        }
                        // A disposed owner form means the dialog is gone, so nothing is placed.
                        if (setup.OwnerForm.IsDisposed)
                        {
                            return Result.Cancelled;
                        }
                        ElementId familyId = null;
                        // Each sub-type string maps to a fixed element id. Any unmatched string
                        // gets the same id as the first case.
                        switch (setup.SubType)
                        {
                            case "zentanor_estairs_null":
                                familyId = new ElementId(293770);
                                break;
                            case "zentanor_estairs_back":
                                familyId = new ElementId(289657);
                                break;
                            case "zentanor_estairs_left":
                                familyId = new ElementId(289702);
                                break;
                            case "zentanor_estairs_right":
                                familyId = new ElementId(289736);
                                break;
                            default:
                                familyId = new ElementId(293770);
                                break;
                        }
                        var cabFam = wrapper.Doc.GetElementT<FamilySymbol>(familyId);
                        // The cab id is added as a named parameter only when the document holds a
                        // FamilySymbol with that id.
                        if (cabFam != null)
                        {
                            parameters.Add(new NamedParam("轿厢", familyId));
                        }
                        return this.FreeLayerInstance(symbol, parameters);
                    }
                    catch
                    {
                        // Undoes the transaction and rethrows the exception to the caller.
                        subTrans.RollBackTrans();
                        throw;
                    }
                case StairsStyles.Auto:
                    Transaction autoTrans = new Transaction(document, PubMethod.CreateGuidKey());
                    try
                    {
                        autoTrans.StartTrans();
                        IAutoStairsSetup setup = this.config as IAutoStairsSetup;
                        AutoSymbolService configService = new AutoSymbolService(document);
                        var symbol = configService.GetFamilySymbol(configService.FamilyName + "_ZENTANOR");
                        if (symbol == null)
                        {
                            autoTrans.RollBackTrans();
                            MessageShowBase.Infomation("当前的电梯类型无法加载");
                            return Result.Cancelled;
                        }
                        autoTrans.CommitTrans();
                        NamedParamSet parameters = setup.Parameters;
                        if (parameters == null || parameters.Count <= 0)
                        {
                            return Result.Cancelled;
                        }
                        if (setup.OwnerForm.IsDisposed)
                        {
                            return Result.Cancelled;
                        }
                        // Places the instance with base.Config.Parameters.
                        return this.FreeLayerInstance(symbol, base.Config.Parameters);
                    }
                    catch
                    {
                        autoTrans.RollBackTrans();
                        throw;
                    }
                case StairsStyles.Floor:
                    FloorSymbolService floorConfig = new FloorSymbolService(document);
                    // Both floor styles share the generic path below with IFloorStairsSetup and
                    // differ only in their symbol service.
                    return this.CreateStairs<IFloorStairsSetup>(document, floorConfig);
                case StairsStyles.SingleRunFloor:
                    SingleFloorSymbolService singleFloorConfig = new SingleFloorSymbolService(document);
                    return this.CreateStairs<IFloorStairsSetup>(document, singleFloorConfig);
                default:
                    // Execute routes only the four handled styles here, so this is reached only
                    // when the method is called directly with another style.
                    return Result.Failed;
            }
        }

        /// <summary>
        /// 创建楼梯
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="document"></param>
        /// <param name="configService"></param>
        /// <returns></returns>
        private Result CreateStairs<T>(Autodesk.Revit.DB.Document document, FamilySymbolService configService)
            where T : IStairsSetup
        {
            using (Transaction subTrans = new Transaction(document, PubMethod.CreateGuidKey()))
            {
                try
                {
                    subTrans.StartTrans();
                    // The cast throws when config does not implement T. The catch then rolls back
                    // and rethrows.
                    var setup = (T)this.config;
                    var symbol = configService.GetFamilySymbol(configService.FamilyName + "_ZENTANOR");
                    if (symbol == null)
                    {
                        subTrans.RollBackTrans();
                        MessageShowBase.Infomation("当前的板式楼梯类型无法加载");
                        return Result.Cancelled;
                    }
                    // As in the other placement paths, the symbol load is committed before the
                    // parameter and form checks.
                    subTrans.CommitTrans();
                    var parameters = setup.Parameters;
                    if (parameters == null || parameters.Count <= 0 || setup.OwnerForm.IsDisposed)
                    {
                        return Result.Cancelled;
                    }

                    return this.FreeLayerInstance(symbol, parameters);
                }
                catch
                {
                    subTrans.RollBackTrans();
                    throw;
                }
            }
        }

        /// <summary>
        /// Wraps the configuration's CreateLandingBeams in its own transaction without a catch. In
        /// Execute, an exception reaches the outer handler and returns Failed even though the
        /// stairs were already committed by the scope.
        /// </summary>
        protected void CreateLandingBeam(BaseStairsConfiguration baseStairsConfig)
        {
            var document = wrapper.Doc;
            using (Transaction subTrans = new Transaction(document, PubMethod.CreateGuidKey()))
            {
                subTrans.StartTrans();
                baseStairsConfig.CreateLandingBeams();
                subTrans.CommitTrans();
            }
        }
    }
}
