/*
 * Lets the user pick two formwork panels, which are special equipment family instances, and swap
 * their positions or rebuild the corner where they meet, one pair per transaction. TemplateCommute
 * runs a pick loop. The second pick goes through an EquipmentCommuteFilter that has been given the
 * first panel and its curves, so only panels touching it can be chosen. Panels facing the same or
 * opposite way are swapped side by side. Other pairs are treated as a corner: one panel is
 * lengthened past the crossing point and the other is shortened to it. In both cases
 * BeilengCommon.DeleteBeileng is then called on both panels before commit.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
#endregion

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    public class TemplateCommuteManage
    {
        /// <summary>
        /// Supplies UIApp for picking and Doc for editing; set once in the constructor.
        /// </summary>
        private ExternalDataWrapper wrapper;

        public TemplateCommuteManage(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        public Autodesk.Revit.UI.Result TemplateCommute()
        {
            // Repeats pair after pair and stops when either pick returns null; the result is
            // Succeeded even if no pair was processed.
            while (true)
            {
                // A fresh filter each round keeps the previous pair's panel and curves out of this
                // round. While m_Curves is still unset, the first pick accepts any FM or BM panel.
                EquipmentCommuteFilter elemFilter = new EquipmentCommuteFilter(true);
                var elem = wrapper.UIApp.PickElement("请选择需调换位置的第一块模板：", elemFilter, ObjectType.Element);
                if (elem == null)
                    break;
                FamilyInstance fi = elem as FamilyInstance;
                // From here on the second pick excludes the first panel and requires a curve that
                // crosses or lies on one of these curves.
                elemFilter.m_Element = fi;
                elemFilter.m_Curves = BeilengCommon.GetTemplateCurve(fi, 10, 0);
                var otherElem = wrapper.UIApp.PickElement("请选择需调换位置的第二块模板：", elemFilter, ObjectType.Element);
                if (otherElem == null)
                    break;
                // Each pair runs in its own transaction, so a failure rolls back only that pair
                // and the loop goes on.
                TemplateCommute(fi, otherElem);
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        private void TemplateCommute(FamilyInstance startFi, Autodesk.Revit.DB.Element twoTemplate)
        {
            using (Transaction trans = new Transaction(this.wrapper.Doc, "ZentanorTemplateCommute"))
            {
                try
                {
                    trans.Start();
                    FamilyInstance otherFi = twoTemplate as FamilyInstance;
                    var startPoint = startFi.GetLocationPoint();
                    var otherPoint = otherFi.GetLocationPoint();

                    // Parallel or antiparallel panels are swapped along a line; any other pair is
                    // handled as a corner.
                    if (startFi.FacingOrientation.IsSameDirection(otherFi.FacingOrientation) || startFi.FacingOrientation.IsOppositeDirection(otherFi.FacingOrientation))
                    {
                        var direction = otherPoint.NewZ().Subtract(startPoint.NewZ()).Normalize();
                        // Swaps the roles unless the second panel lies exactly along the first
                        // panel's hand direction, so the later moves measure from a consistent
                        // start panel.
                        if (!direction.IsEqual(startFi.HandOrientation))
                        {
                            var _fi = startFi;
                            var _pt = startPoint;
                            startFi = otherFi;
                            startPoint = otherPoint;
                            otherFi = _fi;
                            otherPoint = _pt;
                        }

                        // The other panel takes the start panel's location. The start panel is
                        // then placed one other-panel width further along its hand direction. For
                        // example, if the other panel is 600 wide, the start panel ends up 600
                        // from where it began, on the far side of its partner.
                        this.wrapper.Doc.MoveElement(otherFi.Id, startPoint.NewZ().Subtract(otherPoint.NewZ()));
                        otherPoint = startPoint.OffsetPoint(startFi.HandOrientation, BeilengCommon.GetTemplateWidth(otherFi).ConvertToAPI());
                        this.wrapper.Doc.MoveElement(startFi.Id, otherPoint.NewZ().Subtract(startPoint.NewZ()));
                    }
                    else
                    {
                        var startwidth = BeilengCommon.GetTemplateWidth(startFi);
                        var otherwidth = BeilengCommon.GetTemplateWidth(otherFi);
                        // Each panel becomes a line from its location point along HandOrientation,
                        // with the panel width as its length.
                        var startLine = startPoint.NewZ().PointToLine(startFi.HandOrientation, startwidth.ConvertToAPI(), false);
                        var otherLine = otherPoint.NewZ().PointToLine(otherFi.HandOrientation, otherwidth.ConvertToAPI(), false);
                        XYZ crosspt;
                        if (startLine.IsIntersection(otherLine))
                        {
                            crosspt = startLine.GetIntersection(otherLine);
                            var maxfi = startFi;
                            var minfi = otherFi;
                            double maxdistance = crosspt.FindDistance(startLine.StartPoint());
                            double mindistance = crosspt.FindDistance(otherLine.StartPoint());
                            // The max panel is lengthened and the min panel is shortened. If one
                            // line starts exactly at the crossing, that panel becomes max, and
                            // otherDi's zero start wins over startFi's. Otherwise the line whose
                            // start lies farther from the crossing becomes max.
                            if (maxdistance.IsEqual(0) || mindistance.IsEqual(0))
                            {
                                if (mindistance.IsEqual(0))
                                {
                                    maxfi = otherFi;
                                    minfi = startFi;
                                }
                            }
                            else if (maxdistance < mindistance)
                            {
                                maxfi = otherFi;
                                minfi = startFi;
                            }
                            CommuteJiao(maxfi, minfi, crosspt);
                        }
                        else
                        {
                            // With no direct crossing, extensions are tried in a fixed order:
                            // start's end, other's end, start's start, other's start. The panel
                            // whose line was extended becomes max. If none meet, nothing is
                            // resized, but the deletes and commit still run.
                            crosspt = GetCrossPoint(startLine, otherLine, true);
                            if (crosspt != null)
                            {
                                CommuteJiao(startFi, otherFi, crosspt);
                            }
                            else
                            {
                                crosspt = GetCrossPoint(otherLine, startLine, true);
                                if (crosspt != null)
                                {
                                    CommuteJiao(otherFi, startFi, crosspt);
                                }
                                else
                                {
                                    crosspt = GetCrossPoint(startLine, otherLine, false);
                                    if (crosspt != null)
                                    {
                                        CommuteJiao(startFi, otherFi, crosspt);
                                    }
                                    else
                                    {
                                        crosspt = GetCrossPoint(otherLine, startLine, false);
                                        if (crosspt != null)
                                        {
                                            CommuteJiao(otherFi, startFi, crosspt);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Runs after either branch has moved or resized the panels.
                    BeilengCommon.DeleteBeileng(this.wrapper.Doc, startFi.Id);
                    BeilengCommon.DeleteBeileng(this.wrapper.Doc, otherFi.Id);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes every change to this pair and shows the error.
                    if (trans.HasStarted())
                        trans.RollBack();
                    ex.Show();
                }
            }
        }

        /// <summary>
        /// Lengthens the line by 1000 at one end only; with isExtendEnd the start-extended line is
        /// discarded. Returns the intersection with otherLine, and callers check it for null.
        /// </summary>
        private XYZ GetCrossPoint(Line line, Line otherLine, bool isExtendEnd)
        {
            var newLine = line.ExtendStart(1000).ToLine();
            if (isExtendEnd)
                newLine = line.ExtendEnd(1000).ToLine();
            return newLine.GetIntersection(otherLine);
        }

        /// <summary>
        /// 板交板
        /// </summary>
        /// <param name="maxFi"></param>
        /// <param name="minFi"></param>
        /// <param name="point"></param>
        /// <param name="thick"></param>
        private void CommuteJiao(FamilyInstance maxFi, FamilyInstance minFi, XYZ point, double thick = 105)
        {
            // The three-argument overload lengthens the max panel and the two-argument one
            // shortens the min panel. Each reads its own panel's current location and width.
            CommuteJiaoExtend(maxFi, point, thick);
            CommuteJiaoExtend(minFi, point);
        }

        /// <summary>
        /// Shortens the panel so it ends at point. If point is nearer the line start, the width
        /// drops by the distance from the location to point and the panel moves to point, keeping
        /// its Z. Otherwise the width drops by the distance from the line end to point and the
        /// location stays. For example, width 900 with point 300 from the start gives width 600,
        /// moved to point.
        /// </summary>
        private void CommuteJiaoExtend(FamilyInstance minFi, XYZ point)
        {
            var width = BeilengCommon.GetTemplateWidth(minFi);
            var otherPoint = minFi.GetLocationPoint();
            var otherLine = otherPoint.PointToLine(minFi.HandOrientation, width.ConvertToAPI(), false);
            double otherwidth;
            if (otherLine.StartPoint().FindDistance2(point) < otherLine.EndPoint().FindDistance2(point))
            {
                otherwidth = otherPoint.FindDistance2(point).ConvertFromAPI();
                BeilengCommon.SetTemplateSymbol(minFi, width - otherwidth, BeilengCommon.GetTemplateHeight(minFi));
                this.wrapper.Doc.MoveElement(minFi.Id, point.NewZ(otherPoint.Z).Subtract(otherPoint));
            }
            else
            {
                otherwidth = otherLine.EndPoint().FindDistance2(point).ConvertFromAPI();
                BeilengCommon.SetTemplateSymbol(minFi, width - otherwidth, BeilengCommon.GetTemplateHeight(minFi));
            }
        }

        /// <summary>
        /// Lengthens the panel to reach thick beyond point, outward along HandOrientation: backward
        /// when point is nearer the start, forward when nearer the end. Near the start, the width
        /// grows by the distance from the location to that target and the panel moves there. With
        /// point on the start and thick 105, the width grows by 105.
        /// </summary>
        private void CommuteJiaoExtend(FamilyInstance maxFi, XYZ point, double thick)
        {
            var width = BeilengCommon.GetTemplateWidth(maxFi);
            var otherPoint = maxFi.GetLocationPoint();
            var otherLine = otherPoint.PointToLine(maxFi.HandOrientation, width.ConvertToAPI(), false);
            double otherwidth;
            XYZ targetPoint;
            if (otherLine.StartPoint().FindDistance2(point) < otherLine.EndPoint().FindDistance2(point))
            {
                targetPoint = point.NewZ(otherPoint.Z) - maxFi.HandOrientation * thick.ConvertToAPI();
                otherwidth = otherPoint.FindDistance(targetPoint).ConvertFromAPI();
                BeilengCommon.SetTemplateSymbol(maxFi, width + otherwidth, BeilengCommon.GetTemplateHeight(maxFi));
                this.wrapper.Doc.MoveElement(maxFi.Id, targetPoint.Subtract(otherPoint));
            }
            else
            {
                targetPoint = point.NewZ(otherPoint.Z) + maxFi.HandOrientation * thick.ConvertToAPI();
                otherwidth = otherLine.EndPoint().FindDistance(targetPoint).ConvertFromAPI();
                BeilengCommon.SetTemplateSymbol(maxFi, width + otherwidth, BeilengCommon.GetTemplateHeight(maxFi));
            }
        }
    }

    public class EquipmentCommuteFilter : ISelectionFilter
    {
        public List<Curve> m_Curves;
        public FamilyInstance m_Element;
        /// <summary>
        /// When true, panels at any angle to the first can pass; when false, only panels facing the
        /// same or opposite way can.
        /// </summary>
        private bool m_IsJiao = false;

        public EquipmentCommuteFilter(bool isJiao = false)
        {
            m_IsJiao = isJiao;
        }

        public bool AllowElement(Element elem)
        {
            // Stops the first panel from being picked as its own partner.
            if (this.m_Element != null && elem.IsEqual(m_Element))
                return false;
            if (elem.Category.IsEqual(BuiltInCategory.OST_SpecialityEquipment) && elem is FamilyInstance)
            {
                var fi = elem as FamilyInstance;
                if (FormworkBaseBus.IsTemplate(fi, ETemplateType.FM) || FormworkBaseBus.IsTemplate(fi, ETemplateType.BM))
                {
                    var curves = BeilengCommon.GetTemplateCurve(fi, 10, 0);
                    // No reference curves yet means this is the first pick, so any FM or BM panel
                    // passes.
                    if (this.m_Curves == null || this.m_Curves.Count == 0)
                    {
                        return true;
                    }
                    var startPoint = fi.GetLocationPoint();
                    var otherPoint = this.m_Element.GetLocationPoint();
                    // Rejects a candidate whose location point equals the first panel's, or when
                    // either location point is null.
                    if (startPoint != null && otherPoint != null && !startPoint.IsEqual2(otherPoint))
                    {
                        if (m_IsJiao || this.m_Element.FacingOrientation.IsSameDirection(fi.FacingOrientation) || this.m_Element.FacingOrientation.IsOppositeDirection(fi.FacingOrientation))
                        {
                            // Accepts the candidate if any of its curves crosses, or lies on, any
                            // curve of the first panel.
                            if (curves.Exists((p) => this.m_Curves.Exists((d) => p.IsIntersection(d) || p.IsOnLine(d))))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// References are never filtered; all checks happen in AllowElement.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }
}
