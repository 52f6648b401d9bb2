/*
 * Cuts window openings into the wall framing between structural columns that the user box-selects.
 * CreateOpeining keeps the frame columns from the selection. Create puts the ones on the outermost
 * X and Y coordinates of the model's columns into four side lists and walks each side pair by
 * pair. For each pair, a DataHelper supplies the opening geometry. Girts spanning the bay are
 * either split around the opening or, if inside its height, queued for removal, and braces and
 * ties crossing the opening are queued too. CreateColumn then builds jambs and head and sill beams
 * and deletes the queued elements, and all of this is merged or rolled back as one group per pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    public class WindowOpenCreate
    {
        private ExternalDataWrapper wrapper = null;
        /// <summary>
        /// Only handed on to each DataHelper built for a column pair.
        /// </summary>
        private WindowOpening form = null;
        /// <summary>
        /// Elements deleted at the end of CreateColumn. It is cleared before each pair, then filled
        /// by BreakWallBeams or FilterWallBeams, and after that by FilterXieCheng and FilterLaTiao.
        /// </summary>
        private List<Element> deleteList = new List<Element>();
        /// <summary>
        /// Wall girts spanning the current pair, set by GetBeamsBetweenColumn and read by the
        /// break, filter and offset steps.
        /// </summary>
        private List<FamilyInstance> beamList = new List<FamilyInstance>();
        /// <summary>
        /// Set when a girt already lies at TopHeight or BaseHeight. At that height no new beam is
        /// created and the jambs end there. Both are reset before each pair.
        /// </summary>
        private bool bTop=false,bUnder=false;
        /// <summary>
        /// Jamb offsets from GetBeamOffSet, measured from the TopLevel and BaseLevel elevations.
        /// They are used only while the matching flag is false, and they are not cleared between
        /// pairs.
        /// </summary>
        private double columnTopSet = 0.0,columnBaseSet = 0.0;
        /// <summary>
        /// Looked up per pair from the helper's steel type and model number: columnSymbol for
        /// jambs, beamSymbol for head and sill beams.
        /// </summary>
        private FamilySymbol columnSymbol = null, beamSymbol = null;

        public WindowOpenCreate(ExternalDataWrapper wraper, WindowOpening form)
        {
            this.wrapper = wraper;
            this.form = form;
        }
        /// <summary>
        /// Returns Cancelled only for a null or empty selection. Otherwise it returns Succeeded,
        /// even when a pair fails, since each pair's error is shown and rolled back inside.
        /// </summary>
        public Result CreateOpeining()
        {
            List<Element> selectedColumn = wrapper.UIApp.WindowSelectElement("请框选开洞的柱区间", SelectionFilters.StColumn);

            if (selectedColumn == null || selectedColumn.Count == 0)
            {
                return Result.Cancelled;
            }

            List<FamilyInstance> columns = new List<FamilyInstance>();
            foreach (Element column in selectedColumn)
            {
                BeamTypeEnum columnType = (BeamTypeEnum)column.GetElementData<int>(DataEnum.BeamType);
                // Ties and jambs made by earlier runs are dropped, so only frame columns bound the
                // openings.
                if (columnType != BeamTypeEnum.LaTiao && columnType != BeamTypeEnum.ElLaTiao && columnType != BeamTypeEnum.WindowColumn)
                {
                    columns.Add((FamilyInstance)column);
                }
            }
            Create(columns);
            
            return Result.Succeeded;
        }

        /// <summary>
        /// Selected columns that lie on an extreme X or Y of the reference set are sorted along
        /// their side and handed on pairwise. Columns not on an extreme are ignored.
        /// </summary>
        private void Create(List<FamilyInstance> list)
        {
            List<FamilyInstance> columnLeftSideList = new List<FamilyInstance>();
            List<FamilyInstance> columnRightSideList = new List<FamilyInstance>();
            List<FamilyInstance> columnTopSideList = new List<FamilyInstance>();
            List<FamilyInstance> columnUnderSideList = new List<FamilyInstance>();
            List<double> xDirs = new List<double>();
            List<double> yDirs = new List<double>();
            List<Element> allColumns = wrapper.Doc.GetElements(typeof(FamilyInstance));
            // The reference set is every structural column except those tagged as ties, jambs or
            // Column, so selected columns tagged Column never match a side.
            allColumns.RemoveAll(p => !p.GetFamilyInstance().Category.IsEqual(BuiltInCategory.OST_StructuralColumns) 
                || p.GetElementData<int>(DataEnum.BeamType) == (int)BeamTypeEnum.LaTiao 
                || p.GetElementData<int>(DataEnum.BeamType) == (int)BeamTypeEnum.ElLaTiao 
                || p.GetElementData<int>(DataEnum.BeamType) == (int)BeamTypeEnum.Column 
                || p.GetElementData<int>(DataEnum.BeamType) == (int)BeamTypeEnum.WindowColumn);
            foreach (FamilyInstance column in allColumns)
            {
                LocationPoint locationPoint = column.Location as LocationPoint;
                XYZ ptColumn = locationPoint.Point;
                // Contains compares doubles exactly, so nearly equal coordinates are both kept;
                // only the extremes are used afterwards.
                if (!xDirs.Contains(ptColumn.X))
                {
                    xDirs.Add(ptColumn.X);
                }
                if (!yDirs.Contains(ptColumn.Y))
                {
                    yDirs.Add(ptColumn.Y);
                }
            }
            // The values run against the names: minX holds the largest X and maxX the smallest,
            // and likewise for Y. The reference set must not be empty, or Max throws
            // InvalidOperationException.
            double minX = xDirs.Max();
            double maxX = xDirs.Min();
            double minY = yDirs.Max();
            double maxY = yDirs.Min();
            foreach (FamilyInstance column in list)
            {
                LocationPoint locationPoint = column.Location as LocationPoint;
                XYZ ptColumn = locationPoint.Point;
#region 基准柱
                // The row at the smallest Y becomes the left side, processed with RtoL.
                if (ptColumn.Y.IsEqual(maxY))
                {
                    columnLeftSideList.Add(column);
                }
                if (ptColumn.Y.IsEqual(minY))
                {
                    // When every reference column shares one Y, continue also skips the X tests
                    // below. A selected column on that row then goes only to the left list and
                    // never to the top or under lists.
                    if (minY.IsEqual(maxY))
                    {
                        continue;
                    }
                    columnRightSideList.Add(column);
                }
                if (ptColumn.X.IsEqual(minX))
                {
                    columnTopSideList.Add(column);
                }
                if (ptColumn.X.IsEqual(maxX))
                {
                    // When all reference columns share one X, a column on that line goes to the
                    // top list only.
                    if (!maxX.IsEqual(minX))
                    {
                        columnUnderSideList.Add(column);
                    }
                }
#endregion
            }
            // Left and right sides run along X and are sorted by CompareColumnX. Top and under
            // sides run along Y and end in the reverse of CompareColumnY's order.
            columnLeftSideList.Sort(new CompareColumnX());
            columnRightSideList.Sort(new CompareColumnX());
            columnTopSideList.Sort(new CompareColumnY());
            columnUnderSideList.Sort(new CompareColumnY());
            columnTopSideList.Reverse();
            columnUnderSideList.Reverse();
            // Side to direction: left is RtoL, right is LtoR, under is StoB and top is BtoS.
            CreateOpening(columnLeftSideList, Dir.RtoL);
            CreateOpening(columnRightSideList, Dir.LtoR);
            CreateOpening(columnUnderSideList, Dir.StoB);
            CreateOpening(columnTopSideList, Dir.BtoS);
        }
        /// <summary>
        /// N columns give N-1 bays; four columns give the pairs (0,1), (1,2) and (2,3). The flags
        /// and delete queue are reset per pair, so nothing carries from one bay to the next.
        /// </summary>
        private void CreateOpening(List<FamilyInstance> list, Dir dir)
        {
            if (list.Count < 2)
            {
                return;
            }
            for (int i = 0; i < list.Count - 1; i++)
            {
                deleteList.Clear();
                bTop = false;
                bUnder = false;
                CreateOpening(list[i], list[i + 1], dir);
            }
        }

        private void CreateOpening(FamilyInstance instance1, FamilyInstance instance2, Dir dir)
        {
            DataHelper helper = new DataHelper(wrapper, form);
            helper.GetData(instance1, instance2, dir);
            // The symbols are fetched in their own transaction, committed before the group starts,
            // so a failed pair's rollback keeps them.
            Transaction transaction = new Transaction(wrapper.Doc, "GetFamilySymbol");
            transaction.Start();
            beamSymbol = BeamSection.GetBeamType(wrapper.Doc,
                SectionDefinition.ToEnum(helper.SteelType), helper.ModelNo);
            columnSymbol = ColumnSection.GetColumnType(wrapper.Doc,
                SectionDefinition.ToEnum(helper.SteelType), helper.ModelNo);
            transaction.Commit();
            // This must run before the break and filter steps, which all read beamList.
            beamList = GetBeamsBetweenColumn(helper, dir);//------------------------获取两柱间的所有梁
            // The group holds BreakWallBeams' transaction and CreateColumn's. Assimilate merges
            // them into one undo step, while RollBack undoes both, including an already committed
            // break.
            TransactionGroup group = new TransactionGroup(wrapper.Doc, "WindowOpening");
            group.Start();
            // BreakWallBeams can move CurPoint1 and CurPoint2 onto the girt line, so it has to run
            // before the filters and CreateColumn read them.
            if (helper.IsCommonWindow)
            {
                BreakWallBeams(helper, dir);//------------------------打断该区间内部的墙梁变为窗梁
            }
            else
            {
                FilterWallBeams(helper, dir);//-----------------------过滤相应高度墙梁（异形洞口）
            }
            FilterXieCheng(helper, dir);//------------------------过滤斜撑
            FilterLaTiao(helper, dir);//-----------------------过滤拉条
            try
            {
                CreateColumn(helper);//--------------------------创建窗垛墙
                group.Assimilate();
            }
            catch (Exception ex)
            {
                // A failure in CreateColumn undoes the whole pair and shows its message, and the
                // loop then continues with the next pair.
                group.RollBack();
                TaskDialog.Show("WindowOpening", ex.Message);
            }
        }
        private List<Element> FilterElement(BeamTypeEnum beamEmum)
        {
            // Every FamilyInstance is scanned on each call; only the BeamType data decides, not
            // the category.
            List<Element> allBeams = wrapper.Doc.GetElements(typeof(FamilyInstance));

            return allBeams.FindAll(p => p.GetElementData<int>(DataEnum.BeamType) == (int)beamEmum).ToList();
        }
        private List<FamilyInstance> GetBeamsBetweenColumn(DataHelper helper, Dir dir)
        {
            List<FamilyInstance> beams = new List<FamilyInstance>();
            List<Element> preBeams = FilterElement(BeamTypeEnum.Wall);
            foreach (Element element in preBeams)
            {
                FamilyInstance instance = element as FamilyInstance;
                LocationCurve locationCurve = instance.Location as LocationCurve;
                Curve thiscurve = locationCurve.Curve;
                // For LtoR and RtoL, a girt must run along X with equal end Y values. It must lie
                // on the side of OrgPoint1.Y given by dir and reach from at or before CurPoint1.X
                // to at or past CurPoint2.X, which assumes its start has the lower X. StoB and
                // BtoS test the same along Y with start.Y ≥ CurPoint1.Y and end.Y ≤ CurPoint2.Y.
                switch (dir)
                {
                    case Dir.LtoR:
                        if (thiscurve.StartPoint().Y.IsEqual(thiscurve.EndPoint().Y)
                            && thiscurve.StartPoint().Y.IsThanEq(helper.OrgPoint1.Y)
                            && thiscurve.StartPoint().X.IsLessEq(helper.CurPoint1.X)
                            && thiscurve.EndPoint().X.IsThanEq(helper.CurPoint2.X))
                        {
                            beams.Add(instance);
                        }
                        break;
                    case Dir.RtoL:
                        if (thiscurve.StartPoint().Y.IsEqual(thiscurve.EndPoint().Y)
                            && thiscurve.StartPoint().Y.IsLessEq(helper.OrgPoint1.Y)
                            && thiscurve.StartPoint().X.IsLessEq(helper.CurPoint1.X)
                            && thiscurve.EndPoint().X.IsThanEq(helper.CurPoint2.X))
                        {
                            beams.Add(instance);
                        }
                        break;
                    case Dir.StoB:
                        if (thiscurve.StartPoint().X.IsEqual(thiscurve.EndPoint().X)
                            && thiscurve.StartPoint().X.IsLessEq(helper.OrgPoint1.X)
                            && thiscurve.StartPoint().Y.IsThanEq(helper.CurPoint1.Y)
                            && thiscurve.EndPoint().Y.IsLessEq(helper.CurPoint2.Y))
                        {
                            beams.Add(instance);
                        }
                        break;
                    case Dir.BtoS:
                        if (thiscurve.StartPoint().X.IsEqual(thiscurve.EndPoint().X)
                            && thiscurve.StartPoint().X.IsThanEq(helper.OrgPoint1.X)
                            && thiscurve.StartPoint().Y.IsThanEq(helper.CurPoint1.Y)
                            && thiscurve.EndPoint().Y.IsLessEq(helper.CurPoint2.Y))
                        {
                            beams.Add(instance);
                        }
                        break;
                    default:
                        break;
                }

            }
            // BreakWallBeams takes its reference line and bend angle from the first girt in this
            // order.
            beams.Sort(new CompareBeamZ());
            return beams;
        }
        private void FilterXieCheng(DataHelper helper, Dir dir)
        {
            // Braces are queued when they run along the side's line on the dir side of OrgPoint1
            // and overlap both the bay and the opening's height range.
            List<Element> list = FilterElement(BeamTypeEnum.XieCheng);
            foreach (FamilyInstance instance in list)
            {
                LocationCurve locationCurve = instance.Location as LocationCurve;
                Curve curve = locationCurve.Curve;
                // heightMin and heightMax are the lower and upper end Z values, whatever the
                // curve's direction.
                double maxPoint1 = 0.0, maxPoint2 = 0.0, heightMin = curve.StartPoint().Z.IsLessEq(curve.EndPoint().Z) ?
                    curve.StartPoint().Z : curve.EndPoint().Z, heightMax = curve.StartPoint().Z.IsLessEq(curve.EndPoint().Z) ?
                    curve.EndPoint().Z : curve.StartPoint().Z;
                switch (dir)
                {
                    case Dir.LtoR:
                        // maxPoint1 is the larger end coordinate and maxPoint2 the smaller.
                        maxPoint1 = curve.StartPoint().X > curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        maxPoint2 = curve.StartPoint().X < curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        if (curve.StartPoint().Y.IsEqual(curve.EndPoint().Y) && curve.StartPoint().Y.IsThanEq(helper.OrgPoint1.Y))
                        {
                            // The brace overlaps the bay if it crosses CurPoint1, crosses
                            // CurPoint2, or lies inside the bay. With the bay at X 0 to 6000, a
                            // brace from 4000 to 9000 crosses 6000 and matches.
                            if ((maxPoint2.IsLess(helper.CurPoint1.X) && maxPoint1.IsThan(helper.CurPoint1.X))
                                || (maxPoint2.IsLess(helper.CurPoint2.X) && maxPoint1.IsThan(helper.CurPoint2.X))
                                || (maxPoint2.IsThanEq(helper.CurPoint1.X) && maxPoint1.IsLessEq(helper.CurPoint2.X)))
                            {
                                // Heights overlap unless the brace is wholly above TopHeight or
                                // wholly below BaseHeight. A brace spanning Z 2000 to 5000 against
                                // Base 1000 and Top 3000 is queued, and touching an end counts.
                                if (!heightMin.IsThan(helper.TopHeight) && !heightMax.IsLess(helper.BaseHeight))
                                {
                                    deleteList.Add(instance);
                                }
                            }
                        }
                        break;
                    case Dir.RtoL:
                        maxPoint1 = curve.StartPoint().X > curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        maxPoint2 = curve.StartPoint().X < curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        if (curve.StartPoint().Y.IsEqual(curve.EndPoint().Y) && curve.StartPoint().Y.IsLessEq(helper.OrgPoint1.Y))
                        {
                            if ((maxPoint2.IsLess(helper.CurPoint1.X) && maxPoint1.IsThan(helper.CurPoint1.X))
                                || (maxPoint2.IsLess(helper.CurPoint2.X) && maxPoint1.IsThan(helper.CurPoint2.X))
                                || (maxPoint2.IsThanEq(helper.CurPoint1.X) && maxPoint1.IsLessEq(helper.CurPoint2.X)))
                            {
                                if (!heightMin.IsThan(helper.TopHeight) && !heightMax.IsLess(helper.BaseHeight))
                                {
                                    deleteList.Add(instance);
                                }
                            }
                        }
                        break;
                    case Dir.StoB:
                        maxPoint1 = curve.StartPoint().Y > curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        maxPoint2 = curve.StartPoint().Y < curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        if (curve.StartPoint().X.IsEqual(curve.EndPoint().X) && curve.StartPoint().X.IsLessEq(helper.OrgPoint1.X))
                        {
                            if ((maxPoint2.IsLess(helper.CurPoint1.Y) && maxPoint1.IsThan(helper.CurPoint1.Y))
                                || (maxPoint2.IsLess(helper.CurPoint2.Y) && maxPoint1.IsThan(helper.CurPoint2.Y))
                                || (maxPoint2.IsThanEq(helper.CurPoint2.Y) && maxPoint1.IsLessEq(helper.CurPoint1.Y)))
                            {
                                if (!heightMin.IsThan(helper.TopHeight) && !heightMax.IsLess(helper.BaseHeight))
                                {
                                    deleteList.Add(instance);
                                }
                            }
                        }
                        break;
                    case Dir.BtoS:
                        maxPoint1 = curve.StartPoint().Y > curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        maxPoint2 = curve.StartPoint().Y < curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        if (curve.StartPoint().X.IsEqual(curve.EndPoint().X) && curve.StartPoint().X.IsThanEq(helper.OrgPoint1.X))
                        {
                            if ((maxPoint2.IsLess(helper.CurPoint1.Y) && maxPoint1.IsThan(helper.CurPoint1.Y))
                                || (maxPoint2.IsLess(helper.CurPoint2.Y) && maxPoint1.IsThan(helper.CurPoint2.Y))
                                || (maxPoint2.IsThanEq(helper.CurPoint2.Y) && maxPoint1.IsLessEq(helper.CurPoint1.Y)))
                            {
                                if (!heightMin.IsThan(helper.TopHeight) && !heightMax.IsLess(helper.BaseHeight))
                                {
                                    deleteList.Add(instance);
                                }
                            }
                        }
                        break;
                }
            }
        }
        private void FilterLaTiao(DataHelper helper, Dir dir)
        {
            List<Element> laTiaoList = FilterElement(BeamTypeEnum.LaTiao);
            // Both tie kinds are gathered into one list and tested on their analytical curve, not
            // the location curve.
            FilterElement(BeamTypeEnum.ElLaTiao).ForEach(p => { laTiaoList.Add(p); });
            foreach (FamilyInstance instance in laTiaoList)
            {
                AnalyticalModel model = instance.GetAnalyticalModel();
                Curve curve = model.GetCurve();
                // Only ties whose end Z is above BaseHeight and whose start Z is below TopHeight,
                // both strictly, are tested further.
                if (!curve.EndPoint().Z.IsLessEq(helper.BaseHeight) && !curve.StartPoint().Z.IsThanEq(helper.TopHeight))
                {
                    switch (dir)
                    {
                        case Dir.LtoR:
                            // Position is judged by the start point alone: it must be on the dir
                            // side of OrgPoint1 and within the bay, ends included.
                            if (curve.StartPoint().Y.IsThanEq(helper.OrgPoint1.Y) && curve.StartPoint().X.IsLessEq(helper.CurPoint2.X)
                                && curve.StartPoint().X.IsThanEq(helper.CurPoint1.X))
                            {
                                deleteList.Add(instance);
                            }
                            break;
                        case Dir.RtoL:
                            if (curve.StartPoint().Y.IsLessEq(helper.OrgPoint1.Y) && curve.StartPoint().X.IsLessEq(helper.CurPoint2.X)
                                && curve.StartPoint().X.IsThanEq(helper.CurPoint1.X))
                            {
                                deleteList.Add(instance);
                            }
                            break;
                        case Dir.StoB:
                            // For StoB and BtoS the start Y must lie between CurPoint2.Y and
                            // CurPoint1.Y, in the same order the brace filter uses.
                            if (curve.StartPoint().X.IsLessEq(helper.OrgPoint1.X) && curve.StartPoint().Y.IsLessEq(helper.CurPoint1.Y)
                                && curve.StartPoint().Y.IsThanEq(helper.CurPoint2.Y))
                            {
                                deleteList.Add(instance);
                            }
                            break;
                        case Dir.BtoS:
                            if (curve.StartPoint().X.IsThanEq(helper.OrgPoint1.X) && curve.StartPoint().Y.IsLessEq(helper.CurPoint1.Y)
                                && curve.StartPoint().Y.IsThanEq(helper.CurPoint2.Y))
                            {
                                deleteList.Add(instance);
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Used for non-common openings, where girts are not split. Girts strictly between the sill
        /// and head are queued whole; girts below or above stay.
        /// </summary>
        private void FilterWallBeams(DataHelper helper, Dir dir)
        {
            if (beamList.Count == 0)
            {
                return;
            }
            foreach (FamilyInstance instance in beamList)
            {
                LocationCurve locationCurve = instance.Location as LocationCurve;
                Curve curve = locationCurve.GetCurve();
                // Girts lying exactly at the head or sill height are kept, and they mark that no
                // new header or sill beam is needed. The flags are reset before each pair.
                if (curve.StartPoint().Z.IsEqual(helper.TopHeight))
                {
                    bTop = true;
                    continue;
                }
                if (curve.StartPoint().Z.IsEqual(helper.BaseHeight))
                {
                    bUnder = true;

                    continue;
                }
                if (curve.StartPoint().Z.IsLess(helper.TopHeight) && curve.StartPoint().Z.IsThan(helper.BaseHeight))
                {
                    deleteList.Add(instance);
                }
            }
        }
        private void BreakWallBeams(DataHelper helper, Dir dir)
        {
            if (beamList.Count == 0)
            {
                return;
            }
            Transaction trans = new Transaction(wrapper.Doc, "BreakWallBeam");
            trans.Start();
            // The first girt sets the line that jambs and new beams sit on, and its bend angle is
            // given to every new piece.
            FamilyInstance instance00 = beamList[0];
            LocationCurve locationCurve = instance00.Location as LocationCurve;
            Curve curve = locationCurve.Curve;
            double angle = instance00.GetBendAngle();
            // Only the coordinate across the bay is replaced, so the bay's extent along the side,
            // which later filters read, stays the same.
            switch (dir)
            {
                case Dir.LtoR:
                case Dir.RtoL:
                    helper.CurPoint1 = helper.CurPoint1.NewY(curve.StartPoint().Y);
                    helper.CurPoint2 = helper.CurPoint2.NewY(curve.StartPoint().Y);
                    break;
                case Dir.StoB:
                case Dir.BtoS: helper.CurPoint1 = helper.CurPoint1.NewX(curve.StartPoint().X);
                    helper.CurPoint2 = helper.CurPoint2.NewX(curve.StartPoint().X);
                    break;
            }
            // These are vertical cutting lines from each jamb point up to TopHeight, which any
            // girt between base and top crosses.
            XYZ beamPoint11 = helper.CurPoint1.NewZ(helper.TopHeight);
            XYZ beamPoint22 = helper.CurPoint2.NewZ(helper.TopHeight);
            Line lengthLine1 = PubMethodR.CreateBound(helper.CurPoint1, beamPoint11);
            Line lengthLine2 = PubMethodR.CreateBound(helper.CurPoint2, beamPoint22);
            try
            {
               
                foreach (FamilyInstance instance in beamList)
                {
                    LocationCurve lc = instance.Location as LocationCurve;
                    Curve cv = lc.GetCurve();
                    if (cv.StartPoint().Z.IsEqual(helper.TopHeight))
                    {
                        bTop = true;
                        continue;
                    }
                    if (cv.StartPoint().Z.IsEqual(helper.BaseHeight))
                    {
                        bUnder = true;
                    
                        continue;
                    }

                    // Girts below the sill or above the head are left whole.
                    if (cv.StartPoint().Z.IsLess(helper.BaseHeight) || cv.StartPoint().Z.IsThan(helper.TopHeight))
                    {
                        continue;
                    }
                    FamilySymbol symbol = instance.GetFamilySymbol();
                    List<Line> lineList = new List<Line>();
                    // With zero distance and no centring, only one jamb exists at CurPoint2. The
                    // girt is kept from its intersection with the cutting line at CurPoint2 to
                    // its end.
                    if(helper.Distance == 0.0 && !helper.IsCenter) 
                    {
                        if (cv.IsIntersection(lengthLine2))
                        {
                            XYZ ptIntersection = cv.GetIntersection(lengthLine2);
                            Line newLine = PubMethodR.CreateBound(ptIntersection, cv.EndPoint());
                            lineList.Add(newLine);
                        }
                    }
                    else
                    {
                        // The girt is kept from its start to the first cut and from the second cut
                        // to its end, and the middle becomes the opening. A girt along X 0 to 9000
                        // cut at 3000 and 6000 becomes pieces 0–3000 and 6000–9000.
                        if (cv.IsIntersection(lengthLine1))
                        {
                            XYZ ptIntersection1 = cv.GetIntersection(lengthLine1);
                            XYZ ptIntersection2 = cv.GetIntersection(lengthLine2);
                            List<XYZ> ptList = new List<XYZ>();
                            ptList.Add(cv.StartPoint());
                            ptList.Add(ptIntersection1);
                            ptList.Add(ptIntersection2);
                            ptList.Add(cv.EndPoint());
                            Line line1 = PubMethodR.CreateBound(ptList[0], ptList[1]);
                            Line line2 = PubMethodR.CreateBound(ptList[2], ptList[3]);
                            lineList.Add(line1);
                            lineList.Add(line2);
                        }
                    }
                    if (lineList.Count > 0)
                    {
                        foreach (Line line in lineList)
                        {
                            // Each piece reuses the original's symbol and bend angle, sits on
                            // BaseLevel and is tagged Wall, so later runs treat it as a girt.
                            FamilyInstance instance1 = wrapper.DocCreater.NewFamilyInstance(line, symbol,
                                helper.BaseLevel, StructuralType.Beam);
                            instance1.SetBendAngle(angle);
                            ZentanorBeam.SetBeamXData(instance1, BeamTypeEnum.Wall);
                            instance1.SetElementData<int>(DataEnum.BeamType, (int)BeamTypeEnum.Wall);
                        }
                        // The original is queued only when pieces were made; a girt that misses
                        // the cutting line stays as it is.
                        deleteList.Add(instance);
                    }
                }
                trans.Commit();
            }
            catch
            {
                // Rolling back removes the pieces. Clearing the queue drops the originals queued
                // here, and only those, since braces and ties are queued later, so CreateColumn
                // won't delete girts whose pieces were undone.
                trans.RollBack();
                deleteList.Clear();
            }
        }
        /// <summary>
        /// The new elements are created before the queued deletions, in one transaction. Any
        /// failure rolls it back and rethrows to the per-pair CreateOpening, which rolls back the
        /// whole group.
        /// </summary>
        private void CreateColumn(DataHelper helper)
        {
            #region 创建柱
            Transaction trans = new Transaction(wrapper.Doc, "CreateColumn");
            trans.Start();
            try
            {
                if (helper.IsCommonWindow)
                {
                    // The offsets depend on beamList and the flags and must be set before the
                    // jambs are created.
                    GetBeamOffSet(helper);
                    CreateWindowColumn(helper);
                    CreateWindowBeam(helper);
                }
                else
                {
                    // Non-common openings get head and sill beams only, with no jambs.
                    CreateWindowBeam(helper);
                }
                deleteList.ForEach(p => { wrapper.Doc.DeleteVer(p); });
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                throw;
            }
            #endregion
        }
        /// <summary>
        /// Girt start heights are sorted ascending. The jamb top goes to the lowest girt above
        /// TopHeight and the base to the highest girt below BaseHeight. With girts at 1200, 2400,
        /// 3600 and 4800, Base 2000 and Top 4000, the top is 4800 minus the TopLevel elevation and
        /// the base is 1200 minus the BaseLevel elevation.
        /// </summary>
        private void GetBeamOffSet(DataHelper helper)
        {
            List<double> beamZOffSets = new List<double>();
            beamList.ForEach(p => { beamZOffSets.Add(p.GetLocationCurve().StartPoint().Z); });
            beamZOffSets.Sort();
            beamZOffSets.Distinct();
            if (!bTop)
            {
                // First with a predicate throws when no girt lies above TopHeight, and the throw
                // reaches CreateColumn's rollback; Last below behaves the same way.
                columnTopSet = beamZOffSets.First(p => p.IsThan(helper.TopHeight))
                   - helper.TopLevel.Elevation;
            }
            if (!bUnder)
            {
                columnBaseSet = beamZOffSets.Last(p => p.IsLess(helper.BaseHeight))
                    - helper.BaseLevel.Elevation;
            }
        }
        private void CreateWindowColumn(DataHelper helper)
        {
            // A jamb at CurPoint1 is made only when the opening is centred or has a non-zero
            // distance; otherwise only the CurPoint2 jamb exists, matching BreakWallBeams' single
            // cut.
            if (helper.IsCenter || helper.Distance != 0.0)
            {
                FamilyInstance newColumn = wrapper.DocCreater.NewFamilyInstance(helper.CurPoint1, columnSymbol,
                   helper.BaseLevel, StructuralType.Column);
                newColumn.SetTopLevel(helper.TopLevel.Id);
                // The WindowColumn tag keeps these jambs out of later selections and out of
                // Create's reference set.
                ZentanorBeam.SetBeamXData(newColumn, BeamTypeEnum.WindowColumn);
                newColumn.SetElementData<int>(DataEnum.BeamType, (int)(BeamTypeEnum.WindowColumn));

                if (!bTop)
                {
                    newColumn.SetTopOffset(columnTopSet);
                }
                else
                {
                    // When a girt already sits at the head, TopHeight measured from the top level
                    // is used as the offset.
                    newColumn.SetTopOffset(helper.TopHeight - helper.TopLevel.Elevation);
                }

                if (!bUnder)
                {
                    newColumn.SetBaseOffset(columnBaseSet);
                }
                else
                {
                    // With a girt already at the sill, the base is set to BaseHeight measured from
                    // the base level.
                    newColumn.SetBaseOffset(helper.BaseHeight - helper.BaseLevel.Elevation);
                }
            }
            // The CurPoint2 jamb is always made, with the same top and base rules as the first.
            FamilyInstance newColumn2 = wrapper.DocCreater.NewFamilyInstance(helper.CurPoint2, columnSymbol,
                helper.BaseLevel, StructuralType.Column);
            newColumn2.SetTopLevel(helper.TopLevel.Id);
            ZentanorBeam.SetBeamXData(newColumn2, BeamTypeEnum.WindowColumn);
            newColumn2.SetElementData<int>(DataEnum.BeamType, (int)(BeamTypeEnum.WindowColumn));
            if (!bTop)
            {
                newColumn2.SetTopOffset(columnTopSet);
            }
            else
            {
                newColumn2.SetTopOffset(helper.TopHeight - helper.TopLevel.Elevation);
            }
            if (!bUnder)
            {
                newColumn2.SetBaseOffset(columnBaseSet);
            }
            else
            {
                newColumn2.SetBaseOffset(helper.BaseHeight - helper.BaseLevel.Elevation);
            }
        }
        /// <summary>
        /// The head beam at TopHeight and the sill beam at BaseHeight both span CurPoint1 to
        /// CurPoint2. Each is skipped when a girt already lies at that height and is tagged
        /// ElSpanDoor.
        /// </summary>
        private void CreateWindowBeam(DataHelper helper)
        {
            Line line = null;
            if (!bTop)
            {
                line = PubMethodR.CreateBound(helper.CurPoint1.NewZ(helper.TopHeight),
                         helper.CurPoint2.NewZ(helper.TopHeight));
                FamilyInstance beamInstance = wrapper.DocCreater.NewFamilyInstance(line, beamSymbol,
                    helper.BaseLevel, StructuralType.Beam);
                ZentanorBeam.SetBeamXData(beamInstance, BeamTypeEnum.ElSpanDoor);
                beamInstance.SetElementData<int>(DataEnum.BeamType, (int)(BeamTypeEnum.ElSpanDoor));
            }
            if (!bUnder)
            {
                line = PubMethodR.CreateBound(helper.CurPoint1.NewZ(helper.BaseHeight),
                         helper.CurPoint2.NewZ(helper.BaseHeight));
                FamilyInstance beamInstance = wrapper.DocCreater.NewFamilyInstance(line, beamSymbol,
                    helper.BaseLevel, StructuralType.Beam);
                ZentanorBeam.SetBeamXData(beamInstance, BeamTypeEnum.ElSpanDoor);
                beamInstance.SetElementData<int>(DataEnum.BeamType, (int)(BeamTypeEnum.ElSpanDoor));
            }
        }
    }
}
