/*
 * Places angle-section braces between purlines and the beams they cross in a Revit model,
 * following the setup's creation style. Create gathers purline–beam pairs and their crossing
 * points in one of three ways: from two picks, from one picked purline, or from a window-selected
 * set. For the last two it uses GetCrossBeams to find the beams whose curves meet each purline.
 * Each pair goes to CreatePurlineBrace, which runs its own transaction and adds a brace on each
 * side of the crossing that still lies on the purline. It finds the brace's purline-side end
 * through GetOrigin, GetMaxAreaFace and VerticalPoint, then tags each brace in ConfigBeamParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using XData = ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;
namespace ZENTANOR.RevitBeam
{
    public class PurlineBraceLess
    {
        /// <summary>
        /// Supplies the UI application used for picks and the document that is searched and edited.
        /// </summary>
        ExternalDataWrapper wrapper;
        /// <summary>
        /// Holds the values read here: creation style, closed flag, distance, angle and section
        /// type.
        /// </summary>
        PurlineBraceSetupLess setup;
        public IntPtr activeHandle;

        /// <summary>
        /// Read each time Create runs, so it always follows the current setup value.
        /// </summary>
        private CreateStyles createType
        {
            get { return setup.CreateType; }
        }

        public PurlineBraceLess(ExternalDataWrapper wrapper, PurlineBraceSetupLess setup, IntPtr activeHandle)
        {
            this.wrapper = wrapper;
            this.setup = setup;
            this.activeHandle = activeHandle;
        }

        public Result Create(Transaction tran)
        {
            // Picking runs inside the try, so a cancelled pick, which Revit raises as
            // OperationCanceledException, rolls back tran and returns Cancelled. Any other
            // exception is shown and gives Failed.
            try
            {
                switch (createType)
                {
                    case CreateStyles.PickPoint:
                        Element purlineElement = wrapper.UIApp.PickElement("光标点取布置隅撑的檩条。", SelectionFilters.Purline);
                        FamilyInstance f_purline = purlineElement as FamilyInstance;
                        // A pick that is not a family instance ends the command as Cancelled
                        // before the beam is asked for.
                        if (f_purline == null) return Result.Cancelled;
                        Element beamElement = wrapper.UIApp.PickElement("光标点取布置隅撑的梁。", SelectionFilters.PrimaryBeam);
                        FamilyInstance f_beam = beamElement as FamilyInstance;
                        if (f_beam == null) return Result.Cancelled;
                        // When the setup is closed, nothing is placed and the result is Cancelled
                        // even after both picks.
                        if (!setup.IsClosed)
                        {

                            var purlineCurve = f_purline.Location.GetCurve().NewZ();
                            var beamCurve = f_beam.Location.GetCurve().NewZ();
                            // Both curves pass through NewZ() before they are intersected, the
                            // same way GetCrossBeams treats them.
                            XYZ pickPoint = beamCurve.GetIntersection(purlineCurve);
   
                            // Curves that do not meet give null, so nothing is created and Create
                            // still returns Succeeded.
                            if (pickPoint != null)
                            {
                                CreatePurlineBrace(pickPoint, f_beam, f_purline);
                            }

                        }
                        else
                        {
                            return Result.Cancelled;
                        }
                        break;
                    case CreateStyles.Grid:  //构件整根布置
                        Element purline = wrapper.UIApp.PickElement("光标点取布置隅撑的檩条。", SelectionFilters.Purline);
                        // Here the closed flag is checked right after the single pick, before any
                        // crossing search.
                        if (purline == null || setup.IsClosed) return Result.Cancelled;
                        Curve purlineCurve1 = purline.Location.GetCurve();
                        // Every qualifying beam crossing this purline gets one CreatePurlineBrace
                        // call with its own crossing point.
                        var crossdic = GetCrossBeams(purlineCurve1);
                        foreach (var item in crossdic)
                        {
                            CreatePurlineBrace(item.Value, item.Key, purline as FamilyInstance);
                        }
                        break;
                    case CreateStyles.Range:  //光标框选整根布置
                        var linemas = wrapper.UIApp.WindowSelectElement("请框选布置檩条的梁！", SelectionFilters.Purline);
                        // An empty or missing selection, or a closed setup, cancels before any
                        // brace is made.
                        if (linemas == null || linemas.Count == 0 || setup.IsClosed) return Result.Cancelled;
                        // Each selected purline is handled on its own, so a purline crossing three
                        // beams yields three calls.
                        foreach (Element element in linemas)
                        {
                            Curve purlineCurve = element.Location.GetCurve();
                            var crossdic1 = GetCrossBeams(purlineCurve);
                            foreach (var item in crossdic1)
                            {
                                CreatePurlineBrace(item.Value, item.Key, element as FamilyInstance);
                            }
                        }
                        break;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                tran.RollBack();
                return Result.Cancelled;
            }
            catch (Exception error)
            {
                error.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 其它交叉的梁
        /// </summary>
        /// <param name="purlineCurve"></param>
        /// <returns></returns>
        private Dictionary<FamilyInstance, XYZ> GetCrossBeams(Curve purlineCurve)
        {
            // Every structural-framing instance in the document is tested. Only straight (Line)
            // members that cross the purline after NewZ() and whose XData marks them as Beam are
            // kept, so braces tagged by ConfigBeamParams are skipped.
            purlineCurve = purlineCurve.NewZ();
            Dictionary<FamilyInstance, XYZ> instanceDics = new Dictionary<FamilyInstance, XYZ>();
            List<FamilyInstance> otherInstances = wrapper.Doc.GetFamilyInstance(BuiltInCategory.OST_StructuralFraming);
            foreach (FamilyInstance instance in otherInstances)
            {
                Curve curve = instance.Location.GetCurve();
                if (curve is Line)
                {
                    curve = curve.NewZ();
                    if (curve.IsIntersection(purlineCurve))
                    {
                        XData.BeamTypeEnum xdatas = XData.ZentanorBeam.GetBeamXData(instance);
                        if (xdatas == XData.BeamTypeEnum.Beam)
                        {
                            XYZ intersectionPoint = curve.GetIntersection(purlineCurve);
                            // Keyed by beam instance, each mapped to the point where it meets the
                            // purline; an empty dictionary means no brace is placed.
                            instanceDics.Add(instance, intersectionPoint);
                        }
                    }
                }
            }
            return instanceDics;
        }

        /// <summary>
        /// 创建隅撑
        /// </summary>
        /// <param name="f_beam"></param>
        /// <param name="f_purline"></param>
        private void CreatePurlineBrace(XYZ pickPoint, FamilyInstance f_beam, FamilyInstance f_purline)
        {
            // tanLength is the vertical drop of the brace over the set distance. With Angle 45 it
            // equals distance, and with Angle 30 it is about 0.577 times distance.
            double distance = setup.Distance.ConvertToAPI();
            double tanLength = distance * Math.Tan((setup.Angle) * Math.PI / 180);
            // Each call runs its own transaction, so one crossing's braces commit or roll back
            // independently of the others.
            Transaction transaction = new Transaction(wrapper.Doc, "CreateColumnUsePickPoint");
            transaction.Start();
            try
            {
                FamilySymbol type = wrapper.Doc.GetBeamType(SectionEnum.HotRolledAngleIron, setup.SectionType);
                // If no angle-iron type matches the chosen section, the call quietly rolls back
                // and adds nothing.
                if (type == null)
                {
                    transaction.RollBack();
                    return;
                }

                Curve purlineCurve = f_purline.Location.GetCurve();
                Curve beamCurve = f_beam.Location.GetCurve();
                //获取构件点
                pickPoint = pickPoint.NewZ(purlineCurve.StartPoint().Z);
                //隅撑加载点移动那距离,不是切点
                XYZ startPoint = pickPoint - distance * purlineCurve.UnitVector();
                // startPoint and endPoint lie one distance before and after the crossing along the
                // purline direction; they decide which sides get a brace.
                XYZ endPoint = pickPoint + distance * purlineCurve.UnitVector();
                // basePoint keeps the crossing point because the first branch overwrites
                // pickPoint, and the second branch must start again from the crossing.
                XYZ basePoint = pickPoint;
                //获取标高
                LevelInfos nfos = wrapper.Doc.GetLevelInfos();
                //檩条构件族的翼缘坡度
                double angle = f_purline.GetBendAngle();
                //隅撑构件族的高度
                double B_width = type.GetParameterDouble("B");
                // True when the purline runs toward decreasing X, e.g. start X 10 and end X 0. It
                // flips the X and Y offsets, the curve endpoint order and the bend angle.
                bool isConverse = purlineCurve.StartPoint().X > purlineCurve.EndPoint().X;


                // A side is skipped when its point falls off the purline, so a crossing closer
                // than distance to a purline end gets only one brace.
                if (purlineCurve.IsOnCurve(startPoint))
                {
                    // GetOrigin moves the point to mid-height of the purline's largest face before
                    // the purline-side end is recomputed from it.
                    pickPoint = GetOrigin(pickPoint, f_purline);
                    startPoint = pickPoint - distance * purlineCurve.UnitVector();      //檩条翼缘线与梁交点
                    // The lower end drops by tanLength and rises by 1.5 B_width. For example, with
                    // tanLength 2 and B_width 0.2 it ends 1.7 below the purline-side point.
                    pickPoint = pickPoint.NewZ(pickPoint.Z - tanLength + 1.5 * B_width);    //定位线点

                    // Turns the purline flange slope into a horizontal shift over the drop; a bend
                    // angle of 0 gives no shift.
                    double offset_Y = Math.Tan(angle) * tanLength;

                    pickPoint = isConverse ? pickPoint.NewY(pickPoint.Y + offset_Y) : pickPoint.NewY(pickPoint.Y - offset_Y);
                    pickPoint = isConverse ? pickPoint.NewX(pickPoint.X + 1.5 * B_width) : pickPoint.NewX(pickPoint.X - 1.5 * B_width);
                    // Endpoint order follows isConverse, and the second branch uses the mirrored
                    // order.
                    Curve pipeCurve = isConverse ? PubMethodR.CreateBound(pickPoint, startPoint) : PubMethodR.CreateBound(startPoint, pickPoint);
                    // The brace is shortened by B_width through ExtendLengthMm with a negative
                    // amount.
                    pipeCurve = pipeCurve.ExtendLengthMm(-B_width);
                    FamilyInstance braceColumn = wrapper.Doc.Create.NewFamilyInstance(pipeCurve, type, nfos.GenLevel, StructuralType.Beam);
                    ConfigBeamParams(braceColumn, angle, isConverse);
                }

                // Mirrors the first branch for the side beyond the crossing, with the 1.5 B_width
                // X shift in the opposite direction.
                if (purlineCurve.IsOnCurve(endPoint))
                {
                    pickPoint = GetOrigin(basePoint, f_purline);
                    endPoint = pickPoint + distance * purlineCurve.UnitVector();
                    pickPoint = pickPoint.NewZ(pickPoint.Z - tanLength + 1.5 * B_width);

                    double offset_Y = Math.Tan(angle) * tanLength;
                    //坡度换算距离
                    pickPoint = isConverse ? pickPoint.NewY(pickPoint.Y + offset_Y) : pickPoint.NewY(pickPoint.Y - offset_Y);
                    pickPoint = isConverse ? pickPoint.NewX(pickPoint.X - 1.5 * B_width) : pickPoint.NewX(pickPoint.X + 1.5 * B_width);
                    Curve pipeCurve = isConverse ? PubMethodR.CreateBound(endPoint, pickPoint) : PubMethodR.CreateBound(pickPoint, endPoint);
                    pipeCurve = pipeCurve.ExtendLengthMm(-B_width);
                    FamilyInstance braceColumn = wrapper.Doc.Create.NewFamilyInstance(pipeCurve, type, nfos.GenLevel, StructuralType.Beam);
                    ConfigBeamParams(braceColumn, angle, isConverse);
                }

                // The braces that fit, one or two, are committed together.
                transaction.Commit();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                transaction.RollBack();
            }
            catch (Exception error)
            {
                // Errors are shown and rolled back here rather than thrown, so Create goes on with
                // the remaining crossings.
                transaction.RollBack();
                error.Show();
            }
        }

        /// <summary>
        /// 求构件原点
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        private XYZ GetOrigin(XYZ origin, FamilyInstance beam)
        {
            XYZ point = null;
            Curve raiseCurve = null;    //上边缘
            Curve underCurve = null;    //下边缘

            Face maxFace = GetMaxAreaFace(beam);
            Transform transform = beam.GetTransform();
            foreach (EdgeArray earray in maxFace.EdgeLoops)
            {
                foreach (Edge edge in earray)
                {
                    Curve ecurve = edge.AsCurve();
                    XYZ point0 = ecurve.StartPoint();
                    XYZ point1 = ecurve.EndPoint();
                    ecurve = PubMethodR.CreateBound(point0, point1);
                    // An edge counts as horizontal only when both ends have exactly equal Z. The
                    // highest such edge becomes raiseCurve and the lowest becomes underCurve, and
                    // a single horizontal edge serves as both.
                    if (point0.Z == point1.Z)
                    {
                        if (raiseCurve == null)
                        {
                            raiseCurve = ecurve;
                        }
                        else
                        {
                            if (point0.Z > raiseCurve.StartPoint().Z)
                            {
                                raiseCurve = ecurve;
                            }
                        }
                        if (underCurve == null)
                        {
                            underCurve = ecurve;
                        }
                        else
                        {
                            if (point0.Z < underCurve.StartPoint().Z)
                            {
                                underCurve = ecurve;
                            }
                        }
                    }
                }
            }
            // Both edges are projected to at the origin's XY, each keeping its own Z, and their
            // midpoint is the point halfway up the face. If no horizontal edge is found, the
            // result is null.
            if (raiseCurve != null && underCurve != null)
            {
                XYZ raisePoint = VerticalPoint(raiseCurve as Line, origin);
                XYZ underPoint = VerticalPoint(underCurve as Line, origin);
                point = raisePoint.MiddlePoint(underPoint);
            }
            return point;
        }

        /// <summary>
        /// 构件的最大面
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        private Face GetMaxAreaFace(FamilyInstance beam)
        {
            // After sorting with FaceCompare, the last face is returned; a member with no faces
            // gives null.
            var faces = (beam.GetFaces()).ToList<Face>();
            if (faces != null && faces.Count > 0)
            {
                faces.Sort(new FaceCompare());
                return faces[faces.Count - 1];
            }
            return null;
        }

        /// <summary>
        /// 点到直线的垂足
        /// </summary>
        /// <param name="line"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static XYZ VerticalPoint(Line line, XYZ p)
        {
            // Works in plan: the line and point are reduced to XY, Geometry2d.PerpenDicular
            // supplies the point on the segment, and the result takes the line start's Z, so p's
            // own Z is ignored.
            ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD lineStart = new ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD(line.StartPoint().X, line.StartPoint().Y);
            ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD lineEnd = new ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD(line.EndPoint().X, line.EndPoint().Y);
            ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD point = new ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD(p.X, p.Y);
            ZENTANOR.DotNetDll.Geometry.Geometry2d.LineSeg lineSeg = new DotNetDll.Geometry.Geometry2d.LineSeg(lineStart, lineEnd);
            ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD vertical = ZENTANOR.DotNetDll.Geometry.Geometry2d.PerpenDicular(point, lineSeg);
            return new XYZ(vertical.X, vertical.Y, line.StartPoint().Z);
        }

        /// <summary>
        /// 配置隅撑参数
        /// </summary>
        /// <param name="purlineBrace"></param>
        /// <param name="purlineAngle"></param>
        private void ConfigBeamParams(FamilyInstance purlineBrace, double purlineAngle, bool converse)
        {
            purlineBrace.SetHJustification(2);
            purlineBrace.SetVJustification(0);
            // The bend angle depends on direction. For a purline angle of 0.1 rad, a converse
            // brace gets π/2 − 0.2 and any other brace gets π + 0.2.
            if (converse)
            {
                purlineBrace.SetBendAngle(Math.PI / 2 - 2 * purlineAngle);
            }
            else
            {
                purlineBrace.SetBendAngle(Math.PI + 2 * purlineAngle);
            }
            XData.BeamTypeEnum datas = XData.BeamTypeEnum.Beam;
            datas = XData.BeamTypeEnum.PurlineBrace;
            // The brace type is stored both as XData and as integer element data under
            // BeamClassification. GetCrossBeams reads the XData, so braces are not picked up as
            // beams.
            XData.ZentanorBeam.SetBeamXData(purlineBrace, datas);
            purlineBrace.SetElementData<int>(DataEnum.BeamClassification, (int)datas);
        }

    }
}
