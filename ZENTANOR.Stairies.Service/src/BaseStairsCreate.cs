/*
 * Base class for stair creation commands, holding the stair configuration that subclasses read in
 * Execute. ConfigurationStairsTypes copies a stair type, a run type, a landing type and, for beam
 * stairs, a stringer type from those already in the document. It sets their parameters from the
 * configuration, assigns the copied stair type to the stairs, writes the riser count and size
 * limits, and regenerates the document. If a source type is missing, it shows a message, deletes
 * the copies already made and returns without changing the stairs. It creates and deletes
 * elements, so it must run inside an open Revit transaction. CreateTransform and
 * GetElevationInsertLine build the placement transform and a level-shifted line from a reference
 * line.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 表示所有建楼梯命令的基类。
    /// </summary>
    public abstract class BaseStairsCreate : FamilyInstanceCreate, IStairsCreate
    {
        /// <summary>
        /// DuplicateTCheck appends this marker to copied type names. The stringer lookup skips any
        /// name containing "TSRA", so an earlier copy is never picked as the source for a new one.
        /// </summary>
        public const string TTYPEFLAG = "_TSRA_";

        /// <summary>
        /// Shared by every subclass. It is read here by CreateType, Config and
        /// ConfigurationStairsTypes.
        /// </summary>
        protected IStairsConfig config;

        public abstract Autodesk.Revit.UI.Result Execute();
        
        /// <summary>
        /// 初始化IStairsCreate的新实例。
        /// </summary>
        /// <param name="config">指定楼梯创建的参数集合。</param>
        /// <param name="wrapper">指定外部命令携带的数据。</param>
        public BaseStairsCreate(IStairsConfig config,ExternalDataWrapper wrapper) :
            base(wrapper)
        {
            this.config = config;
        }

        /// <summary>
        /// 获取楼梯样队的类型。
        /// </summary>
        public StairsStyles CreateType
        {
            get
            {
                return config.StairsStyle;
            }
        }

        /// <summary>
        /// 获取当前楼梯的参数配置。
        /// </summary>
        /// <param name="stairs"></param>
        public void ConfigurationStairsTypes(Autodesk.Revit.DB.Architecture.Stairs stairs)
        {
            Autodesk.Revit.DB.Document doc = stairs.Document;

            Autodesk.Revit.DB.Level baseLevel = config.BaseLevel;
            Autodesk.Revit.DB.Level topLevel = config.TopLevelR;

            //楼梯类型，


            List<Autodesk.Revit.DB.Architecture.StairsType> firstTypes = doc.FilterElements<Autodesk.Revit.DB.Architecture.StairsType>();


            // These lists are filled once, before any copy is made, so the lookups below only ever
            // see types that existed when the method began.
            List<Autodesk.Revit.DB.Architecture.StairsRunType> runTypes = doc.FilterElements<Autodesk.Revit.DB.Architecture.StairsRunType>();
            List<Autodesk.Revit.DB.Architecture.StairsLandingType> landingTypes = doc.FilterElements<Autodesk.Revit.DB.Architecture.StairsLandingType>();
            
            //获取 第一种类型
            Autodesk.Revit.DB.Architecture.StairsType firstType = firstTypes.Find(p => p.Name == "整体浇筑楼梯");

            // Fallback when no type has the exact name: the first type, in list order, whose name
            // contains both "整体" and "楼梯".
            if (firstType == null)
            {
                firstType = firstTypes.Find(p => p.Name.IndexOf("整体") > -1 && p.Name.IndexOf("楼梯") > -1);
            }

            //如果不是整体梯段，结果为null
            Autodesk.Revit.DB.Architecture.StairsRunType runType = runTypes.Find(p => p.Parameters.ExistsParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE) &&
                p.Name.IndexOf("板式梯梯段") == -1 && p.Name.IndexOf("梁式梯梯段") == -1);

            // The run type must have the underside-surface parameter, and its name must lack both
            // copy prefixes used below, so an earlier copy is not reused. Nothing has been created
            // at this point, so the early return needs no cleanup.
            if (firstType == null || runType == null)
            {
                MessageShowBase.Infomation("项目文件里不存在系统内置的楼梯类型");
                return;
            }

            Autodesk.Revit.DB.Architecture.StairsType secondType;

            // BeamStairs copies get the beam-stair prefixes. Every other option, including
            // SlabStairs, gets the slab-stair prefixes. Each name ends with a suffix from
            // PubMethod.CreateUniqueName.
            switch (config.StairTypeOption)
            {
                case StairTypeOptions.BeamStairs:
                    //以第一种作为基础版本，继续配置
                    secondType = firstType.DuplicateT<Autodesk.Revit.DB.Architecture.StairsType>("梁式梯_" + PubMethod.CreateUniqueName()); 
                    runType = runType.DuplicateT<Autodesk.Revit.DB.Architecture.StairsRunType>("梁式梯梯段_" + PubMethod.CreateUniqueName()); 
                    break;

                default:
                    //以第一种作为基础版本，继续配置
                    secondType = firstType.DuplicateT<Autodesk.Revit.DB.Architecture.StairsType>("板式梯_" + PubMethod.CreateUniqueName()); 
                    runType = runType.DuplicateT<Autodesk.Revit.DB.Architecture.StairsRunType>("板式梯梯段_" + PubMethod.CreateUniqueName()); 
                    break;
            }
            

            //获取 平台类型
            //平台类型默认只有两种（其它种类的类型，可能不起作用），
            Autodesk.Revit.DB.Architecture.StairsLandingType landignType = null;
            // The landing lookups exclude types whose names carry the prefixes used for copies, so
            // an earlier copy is never the source. If no matching type exists, the copies made
            // above are deleted and the method returns.
            switch(config.LangdingTypeOption)
            {
                // None and ZhengTi share one path. The source must have the thickness parameter,
                // and the copy is set to monolithic with a fixed thickness of 200 converted
                // through ToAPI.
                case LangdingTypeOptions.None:
                case LangdingTypeOptions.ZhengTi:
                    landignType = landingTypes.Find(p =>
                       p.Parameters.ExistsParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_LANDINGTYPE_THICKNESS) &&
                       p.Name.IndexOf("整体平台_") == -1 && p.Name.IndexOf("其它平台_") == -1);

                    if (landignType == null)
                    {
                        MessageShowBase.Infomation("项目文件里不存在系统内置的楼梯平台类型");
                        // Deletes the two copies made above so that a failed run leaves no new
                        // types behind.
                        doc.Delete(secondType.Id);
                        doc.Delete(runType.Id);
                        return;
                    }

                    landignType = landignType.DuplicateT<Autodesk.Revit.DB.Architecture.StairsLandingType>("整体平台_" + PubMethod.CreateUniqueName());
                    landignType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_LANDINGTYPE_HAS_MONOLITHIC_SUPPORT, 1);//整体
                    landignType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_LANDINGTYPE_THICKNESS, 200.0.ToAPI());
                    break;

                // For FeiZhengTi the source must lack the thickness parameter. The copy is made
                // non-monolithic and given its own tread (thickness 100, nosing 0) instead of
                // reusing the run's tread.
                case LangdingTypeOptions.FeiZhengTi:
                    landignType = landingTypes.Find(p =>
                       !p.Parameters.ExistsParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_LANDINGTYPE_THICKNESS) &&
                       p.Name.IndexOf("整体平台_") == -1 && p.Name.IndexOf("其它平台_") == -1);

                    if (landignType == null)
                    {
                        MessageShowBase.Infomation("项目文件里不存在系统内置的楼梯平台类型");
                        doc.Delete(secondType.Id);
                        doc.Delete(runType.Id);
                        return;
                    }

                    landignType = landignType.DuplicateT<Autodesk.Revit.DB.Architecture.StairsLandingType>("其它平台_" + PubMethod.CreateUniqueName());
                    landignType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_LANDINGTYPE_HAS_MONOLITHIC_SUPPORT, 0);//非整体

                    landignType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_TREAD, 1);
                    landignType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_TREAD_THICKNESS, 100.0.ToAPI());
                    landignType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_NOSING_LENGTH, 0.0.ToAPI()); 

                    landignType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_LANDINGTYPE_USE_SAME_TRISER_AS_RUN, 0);
                    break;
            }

            // Applied for every landing option before the run settings, and the stair type is then
            // configured around this landing.
            secondType.LandingType = landignType.Id;
            
            // Any option other than BeamStairs takes the slab branch, which matches the choice of
            // name prefixes in the first switch.
            switch (config.StairTypeOption)
            {
                case StairTypeOptions.SlabStairs:
                default:
                    //对于板式，下侧表面方式，默认应为“平滑式（平划式）”
                    if (config.SlabUnderFaceStyle != SlabUnderFaceStyles.PingHuaStyle)
                    {
                        // This is only a warning: the configured underside style is still written
                        // below.
                        MessageShowBase.Infomation("板式梯的下侧表面默认值应该为“平滑式”!");
                    }

                    switch (config.SlabUnderFaceStyle)
                    {
                        case SlabUnderFaceStyles.JieTiStyle:
                            // JieTi maps to 0 and PingHua to 1. Any other style leaves the value
                            // copied from the source type unchanged.
                            runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE, 0);
                            break;
                        case SlabUnderFaceStyles.PingHuaStyle:
                            runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE, 1);
                            break;
                    }

                    // SlabThickness must have a value here, because Nullable.Value throws when it
                    // is empty.
                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_STRUCTURAL_DEPTH, config.SlabThickness.Value.ToAPI());

                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT, 0);
                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_INTERMEDIATE_SUPPORT, 0);
                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT, 0);

                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_TREAD, 0);
                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_RISER, 0);


                    break;

                case StairTypeOptions.BeamStairs:
                    //对于梁式，下侧表面方式，默认应为“阶梯式（阶梯状）”
                    if (config.SlabUnderFaceStyle != SlabUnderFaceStyles.JieTiStyle)
                    {
                        MessageShowBase.Infomation("梁式梯的下侧表面默认值应该为“阶梯式”!");
                    }

                    switch (config.SlabUnderFaceStyle)
                    {
                        case SlabUnderFaceStyles.JieTiStyle:
                            runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE, 0);
                            break;

                        case SlabUnderFaceStyles.PingHuaStyle:
                            runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE, 1);
                            break;
                    }

                    // Beam stairs only get a warning for a non-zero slab thickness, and the value
                    // is written as given.
                    if (config.SlabThickness.Value != 0)
                    {
                        MessageShowBase.Infomation("梁式梯的“梯板厚度”缺省值应该为0");
                    }
                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_STRUCTURAL_DEPTH, config.SlabThickness.Value.ToAPI());
                    

                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT, 1); //选择梁
                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_INTERMEDIATE_SUPPORT, 0);
                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT, 1);//选择梁
                    

                    //梯边梁类型
                    List<Autodesk.Revit.DB.ElementType> elementTypes = doc.FilterElements<Autodesk.Revit.DB.ElementType>(new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_StairsStringerCarriage));
                    // The first choice is a stringer type whose name contains "梯边梁". The fallback
                    // is any type with the total-depth parameter. Both skip marked copies.
                    Autodesk.Revit.DB.ElementType beamType = elementTypes.Find(p => p.Name.IndexOf("梯边梁") > -1 && p.Name.IndexOf("TSRA")==-1);
                    if (beamType == null)
                    {
                        beamType = elementTypes.Find(p => p.Parameters.ExistsParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_SUPPORTTYPE_TOTAL_DEPTH) && p.Name.IndexOf("TSRA") == -1);                        
                    }

                    if (beamType == null)
                    {
                        MessageShowBase.Infomation("项目文件里不存在系统内置的梯边梁类型");
                        // At this point three copies exist, so the landing type copy is deleted
                        // along with the stair and run types.
                        doc.Delete(secondType.Id);
                        doc.Delete(runType.Id);
                        doc.Delete(landignType.Id);
                        return;
                    }

                    // The width and depth set below change only this copy, not the source type.
                    beamType = DuplicateTCheck(beamType);

                    beamType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH, config.StairBeamWidth.Value.ToAPI());
                    beamType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_SUPPORTTYPE_TOTAL_DEPTH, config.StairBeamHeight.Value.ToAPI());
                    // The depth on the run is the beam height minus the riser height, floored at
                    // 0. For example, 400 − 150 gives 250, and 120 − 150 gives 0.
                    double numd = config.StairBeamHeight.Value - config.RiserHeight;
                    if (numd < 0)
                        numd = 0;
                    beamType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_SUPPORTTYPE_STRUCTURAL_DEPTH_ON_RUN, numd.ToAPI());
                    
                    // Both side support types point to the same copy, even when the position below
                    // enables only one side.
                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT_TYPE, beamType.Id);
                    secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT_TYPE, beamType.Id);

                    // Each listed position sets all three support flags. Any other value keeps the
                    // earlier setting of left and right on and intermediate off.
                    switch (config.StairBeamPosition)
                    {
                        case StairBeamPositions.Left:
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT, 1);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT, 0);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_INTERMEDIATE_SUPPORT, 0);
                            break;

                        case StairBeamPositions.LeftRight:
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT, 1);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT, 1);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_INTERMEDIATE_SUPPORT, 0);
                            break;

                        case StairBeamPositions.Right:
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT, 0);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT, 1);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_INTERMEDIATE_SUPPORT, 0);
                            break;

                        case StairBeamPositions.Center:
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT, 0);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT, 0);
                            secondType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRSTYPE_INTERMEDIATE_SUPPORT, 1);
                            break;
                    }
                     
                    // Unlike slab stairs, beam stairs turn on separate treads and risers, with
                    // thicknesses taken from the configuration.
                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_TREAD, 1);
                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_RISER, 1);

                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_TREAD_THICKNESS, config.TreadThickness.Value.ToAPI());
                    
                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_TRISERTYPE_RISER_THICKNESS, config.RiserThickness.Value.ToAPI());

                    // For ZhengBeam, a non-zero tread-to-beam-bottom value triggers a message and
                    // is replaced by 0 (for example, 50 becomes 0). Other beam options keep the
                    // configured value.
                    double bmTLen = config.StairBeamToTreadLen.Value;
                    if (config.StairBeamOption == StairBeamOptions.ZhengBeam )
                    {
                        if (config.StairBeamToTreadLen.Value != 0)
                        {
                            MessageShowBase.Infomation("选择“正梁“，则“踏步距梁底”的值应为0");
                            bmTLen = 0;
                        }
                    }
                    //配置“梯板厚度”
                    runType.SetParameter(Autodesk.Revit.DB.BuiltInParameter.STAIRS_RUNTYPE_STRUCTURAL_DEPTH, bmTLen.ToAPI());
                    break;
            }

            // The run type is attached only after all its parameters are set.
            secondType.RunType = runType.Id;

           // After this switch, the stairs take their behaviour from the configured copy rather
           // than their previous type.
           stairs.ChangeTypeId(secondType.Id);
            
            // Negative counts for any of the three parts are treated as 0. For example, 10, 8 and
            // −1 give 18 risers.
            stairs.DesiredRisersNumber = (config.RisersNumber1 < 0 ? 0 : config.RisersNumber1) +
                (config.RisersNumber2 < 0 ? 0 : config.RisersNumber2) + (config.RisersNumber3 < 0 ? 0 : config.RisersNumber3);
           
            stairs.ActualTreadDepth = config.TreadDepth.ConvertToAPI();

            // The riser and tread limits are written to the copied type after the type change.
            // Regenerate then brings the document up to date before the caller reads the stairs.
            secondType.MaxRiserHeight=config.RiserHeight.ConvertToAPI();
            secondType.MinTreadDepth=config.TreadDepth.ConvertToAPI();
            secondType.MinRunWidth=config.RunWidth.ConvertToAPI();
            stairs.Document.Regenerate();       
        }

        /// <summary>
        /// 当发现楼梯类型参数设置的被改变的时候，采用复制一个新的楼梯类型。
        /// </summary>
        /// <typeparam name="T">指定type的类型。</typeparam>
        /// <param name="elementType">指定Revit类型。</param>
        /// <returns></returns>
        public T DuplicateTCheck<T>(T elementType) where T : Autodesk.Revit.DB.ElementType
        {
            // For a type named X, the copy is named X + "_TSRA_" + a suffix from CreateUniqueName.
            // That marker is what the stringer lookup uses to exclude copies.
            return elementType.DuplicateT<T>(elementType.Name + TTYPEFLAG + PubMethod.CreateUniqueName());
        }

        /// <summary>
        /// 根据 参考线 和 配置类，获取梯段放置线。
        /// </summary>
        /// <param name="insertLine"></param>
        /// <returns></returns>
        public Autodesk.Revit.DB.Transform CreateTransform(Autodesk.Revit.DB.Line insertLine)
        {
            // The start point of the line returned by NewZ serves both as the translation target
            // and as the centre of the rotation about Z.
            Autodesk.Revit.DB.Line zLine = insertLine.NewZ();

            Autodesk.Revit.DB.XYZ pnt1 = zLine.StartPoint();

            //整体偏移
            Autodesk.Revit.DB.Transform translation = PubMethodR.CreateTranslation(pnt1);

            //正确旋转
            Autodesk.Revit.DB.Transform rotation = PubMethodR.CreateRotation(pnt1, Autodesk.Revit.DB.XYZ.BasisZ, zLine.GetSlopeRadian());

            // The product applies the translation first and the rotation second. For example, the
            // origin moves to pnt1, and the rotation about pnt1 leaves it there, so the result's
            // origin is pnt1.
            Autodesk.Revit.DB.Transform transform = rotation.Multiply(translation);

            return transform;
        }

        /// <summary>
        /// 以参考线的起点为基础，沿其方向按指定宽度生成位于指定标高处的线段。
        /// </summary>
        /// <param name="insertLine">指定参考线。</param>
        /// <param name="elevation">指定标高。</param>
        /// <param name="width">指定沿方向的长度。</param>
        /// <returns></returns>
        public Autodesk.Revit.DB.Line GetElevationInsertLine(Autodesk.Revit.DB.Line insertLine,double elevation,double width)
        {
            Autodesk.Revit.DB.XYZ pnt1 = insertLine.StartPoint(); //以开始点为基础，进行“标高偏移”

            Autodesk.Revit.DB.XYZ slope = insertLine.Direction;//获取楼梯转换后的梯段的方向向量

            // Line.Direction is a unit vector, so pnt2 lies exactly width along the line from the
            // start point. For example, start (2,3,5), direction (1,0,0), width 4 gives (6,3,5).
            Autodesk.Revit.DB.XYZ pnt2 = pnt1 + slope * width;

            // Both ends are moved to the given elevation only after pnt2 is computed. The example
            // above becomes (2,3,10)–(6,3,10) at elevation 10.
            pnt1 = pnt1.NewZ(elevation);
            pnt2 = pnt2.NewZ(elevation);

            return PubMethodR.CreateBound(pnt1, pnt2);
        }

        /// <summary>
        /// 获取外部命令携带的数据。
        /// </summary>
        public ExternalDataWrapper Wrapper
        {
            get
            {
                return wrapper;
            }
        }

        /// <summary>
        /// 获取楼梯创建的参数集合。
        /// </summary>
        public IStairsConfig Config
        {
            get
            {
                return config;
            }
        }
    }


}
