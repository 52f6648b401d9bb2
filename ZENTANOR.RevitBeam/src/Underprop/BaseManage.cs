/*
 * Finds the columns or beams nearest a reference point in a Revit document, derives corner points
 * and curves between them, and places beam instances along those curves and plate instances at
 * their corners. The form supplies the section choice and the offsets A to E, and it receives the
 * computed UnderpropWidth, ColumnWidth and ColumnHeight back. Element lookups go through
 * wrapper.Doc, and link plate symbols are resolved through linkForm. CreateUnderprop hands the
 * whole job to a manager picked by the form's runtime type. CreateColumnLJB shows the required
 * order: the corners are sorted and shifted first, the plates are placed at them, and then the
 * curves are rebuilt from the same corners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitBeam.Underprop
{
    public class BaseManage
    {
        /// <summary>
        /// Supplies the document and the creation objects used for every query, regeneration and
        /// new instance in this class.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        /// <summary>
        /// Read for Section, SecEnum and the offsets A to E, and written with UnderpropWidth,
        /// ColumnWidth and ColumnHeight, so callers see results through it as well as through
        /// return values.
        /// </summary>
        protected BaseUnderpropForm form;
        /// <summary>
        /// Passed to LinkManage by GetLinkSymbol; it starts as the form's Link and is replaced only
        /// when CreateUnderprop handles a plane form.
        /// </summary>
        protected BaseLinkForm linkForm;

        public BaseManage(ExternalDataWrapper _wrapper, BaseUnderpropForm _form)
        {
            this.form = _form;
            this.linkForm = _form.Link;
            wrapper = _wrapper;
        }

        /// <summary>
        /// The first type check that matches decides which manager runs, and that manager's Create
        /// result is returned unchanged.
        /// </summary>
        public Result CreateUnderprop()
        {
            if (form is UnderpropForm)
            {
                UnderpropManage underpropManage = new UnderpropManage(wrapper, form);
                return underpropManage.Create();
            }
            if (form is PlaneUnderpropForm)
            {
                // This assignment changes only this object's linkForm, which GetLinkSymbol reads;
                // the new manager is built from wrapper and form alone.
                linkForm = new PlaneLinkForm();
                PlaneUnderpropManage planeUnderpropManage = new PlaneUnderpropManage(wrapper, form);
                return planeUnderpropManage.Create();
            }
            if (form is TopUnderpropForm)
            {
                TopUnderpropManage topUnderpropManage = new TopUnderpropManage(wrapper, form);
                return topUnderpropManage.Create();
            }
            // Any other form type creates nothing and reports Cancelled.
            return Result.Cancelled;
        }

        /// <summary>
        /// Uses the form's section name with its SecEnum; when the name is empty or no type is
        /// found, it falls back to a default section chosen by form type, and it returns null for
        /// other form types.
        /// </summary>
        private FamilySymbol GetSymbol()
        {
            FamilySymbol beamType = null;
            string section = form.Section;
            if (!string.IsNullOrEmpty(section))
            {
                beamType = BeamSection.GetBeamType(wrapper.Doc, form.SecEnum, section);
            }
            if (beamType == null)
            {
                if (form is UnderpropForm || form is TopUnderpropForm)
                {
                    beamType = BeamSection.GetBeamType(wrapper.Doc, SectionEnum.HotRolledAngleIronCombine, "2L160x14");
                }
                else if (form is PlaneUnderpropForm)
                {
                    beamType = BeamSection.GetBeamType(wrapper.Doc, SectionEnum.HotRolledAngleIron, "L160x14");
                }
            }
            return beamType;
        }

        /// <summary>
        /// Returns structural columns, minus those tagged XC, NT or ZC, narrowed to the columns
        /// standing on the two grids nearest refPoint, so the later corner search works within one
        /// bay.
        /// </summary>
        private List<Element> GetAllColumn(XYZ refPoint)
        {
            List<Element> listElements = wrapper.Doc.FilterElements(new ElementStructuralTypeFilter(StructuralType.Column));
            listElements.RemoveAll((Element p) => p.GetBeamXData() == BeamTypeEnum.XC || p.GetBeamXData() == BeamTypeEnum.NT || p.GetBeamXData() == BeamTypeEnum.ZC);
            List<Grid> grids = wrapper.Doc.GetGrids(null, false);
            // Drops grids whose start and end share a Y value, leaving only grids that change in Y
            // along their length.
            grids.RemoveAll((Grid p) => p.Curve.StartPoint().Y.IsEqual(p.Curve.EndPoint().Y));
            Dictionary<double, Grid> gridByDistance = new Dictionary<double, Grid>();
            foreach (Grid grid in grids)
            {
                Curve curve = grid.Curve;
                // Only grids whose Y range spans refPoint.Y are measured; a grid lying wholly
                // above or wholly below it is skipped.
                if (curve.StartPoint().Y > refPoint.Y && curve.EndPoint().Y > refPoint.Y)
                {
                    continue;
                }
                if (curve.StartPoint().Y < refPoint.Y && curve.EndPoint().Y < refPoint.Y)
                {
                    continue;
                }
                XYZ foot = curve.NewZ().VerticalPoint(refPoint.NewZ());
                double distance = refPoint.FindDistance2(foot);
                // Distance is the dictionary key, so when two grids are the same distance away
                // only the first one found is kept.
                if (!gridByDistance.ContainsKey(distance))
                {
                    gridByDistance.Add(distance, grid);
                }
            }
            List<double> list = Enumerable.ToList(gridByDistance.Keys);
            list.Sort();
            // Example: grids at distances 3, 1 and 5 sort to 1, 3, 5, so the grids at 1 and 3 are
            // used; with fewer than two grids the unfiltered column list is returned.
            if (list.Count >= 2)
            {
                Grid nearestGrid = gridByDistance[list[0]];
                Grid secondGrid = gridByDistance[list[1]];
                Line line = nearestGrid.Curve as Line;
                Line line2 = secondGrid.Curve as Line;
                if (line != null && line2 != null)
                {
                    List<Element> gridColumns = new List<Element>();
                    foreach (Element item in listElements)
                    {
                        if (item.Location is LocationPoint locationPoint && (locationPoint.Point.IsOnLine(line) || locationPoint.Point.IsOnLine(line2)))
                        {
                            gridColumns.Add(item);
                        }
                    }
                    // When no column lies on either grid line, the full filtered list is returned
                    // rather than an empty one.
                    if (gridColumns.Count > 0)
                    {
                        listElements = gridColumns;
                    }
                }
            }
            return listElements;
        }

        /// <summary>
        /// Collects generic-model instances whose family name contains the marker text passed to
        /// IndexOf; GetNT matches columns against this list.
        /// </summary>
        protected List<FamilyInstance> GetAllNT()
        {
            List<FamilyInstance> familyInstance = wrapper.Doc.GetFamilyInstance(BuiltInCategory.OST_GenericModel);
            familyInstance.RemoveAll((FamilyInstance p) => p.Symbol.Family.Name.IndexOf("牛腿") == -1);
            return familyInstance;
        }

        /// <summary>
        /// Only a TopUnderpropForm gets a symbol here, taken from its PlaneSection with the form's
        /// SecEnum or from the fixed default section; every other form gets null.
        /// </summary>
        protected FamilySymbol GetPlaneSymbol()
        {
            FamilySymbol beamType = null;
            if (form is TopUnderpropForm topUnderpropForm)
            {
                string planeSection = topUnderpropForm.PlaneSection;
                beamType = ((!string.IsNullOrEmpty(planeSection)) ? BeamSection.GetBeamType(wrapper.Doc, form.SecEnum, planeSection) : BeamSection.GetBeamType(wrapper.Doc, SectionEnum.HotRolledAngleIronCombine, "2L160x14"));
            }
            return beamType;
        }

        /// <summary>
        /// A new LinkManage is built on each call, so the link symbol always reflects the current
        /// linkForm.
        /// </summary>
        protected FamilySymbol GetLinkSymbol(LinkType type)
        {
            return new LinkManage(wrapper, linkForm, form).GetLinkSymbol(type);
        }

        /// <summary>
        /// Both lookups use the top variant, so each returned curve runs from its column's top down
        /// to the matching element's height.
        /// </summary>
        protected void GetNT(Element leftOne, Element leftTwo, out Curve leftCOne, out Curve leftCTwo, List<FamilyInstance> ntList)
        {
            leftCOne = GetNT(leftOne, ntList, true);
            leftCTwo = GetNT(leftTwo, ntList, true);
        }

        /// <summary>
        /// Finds an element from ntList that stands at the column's plan position and returns a
        /// vertical curve between the column's top or base elevation and that element's Z; it
        /// returns null when nothing matches. elem must have a point location.
        /// </summary>
        protected Curve GetNT(Element elem, List<FamilyInstance> ntList, bool isTop)
        {
            Curve result = null;
            LocationPoint point = elem.Location as LocationPoint;
            if (ntList != null && ntList.Count > 0)
            {
                foreach (FamilyInstance nt in ntList)
                {
                    if (!(nt.Location is LocationPoint locationPoint))
                    {
                        continue;
                    }
                    double distance = point.Point.FindDistance2(locationPoint.Point);
                    // A candidate counts as matching when IsEqual2 says the points coincide or
                    // FindDistance2 gives 0.5 or less; any other candidate is skipped.
                    if (!point.Point.IsEqual2(locationPoint.Point) && !(distance <= 0.5))
                    {
                        continue;
                    }
                    if (isTop)
                    {
                        // Example: top offset 2 on a level at elevation 10 gives 12, so with the
                        // matched element at Z 8 the curve runs from Z 12 down to Z 8; the first
                        // match ends the search.
                        double topElevation = elem.GetFamilyInstance().GetTopOffset();
                        Element topLevel = elem.GetFamilyInstance().GetTopLevel();
                        if (topLevel != null && topLevel is Level level)
                        {
                            topElevation += level.Elevation;
                        }
                        result = PubMethodR.CreateBound(point.Point.NewZ(topElevation), point.Point.NewZ(locationPoint.Point.Z));
                        break;
                    }
                    // Without isTop the loop does not stop at a match, so the last matching
                    // element in ntList decides the base curve.
                    double baseElevation = elem.GetFamilyInstance().GetBaseOffset();
                    Element baseLevel = elem.GetFamilyInstance().GetBaseLevel();
                    if (baseLevel != null && baseLevel is Level level2)
                    {
                        baseElevation += level2.Elevation;
                    }
                    result = PubMethodR.CreateBound(point.Point.NewZ(baseElevation), point.Point.NewZ(locationPoint.Point.Z));
                }
            }
            return result;
        }

        /// <summary>
        /// Splits the columns near point into two lines of positions and takes the two nearest
        /// positions from each; true is returned only when all four columns are found.
        /// </summary>
        protected bool GetColumnElement(XYZ point, out Element leftOne, out Element leftTwo, out Element rightOne, out Element rightTwo)
        {
            leftOne = null;
            leftTwo = null;
            rightOne = null;
            rightTwo = null;
            GetColumnGroup(point, out Dictionary<XYZ, Element> points, out List<XYZ> xList, out List<XYZ> yList);
            GetPoint(point, xList, out XYZ top, out XYZ top2);
            GetPoint(point, yList, out XYZ top3, out XYZ top4);
            if (top != null && top2 != null && top3 != null && top4 != null)
            {
                if (points.ContainsKey(top))
                {
                    leftOne = points[top];
                }
                if (points.ContainsKey(top2))
                {
                    leftTwo = points[top2];
                }
                if (points.ContainsKey(top3))
                {
                    rightOne = points[top3];
                }
                if (points.ContainsKey(top4))
                {
                    rightTwo = points[top4];
                }
            }
            if (leftOne != null && leftTwo != null && rightOne != null && rightTwo != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the two point locations with the static GetJust; false is also returned when
        /// either element is null or lacks a point location.
        /// </summary>
        protected bool GetJust(Element elem, Element reference)
        {
            if (elem != null && reference != null && elem.Location is LocationPoint locationPoint && reference.Location is LocationPoint locationPoint2)
            {
                XYZ point = locationPoint.Point;
                XYZ point2 = locationPoint2.Point;
                return GetJust(point, point2);
            }
            return false;
        }

        /// <summary>
        /// Returns the two beams tagged ZL or CL that are nearest point among those whose Y range
        /// spans point.Y.
        /// </summary>
        protected List<Element> GetBeamByPoint(XYZ point)
        {
            List<Element> listElements = wrapper.Doc.FilterElements(new ElementStructuralTypeFilter(StructuralType.Beam));
            listElements.RemoveAll((Element p) => p.GetBeamXData() != BeamTypeEnum.ZL && p.GetBeamXData() != BeamTypeEnum.CL);
            Dictionary<double, Element> beamByDistance = new Dictionary<double, Element>();
            foreach (Element item in listElements)
            {
                if (!(item.Location is LocationCurve locationCurve))
                {
                    continue;
                }
                if (locationCurve.Curve.StartPoint().Y > point.Y && locationCurve.Curve.EndPoint().Y > point.Y)
                {
                    continue;
                }
                if (locationCurve.Curve.StartPoint().Y < point.Y && locationCurve.Curve.EndPoint().Y < point.Y)
                {
                    continue;
                }
                XYZ foot = locationCurve.Curve.VerticalPoint(point);
                double distance = foot.FindDistance2(point);
                if (!beamByDistance.ContainsKey(distance))
                {
                    beamByDistance.Add(distance, item);
                }
            }
            // With fewer than two distinct distances, the whole ZL/CL list is returned, including
            // beams that do not span point.Y.
            if (beamByDistance.Count >= 2)
            {
                List<double> list = Enumerable.ToList(beamByDistance.Keys);
                list.Sort();
                Element nearestBeam = beamByDistance[list[0]];
                Element secondBeam = beamByDistance[list[1]];
                listElements.Clear();
                listElements.Add(nearestBeam);
                listElements.Add(secondBeam);
            }
            return listElements;
        }

        /// <summary>
        /// Builds segments between the first two beams of list and returns the reference level of
        /// the first beam; all outputs stay null when list has fewer than two beams or when either
        /// beam yields no points.
        /// </summary>
        protected Level GetPlaneZCCurve(List<Element> list, out Curve leftOne, out Curve rightOne, out Curve leftTwo, out Curve rightTwo)
        {
            Level result = null;
            leftOne = null;
            rightOne = null;
            leftTwo = null;
            rightTwo = null;
            if (list.Count >= 2)
            {
                Element leftBeam = list[0];
                Element leftBeam2 = list[1];
                result = leftBeam.GetFamilyInstance().GetRefLevel();
                getStartAndPoint(leftBeam, out XYZ leftStart, out XYZ leftEnd, out XYZ leftCenter);
                if (leftStart != null && leftEnd != null && leftCenter != null)
                {
                    getStartAndPoint(leftBeam2, out XYZ leftStart2, out XYZ leftEnd2, out XYZ leftCenter2);
                    if (leftStart2 != null && leftEnd2 != null && leftCenter2 != null)
                    {
                        List<XYZ> firstPoints = new List<XYZ>
                        {
                            leftStart,
                            leftCenter,
                            leftEnd
                        };
                        // Each beam's start, centre and end are sorted by Y, so index 1
                        // is the middle of the three points and indexes 0 and 2 are the outer
                        // ones.
                        firstPoints.Sort(new XYZComparerOption(XYZOptions.Y));
                        List<XYZ> secondPoints = new List<XYZ>
                        {
                            leftStart2,
                            leftCenter2,
                            leftEnd2
                        };
                        secondPoints.Sort(new XYZComparerOption(XYZOptions.Y));
                        // leftOne joins the two points at index 1 after the Y sort, rightOne the
                        // two at index 2 (highest Y), and rightTwo the two at index 0 (lowest Y);
                        // leftTwo uses the same points as leftOne.
                        leftOne = PubMethodR.CreateBound(firstPoints[1], secondPoints[1]);
                        // The right and left segments join the opposite ends of the two beams
                        // after the sort by Y, so they run corner to corner across the bay
                        // rather than along each beam.
                        rightOne = PubMethodR.CreateBound(secondPoints[2], firstPoints[2]);
                        leftTwo = PubMethodR.CreateBound(firstPoints[1], secondPoints[1]);
                        rightTwo = PubMethodR.CreateBound(secondPoints[0], firstPoints[0]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the beam's start, middle and end points with Z adjusted by the vertical
        /// justification code, the section height and the rise over half the span; all three stay
        /// null unless the element is a FamilyInstance with a curve location.
        /// </summary>
        private static void getStartAndPoint(Element leftBeam, out XYZ leftStart, out XYZ leftEnd, out XYZ leftCenter)
        {
            leftStart = null;
            leftEnd = null;
            leftCenter = null;
            if (leftBeam is FamilyInstance instance && instance.Location is LocationCurve locationCurve)
            {
                Curve curve = locationCurve.Curve;
                int justification = (int)instance.GetVJustification();
                double num = 0.0;
                // Only code 3 adds the instance's Z offset to the curve before the points are
                // read.
                if (justification == 3)
                {
                    num = instance.GetZOffset();
                }
                curve = curve.AddZ(num);
                // The height comes from the first of three symbol parameters whose value is not
                // zero, tried in this order.
                num = instance.Symbol.GetParameterDouble("截面高度H1");
                if (num.IsEqual(0.0))
                {
                    num = instance.Symbol.GetParameterDouble("截面高度H");
                    if (num.IsEqual(0.0))
                    {
                        num = instance.Symbol.GetParameterDouble("翼缘高度H");
                    }
                }
                double halfLength = curve.Length / 2.0;
                leftCenter = curve.MiddlePoint();
                leftStart = curve.StartPoint();
                leftEnd = curve.EndPoint();
                double parameterDouble = instance.Symbol.GetParameterDouble("斜梁倾角");
                // The rise is the tangent of the symbol's angle parameter times half the length;
                // for example, with a length of 20 and a tangent of 0.1 it is 1.
                double rise = Math.Tan(parameterDouble) * halfLength;
                // Codes 0 and 3 lower only the two ends by the rise and leave the middle point
                // alone.
                if (justification == 0 || justification == 3)
                {
                    leftStart = leftStart.NewZ(leftStart.Z - rise);
                    leftEnd = leftEnd.NewZ(leftEnd.Z - rise);
                }
                else if (justification == 1)
                {
                    // Example: with a height of 2 and a rise of 0.5, code 1 raises both ends by
                    // 0.75 and the middle by 1.25.
                    double endRise = (num + rise) / 2.0 - rise;
                    leftStart = leftStart.AddZ(endRise);
                    leftEnd = leftEnd.AddZ(endRise);
                    leftCenter = leftCenter.AddZ((num + rise) / 2.0);
                }
                else if (justification == 2)
                {
                    // With the same numbers, code 2 raises both ends by 2 and the middle by 2.5.
                    leftCenter = leftCenter.AddZ(rise + num);
                    leftStart = leftStart.AddZ(num);
                    leftEnd = leftEnd.AddZ(num);
                }
            }
        }

        /// <summary>
        /// Reverses a curve that runs along X or along Y when needed, so that with isJust it runs
        /// toward larger X or Y and without it toward smaller; curves in any other direction are
        /// returned unchanged.
        /// </summary>
        protected Curve ChangeCurve(Curve curve, bool isJust)
        {
            XYZ start = curve.StartPoint();
            XYZ end = curve.EndPoint();
            if (start.Y.IsEqual(end.Y))
            {
                if ((start.X > end.X && isJust) || (start.X < end.X && !isJust))
                {
                    curve = wrapper.AppCreater.NewLineBoundVer(end, start);
                }
            }
            else if (start.X.IsEqual(end.X) && ((start.Y > end.Y && isJust) || (start.Y < end.Y && !isJust)))
            {
                curve = PubMethodR.CreateBound(end, start);
            }
            return curve;
        }

        /// <summary>
        /// Passing a null third curve lets the three-curve overload skip it.
        /// </summary>
        protected void ChangeCurve(ref Curve one, ref Curve two, bool isJust)
        {
            Curve three = null;
            ChangeCurve(ref one, ref two, ref three, isJust);
        }

        /// <summary>
        /// Each non-null curve is replaced by the oriented result, so callers see the change
        /// through the ref parameters.
        /// </summary>
        protected void ChangeCurve(ref Curve one, ref Curve two, ref Curve three, bool isJust)
        {
            if (one != null)
            {
                one = ChangeCurve(one, isJust);
            }
            if (two != null)
            {
                two = ChangeCurve(two, isJust);
            }
            if (three != null)
            {
                three = ChangeCurve(three, isJust);
            }
        }

        /// <summary>
        /// Sets UnderpropWidth from the symbol's width parameters, keyed on the form's SecEnum;
        /// section kinds not in the switch set it to 0, and a missing symbol leaves it as it was.
        /// </summary>
        protected void SetZCWidth()
        {
            FamilySymbol symbol = GetSymbol();
            if (symbol != null)
            {
                double controlValue = 0.0;
                switch (form.SecEnum)
                {
                    case SectionEnum.HotRolledAngleIron:
                    case SectionEnum.HotRolledNAngleIron:
                        controlValue = symbol.GetParameterDouble("b");
                        break;
                    case SectionEnum.HotRolledAngleIronCombine:
                    case SectionEnum.HotRolledAngleIronSCombine:
                        // Combined sections take twice the leg width plus 10 passed through
                        // ConvertToAPI; for example, a b of 0.5 gives 1 plus that converted
                        // amount.
                        controlValue = symbol.GetParameterDouble("b") * 2.0 + 10.0.ConvertToAPI();
                        break;
                    case SectionEnum.HotRolledAngleIronLCombine:
                        controlValue = symbol.GetParameterDouble("b1") * 2.0 + 10.0.ConvertToAPI();
                        break;
                }
                form.UnderpropWidth = controlValue;
            }
        }

        /// <summary>
        /// Sorts the four ends of the two curves into corners, moves the pairs toward each other by
        /// A and B, pulls both sides in by C, and stores the resulting width and height on the
        /// form.
        /// </summary>
        protected void SortPointAndMove(Curve one, Curve two, out XYZ leftDown, out XYZ rightDown, out XYZ leftTop, out XYZ rightTop)
        {
            // The out parameters are passed in a different order, so SortCurvePoint's start points
            // become the top corners and its end points become the bottom corners.
            SortCurvePoint(one, two, out leftTop, out rightTop, out leftDown, out rightDown);
            XYZ direction = leftDown.NewZ().Subtract(leftTop.NewZ()).Normalize();
            // When the two left corners coincide in plan, the flattened difference is zero, so the
            // full 3D difference is used as the direction.
            if (leftDown.IsEqual2(leftTop))
            {
                direction = leftDown.Subtract(leftTop).Normalize();
            }
            double topOffset = form.B;
            double bottomOffset = form.A;
            // Offset B goes to the top corners and A to the bottom ones, unless the top corner
            // lies lower than the bottom one, in which case they are swapped.
            if (!leftTop.IsEqual2(leftDown) && leftTop.Z < leftDown.Z)
            {
                bottomOffset = form.B;
                topOffset = form.A;
            }
            leftTop += direction * topOffset;
            rightTop += direction * topOffset;
            rightDown -= direction * bottomOffset;
            leftDown -= direction * bottomOffset;
            // Example: corners 10 apart with C of 1 end up 8 apart, because each side moves in by
            // C along the flattened left-to-right direction.
            direction = rightTop.NewZ().Subtract(leftTop.NewZ()).Normalize();
            leftTop += direction * form.C;
            leftDown += direction * form.C;
            rightTop -= direction * form.C;
            rightDown -= direction * form.C;
            form.ColumnWidth = leftTop.FindDistance(rightTop);
            form.ColumnHeight = leftTop.FindDistance(leftDown);
        }

        /// <summary>
        /// Plane forms order the curves by their start Y and each curve's ends by X, naming the end
        /// with the larger X as left; every other form takes the four ends in XYZComparer order,
        /// with the first two becoming the end points and the last two the start points.
        /// </summary>
        private void SortCurvePoint(Curve one, Curve two, out XYZ leftStart, out XYZ rightStart, out XYZ leftEnd, out XYZ rightEnd)
        {
            bool isPlane = false;
            if (form is PlaneUnderpropForm)
            {
                isPlane = true;
            }
            if (isPlane)
            {
                if (one.StartPoint().Y > two.StartPoint().Y)
                {
                    leftStart = ((one.StartPoint().X > one.EndPoint().X) ? one.StartPoint() : one.EndPoint());
                    rightStart = ((one.StartPoint().X < one.EndPoint().X) ? one.StartPoint() : one.EndPoint());
                    leftEnd = ((two.StartPoint().X > two.EndPoint().X) ? two.StartPoint() : two.EndPoint());
                    rightEnd = ((two.StartPoint().X < two.EndPoint().X) ? two.StartPoint() : two.EndPoint());
                }
                else
                {
                    leftStart = ((two.StartPoint().X > two.EndPoint().X) ? two.StartPoint() : two.EndPoint());
                    rightStart = ((two.StartPoint().X < two.EndPoint().X) ? two.StartPoint() : two.EndPoint());
                    leftEnd = ((one.StartPoint().X > one.EndPoint().X) ? one.StartPoint() : one.EndPoint());
                    rightEnd = ((one.StartPoint().X < one.EndPoint().X) ? one.StartPoint() : one.EndPoint());
                }
            }
            else
            {
                List<XYZ> list = new List<XYZ>
                {
                    one.StartPoint(),
                    one.EndPoint(),
                    two.StartPoint(),
                    two.EndPoint()
                };
                list.Sort(new XYZComparer());
                leftEnd = list[0];
                rightEnd = list[1];
                leftStart = list[2];
                rightStart = list[3];
            }
        }

        /// <summary>
        /// Returns true when pointOne has the smaller X, or the same X and a Y no greater than
        /// pointTwo's; for example, (0,0) against (5,0) gives true, and that value is then used as
        /// ChangeCurve's isJust.
        /// </summary>
        private static bool GetJust(XYZ pointOne, XYZ pointTwo)
        {
            bool result = false;
            if (pointOne.X.IsEqual(pointTwo.X))
            {
                if (pointOne.Y > pointTwo.Y)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else if (pointOne.X > pointTwo.X)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Replaces xList with the first group of its points that share one Y (or one X when isY is
        /// false) and that has exactly as many points as yList; if no group matches, xList is
        /// returned unchanged.
        /// </summary>
        private static List<XYZ> TrimList(List<XYZ> xList, List<XYZ> yList, bool isY)
        {
            using (List<XYZ>.Enumerator pointEnumerator = xList.GetEnumerator())
            {
                while (pointEnumerator.MoveNext())
                {
                    XYZ item = pointEnumerator.Current;
                    List<XYZ> list = xList.FindAll((XYZ p) => p.Y.IsEqual(item.Y));
                    if (!isY)
                    {
                        list = xList.FindAll((XYZ p) => p.X.IsEqual(item.X));
                    }
                    if (list.Count == yList.Count)
                    {
                        xList = list;
                        break;
                    }
                }
                return xList;
            }
        }

        /// <summary>
        /// Maps each distinct column position to its column and reports one position through point,
        /// which is replaced whenever a later column has a smaller X or a smaller Y, so the result
        /// depends on the order the columns arrive in.
        /// </summary>
        private Dictionary<XYZ, Element> GetColumnPoint(XYZ refPoint, out XYZ point)
        {
            Dictionary<XYZ, Element> columnByPoint = new Dictionary<XYZ, Element>();
            point = null;
            List<Element> allColumn = GetAllColumn(refPoint);
            foreach (Element item in allColumn)
            {
                // Columns without a point location, or at a position already stored, are skipped,
                // so at most one column is kept per position.
                if (!(item.Location is LocationPoint locationPoint) || Enumerable.ToList(columnByPoint.Keys).Exists((XYZ p) => p.IsEqual(locationPoint.Point)))
                {
                    continue;
                }
                if (point == null)
                {
                    point = locationPoint.Point;
                }
                else if (locationPoint.Point.X < point.X || locationPoint.Point.Y < point.Y)
                {
                    point = locationPoint.Point;
                }
                columnByPoint.Add(locationPoint.Point, item);
            }
            // Example: columns at Y 0, 5 and 9 on the same X keep only Y 0 and Y 9, since each
            // sorted list drops its inner entries.
            List<XYZ> keys = Enumerable.ToList(columnByPoint.Keys);
            foreach (XYZ key in keys)
            {
                List<XYZ> sameX = keys.FindAll((XYZ p) => p.X.IsEqual(key.X));
                // On a line with more than two columns, only the two extreme ones in Y order are
                // kept.
                if (sameX.Count > 2)
                {
                    sameX.Sort(new XYZComparerOption(XYZOptions.Y));
                    for (int i = 1; i < sameX.Count - 1; i++)
                    {
                        columnByPoint.Remove(sameX[i]);
                    }
                }
            }
            return columnByPoint;
        }

        /// <summary>
        /// Splits the column positions into one line sharing the reference X and one sharing the
        /// reference Y; whichever line is shorter is then replaced by a parallel line holding as
        /// many columns as the longer one.
        /// </summary>
        private void GetColumnGroup(XYZ point, out Dictionary<XYZ, Element> points, out List<XYZ> xList, out List<XYZ> yList)
        {
            points = GetColumnPoint(point, out XYZ ptXYZ);
            xList = new List<XYZ>();
            yList = new List<XYZ>();
            if (points.Count <= 0)
            {
                return;
            }
            List<XYZ> list = Enumerable.ToList(points.Keys);
            if (ptXYZ == null)
            {
                ptXYZ = list[0];
            }
            if (ptXYZ != null)
            {
                xList = list.FindAll((XYZ p) => p.X.IsEqual(ptXYZ.X));
                yList = list.FindAll((XYZ p) => p.Y.IsEqual(ptXYZ.Y));
                // When more columns share the reference X, yList becomes the positions off that X
                // line, trimmed to another X line of equal count; otherwise xList is rebuilt the
                // same way from the positions off the reference Y line.
                if (xList.Count > yList.Count)
                {
                    yList = list.FindAll((XYZ p) => !ptXYZ.X.IsEqual(p.X));
                    yList = TrimList(yList, xList, false);
                }
                else
                {
                    xList = list.FindAll((XYZ p) => !ptXYZ.Y.IsEqual(p.Y));
                    xList = TrimList(xList, yList, true);
                }
            }
        }

        /// <summary>
        /// Returns nothing for zero or one point, the two points as given for exactly two, and
        /// otherwise the two nearest to point.
        /// </summary>
        private void GetPoint(XYZ point, List<XYZ> xList, out XYZ top1, out XYZ top2)
        {
            top1 = null;
            top2 = null;
            if (xList.Count <= 1)
            {
                return;
            }
            if (xList.Count == 2)
            {
                top1 = xList[0];
                top2 = xList[1];
                return;
            }
            // Points at equal distance share one key, so only the first of them can be chosen.
            Dictionary<double, XYZ> pointByDistance = new Dictionary<double, XYZ>();
            foreach (XYZ x in xList)
            {
                double distance = point.FindDistance2(x);
                if (!pointByDistance.ContainsKey(distance))
                {
                    pointByDistance.Add(distance, x);
                }
            }

            {
                List<double> list = Enumerable.ToList(pointByDistance.Keys);
                list.Sort();
                top1 = pointByDistance[list[0]];
                top2 = pointByDistance[list[1]];
            }
        }

        /// <summary>
        /// Rebuilds the two curves as diagonals, leftTop to rightDown and rightTop to leftDown,
        /// shortened at both ends by D and E.
        /// </summary>
        protected void MoveCurve(ref Curve one, ref Curve two, XYZ leftDown, XYZ rightDown, XYZ leftTop, XYZ rightTop)
        {
            bool isVertical = leftTop.IsEqual2(leftDown);
            XYZ direction = rightDown.Subtract(leftTop).Normalize();
            double startOffset = form.D;
            double endOffset = form.E;
            // For sloped diagonals, D trims the lower end and E the upper end; when the left
            // corners coincide in plan, D trims the leftTop and rightTop ends.
            if (!isVertical && leftTop.Z > rightDown.Z)
            {
                startOffset = form.E;
                endOffset = form.D;
            }
            leftTop += direction * startOffset;
            rightDown -= direction * endOffset;
            // The second diagonal gets its own direction, and its D/E choice is made again from
            // its own end heights.
            direction = leftDown.Subtract(rightTop).Normalize();
            if (!isVertical)
            {
                if (rightTop.Z < leftDown.Z)
                {
                    startOffset = form.D;
                    endOffset = form.E;
                }
                else
                {
                    startOffset = form.E;
                    endOffset = form.D;
                }
            }
            rightTop += direction * startOffset;
            leftDown -= direction * endOffset;
            one = PubMethodR.CreateBound(leftTop, rightDown);
            two = PubMethodR.CreateBound(rightTop, leftDown);
        }

        /// <summary>
        /// Moves each listed element so that its point location lands on the stored target; missing
        /// elements, elements without a point location and elements already at their target are
        /// left alone.
        /// </summary>
        protected void MoveLJB(Dictionary<ElementId, XYZ> dicOne, bool isTop)
        {
            if (dicOne.Count > 0)
            {
                foreach (ElementId key in dicOne.Keys)
                {
                    Element element = wrapper.Doc.GetElement(key);
                    if (element == null || !(element.Location is LocationPoint locationPoint) || locationPoint.Point.IsEqual(dicOne[key]))
                    {
                        continue;
                    }
                    double distance = locationPoint.Point.DistanceTo(dicOne[key]);
                    // Without isTop the element is moved straight down by the full distance to its
                    // target, wherever that target lies.
                    XYZ direction = new XYZ(0.0, 0.0, -1.0);
                    if (isTop)
                    {
                        direction = dicOne[key].Subtract(locationPoint.Point).Normalize();
                    }
                    ElementTransformUtils.MoveElement(wrapper.Doc, key, direction * distance);
                }
            }
        }

        /// <summary>
        /// Passes a null third curve, which the list overload drops.
        /// </summary>
        protected List<FamilyInstance> CreateZC(Curve curveOne, Curve curveTwo, Level level, BeamTypeEnum data, bool rotation)
        {
            return CreateZC(curveOne, curveTwo, null, level, data, rotation);
        }

        /// <summary>
        /// Only the non-null curves are placed, so the result may hold fewer instances than curves
        /// were passed.
        /// </summary>
        protected List<FamilyInstance> CreateZC(Curve curveOne, Curve curveTwo, Curve curveThree, Level level, BeamTypeEnum data, bool rotation)
        {
            List<Curve> list = new List<Curve>();
            if (curveOne != null)
            {
                list.Add(curveOne);
            }
            if (curveTwo != null)
            {
                list.Add(curveTwo);
            }
            if (curveThree != null)
            {
                list.Add(curveThree);
            }
            return CreateZC(list, level, data, rotation);
        }

        protected List<FamilyInstance> CreateZC(List<Curve> curves, Level level, BeamTypeEnum data, bool rotation)
        {
            List<FamilyInstance> list = new List<FamilyInstance>();
            // The symbol is resolved once for all curves; when none is found, nothing is created
            // and an empty list is returned.
            FamilySymbol symbol = GetSymbol();
            if (symbol != null)
            {
                foreach (Curve curf in curves)
                {
                    FamilyInstance familyInstance = CreateZC(curf, level, symbol, data, rotation);
                    if (familyInstance != null)
                    {
                        list.Add(familyInstance);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Places a structural beam along the curve and tags it twice, through SetBeamXData and
        /// through ElementDataStorage under BeamXData, with the same enum value.
        /// </summary>
        protected FamilyInstance CreateZC(Curve curveOne, Level level, FamilySymbol symbol, BeamTypeEnum data, bool rotation)
        {
            if (curveOne != null)
            {
                FamilyInstance familyInstance = wrapper.Doc.Create.NewFamilyInstance(curveOne, symbol, level, StructuralType.Beam);
                if (familyInstance != null)
                {
                    familyInstance.SetBeamXData(data);
                    ElementDataStorage.SetElementData<int>(familyInstance, DataEnum.BeamXData, (int)data);
                    if (rotation)
                    {
                        // The bend angle is set as 90 degrees converted to radians.
                        familyInstance.SetBendAngle(90.0.ToRadian());
                    }
                }
                return familyInstance;
            }
            return null;
        }

        /// <summary>
        /// Places the Center link symbol on a face of fi at point, oriented along the direction of
        /// fi's location curve; null comes back when there is no face, no curve location or no
        /// symbol.
        /// </summary>
        protected FamilyInstance CreateCenterLJB(FamilyInstance fi, XYZ point)
        {
            FamilyInstance result = null;
            Face faceByFamilyInstance = fi.GetFaceByFamilyInstance();
            if (faceByFamilyInstance != null && fi.Location is LocationCurve locationCurve)
            {
                FamilySymbol linkSymbol = GetLinkSymbol(LinkType.Center);
                if (linkSymbol != null)
                {
                    XYZ facade = locationCurve.Curve.UnitVector();
                    result = wrapper.DocCreater.NewFamilyInstance(faceByFamilyInstance, point, facade, linkSymbol);
                }
            }
            return result;
        }

        /// <summary>
        /// Places topSymbol on a face of the instance GetMinLengthFamilyInstance picks from the
        /// list for startOne, pointing toward endTwo, then turns it by angle about its own local Z
        /// axis through startOne.
        /// </summary>
        public FamilyInstance CreateLJB(List<FamilyInstance> list, XYZ startOne, XYZ endTwo, FamilySymbol topSymbol, double angle)
        {
            FamilyInstance familyInstance = null;
            FamilyInstance fi = list.GetMinLengthFamilyInstance(startOne);
            fi = wrapper.Doc.GetElement(fi.Id) as FamilyInstance;
            // The model is regenerated before the bend angle and faces are read, so the values
            // reflect any edits made earlier in the transaction.
            wrapper.Doc.Regenerate();
            double controlValue = fi.GetBendAngle();
            XYZ direction = new XYZ(0.0, 0.0, 1.0);
            // A bent instance is searched for a face with the +Y direction instead of +Z.
            if (!controlValue.IsEqual(0.0))
            {
                direction = new XYZ(0.0, 1.0, 0.0);
            }
            Face faceByFamilyInstance = fi.GetFaceByFamilyInstance(direction);
            if (faceByFamilyInstance != null && fi != null)
            {
                XYZ point = endTwo.Subtract(startOne).Normalize();
                familyInstance = wrapper.DocCreater.NewFamilyInstance(faceByFamilyInstance, startOne, point, topSymbol);
                // The model is regenerated again so that GetTransform reflects the new instance's
                // placement before the rotation axis is built from it.
                wrapper.Doc.Regenerate();
                Transform transform = familyInstance.GetTransform();
                point = transform.OfVector(new XYZ(0.0, 0.0, 1.0));
                Line axis = PubMethodR.CreateBound(startOne, startOne + point * 1000.0);
                ElementTransformUtils.RotateElement(wrapper.Doc, familyInstance.Id, axis, angle);
            }
            return familyInstance;
        }

        /// <summary>
        /// The points are shifted first, which also fills ColumnWidth and ColumnHeight; the plates
        /// are placed at those shifted corners, and the curves are then rebuilt from the same
        /// corners.
        /// </summary>
        protected void CreateColumnLJB(ref Curve one, ref Curve two, Level level, bool isMove)
        {
            SortPointAndMove(one, two, out XYZ leftDown, out XYZ rightDown, out XYZ leftTop, out XYZ rightTop);
            CreateColumnLJB(level, isMove, leftDown, rightDown, leftTop, rightTop);
            MoveCurve(ref one, ref two, leftDown, rightDown, leftTop, rightTop);
        }

        /// <summary>
        /// Places the top and bottom plates at the left corners, sets their heights from the
        /// corners, and mirrors each one across its edge's midpoint plane.
        /// </summary>
        protected void CreateColumnLJB(Level level, bool isMove, XYZ leftDown, XYZ rightDown, XYZ leftTop, XYZ rightTop)
        {
            FamilySymbol topSymbol = GetLinkSymbol(LinkType.Top);
            FamilySymbol downSymbol = GetLinkSymbol(LinkType.Down);
            XYZ facade = new XYZ(0.0, 1.0, 0.0);
            // With isMove, each plate is shifted along +Y by its symbol's parameter value before
            // placement; without it, the plate sits exactly on the corner.
            XYZ location = leftTop + facade * topSymbol.GetParameterDouble("厚度");
            if (!isMove)
            {
                location = leftTop;
            }
            FamilyInstance topPlate = wrapper.DocCreater.NewFamilyInstance(location, topSymbol, level, StructuralType.NonStructural);
            location = leftDown + facade * downSymbol.GetParameterDouble("厚度");
            if (!isMove)
            {
                location = leftDown;
            }
            FamilyInstance downPlate = wrapper.DocCreater.NewFamilyInstance(location, downSymbol, level, StructuralType.NonStructural);
            // The free host offset is the corner height above the level; for example, a corner at
            // Z 7 on a level at elevation 3 gets an offset of 4.
            double value = leftTop.Z - level.Elevation;
            topPlate.SetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM, value);
            value = leftDown.Z - level.Elevation;
            downPlate.SetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM, value);
            Line line = PubMethodR.CreateBound(leftTop, rightTop);
            Line line2 = PubMethodR.CreateBound(leftDown, rightDown);
            // The plane's normal is X and it passes through the edge midpoint, so reflection maps
            // leftTop's X to rightTop's X; for example, an edge from X 0 to X 6 mirrors X 0 onto X
            // 6.
            Plane mirrorPlane = new Plane(new XYZ(1.0, 0.0, 0.0), line.MiddlePoint());
            ElementTransformUtils.MirrorElement(wrapper.Doc, topPlate.Id, mirrorPlane);
            mirrorPlane = new Plane(new XYZ(1.0, 0.0, 0.0), line2.MiddlePoint());
            ElementTransformUtils.MirrorElement(wrapper.Doc, downPlate.Id, mirrorPlane);
        }
    }
}
