/*
 * Builds Revit roofs from a closed outline. The outline comes either from elements picked by a box
 * or from a loop of curves the user picks. Execute takes that outline, grows it by the eave offset
 * and gets or creates a roof type named after the geometry mode and thickness. It then creates a
 * footprint roof, or an extrusion roof for the arc mode, and assigns the edge slopes the mode
 * calls for. Every model change runs in its own short transaction, so a failure in a later step
 * leaves the earlier elements in place. GetPickTarget turns the chosen create-type flags into the
 * pick filter used by the box selection.
 */
namespace ZENTANOR.Roof
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.Exceptions;
    using Autodesk.Revit.UI;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.FrameSection;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.Roof.Service;

    /// <summary>
    /// Roof command that handles every geometry mode in one Execute. Each mode repeats the same
    /// outline-to-footprint preparation and differs only in how slopes are assigned or in the
    /// element it creates.
    /// </summary>
    public class AllRoofCreate : AbstractRoofCreate
    {
        /// <summary>
        /// Kept in this class as well as passed to the base constructor, because Execute reads
        /// selection, type, level, offset and slope settings from it throughout.
        /// </summary>
        protected IRoofSetup setup;

        /// <summary>
        /// Stores the same setup instance in the base and in this class, so both see the same
        /// settings object.
        /// </summary>
        public AllRoofCreate(ExternalDataWrapper wrapper, IRoofSetup setup)
            : base(wrapper, setup)
        {
            this.setup = setup;
        }

        /// <summary>
        /// Returns the stored setup through the IRoofConfig interface, so callers get a read view
        /// of the same instance Execute uses.
        /// </summary>
        public IRoofConfig Setup
        {
            get
            {
                return setup;
            }
        }

        /// <summary>
        /// Follows a fixed order: collect closed outlines into selectCurves, stop early if the
        /// owner form was disposed, resolve the roof type in one transaction, then create roofs per
        /// outline and set their slopes. Any exception that reaches the outer handlers, including a
        /// cancelled pick, returns Cancelled. Roofs already committed by then stay in the document.
        /// </summary>
        public override Result Execute()
        {
            try
            {

                var wrapper = this.Wrapper;
                // SelectType decides where the outline comes from. Any value other than DrawForm
                // or PickLine leaves selectCurves empty, so no roof is built later, although the
                // roof type is still fetched.
                var selectType = setup.SelectType;
                var createType = setup.CreateType;
                var selectCurves = new List<CurveArray>();
                switch (selectType)
                {
                    // Box selection: elements are filtered by the flags from GetPickTarget, and
                    // their footprint curves are searched for closed polygons.
                    case SelectTypes.DrawForm:
                        var createdStyle = new CreateStyleUnitls(wrapper);
                        PickTargets pickTarget = GetPickTarget(createType);

                        var elms = createdStyle.PickElementsByBox(pickTarget);

                        // An empty or null pick shows a message and fails before any transaction
                        // starts.
                        if (elms == null || elms.Length == 0)//没有选中任何图元时 退出该命令
                        {
                            MessageShowBase.Infomation("没有选择到任何对象，请重试！");
                            return Result.Failed;
                        }

                        double offsetwide = 200;
                        var sideType = SideTypes.Outline;

                        // The fixed offsetwide value and the Outline side type are passed through
                        // unchanged to build the footprint curve set.
                        var curves = ClosedArea.GetRoofFootPrintCurveInfos(elms, offsetwide, sideType);


                        // Only the polygon the finder reports as MaxCombinPolygon is used, so at
                        // most one outline comes from this branch, even when several closed areas
                        // are found.
                        TopologyPolyFinder tpf = new TopologyPolyFinder(curves, 0);
                        TopologyPolygonSet polySet = tpf.Find();
                        TopologyPolygon tp = polySet.MaxCombinPolygon;
                        if (tp != null)
                        {
                            CurveArray curveArray = new CurveArray();

                            selectCurves.Add(tp.CurveArray);
                        }
                        // Covers the case where the finder returns no combined polygon, so later
                        // steps never run with an empty outline list.
                        if (selectCurves.Count == 0)//没有找到封闭区域时候 退出提示
                        {
                            MessageShowBase.Infomation("未找到封闭区域，请重新选择！");
                            return Result.Failed;
                        }


                        break;
                    // Curve picking: the user draws or picks a loop, and its curves become the
                    // single outline.
                    case SelectTypes.PickLine:
                        ElementCreateStyle el = new ElementCreateStyle(wrapper);
                        var base_curves = el.GetCreateCurve(CreateStyles.Loop);
                        // A null or empty result is reported as Cancelled, not Failed, and no
                        // message is shown.
                        if (base_curves == null || base_curves.Count <= 0)
                        {
                            return Result.Cancelled;
                        }

                        // A loop that is not closed fails silently, because a footprint roof needs
                        // a closed profile.
                        if (CurveLoop.Create(base_curves).IsOpen())
                        {
                            return Result.Failed;
                        }

                        // The list is rebuilt here, so this branch always yields exactly one
                        // CurveArray, holding the picked curves in their picked order.
                        selectCurves = new List<CurveArray>();
                        CurveArray curveArray1 = new CurveArray();
                        foreach (var curve in base_curves)
                        {
                            curveArray1.Append(curve);
                        }
                        selectCurves.Add(curveArray1);
                        break;
                    default:
                        break;
                }
                // ************************************************对话框关闭********************************************************************
                if (setup.OwnerForm.IsDisposed)
                {
                    return Result.Succeeded;
                }
                // *************************************************准备工作制作屋檐偏移*********************************************************
                var extendOffset = setup.ExtendOffset.ToAPI();
                //*************************************************创建屋顶类型***************************************************************
                RoofType roofType = setup.RoofType;
                // A negative thickness means none was entered; the value is then read from the
                // chosen roof type's structure. Zero is kept as entered, because only values below
                // zero take this branch.
                double roofThick = setup.Thickness;
                string name = null;
                if (roofThick.IsLess(0))
                {
                    roofThick = roofType.GetRoofStructThickMm();
                }

                // Only the type lookup runs in this transaction. If it throws, it is rolled back
                // and rethrown, and the outer catch turns that into Cancelled.
                TransManager.BeginTransaction();
                try
                {
                    switch (setup.GeomType)
                    {
                        // Common and SameSlope produce the same type name, so both share one roof
                        // type for a given thickness. For example, a thickness of 120 gives the
                        // same name followed by "120 mm" in both cases.
                        case RoofGeomTypes.Common:
                            name = "常规屋顶 " + roofThick + " mm";
                            break;
                        case RoofGeomTypes.SameSlope:
                            name = "常规屋顶 " + roofThick + " mm";
                            break;
                        case RoofGeomTypes.UnilSlope:
                            name = "双坡屋顶 " + roofThick + " mm";
                            break;
                        case RoofGeomTypes.CrossSlope:
                            name = "四坡屋顶 " + roofThick + " mm";
                            break;
                        case RoofGeomTypes.MulitSlope:
                            name = "多坡屋顶 " + roofThick + " mm";
                            break;
                        case RoofGeomTypes.ArchSlope:
                            name = "弧线屋顶 " + roofThick + " mm";
                            break;
                        // Spike gets a type name here, but the creation switch below has no Spike
                        // case, so only the roof type is fetched or made for it.
                        case RoofGeomTypes.Spike:
                            name = "攒尖屋顶 " + roofThick + " mm";
                            break;
                        // With an unlisted geometry type, name stays null and is still passed to
                        // GetRoofType.
                        default:
                            break;
                    }

                    // The returned type replaces the one chosen in setup. Every roof below uses
                    // the type that matches this name and thickness.
                    roofType = wrapper.Doc.GetRoofType(name, roofThick);
                    TransManager.CommitTransaction();
                }
                catch
                {
                    TransManager.RollBackTransaction();
                    throw;
                }
                //*************************************************获取屋顶标高****************************************************************
                Level level = setup.Level;

                //*************************************************创建屋顶***************************************************************

                switch (setup.GeomType)
                {
                    // Plain footprint roof: outline offset by the eave distance, placed on the
                    // setup level, with no slope settings made here.
                    case RoofGeomTypes.Common:
                        foreach (CurveArray one in selectCurves)
                        {

                            // Each outline is passed through NewZ and then grown by extendOffset.
                            // The result is both the footprint and the source for the CurveLoop
                            // used in the later plane checks.
                            var offset = one.NewZ().OffsetCurvies(extendOffset);
                            var profile = CurveLoop.Create(offset.ToList());
                            ModelCurveArray retCurvs;
                            // CreateFootPrintRoof also returns the model curves of the footprint
                            // edges. The slope branches below work on those curves, not on the
                            // input geometry.
                            var footRoof = CreateFootPrintRoof(offset, level, roofType, out retCurvs);

                            var offsetLevel = setup.LevelOffset.ConvertToAPI();
                            // The level offset is applied only when it is greater than zero. Zero
                            // or negative values leave the roof's base offset parameter as
                            // created.
                            if (offsetLevel.IsThan(0))
                            {
                                BeginTransaction();
                                footRoof.SetParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, offsetLevel);
                                CommitTransaction();
                            }
                        }
                        break;
                    // Single-slope roof: only edges parallel to the chosen axis on one side get a
                    // slope, using the first slope value.
                    case RoofGeomTypes.SameSlope:
                        foreach (var one in selectCurves)
                        {
                            var offset = one.NewZ().OffsetCurvies(extendOffset);
                            var profile = CurveLoop.Create(offset.ToList());
                            ModelCurveArray retCurvs;
                            var footRoof = CreateFootPrintRoof(offset, level, roofType, out retCurvs);

                            var offsetLevel = setup.LevelOffset.ConvertToAPI();
                            if (offsetLevel.IsThan(0))
                            {
                                BeginTransaction();
                                footRoof.SetParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, offsetLevel);
                                CommitTransaction();
                            }

                            // Slopes are only assigned when the offset outline lies in a plane.
                            // Otherwise the roof stays as created, with no slope-defining edges
                            // set here.
                            if (profile.HasPlaneEx())
                            {
                                var plane = profile.GetPlane();

                                var origin = plane.Origin;


                                // Short 20-unit reference lines through the profile plane's
                                // origin, one along its X direction and one along its Y direction.
                                // Only their direction and position matter, not their length.
                                var lineHorizon = PubMethodR.CreateBound(plane.Origin - plane.XVec.Normalize() * 10, plane.Origin + plane.XVec.Normalize() * 10);
                                var lineVerticle = PubMethodR.CreateBound(plane.Origin - plane.YVec.Normalize() * 10, plane.Origin + plane.YVec.Normalize() * 10);
                                var roofSlopeLine = setup.RoofSlopeLine;
                                var roofLine = roofSlopeLine == RoofSlopeLines.X ? lineHorizon : lineVerticle;

                                var angle = roofLine.GetSlopeRadian();
                                // The rotation about Z through the line's start point comes first,
                                // then the translation that moves that start point to the origin.
                                // trf2.Multiply(trf) applies trf before trf2. The same transform
                                // is applied to each parallel edge below.
                                var trf = PubMethodR.CreateRotation(roofLine.StartPoint(), XYZ.BasisZ, angle);
                                var trf2 = PubMethodR.CreateTranslation(XYZ.Zero - roofLine.StartPoint());
                                var tr = trf2.Multiply(trf);

                                var roofLine_convert = (Line)roofLine.GetTransformedEx(tr);

                                // The first slope value is turned into radians with ToRadian, and
                                // its tangent is stored as the slope. For example, 0.5236 radians
                                // gives about 0.577, a rise of 0.577 per unit run.
                                var angleDef = setup.SlopeAnglies.First().ToRadian();
                                angleDef = Math.Tan(angleDef);

                                //设置屋顶坡度
                                BeginTransaction();
                                // A failure while setting slopes is rolled back and swallowed. The
                                // footprint roof committed earlier stays, without slopes, and the
                                // loop moves on to the next outline.
                                try
                                {
                                    var curvelistModel = new List<ModelCurve>();
                                    foreach (ModelCurve modelcurve in retCurvs)
                                    {
                                        var modelCurve = modelcurve.GeometryCurve;
                                        if (modelCurve.IsLine())
                                        {
                                            var oneLine = modelCurve.GetLine();
                                            // Only straight footprint edges parallel to the
                                            // reference line are candidates. Arcs and non-parallel
                                            // edges never define a slope in this mode.
                                            if (roofLine.IsParallel(oneLine, false))
                                            {
                                                var oneLine_convert = (Line)oneLine.GetTransformedEx(tr);
                                                // In the transformed frame, the sign of Y at the
                                                // edge's start point splits the parallel edges into
                                                // two groups. Only the group with negative Y gets a
                                                // slope here.
                                                if (oneLine_convert.StartPoint().Y.IsLess(0))
                                                {
                                                    footRoof.set_DefinesSlope(modelcurve, true);
                                                    footRoof.set_SlopeAngle(modelcurve, angleDef);
                                                }
                                                else
                                                {
                                                    curvelistModel.Add(modelcurve);
                                                }
                                            }
                                            else
                                            {
                                                curvelistModel.Add(modelcurve);
                                            }
                                        }
                                    }
                                    CommitTransaction();
                                }

                                catch
                                {
                                    RollBackTransaction();
                                }
                            }
                        }
                        break;
                    // Two-sided slope: parallel edges on both sides define a slope. The negative-Y
                    // side takes the first value and the other side takes the second.
                    case RoofGeomTypes.UnilSlope:
                        foreach (var one in selectCurves)
                        {
                            var offset = one.NewZ().OffsetCurvies(extendOffset);

                            var profile = CurveLoop.Create(offset.ToList());
                            ModelCurveArray retCurvs;
                            var footRoof = CreateFootPrintRoof(offset, level, roofType, out retCurvs);

                            var offsetLevel = setup.LevelOffset.ConvertToAPI();
                            if (offsetLevel.IsThan(0))
                            {
                                BeginTransaction();
                                footRoof.SetParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, offsetLevel);
                                CommitTransaction();
                            }


                            if (profile.HasPlaneEx())
                            {

                                var plane = profile.GetPlane();

                                var lineHorizon = PubMethodR.CreateBound(plane.Origin - plane.XVec.Normalize() * 10, plane.Origin + plane.XVec.Normalize() * 10);
                                var lineVerticle = PubMethodR.CreateBound(plane.Origin - plane.YVec.Normalize() * 10, plane.Origin + plane.YVec.Normalize() * 10);
                                var roofSlopeLine = setup.RoofSlopeLine;
                                var roofLine = roofSlopeLine == RoofSlopeLines.X ? lineHorizon : lineVerticle;


                                var angle = roofLine.GetSlopeRadian();
                                var trf = PubMethodR.CreateRotation(roofLine.StartPoint(), XYZ.BasisZ, angle);
                                var trf2 = PubMethodR.CreateTranslation(XYZ.Zero - roofLine.StartPoint());
                                var tr = trf2.Multiply(trf);

                                var roofLine_convert = (Line)roofLine.GetTransformedEx(tr);


                                var angleDef = setup.SlopeAnglies.First().ToRadian();

                                // Needs at least two slope values. With fewer, the indexing throws
                                // outside the inner try, so the outer handler returns Cancelled
                                // after this roof has already been created.
                                var angleDef1 = setup.SlopeAnglies[1].ToRadian();

                                angleDef = Math.Tan(angleDef);
                                angleDef1 = Math.Tan(angleDef1);

                                BeginTransaction();
                                try
                                {
                                    foreach (ModelCurve modelcurve in retCurvs)
                                    {
                                        var modelCurve = modelcurve.GeometryCurve;
                                        if (modelCurve.IsLine())
                                        {
                                            var oneLine = modelCurve.GetLine();
                                            // Edges that are not parallel to the chosen axis keep
                                            // their default slope setting, which gives the gable
                                            // ends.
                                            if (roofLine.IsParallel(oneLine, false))
                                            {
                                                var oneLine_convert = (Line)oneLine.GetTransformedEx(tr);
                                                if (oneLine_convert.StartPoint().Y.IsLess(0))
                                                {
                                                    footRoof.set_DefinesSlope(modelcurve, true);
                                                    footRoof.set_SlopeAngle(modelcurve, angleDef);
                                                }
                                                else
                                                {
                                                    footRoof.set_DefinesSlope(modelcurve, true);
                                                    footRoof.set_SlopeAngle(modelcurve, angleDef1);
                                                }
                                            }
                                        }
                                    }

                                    CommitTransaction();
                                }

                                catch
                                {
                                    RollBackTransaction();
                                }
                            }

                        }
                        break;
                    // Four-sided slope: edges parallel to the X line and edges parallel to the Y
                    // line each get their own pair of values. This mode ignores RoofSlopeLine.
                    case RoofGeomTypes.CrossSlope:
                        foreach (var one in selectCurves)
                        {
                            var offset = one.NewZ().OffsetCurvies(extendOffset);
                            var profile = CurveLoop.Create(offset.ToList());
                            ModelCurveArray retCurvs;
                            var footRoof = CreateFootPrintRoof(offset, level, roofType, out retCurvs);

                            var offsetLevel = setup.LevelOffset.ConvertToAPI();
                            if (offsetLevel.IsThan(0))
                            {
                                BeginTransaction();
                                footRoof.SetParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, offsetLevel);
                                CommitTransaction();
                            }

                            if (profile.HasPlaneEx())
                            {
                                var plane = profile.GetPlane();

                                var lineHorizon = PubMethodR.CreateBound(plane.Origin - plane.XVec.Normalize() * 10, plane.Origin + plane.XVec.Normalize() * 10);
                                var lineVerticle = PubMethodR.CreateBound(plane.Origin - plane.YVec.Normalize() * 10, plane.Origin + plane.YVec.Normalize() * 10);
                                var roofSlopeLine = setup.RoofSlopeLine;
                                var roofLine1 = lineHorizon;
                                var roofLine2 = lineVerticle;



                                var angle1 = roofLine1.GetSlopeRadian();
                                // Each axis gets its own transform, built the same way as in the
                                // single-line modes, so each group of parallel edges is split by Y
                                // sign in its own frame.
                                var trf1 = PubMethodR.CreateRotation(roofLine1.StartPoint(), XYZ.BasisZ, angle1);
                                var trf2 = PubMethodR.CreateTranslation(XYZ.Zero - roofLine1.StartPoint());
                                var tr1 = trf2.Multiply(trf1);

                                var angle2 = roofLine2.GetSlopeRadian();
                                var trf3 = PubMethodR.CreateRotation(roofLine2.StartPoint(), XYZ.BasisZ, angle2);
                                var trf4 = PubMethodR.CreateTranslation(XYZ.Zero - roofLine2.StartPoint());
                                var tr2 = trf4.Multiply(trf3);
                                var roofLine_convert1 = (Line)roofLine1.GetTransformedEx(tr1);
                                var roofLine_convert2 = (Line)roofLine2.GetTransformedEx(tr2);

                                // Needs four slope values. Edges parallel to the X line use
                                // entries 2 and 3, and edges parallel to the Y line use entries 0
                                // and 1, in each case the negative-Y side first.
                                var angleDef = Math.Tan(setup.SlopeAnglies[2].ToRadian());
                                var angleDef1 = Math.Tan(setup.SlopeAnglies[3].ToRadian());

                                var angleDef2 = Math.Tan(setup.SlopeAnglies[0].ToRadian());
                                var angleDef3 = Math.Tan(setup.SlopeAnglies[1].ToRadian());

                                BeginTransaction();
                                try
                                {
                                    foreach (ModelCurve modelcurve in retCurvs)
                                    {
                                        var modelCurve = modelcurve.GeometryCurve;
                                        if (modelCurve.IsLine())
                                        {
                                            var oneLine = modelCurve.GetLine();
                                            // An edge is tested against the X line first, so the
                                            // else-if only sees edges that are not parallel to it.
                                            // An edge that matches neither line keeps its default.
                                            if (roofLine1.IsParallel(oneLine, false))
                                            {
                                                var oneLine_convert = (Line)oneLine.GetTransformedEx(tr1);
                                                if (oneLine_convert.StartPoint().Y.IsLess(0))
                                                {
                                                    footRoof.set_DefinesSlope(modelcurve, true);
                                                    footRoof.set_SlopeAngle(modelcurve, angleDef);
                                                }
                                                else
                                                {
                                                    footRoof.set_DefinesSlope(modelcurve, true);
                                                    footRoof.set_SlopeAngle(modelcurve, angleDef1);
                                                }
                                            }
                                            else if (roofLine2.IsParallel(oneLine, false))
                                            {
                                                var oneLine_convert = (Line)oneLine.GetTransformedEx(tr2);
                                                if (oneLine_convert.StartPoint().Y.IsLess(0))
                                                {
                                                    footRoof.set_DefinesSlope(modelcurve, true);
                                                    footRoof.set_SlopeAngle(modelcurve, angleDef2);
                                                }
                                                else
                                                {
                                                    footRoof.set_DefinesSlope(modelcurve, true);
                                                    footRoof.set_SlopeAngle(modelcurve, angleDef3);
                                                }
                                            }
                                        }
                                    }
                                    CommitTransaction();
                                }
                                catch
                                {
                                    RollBackTransaction();
                                }
                            }
                        }

                        break;
                    // Multi-slope roof: every straight footprint edge defines a slope with the
                    // first value, whatever its direction, which gives a hip-like roof on any
                    // polygon.
                    case RoofGeomTypes.MulitSlope:
                        foreach (var one in selectCurves)
                        {
                            var offset = one.NewZ().OffsetCurvies(extendOffset);
                            var profile = CurveLoop.Create(offset.ToList());
                            ModelCurveArray retCurvs;

                            var footRoof = CreateFootPrintRoof(offset, level, roofType, out retCurvs);

                            var offsetLevel = setup.LevelOffset.ConvertToAPI();
                            if (offsetLevel.IsThan(0))
                            {
                                BeginTransaction();
                                footRoof.SetParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, offsetLevel);
                                CommitTransaction();
                            }


                            if (profile.HasPlaneEx())
                            {
                                var plane = profile.GetPlane();
                                var origin = plane.Origin;


                                var lineHorizon = PubMethodR.CreateBound(plane.Origin - plane.XVec.Normalize() * 10, plane.Origin + plane.XVec.Normalize() * 10);
                                var lineVerticle = PubMethodR.CreateBound(plane.Origin - plane.YVec.Normalize() * 10, plane.Origin + plane.YVec.Normalize() * 10);
                                var roofSlopeLine = setup.RoofSlopeLine;


                                var angleDef = setup.SlopeAnglies.First().ToRadian();
                                angleDef = Math.Tan(angleDef);


                                BeginTransaction();
                                try
                                {
                                    var curvelistModel = new List<ModelCurve>();
                                    foreach (ModelCurve modelcurve in retCurvs)
                                    {
                                        var modelCurve = modelcurve.GeometryCurve;
                                        // Arc edges are skipped, so curved parts of the footprint
                                        // never define a slope in this mode.
                                        if (modelCurve.IsLine())
                                        {
                                            {
                                                footRoof.set_DefinesSlope(modelcurve, true);
                                                footRoof.set_SlopeAngle(modelcurve, angleDef);
                                                curvelistModel.Add(modelcurve);
                                            }
                                        }
                                    }
                                    CommitTransaction();
                                }

                                catch
                                {
                                    RollBackTransaction();
                                }
                            }

                        }
                        break;
                    // Arched roof built as an extrusion, not a footprint. Only planar, rectangular
                    // outlines are handled, and any other outline creates nothing in this mode.
                    case RoofGeomTypes.ArchSlope:

                        foreach (var one in selectCurves)
                        {
                            var offset = one.NewZ().OffsetCurvies(extendOffset);
                            var profile = CurveLoop.Create(offset.ToList());

                            if (profile.HasPlaneEx())
                            {
                                var plane = profile.GetPlane();
                                if (profile.IsRectangular(plane))
                                {
                                    // Width and height are read in the profile plane's frame and
                                    // set the span of the reference lines and the depth of the
                                    // extrusion.
                                    var width = profile.GetRectangularWidth(plane);
                                    var height = profile.GetRectangularHeight(plane);



                                    // These lines run the full width or height of the rectangle
                                    // through its center. The chosen line is the arc's chord, and
                                    // linelenth is half of the other side. For example, width 20,
                                    // height 10 and the X option give a 20-unit chord and a
                                    // linelenth of 5.
                                    var lineHorizon = PubMethodR.CreateBound(plane.Origin - plane.XVec.Normalize() * (width / 2), plane.Origin + plane.XVec.Normalize() * (width / 2));
                                    var lineVerticle = PubMethodR.CreateBound(plane.Origin - plane.YVec.Normalize() * (height / 2), plane.Origin + plane.YVec.Normalize() * (height / 2));
                                    var roofSlopeLine = setup.RoofSlopeLine;
                                    var roofLine = roofSlopeLine == RoofSlopeLines.X ? lineHorizon : lineVerticle;
                                    var linelenth = roofSlopeLine == RoofSlopeLines.X ? height / 2 : width / 2;


                                    BeginTransaction();
                                    // Three points at level elevation: the chord's two ends and a
                                    // point 10 units below its middle. This gives a vertical
                                    // reference plane that contains the chord, used as the
                                    // extrusion sketch plane.
                                    var referencePlane = wrapper.DocCreater.NewReferencePlane2(
                                        roofLine.StartPoint().NewZ(level.Elevation),
                                        roofLine.EndPoint().NewZ(level.Elevation),
                                        roofLine.MiddlePoint().NewZ(level.Elevation) - XYZ.BasisZ * 10, wrapper.Doc.ActiveView);
                                    CommitTransaction();

                                    CurveArray curvearray = new CurveArray();
                                    // The arc runs from chord start to chord end through the
                                    // midpoint raised by the first slope value after ConvertToAPI.
                                    // In this mode that value is the rise of the arch, not an
                                    // angle.
                                    var arc = PubMethodR.NewArc(
                                        roofLine.StartPoint().NewZ(level.Elevation),
                                        roofLine.EndPoint().NewZ(level.Elevation),
                                        roofLine.MiddlePoint().NewZ(level.Elevation) + XYZ.BasisZ * setup.SlopeAnglies[0].ConvertToAPI());
                                    curvearray.Append(arc);
                                    // Extruding from -linelenth to +linelenth centers the roof on
                                    // the chord's plane. With the example above it covers -5 to 5,
                                    // the whole other side of the rectangle, before any eave
                                    // growth beyond that.
                                    var roofExt = CreateExtrusionRoof(curvearray, referencePlane, level, roofType, -(linelenth), linelenth);


                                    var retoffsetLevel = setup.LevelOffset.ConvertToAPI();
                                    // As with footprint roofs, the level offset is applied only
                                    // when it is greater than zero.
                                    if (retoffsetLevel.IsThan(0))
                                    {
                                        BeginTransaction();
                                        roofExt.SetParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, retoffsetLevel);
                                        CommitTransaction();
                                    }

                                    var slope = roofExt.GetProfile();


                                    var angle = roofLine.GetSlopeRadian();
                                    var trf = PubMethodR.CreateRotation(roofLine.StartPoint(), XYZ.BasisZ, angle);
                                    var trf2 = PubMethodR.CreateTranslation(XYZ.Zero - roofLine.StartPoint());
                                    var tr = trf2.Multiply(trf);
                                    var roofLine_convert = (Line)roofLine.GetTransformedEx(tr);
                                }
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            catch (Exception)
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }


        /// <summary>
        /// Builds a PickTargets filter by checking each create-type flag on its own and OR-ing in
        /// the matching target. For example, Wall together with Beam gives Wall and Beam, and no
        /// set flags gives None. Create-type flags outside these four add nothing.
        /// </summary>
        PickTargets GetPickTarget(RoofCreateTypes createType)
        {
            PickTargets pickTarget = PickTargets.None;
            if ((createType & RoofCreateTypes.Wall) == RoofCreateTypes.Wall)
            {
                pickTarget |= PickTargets.Wall;
            }
            if ((createType & RoofCreateTypes.Floor) == RoofCreateTypes.Floor)
            {
                pickTarget |= PickTargets.Floor;
            }
            if ((createType & RoofCreateTypes.Beam) == RoofCreateTypes.Beam)
            {
                pickTarget |= PickTargets.Beam;
            }
            if ((createType & RoofCreateTypes.Curtain) == RoofCreateTypes.Curtain)
            {
                pickTarget |= PickTargets.Curtain;
            }

            return pickTarget;
        }
    }
}
