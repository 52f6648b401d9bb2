/*
 * Cuts door openings into a wall frame between adjacent structural columns that the user
 * box-selects in Revit. CreateOpeining drops selected columns tagged LaTiao, CL or Column. Create
 * then sorts the rest onto the four outer edges of the frame, using the extreme X and Y of the
 * tagged columns in the whole document, and walks each edge pair by pair. For each adjacent pair,
 * a DataHelper supplies the opening geometry, the wall beams between the two columns are split at
 * the jamb lines, and crossed XieCheng, LaTiao and CL members are queued in deleteList.
 * CreateColumn then places the jambs and a header and deletes the queued elements. The fields
 * beamList, deleteList and bTop carry state between these steps and are set afresh for each pair,
 * so the steps must run in this order.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.FrameSection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    public class DoorOpeningCreate
    {
        /// <summary>
        /// Supplies the UI application for selection, the document that is read, and the creation
        /// document that new instances are made with.
        /// </summary>
        ExternalDataWrapper wrapper;
        /// <summary>
        /// Only passed on to each DataHelper, which reads the opening settings from it.
        /// </summary>
        DoorOpening form;
        /// <summary>
        /// Elements to delete once the jambs are built. BreakWallBeams, FilterXieCheng and
        /// FilterLaTiao fill it. It is emptied before each pair and after a failed beam split.
        /// </summary>
        List<Element> deleteList = new List<Element>();
        /// <summary>
        /// Wall beams found between the current column pair, in CompareBeamZ order. BreakWallBeams
        /// takes its first beam as the reference line, and CreateColumn reads the Z of every beam
        /// in it.
        /// </summary>
        List<FamilyInstance> beamList = new List<FamilyInstance>();
        /// <summary>
        /// When true, CreateColumn sets both jamb tops at TopHeight and creates no header beam.
        /// </summary>
        bool bTop;
        /// <summary>
        /// Written by FilterLaTiao as CurPoint1 moved onto the matched element's line; each later
        /// match overwrites it.
        /// </summary>
        XYZ columnPoint;
        public DoorOpeningCreate(ExternalDataWrapper wraper, DoorOpening form)
        {
            this.wrapper = wraper;
            this.form = form;
        }

        /// <summary>
        /// Returns Cancelled only when the selection is empty. Otherwise it returns Succeeded
        /// whenever Create returns, because a pair that fails is rolled back inside CreateOpening
        /// without raising an error.
        /// </summary>
        public Result CreateOpeining()
        {
            var elementList = wrapper.UIApp.WindowSelectElement("请框选开洞的柱区间", SelectionFilters.StColumn);
            if (elementList == null || elementList.Count == 0) return Result.Cancelled;
            // 过滤角柱
            List<FamilyInstance> instancelist = new List<FamilyInstance>();

            foreach (var item in elementList)
            {
                // The tag is the int stored under DataEnum.硕正, cast to BeamTypeEnum, and it
                // decides whether a selected column is skipped.
                BeamTypeEnum beamType = (BeamTypeEnum)ElementDataStorage.GetElementData<int>(item, DataEnum.硕正);
                if (((beamType == BeamTypeEnum.LaTiao) || (beamType == BeamTypeEnum.CL) || (beamType == BeamTypeEnum.Column))==false)
                {
                    instancelist.Add(item as FamilyInstance);
                }
            }
            Create(instancelist);
            return Result.Succeeded;
        }

        /// <summary>
        /// Sorts the selected columns into four edge lists and opens each edge in turn. Example:
        /// document columns at X 0, 6 and 12 and at Y 0 and 8 give min 0, max 12, ymin 0 and ymax
        /// 8. A selected column at (0,0) then joins both YninstanceList and XninstanceList, so a
        /// corner column ends two edges.
        /// </summary>
        void Create(List<FamilyInstance> list)
        {
            List<FamilyInstance> XninstanceList = new List<FamilyInstance>();
            List<FamilyInstance> XsinstanceList = new List<FamilyInstance>();
            List<FamilyInstance> YninstanceList = new List<FamilyInstance>();
            List<FamilyInstance> YsinstanceList = new List<FamilyInstance>();
            List<double> xlist = new List<double>();
            List<double> ylist = new List<double>();
            // The frame outline comes from every structural column in the document, not only the
            // selection. Columns tagged Column are excluded, and CreateColumn gives its new jambs
            // that tag, so jambs from earlier openings do not move the outline.
            var instanceAll = wrapper.Doc.GetElements(typeof(FamilyInstance));
            instanceAll.RemoveAll(p => (p.GetFamilyInstance().Category.IsEqual(BuiltInCategory.OST_StructuralColumns) == false ||
            ElementDataStorage.GetElementData<int>(p, DataEnum.硕正) == (int)BeamTypeEnum.LaTiao ||
            ElementDataStorage.GetElementData<int>(p, DataEnum.硕正) == (int)BeamTypeEnum.CL ||
            ElementDataStorage.GetElementData<int>(p, DataEnum.硕正) == (int)BeamTypeEnum.WindowColumn ||
            ElementDataStorage.GetElementData<int>(p, DataEnum.硕正) == (int)BeamTypeEnum.Column));
            foreach (var item in instanceAll)
            {
                LocationPoint lp = item.Location as LocationPoint;
                XYZ xyz = lp.Point;
                // Contains compares exactly, but a duplicate value would not change Max or Min
                // anyway.
                if (!xlist.Contains(xyz.X))
                {
                    xlist.Add(xyz.X);
                }
                if (!ylist.Contains(xyz.Y))
                {
                    ylist.Add(xyz.Y);
                }
            }
            // If no qualifying column remains in the document, Max throws and the command ends
            // with that exception.
            double max = xlist.Max();
            double min = xlist.Min();
            double ymax = ylist.Max();
            double ymin = ylist.Min();
            foreach (var item in list)
            {
                LocationPoint lp = item.Location as LocationPoint;
                XYZ xyz = lp.Point;

                // Tests are not exclusive: a column can join one Y list and one X list.
                if (xyz.Y.IsEqual(ymin))
                {
                    YninstanceList.Add(item);
                }
                if (xyz.Y.IsEqual(ymax))
                {
                    // In a single-row frame the max edge is the same as the min edge, so it is
                    // skipped. The continue also skips the X tests below for that column.
                    if (ymax.IsEqual(ymin)) continue;
                    YsinstanceList.Add(item);
                }
                if (xyz.X.IsEqual(max))
                {
                    XsinstanceList.Add(item);
                }
                // The same one-column-line guard for X, written as a condition so nothing after it
                // is skipped.
                if (xyz.X.IsEqual(min) && !min.IsEqual(max))
                {
                    XninstanceList.Add(item);
                }

            }
            // Sorting makes neighbours in each list neighbouring columns along the edge, which the
            // pairwise loop relies on.
            YninstanceList.Sort(new ZENTANOR.RevitBaseDll.CompareColumnX());
            YsinstanceList.Sort(new ZENTANOR.RevitBaseDll.CompareColumnX());
            XninstanceList.Sort(new ZENTANOR.RevitBaseDll.CompareColumnY());
            XsinstanceList.Sort(new ZENTANOR.RevitBaseDll.CompareColumnY());
            // Flips the order CompareColumnY gives for both X-edge lists, which sets which column
            // of a pair becomes instance1.
            XninstanceList.Reverse();
            XsinstanceList.Reverse();
            // Each edge list gets its own Dir value. The later methods use it to pick the axis and
            // the side of OrgPoint1 that they test.
            CreateOpening(YninstanceList, Dir.B0);
            CreateOpening(YsinstanceList, Dir.B1);
            CreateOpening(XninstanceList, Dir.L1);
            CreateOpening(XsinstanceList, Dir.L0);
        }

        /// <summary>
        /// Opens each consecutive pair: four columns give the pairs (0,1), (1,2) and (2,3). A list
        /// with fewer than two columns does nothing.
        /// </summary>
        void CreateOpening(List<FamilyInstance> list, Dir dir)
        {
            if (list.Count < 2) return;
            for (int i = 0; i < list.Count - 1; i++)
            {
                // Clearing here stops one pair's queued deletions from reaching the next pair.
                deleteList.Clear();
                CreateOpening(list[i], list[i + 1], dir);
            }
        }
        /// <summary>
        /// 删除需降标高梁并新建生成梁
        /// </summary>
        void CreateOpening(FamilyInstance instance1, FamilyInstance instance2, Dir option)
        {
            // BreakWallBeams later overwrites the helper's CurPoint1 and CurPoint2, so every later
            // step sees the moved points.
            DataHelper helper = new DataHelper(wrapper, form);
            helper.GetData(instance1, instance2, option);
            // Found before any change, so the beam segments made for an earlier pair can match
            // here as WallBeam too.
            beamList = GetBeamsBetweenColumn(helper, option);
            bTop = false;
            // The beams broken here are kept only when the jambs are made too.
            TransactionGroup group = new TransactionGroup(wrapper.Doc, "DoorOpening");
            // BreakWallBeams commits its own transaction inside the group. Assimilate merges it
            // with CreateColumn's transaction, and RollBack undoes both.
            group.Start();
            BreakWallBeams(helper, option);
            // The filters run after the split because they compare against the CurPoint values the
            // split has moved onto the beam line.
            FilterXieCheng(helper, option);
            FilterLaTiao(helper, option);
            try
            {
                CreateColumn(helper);
                group.Assimilate();
            }
            catch
            {
                group.RollBack();
            }

        }

        /// <summary>
        /// Scans every FamilyInstance in the document on each call, with no level or category test.
        /// It keeps only those whose 硕正 value equals the given type.
        /// </summary>
        List<Element> FilterElement(BeamTypeEnum beamEmum)
        {
            var beamAll = wrapper.Doc.GetElements(typeof(FamilyInstance));
            return beamAll.FindAll(p => ElementDataStorage.GetElementData<int>(p, DataEnum.硕正) == (int)beamEmum).ToList();
        }
        /// <summary>
        /// 获取两柱构件间的本层KL
        /// </summary>
        List<FamilyInstance> GetBeamsBetweenColumn(DataHelper helper, Dir dir)
        {
            // Keeps WallBeam members that are parallel to the edge, lie on the Dir side of
            // OrgPoint1 (inclusive) and span the whole gap between the two jamb points.
            List<FamilyInstance> beamlist = new List<FamilyInstance>();
            List<Element> beamsWallAll = FilterElement(BeamTypeEnum.WallBeam);
            foreach (var item in beamsWallAll)
            {
                FamilyInstance instance = item as FamilyInstance;
                var lc = instance.Location as LocationCurve;
                Curve curve = lc.Curve;
                switch (dir)
                {
                    case Dir.B1:
                        if (curve.StartPoint().Y.IsEqual(curve.EndPoint().Y))
                        {
                            if (curve.StartPoint().Y.IsThanEq(helper.OrgPoint1.Y))
                            {
                                // The span test needs the start at or before CurPoint1.X and the
                                // end at or after CurPoint2.X. Example: with jambs at X 2 and 5, a
                                // beam from 0 to 8 is kept, and one from 3 to 8 is not.
                                if (curve.StartPoint().X.IsLessEq(helper.CurPoint1.X) && curve.EndPoint().X.IsThanEq(helper.CurPoint2.X))
                                {
                                    beamlist.Add(instance);
                                }
                            }
                        }
                        break;
                    case Dir.B0:
                        if (curve.StartPoint().Y.IsEqual(curve.EndPoint().Y))
                        {
                            if (curve.StartPoint().Y.IsLessEq(helper.OrgPoint1.Y))
                            {
                                if (curve.StartPoint().X.IsLessEq(helper.CurPoint1.X) && curve.EndPoint().X.IsThanEq(helper.CurPoint2.X))
                                {
                                    beamlist.Add(instance);
                                }
                            }
                        }
                        break;
                    case Dir.L1:
                        if (curve.StartPoint().X.IsEqual(curve.EndPoint().X))
                        {
                            if (curve.StartPoint().X.IsLessEq(helper.OrgPoint1.X))
                            {
                                // Mirrors the B tests on Y. The beam must start at or above
                                // CurPoint1.Y and end at or below CurPoint2.Y, so it spans the
                                // pair only when CurPoint1 is the higher point.
                                if (curve.StartPoint().Y.IsThanEq(helper.CurPoint1.Y) && curve.EndPoint().Y.IsLessEq(helper.CurPoint2.Y))
                                {
                                    beamlist.Add(instance);
                                }
                            }
                        }
                        break;
                    case Dir.L0:
                        if (curve.StartPoint().X.IsEqual(curve.EndPoint().X))
                        {
                            if (curve.StartPoint().X.IsThanEq(helper.OrgPoint1.X))
                            {
                                if (curve.StartPoint().Y.IsThanEq(helper.CurPoint1.Y) && curve.EndPoint().Y.IsLessEq(helper.CurPoint2.Y))
                                {
                                    beamlist.Add(instance);
                                }
                            }
                        }
                        break;
                }
            }
            // After this sort, BreakWallBeams uses the first beam for the reference line and bend
            // angle.
            beamlist.Sort(new ZENTANOR.RevitBaseDll.CompareBeamZ());
            return beamlist;
        }

        /// <summary>
        /// 谢撑移除
        /// </summary>
        void FilterXieCheng(DataHelper helper, Dir dir)
        {
            // Queues XieCheng members that are parallel to the edge, lie on the Dir side of
            // OrgPoint1, cross either jamb line strictly and start below TopHeight.
            var beamCheckList = FilterElement(BeamTypeEnum.XieCheng);
            foreach (FamilyInstance item in beamCheckList)
            {
                LocationCurve lc = item.Location as LocationCurve;
                Curve curve = lc.Curve;
                double max = 0;
                double min = 0;
                // This is the lower end of the member. Members lying wholly at or above TopHeight
                // pass over the opening and are kept.
                double zMin = curve.StartPoint().Z.IsLessEq(curve.EndPoint().Z) ? curve.StartPoint().Z : curve.EndPoint().Z;
                switch (dir)
                {
                    case Dir.B1:
                        // Min and max are taken from both ends, so the member's drawing direction
                        // does not matter here.
                        max = curve.StartPoint().X > curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        min = curve.StartPoint().X < curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        if (curve.StartPoint().Y.IsEqual(curve.EndPoint().Y) && curve.StartPoint().Y.IsThanEq(helper.OrgPoint1.Y))
                        {
                            // Strict crossing only. Example: jambs at X 2 and 5 and a member from
                            // 1 to 4 gives 1 < 2 < 4, so it is queued. A member from 2 to 4
                            // crosses neither jamb and is kept.
                            if ((min.IsLess(helper.CurPoint1.X) && max.IsThan(helper.CurPoint1.X)) || (min.IsLess(helper.CurPoint2.X) && max.IsThan(helper.CurPoint2.X)))
                            {
                                if (zMin.IsLess(helper.TopHeight))
                                {
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                    case Dir.B0:
                        max = curve.StartPoint().X > curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        min = curve.StartPoint().X < curve.EndPoint().X ? curve.StartPoint().X : curve.EndPoint().X;
                        if (curve.StartPoint().Y.IsEqual(curve.EndPoint().Y) && curve.StartPoint().Y.IsLessEq(helper.OrgPoint1.Y))
                        {
                            if ((min.IsLess(helper.CurPoint1.X) && max.IsThan(helper.CurPoint1.X)) || (min.IsLess(helper.CurPoint2.X) && max.IsThan(helper.CurPoint2.X)))
                            {
                                if (zMin.IsLess(helper.TopHeight))
                                {
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                    case Dir.L1:
                        max = curve.StartPoint().Y > curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        min = curve.StartPoint().Y < curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        if (curve.StartPoint().X.IsEqual(curve.EndPoint().X) && curve.StartPoint().X.IsLessEq(helper.OrgPoint1.X))
                        {
                            if ((min.IsLess(helper.CurPoint1.Y) && max.IsThan(helper.CurPoint1.Y)) || (min.IsLess(helper.CurPoint2.Y) && max.IsThan(helper.CurPoint2.Y)))
                            {
                                if (zMin.IsLess(helper.TopHeight))
                                {
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                    case Dir.L0:
                        max = curve.StartPoint().Y > curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        min = curve.StartPoint().Y < curve.EndPoint().Y ? curve.StartPoint().Y : curve.EndPoint().Y;
                        if (curve.StartPoint().X.IsEqual(curve.EndPoint().X) && curve.StartPoint().X.IsThanEq(helper.OrgPoint1.X))
                        {
                            if ((min.IsLess(helper.CurPoint1.Y) && max.IsThan(helper.CurPoint1.Y)) || (min.IsLess(helper.CurPoint2.Y) && max.IsThan(helper.CurPoint2.Y)))
                            {
                                if (zMin.IsLess(helper.TopHeight))
                                {
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// 腊条移除
        /// </summary>
        void FilterLaTiao(DataHelper helper, Dir dir)
        {
            // LaTiao and CL members are checked together with the same rules.
            List<Element> laTiaoList = FilterElement(BeamTypeEnum.LaTiao);
            FilterElement(BeamTypeEnum.CL).ForEach(p =>
            {
                laTiaoList.Add(p);
            });
            foreach (FamilyInstance item in laTiaoList)
            {
                AnalyticalModel am = item.GetAnalyticalModel();
                // The test uses the analytical curve's start point, not the Location curve. Only
                // that point must fall between the jambs, wherever the other end lies.
                Curve curve = am.GetCurve();
                switch (dir)
                {
                    case Dir.B1:
                        if (curve.StartPoint().Y.IsThanEq(helper.OrgPoint1.Y))
                        {
                            // Inclusive band CurPoint1.X ≤ x ≤ CurPoint2.X on B edges; the L edges
                            // below use CurPoint2.Y ≤ y ≤ CurPoint1.Y.
                            if (curve.StartPoint().X.IsLessEq(helper.CurPoint2.X) && curve.StartPoint().X.IsThanEq(helper.CurPoint1.X))
                            {
                                // Members at or below TopHeight are queued; members above it stay.
                                if (!curve.StartPoint().Z.IsThan(helper.TopHeight))
                                {
                                    columnPoint = helper.CurPoint1.NewY(curve.StartPoint().Y);
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                    case Dir.B0:
                        if (curve.StartPoint().Y.IsLessEq(helper.OrgPoint1.Y))
                        {
                            if (curve.StartPoint().X.IsLessEq(helper.CurPoint2.X) && curve.StartPoint().X.IsThanEq(helper.CurPoint1.X))
                            {
                                if (!curve.StartPoint().Z.IsThan(helper.TopHeight))
                                {
                                    columnPoint = helper.CurPoint1.NewY(curve.StartPoint().Y);
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                    case Dir.L1:
                        if (curve.StartPoint().X.IsLessEq(helper.OrgPoint1.X))
                        {
                            if (curve.StartPoint().Y.IsLessEq(helper.CurPoint1.Y) && curve.StartPoint().Y.IsThanEq(helper.CurPoint2.Y))
                            {
                                if (!curve.StartPoint().Z.IsThan(helper.TopHeight))
                                {
                                    columnPoint = helper.CurPoint1.NewX(curve.StartPoint().X);
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                    case Dir.L0:
                        if (curve.StartPoint().X.IsThanEq(helper.OrgPoint1.X))
                        {
                            if (curve.StartPoint().Y.IsLessEq(helper.CurPoint1.Y) && curve.StartPoint().Y.IsThanEq(helper.CurPoint2.Y))
                            {
                                if (!curve.StartPoint().Z.IsThan(helper.TopHeight))
                                {
                                    columnPoint = helper.CurPoint1.NewX(curve.StartPoint().X);
                                    deleteList.Add(item);
                                }
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 打断墙梁
        /// </summary>
        void BreakWallBeams(DataHelper helper, Dir dir)
        {
            // With no wall beams nothing is split, and no transaction is opened.
            if (beamList.Count == 0) return;
            Transaction transaction = new Transaction(wrapper.Doc, "BreakWallBeam");
            transaction.Start();
            // The first beam's line gives the edge coordinate. Both jamb points are moved onto it
            // so the vertical jamb lines meet the beams. Example: columns at Y 0.1 and a beam at Y
            // 0 give jamb points at Y 0.
            FamilyInstance instance = beamList[0];
            LocationCurve lc = instance.Location as LocationCurve;
            Curve curve = lc.Curve;
            // One bend angle, from the first beam, is given to every new segment.
            double bendAngle = instance.GetBendAngle();
            switch (dir)
            {
                case Dir.B0:
                case Dir.B1:
                    helper.CurPoint1 = helper.CurPoint1.NewY(curve.StartPoint().Y);
                    helper.CurPoint2 = helper.CurPoint2.NewY(curve.StartPoint().Y);
                    break;
                case Dir.L0:
                case Dir.L1:
                    helper.CurPoint1 = helper.CurPoint1.NewX(curve.StartPoint().X);
                    helper.CurPoint2 = helper.CurPoint2.NewX(curve.StartPoint().X);
                    break;
            }
            // The jamb lines run up from each CurPoint to TopHeight, so beams above TopHeight
            // never meet them and are left whole.
            XYZ P1 = helper.CurPoint1.NewZ(helper.TopHeight);
            XYZ P2 = helper.CurPoint2.NewZ(helper.TopHeight);
            Line line1 = helper.CurPoint1.CreateBound(P1);
            Line line2 = helper.CurPoint2.CreateBound(P2);
            try
            {
                foreach (FamilyInstance item in beamList)
                {
                    LocationCurve locationCurve = item.Location as LocationCurve;
                    Curve wallCurve = locationCurve.GetCurve();
                    // A beam exactly at TopHeight is the header level itself. It is left whole,
                    // and bTop switches later steps to top-only behaviour. bTop is a field that is
                    // reset for each column pair.
                    if (wallCurve.StartPoint().Z.IsEqual(helper.TopHeight))
                    {
                        bTop = true;
                        continue;
                    }
                    FamilySymbol sameBeamType = item.GetFamilySymbol();
                    List<Line> ptlist = new List<Line>();
                    // With zero distance and no centring, only one jamb is placed, at CurPoint2. A
                    // single segment is then rebuilt from the cut point to the beam end.
                    if (helper.Distance == 0 && helper.IsCenter == false)
                    {
                        if (wallCurve.IsIntersection(line2))
                        {
                            XYZ ptc2 = wallCurve.GetIntersection(line2); /*wallBeamCurve为Line类型都可这样使用 */
                            Line newline1 = ptc2.CreateBound(wallCurve.EndPoint());
                            ptlist.Add(newline1);
                        }
                    }
                    else if (wallCurve.IsIntersection(line1))
                    {
                        // Keeps start→ptc1 and ptc2→end and drops the piece between the jambs.
                        // Example: a beam from X 0 to 10 with jambs at 3 and 6 becomes beams 0–3
                        // and 6–10.
                        XYZ ptc1 = wallCurve.GetIntersection(line1); /*wallBeamCurve为Line类型都可这样使用 */
                        XYZ ptc2 = wallCurve.GetIntersection(line2); /*wallBeamCurve为Line类型都可这样使用 */
                        List<XYZ> pts = new List<XYZ>();
                        pts.Add(wallCurve.StartPoint());
                        pts.Add(ptc1);
                        pts.Add(ptc2);
                        pts.Add(wallCurve.EndPoint());
                        Line newline1 = pts[0].CreateBound(pts[1]);
                        Line newline2 = pts[2].CreateBound(pts[3]);

                        ptlist.Add(newline1);
                        ptlist.Add(newline2);
                    }

                    // The original beam is queued for deletion only when replacement segments were
                    // made; beams that no jamb line crosses stay as they are.
                    if (ptlist.Count > 0)
                    {
                        foreach (var pt in ptlist)
                        {
                            // Segments keep the original symbol and take BaseLevel. They get the
                            // WallBeam tag in both stores, so FilterElement(WallBeam) finds them
                            // when later pairs run.
                            FamilyInstance newWallBeam = wrapper.DocCreater.NewFamilyInstance(pt, sameBeamType, helper.BaseLevel, StructuralType.Beam);
                            newWallBeam.SetBendAngle(bendAngle);
                            ZentanorBeam.SetBeamXData(newWallBeam, BeamTypeEnum.WallBeam);
                            ElementDataStorage.SetElementData<int>(newWallBeam, DataEnum.硕正, (int)BeamTypeEnum.WallBeam);
                        }
                        deleteList.Add(item);
                    }
                }
                transaction.Commit();
            }
            catch
            {
                // Clearing here drops only the beams queued by this method, because the filters
                // run afterwards, so CreateColumn never deletes originals whose replacements were
                // rolled back.
                transaction.RollBack();
                deleteList.Clear();
            }
        }

        /// <summary>
        /// 生成柱子
        /// </summary>
        void CreateColumn(DataHelper helper)
        {
            // Stays 0 when bTop is true, since only the else branches below use TopHeight instead.
            double offset = 0;
            Transaction transaction = new Transaction(wrapper.Doc, "CreateColumn");
            transaction.Start();
            // The header and jamb types both come from the helper's SteelType and ModelNo.
            var beamSymbol = BeamSection.GetBeamType(wrapper.Doc, helper.SteelType.ToEnum(), helper.ModelNo);
            var columnSymbol = ColumnSection.GetColumnType(wrapper.Doc, helper.SteelType.ToEnum(), helper.ModelNo);
            try
            {
                // The jamb top offset is the height of the lowest wall beam above TopHeight,
                // measured from the top level. For example, with a beam at 4.2 and an elevation of
                // 3.6, the offset is 0.6. If no beam lies above TopHeight and none sits at it,
                // First throws and the whole opening is rolled back.
                List<double> zlist = new List<double>();
                beamList.ForEach(p =>
                {
                    zlist.Add(p.GetLocationCurve().StartPoint().Z);
                });
                // An ascending order lets First find the lowest beam above TopHeight.
                zlist.Sort();
                if (!bTop)
                    offset = zlist.First(p => p.IsThan(helper.TopHeight)) - helper.TopLevel.Elevation; ;
                if (helper.IsCenter || helper.Distance != 0)
                {
                    FamilyInstance newColumn1 = wrapper.DocCreater.NewFamilyInstance(helper.CurPoint1.NewZ(), columnSymbol, helper.BaseLevel, StructuralType.Column);
                    newColumn1.SetTopLevel(helper.TopLevel.Id);
                    ZentanorBeam.SetBeamXData(newColumn1, BeamTypeEnum.Column);
                    ElementDataStorage.SetElementData<int>(newColumn1, DataEnum.硕正, (int)BeamTypeEnum.Column);
                    // With bTop the jamb stops at TopHeight. Example: TopHeight 3.0 and a top
                    // level at 3.6 give an offset of -0.6.
                    if (!bTop)
                        newColumn1.SetTopOffset(offset);
                    else
                        newColumn1.SetTopOffset(helper.TopHeight - helper.TopLevel.Elevation);
                    newColumn1.SetBaseOffset(helper.BaseOffSet);
                }
                FamilyInstance newColumn2 = wrapper.DocCreater.NewFamilyInstance(helper.CurPoint2.NewZ(), columnSymbol, helper.BaseLevel, StructuralType.Column);
                newColumn2.SetTopLevel(helper.TopLevel.Id);
                ZentanorBeam.SetBeamXData(newColumn2, BeamTypeEnum.Column);
                ElementDataStorage.SetElementData<int>(newColumn2, DataEnum.硕正, (int)BeamTypeEnum.Column);
                if (!bTop)
                    newColumn2.SetTopOffset(offset);
                else
                    newColumn2.SetTopOffset(helper.TopHeight - helper.TopLevel.Elevation);
                newColumn2.SetBaseOffset(helper.BaseOffSet);
                // Both ends use CurPoint1.Z + Height, so the header is level even if CurPoint2.Z
                // differs. It is made only when bTop is false, that is when no beam at TopHeight
                // was kept.
                Line line = helper.CurPoint1.NewZ(helper.CurPoint1.Z + helper.Height).CreateBound(helper.CurPoint2.NewZ(helper.CurPoint1.Z + helper.Height));
                if (!bTop)
                {
                    FamilyInstance beam = wrapper.DocCreater.NewFamilyInstance(line, beamSymbol, helper.BaseLevel, StructuralType.Beam);
                    ZentanorBeam.SetBeamXData(beam, BeamTypeEnum.P400DianJIa);
                    ElementDataStorage.SetElementData<int>(beam, DataEnum.硕正, (int)BeamTypeEnum.P400DianJIa);
                }
                // Deletions come last in the same transaction as the new jambs, so a failure here
                // or earlier undoes them together.
                deleteList.ForEach(p => wrapper.Doc.DeleteVer(p));
                transaction.Commit();
            }
            catch
            {
                transaction.RollBack();
                // Rethrowing lets CreateOpening roll back the group, which also undoes this pair's
                // beam split.
                throw;
            }
        }

    }
}
