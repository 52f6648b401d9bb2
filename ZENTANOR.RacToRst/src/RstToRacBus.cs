/*
 * Reads an XML structural model file into groups of beam, column, wall and floor records, lets the
 * user choose in a dialog what to import, and then creates the matching Revit elements while a
 * progress form advances once per record. InputDataToRac drives the flow: loadData parses the
 * file, and LoadSymbol prepares wall-opening family types before the main transaction opens.
 * CreateElements then sends each record to the creator for its kind and collects floor openings
 * for later. After the commit, walls touching the new columns are split and the collected floor
 * openings are cut. The progress form and the cancel flag are shared fields, so CreateElements can
 * only run after InputDataToRac has built the form.
 */
namespace ZENTANOR.RacToRst
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.FrameSection;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;

    /// <summary>
    /// 导入数据
    /// </summary>
    public class RstToRacBus
    {
        /// <summary>
        /// Built anew for each import in InputDataToRac. CreateElements and the floor-opening pass
        /// call UpdateProgressBar on it without a null check, so it must exist before either of
        /// them runs.
        /// </summary>
        ProgressForm m_ProgressForm;
        /// <summary>
        /// Supplies the Revit document and its creation factory to every method that reads or
        /// creates elements.
        /// </summary>
        ExternalDataWrapper wrapper;
        /// <summary>
        /// The owner window handle. It is wrapped in Win32WindowImpl so that the import dialog
        /// opens modal to that window.
        /// </summary>
        private IntPtr handle;

        public RstToRacBus(ExternalDataWrapper wrapper, IntPtr _handle)
        {
            this.wrapper = wrapper;
            this.handle = _handle;
        }
        #region Win32Window
        /// <summary>
        /// Set by the progress form's event handler and polled before each record in
        /// CreateElements. InputDataToRac resets it to false before each import, so a cancel from
        /// an earlier run does not stop the next one.
        /// </summary>
        bool m_Cancel = false;
        /// <summary>
        /// Handles the progress form's DoFreshParenForm event by raising the cancel flag and
        /// closing the form. The creation loop sees the flag at its next record and throws.
        /// InputDataToRac catches that exception and rolls back everything created so far.
        /// </summary>
        void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            m_Cancel = true;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when the user confirms the dialog with OK and creation plus the
        /// opening pass finish without an exception. loadData returns an empty list, not null, for
        /// a missing file or an unknown root element, so the dialog still opens in that case with
        /// nothing to import. Closing the dialog any other way returns false and creates nothing.
        /// </summary>
        public bool InputDataToRac(string fileName)
        {
            bool isSuccess = true;
            List<BaseInputData> dataList = loadData(fileName);
            if (dataList != null)
            {
                RstToRacForm frm = new RstToRacForm(dataList);
                if (frm.ShowDialog(new Win32WindowImpl(this.handle)) == System.Windows.Forms.DialogResult.OK)
                {
                    // Sums the record counts that the dialog keeps in the Tag of each checked box,
                    // and this total becomes the progress bar's maximum. For example, with 10
                    // beams and 4 floors checked, the bar counts to 14.
                    int allCount = 0;
                    if (frm.chkBeam.Checked)
                    {
                        allCount += Convert.ToInt32(frm.chkBeam.Tag);
                    }
                    if (frm.chkColumn.Checked)
                    {
                        allCount += Convert.ToInt32(frm.chkColumn.Tag);
                    }
                    if (frm.chkWall.Checked)
                    {
                        allCount += Convert.ToInt32(frm.chkWall.Tag);
                    }
                    if (frm.chkWallOpening.Checked && frm.chkWallOpening.Enabled)
                    {
                        Convert.ToInt32(frm.chkWallOpening.Tag);
                    }
                    if (frm.chkFloor.Checked)
                    {
                        allCount += Convert.ToInt32(frm.chkFloor.Tag);
                    }
                    // Floor openings count toward the total only when their box is both checked
                    // and enabled. The same two conditions later decide whether any opening is
                    // actually cut.
                    if (frm.chkFloorOpening.Checked && frm.chkFloorOpening.Enabled)
                    {
                        allCount += Convert.ToInt32(frm.chkFloorOpening.Tag);
                    }
                    // This single transaction holds all element creation, including the deletion
                    // of replaced columns. It is started again for the floor-opening pass after
                    // its first commit. The catch rolls it back only while it is still open.
                    Transaction t = new Transaction(wrapper.Doc, "ZentanorCreateElements");
                    try
                    {
                        // Wall-opening family types are prepared here, before t.Start, because
                        // LoadSymbol starts and commits its own transaction, and Revit lets only
                        // one transaction be open at a time. Round openings are prepared first,
                        // then rectangular ones.
                        var wallItem = dataList.Find(p => p.Type == DataType.Wall) as InputData;
                        if (wallItem != null)
                        {
                            LoadSymbol(wallItem.Datas, true);
                            LoadSymbol(wallItem.Datas, false);
                        }
                        // Maps the id of each floor that was created to the opening outlines read
                        // for it. CreateElements fills this map, and the second pass cuts the
                        // openings only once the floors are committed.
                        Dictionary<ElementId, List<Autodesk.Revit.DB.CurveArray>> opening = null;
                        t.Start();
                        m_Cancel = false;
                        // The form is built even when allCount is zero, because the creation loops
                        // call UpdateProgressBar on it in every case. It is only shown when there
                        // is something to count.
                        m_ProgressForm = new ProgressForm(allCount, "正在导入数据，请稍候...");
                        m_ProgressForm.DoFreshParenForm +=
                            new DTranEventHandler(frmPF_DoFreshParenForm);
                        if (allCount > 0)
                        {
                            m_ProgressForm.Show();
                        }
                        // Gathers every column that CreateColumn actually placed, so that walls
                        // meeting them can be split after the commit.
                        List<Autodesk.Revit.DB.FamilyInstance> newColumnList = new List<Autodesk.Revit.DB.FamilyInstance>();
                        opening = CreateElements(dataList, frm, ref newColumnList);
                        t.Commit();
                        // Errors while splitting walls or cutting floor openings are passed on to
                        // the catch below, which rolls back the openings' transaction and reports
                        // the failure. The elements created in the first transaction stay committed.
                        try
                        {
                            // Runs after t has committed. Each wall touching any new column is
                            // collected once and passed to WallBreak.
                            if (newColumnList.Count > 0)
                            {
                                //合并柱子 #4322 20130129
                                List<Wall> walls = GetWallByIntersectColumn(newColumnList);
                                walls.WallBreak();
                            }
                            // Each stored CurveArray becomes one opening through NewOpening, with
                            // its last argument true, and the progress bar advances once per
                            // opening. Nothing is cut unless the floor-opening box is both enabled
                            // and checked.
                            if (opening != null && opening.Count > 0 && frm.chkFloorOpening.Checked && frm.chkFloorOpening.Enabled)
                            {
                                t.Start();
                                foreach (var key in opening.Keys)
                                {
                                    // Any stored id whose element does not cast to Floor is
                                    // skipped together with all of its outlines.
                                    Autodesk.Revit.DB.Element element = wrapper.Doc.GetElement(key);
                                    Autodesk.Revit.DB.Floor floor = element as Autodesk.Revit.DB.Floor;
                                    if (floor != null)
                                    {
                                        foreach (var item in opening[key])
                                        {
                                            m_ProgressForm.UpdateProgressBar();
                                            wrapper.DocCreater.NewOpening(floor, item, true);
                                        }
                                    }
                                }
                                t.Commit();
                            }

                        }
                        catch
                        {
                            throw;
                        }
                        // On success the progress form is closed here. Every failure path closes
                        // it in the catch instead.
                        m_ProgressForm.CloseForm();
                    }
                    catch (Exception err)
                    {
                        // Every exception ends up here, including the one CreateElements throws on
                        // cancel. The user sees the exception's own message first and then a fixed
                        // failure notice.
                        isSuccess = false;
                        if (m_ProgressForm != null)
                        {
                            m_ProgressForm.CloseForm();
                        }
                        // HasStarted is true only while t is open. A failure during creation or
                        // during the opening pass is rolled back, but work from a transaction that
                        // already committed stays in place.
                        if (t.HasStarted())
                        {
                            t.RollBack();
                        }
                        err.Message.Show();
                        "操作失败!".Show();
                    }

                }
                else
                {
                    isSuccess = false;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Looks through the wall records in order. At the first record whose opening list holds an
        /// opening of the requested shape, it asks GetWallOpening for that opening's family type
        /// and stops. The fallback depth of 200 applies only when that opening's own Deep is zero.
        /// The transaction is committed even when no opening of that shape exists.
        /// </summary>
        private void LoadSymbol(List<BaseInputData> datas, bool isRound)
        {
            Autodesk.Revit.DB.Transaction t = new Transaction(wrapper.Doc, "ZentanorLoadSymbol");
            t.Start();
            foreach (var item in datas)
            {
                WallData wallData = item as WallData;
                if ((wallData.OpeningPoints != null) && (wallData.OpeningPoints.Count > 0))
                {
                    var openList = wallData.OpeningPoints;
                    var open = openList.Find(p => p.IsRound == isRound);
                    if (open != null)
                    {
                        var s = GetWallOpening(open, 200);
                        break;
                    }
                }
            }

            t.Commit();
        }

        /// <summary>
        /// 创建构件
        /// </summary>
        /// <param name="data">数据</param>
        private Dictionary<ElementId, List<Autodesk.Revit.DB.CurveArray>> CreateElements(List<BaseInputData> data, RstToRacForm form, ref List<Autodesk.Revit.DB.FamilyInstance> newColumnList)
        {
            Dictionary<ElementId, List<Autodesk.Revit.DB.CurveArray>> opening = new Dictionary<ElementId, List<Autodesk.Revit.DB.CurveArray>>();
            List<Autodesk.Revit.DB.FamilyInstance> existingColumns = null;
            Autodesk.Revit.DB.ElementSet allElement = null;
            if (form.chkReplace.Checked)
            {
                //* 柱子
                List<BaseInputData> tempData = data.FindAll(p => p.Type == DataType.Column);
                if (tempData != null && tempData.Count > 0)
                {
                    // Collects every family instance in the document, then keeps only those whose
                    // StructuralType is Column.
                    existingColumns = wrapper.Doc.GetElements<Autodesk.Revit.DB.FamilyInstance>().ToList();
                    //非结构类型的柱子不参与删除
                    existingColumns.RemoveAll(p => p.StructuralType != StructuralType.Column);
                    allElement = new Autodesk.Revit.DB.ElementSet();
                    //把结构柱单独放在一个取出
                    var strct = existingColumns.FindAll(p => p.Category.Name.Equals("结构柱"));
                    if (strct != null)
                    {
                        foreach (var item in strct)
                        {
                            existingColumns.Remove(item);
                            allElement.Insert(item);
                        }
                    }
                }
            }

            //* 洞口要处置的
            bool IsOpen = false;
            // Wall openings are cut only when the wall-opening box is both enabled and checked.
            if (form.chkWallOpening.Enabled && form.chkWallOpening.Checked)
            {
                IsOpen = true;
            }
            foreach (BaseInputData item in data)
            {
                InputData parent = item as InputData;
                if (parent.Datas != null && parent.Datas.Count > 0)
                {
                    foreach (var child in parent.Datas)
                    {
                        // The flag is checked between records, so a cancel takes effect before the
                        // next record is built. The exception travels up to InputDataToRac, whose
                        // catch rolls back the whole transaction.
                        if (m_Cancel)
                        {
                            throw new Exception("操作取消!");
                        }
                        m_ProgressForm.UpdateProgressBar();
                        switch (item.Type)
                        {
                            case DataType.Beam:
                                var beamdata = child as BeamData;
                                if (beamdata != null)
                                {
                                    CreateBeam(beamdata);
                                }
                                break;
                            case DataType.Column:
                                var columndata = child as ColumnData;
                                if (columndata != null)
                                {
                                    var oldElement = CreateColumn(columndata, existingColumns, ref newColumnList);
                                    // allElement stays null unless Replace applies. When it is
                                    // set, the existing column that CreateColumn reports at the
                                    // new column's position is queued for deletion.
                                    if (allElement != null)
                                    {
                                        allElement.Insert(oldElement);
                                    }
                                }
                                break;
                            case DataType.Wall:
                                var walldata = child as WallData;
                                if (walldata != null)
                                {
                                    // When Bulge is nonzero, the start point is replaced by
                                    // Start.AddX(1) before the wall is built, and the new value is
                                    // written back into the record itself. A record with Bulge 0
                                    // keeps its start point.
                                    if (walldata.Bulge != 0)
                                    {
                                        walldata.Start = walldata.Start.AddX(1);
                                    }
                                    CreateWallAndOpening(walldata, IsOpen);
                                }
                                break;
                            case DataType.Floor:
                                var flrdata = child as FloorData;
                                if (flrdata != null)
                                {
                                    CreateFloorAndOpening(flrdata, opening);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // The deletion runs after every new element exists and inside t, so a rollback
            // restores the deleted columns along with removing the new elements.
            if (allElement != null)
            {
                wrapper.Doc.Deletes(allElement);
            }
            return opening;
        }

        /// <summary>
        /// 创建梁
        /// </summary>
        /// <param name="beamData"></param>
        private void CreateBeam(BeamData beamData)
        {
            XYZPair pair = new XYZPair(beamData.Start.ConvertToAPI(), beamData.End.ConvertToAPI());
            Autodesk.Revit.DB.Curve curve = pair.NewCurve(beamData.Bulge);
            //內建族，根据构件参数中的族类型匹配
            Autodesk.Revit.DB.FamilySymbol symbol = null;
            if (beamData.Section == SectionEnum.SectRect)//100矩形截面
            {
                symbol = BeamSection.GetBeamType(wrapper.Doc
                    , SectionEnum.SectRect
                    , beamData.Parameters);
            }
            Autodesk.Revit.DB.Level level = null;
            IList<Autodesk.Revit.DB.Level> listLevels = wrapper.Doc.GetLevels();
            double offset = 0;
            // GetLevel returns the level matched for the given height and, through the out
            // argument, the offset that places the element relative to that level.
            level = listLevels.GetLevel(beamData.Start.Z.ConvertToAPI(), out offset);
            if (level != null && symbol != null)
            {
                var instance = wrapper.DocCreater.NewFamilyInstance(curve, symbol, level, StructuralType.Beam);
                if (instance != null)
                {
                    instance.SetStartOffset(offset);
                    instance.SetEndOffset(offset);
                }
            }
        }

        /// <summary>
        /// 创建柱子
        /// </summary>
        /// <param name="columnData">柱子数据</param>
        /// <param name="instList">柱子清单</param>
        /// <returns>返回重叠的原有柱子</returns>
        private Autodesk.Revit.DB.Element CreateColumn(ColumnData columnData, List<Autodesk.Revit.DB.FamilyInstance> instList, ref List<Autodesk.Revit.DB.FamilyInstance> newColumnList)
        {
            Autodesk.Revit.DB.Element reColumn = null;
            if (columnData.LocationPoint != null)
            {
                Autodesk.Revit.DB.FamilySymbol symbol = null;
                if (columnData.Section == SectionEnum.SectRect)
                {
                    symbol = ColumnSection.GetColumnType(this.wrapper.Doc
                    , SectionEnum.SectRect
                    , columnData.Parameters);
                }
                else if (columnData.Section == SectionEnum.SectPolygon)
                {
                    if (columnData.Parameters.Count > 0)//截面参数有可能为空
                    {
                        symbol = ColumnSection.GetColumnType(this.wrapper.Doc
                        , SectionEnum.SectPolygon
                        , columnData.Parameters);
                    }

                }

                double z = columnData.LocationPoint.Z.ConvertToAPI();
                IList<Autodesk.Revit.DB.Level> listLevels = wrapper.Doc.GetLevels();

                double botOffset = 0;
                Autodesk.Revit.DB.Level bottomLevel = listLevels.GetLevel(z, out botOffset);

                // The top height is the bottom level's elevation plus the converted column height.
                // For example, a bottom level at elevation 0 and a Height of 3000 give topZ equal
                // to 3000 after conversion, and the top level and top offset are then matched to
                // that value. If no bottom level is found, topZ is 0 and the null check below
                // stops creation.
                double topZ = bottomLevel == null ? 0 : bottomLevel.Elevation + columnData.Height.ConvertToAPI();
                double topOffset = 0;
                Autodesk.Revit.DB.Level topLevel = listLevels.GetLevel(topZ, out topOffset);
                if (bottomLevel != null && topLevel != null && symbol != null)
                {
                    Autodesk.Revit.DB.FamilyInstance column = wrapper.DocCreater.NewFamilyInstance(columnData.LocationPoint.ConvertToAPI(), symbol, bottomLevel, StructuralType.Column);
                    if (column != null)
                    {
                        column.SetBaseLevel(bottomLevel.Id);
                        column.SetTopLevel(topLevel.Id);
                        column.SetBaseOffset(botOffset);
                        column.SetTopOffset(topOffset);

                        XYZ xyz = columnData.LocationPoint.ConvertToAPI();
                        // Angle is taken in radians, and a quarter turn is added before rotating
                        // about a vertical axis through the location point. For example, an Angle
                        // of 0 rotates the new column by π/2, which is 90 degrees.
                        double angle1 = columnData.Angle + (Math.PI / 2);
                        XYZ start = new XYZ(xyz.X, xyz.Y, 0);
                        XYZ end = new XYZ(xyz.X, xyz.Y, 1);
                        Autodesk.Revit.DB.Line axis = PubMethodR.CreateBound(start, end);
                        wrapper.Doc.RotateElement(column, axis, angle1);
                        if (instList != null && instList.Count > 0)
                        {
                            // Only the first existing column that XYZExtend.IsEqual2 pairs with
                            // the new column's location point is returned.
                            var cols = instList.FindAll(p => XYZExtend.IsEqual2((p.Location as Autodesk.Revit.DB.LocationPoint).Point, (column.Location as Autodesk.Revit.DB.LocationPoint).Point));
                            if (cols != null && cols.Count > 0)
                            {
                                //柱重叠,仅取第一个
                                reColumn = cols[0];
                            }
                        }
                        // Only columns that were actually created are added, so the wall split
                        // afterward looks only at new columns.
                        newColumnList.Add(column);
                    }
                }
            }
            return reColumn;
        }

        /// <summary>
        /// First looks for a symbol by category, file name and name already in the document. If
        /// none is found, it loads typeName from the family file at fullPath under the application
        /// run path and duplicates it under name. It returns null when neither step yields a
        /// symbol.
        /// </summary>
        private Autodesk.Revit.DB.FamilySymbol GetFamilySymbol(Autodesk.Revit.DB.BuiltInCategory built, string name, string fileName, string typeName, string fullPath)
        {
            Autodesk.Revit.DB.FamilySymbol FS = wrapper.Doc.GetFamilySymbol(built, fileName, name);
            if (FS == null)
            {
                string pathWall = Path.Combine(AppBaseInfo.AppRunPath, fullPath);
                Autodesk.Revit.DB.FamilySymbol TS = wrapper.Doc.LoadFamilySymbolExt(pathWall, typeName);
                if (TS != null)
                {
                    FS = TS.DuplicateT<Autodesk.Revit.DB.FamilySymbol>(name);
                }
            }
            return FS;
        }

        /// <summary>
        /// 创建墙及墙洞
        /// </summary>
        /// <param name="wallData"></param>
        private void CreateWallAndOpening(WallData wallData, bool CreateOpen)
        {
            XYZPair pair = new XYZPair(wallData.Start.ConvertToAPI(), wallData.End.ConvertToAPI());
            Autodesk.Revit.DB.Curve curve = pair.NewCurve(wallData.Bulge);
            IList<Autodesk.Revit.DB.Level> listLevels = wrapper.Doc.GetLevels();
            double offsetBase = 0;
            //注，WallData.Bulge与墙体的Curve.Bulge弧矢比正好是相反逆的
            Autodesk.Revit.DB.Level level = listLevels.GetLevel(curve.StartPoint().Z, out offsetBase);
            if (curve != null)
            {
                Autodesk.Revit.DB.Wall wall = wrapper.Doc.CreateWallVer(curve, level, true);
                if (wall != null)
                {
                    wall.SetBaseOffset(offsetBase);
                    wall.SetHeight(wallData.Height.ConvertToAPI());
                    if (!wall.GetWallThickMm().Equals(wallData.Width))
                    {
                        wall.WallType = wrapper.Doc.GetWallType(wallData.Width);
                    }
                    if (CreateOpen && wallData.OpeningPoints != null && wallData.OpeningPoints.Count > 0)
                    {
                        // Regenerates the document so the new wall reflects its type change and
                        // offsets before openings are placed in it and its Width is read.
                        wrapper.Doc.Regenerate();
                        foreach (var item in wallData.OpeningPoints)
                        {
                            var wellOpen = GetWallOpening(item, wall.Width.ConvertFromAPI().Round());
                            var paraV = wellOpen.get_Parameter(BuiltInParameter.GENERIC_WIDTH);
                            if (!item.IsRound)
                            {
                                // A rectangular opening is placed at the midpoint of its two
                                // converted corner points. A round opening is placed at its
                                // Center, which loadData computed as the average of the same two
                                // points.
                                XYZ start = item.StartPoint.ConvertToAPI();
                                XYZ end = item.EndPoint.ConvertToAPI();
                                XYZ mid = start.MiddlePoint(end);
                                wall.CreateWallOpen(wrapper.Doc, wellOpen, mid, item.IsAccord);
                            }
                            else
                            {

                                wall.CreateWallOpen(wrapper.Doc, wellOpen, item.Center.ConvertToAPI(), item.IsAccord);
                            }
                        }
                    }

                }
            }

        }


        /// <summary>
        /// Builds the family type name and its parameter values from the opening's sizes in the
        /// file's own units, while placement elsewhere converts points with ConvertToAPI. A round
        /// opening uses its diameter and depth. A rectangular one takes its width from
        /// FindDistance2 of the corners and its height from the Z difference. For example, corners
        /// at Z 1000 and 2500 with a depth of 250 give a height of 1500 and a type name of
        /// 1500x(width)x250.
        /// </summary>
        private Autodesk.Revit.DB.FamilySymbol GetWallOpening(WallOpening item, double deep)
        {
            double thick = item.Deep == 0 ? deep : item.Deep;
            Autodesk.Revit.DB.FamilySymbol symbol = null;
            string title = "圆形洞口";
            string typeName = item.D + "mm直径 " + thick + "mm深度";
            Dictionary<string, Object> para = new Dictionary<string, object>();
            if (item.IsRound)
            {
                para.Add("洞口直径D", item.D);
                para.Add("洞口深度h", thick);
            }
            else
            {
                XYZ start = item.StartPoint;
                XYZ end = item.EndPoint;
                double width = XYZExtend.FindDistance2(start, end);
                double height = Math.Abs(start.Z - end.Z);
                title = "矩形洞口";
                typeName = height + "x" + width + "x" + thick;
                para.Add("长度L", width);
                para.Add("宽度B", height);
                para.Add("洞深h", thick);
            }
            // The family file is chosen by the shape title from the ZentanorFamily folder under
            // the application run path, and the type is looked up in the Generic Model category.
            string fileName = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\洞口\" + title + ".rfa");
            BuiltInCategory built = Autodesk.Revit.DB.BuiltInCategory.OST_GenericModel;
            symbol = wrapper.Doc.GetFamilySymbol(fileName, built, typeName, para);
            return symbol;
        }

        /// <summary>
        /// 创建楼板及楼板洞
        /// </summary>
        /// <param name="floorData"></param>
        private void CreateFloorAndOpening(FloorData floorData, Dictionary<ElementId, List<Autodesk.Revit.DB.CurveArray>> openings)
        {
            Autodesk.Revit.DB.Level level = null;
            double offset = 0;
            if (floorData.FloorCurves.Size > 0)
            {
                Autodesk.Revit.DB.Curve curve = floorData.FloorCurves[0];
                IList<Autodesk.Revit.DB.Level> listLevels = wrapper.Doc.GetLevels();
                level = listLevels.GetLevel(curve.StartPoint().Z, out offset);
            }
            double width = floorData.Width.ConvertFromAPI();
            Autodesk.Revit.DB.FloorType floorType = wrapper.Doc.GetFloorType(width);
            // The thickness from the file is in model units, converted while parsing; the floor
            // type is matched on it in millimetres.
            if (level != null && floorType != null)
            {
                Autodesk.Revit.DB.Floor floor = wrapper.DocCreater.NewFloor(floorData.FloorCurves, floorType, level, true);
                if (floor != null)
                {
                    floor.LevelOffset(offset);
                    openings.Add(floor.Id, floorData.OpeningCurves);
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private List<BaseInputData> loadData(string fileName)
        {
            List<BaseInputData> reData = new List<BaseInputData>();
            if (System.IO.File.Exists(fileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                // Only a root element named ZENTANORStructData is read. Any other root yields an
                // empty list.
                XmlNodeList rootNodes = doc.SelectNodes("ZENTANORStructData");
                if (rootNodes.Count > 0)
                {
                    XmlNode docNode = rootNodes[0];
                    foreach (XmlNode node in docNode.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "删除构件":
                                break;
                            case "梁信息":
                                List<BaseInputData> beamData = new List<BaseInputData>();
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    if (childNode.Name.Equals("梁数量")) continue;
                                    BeamData data = new BeamData();
                                    List<double> listParameters = new List<double>();
                                    foreach (XmlNode grandChildNode in childNode.ChildNodes)
                                    {
                                        switch (grandChildNode.Name)
                                        {
                                            case "起点":
                                                // Beam and column points are stored in file units
                                                // here and converted with ConvertToAPI only when the
                                                // elements are created.
                                                data.Start = ConvertToXYZ(grandChildNode.InnerText);
                                                break;
                                            case "终点":
                                                data.End = ConvertToXYZ(grandChildNode.InnerText);
                                                break;
                                            case "凸度":
                                                data.Bulge = Convert.ToDouble(grandChildNode.InnerText);
                                                break;
                                            case "截面类型":
                                                data.Section = (SectionEnum)Convert.ToInt32(grandChildNode.InnerText);
                                                break;
                                        }
                                        // Every child whose name contains this text is appended as
                                        // a section parameter in document order, so the order in
                                        // the file sets the order of the Parameters list.
                                        if (grandChildNode.Name.IndexOf("截面参数") != -1)//截面参数
                                        {
                                            listParameters.Add(Convert.ToDouble(grandChildNode.InnerText));
                                        }
                                    }
                                    data.Parameters = listParameters;
                                    beamData.Add(data);
                                }

                                InputData beamParent = new InputData();
                                beamParent.Datas = beamData;
                                beamParent.Type = DataType.Beam;
                                reData.Add(beamParent);
                                break;
                            case "结构柱信息":
                                List<BaseInputData> columnData = new List<BaseInputData>();
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    if (childNode.Name.Equals("结构柱数量")) continue;
                                    ColumnData data = new ColumnData();
                                    List<double> listParameters = new List<double>();
                                    foreach (XmlNode grandChildNode in childNode.ChildNodes)
                                    {
                                        switch (grandChildNode.Name)
                                        {
                                            case "定位点":
                                                data.LocationPoint = ConvertToXYZ(grandChildNode.InnerText);
                                                break;
                                            case "角度":
                                                data.Angle = Convert.ToDouble(grandChildNode.InnerText); ;
                                                break;
                                            case "柱高":
                                                data.Height = Convert.ToDouble(grandChildNode.InnerText);
                                                break;
                                            case "截面类型":
                                                data.Section = (SectionEnum)Convert.ToInt32(grandChildNode.InnerText);
                                                break;
                                        }
                                        if (grandChildNode.Name.IndexOf("截面参数") != -1)//截面参数
                                        {
                                            listParameters.Add(Convert.ToDouble(grandChildNode.InnerText));
                                        }
                                    }
                                    data.Parameters = listParameters;
                                    columnData.Add(data);
                                }

                                InputData columnParent = new InputData();
                                columnParent.Datas = columnData;
                                columnParent.Type = DataType.Column;
                                reData.Add(columnParent);
                                break;
                            case "剪力墙信息":
                                List<BaseInputData> wallData = new List<BaseInputData>();
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    if (childNode.Name.Equals("剪力墙数量")) continue;
                                    WallData data = new WallData();
                                    List<WallOpening> listWallOpenPts = new List<WallOpening>();
                                    foreach (XmlNode grandChildNode in childNode.ChildNodes)
                                    {
                                        switch (grandChildNode.Name)
                                        {
                                            case "起点":
                                                data.Start = ConvertToXYZ(grandChildNode.InnerText);
                                                break;
                                            case "终点":
                                                data.End = ConvertToXYZ(grandChildNode.InnerText);
                                                break;
                                            case "凸度":
                                                data.Bulge = Convert.ToDouble(grandChildNode.InnerText);
                                                break;
                                            case "墙高":
                                                data.Height = Convert.ToDouble(grandChildNode.InnerText);
                                                break;
                                            case "墙厚":
                                                data.Width = Convert.ToDouble(grandChildNode.InnerText);
                                                break;
                                            case "墙洞":
                                                foreach (XmlNode greatGrandChildNode in grandChildNode.ChildNodes)
                                                {
                                                    if (greatGrandChildNode.Name.Equals("墙洞数量")) continue;
                                                    WallOpening wallOpenData = new WallOpening();
                                                    foreach (XmlNode o2 in greatGrandChildNode.ChildNodes)
                                                    {
                                                        if (o2.Name.Equals("深度"))
                                                        {
                                                            wallOpenData.Deep = Convert.ToDouble(o2.InnerText);
                                                        }
                                                        if (o2.Name.Equals("方向"))
                                                        {
                                                            // A direction value of 1 sets IsAccord to true. Any
                                                            // other integer sets it to false.
                                                            wallOpenData.IsAccord = Convert.ToInt32(o2.InnerText) == 1 ? true : false;
                                                        }
                                                        if (o2.Name.Equals("直径"))
                                                        {
                                                            wallOpenData.D = Convert.ToDouble(o2.InnerText);
                                                        }
                                                        // Children whose names contain this text fill
                                                        // StartPoint and then EndPoint in document order,
                                                        // and any further point is ignored.
                                                        if (o2.Name.IndexOf("点") != -1)
                                                        {
                                                            if (wallOpenData.StartPoint == null)
                                                            {
                                                                wallOpenData.StartPoint = ConvertToXYZ(o2.InnerText);
                                                            }
                                                            else if (wallOpenData.EndPoint == null)
                                                            {
                                                                wallOpenData.EndPoint = ConvertToXYZ(o2.InnerText);
                                                            }
                                                        }
                                                    }
                                                    // A diameter of zero marks a rectangular opening.
                                                    // For a nonzero diameter, the opening is round and
                                                    // its center is the average of its two points. For
                                                    // example, points (0,0,1000) and (600,0,1600) give a
                                                    // center of (300,0,1300).
                                                    if (wallOpenData.D == 0)
                                                    {
                                                        wallOpenData.IsRound = false;
                                                    }
                                                    else
                                                    {
                                                        wallOpenData.IsRound = true;
                                                        wallOpenData.Center = (wallOpenData.StartPoint + wallOpenData.EndPoint) / 2;
                                                    }
                                                    listWallOpenPts.Add(wallOpenData);
                                                }
                                                break;
                                        }
                                    }
                                    data.OpeningPoints = listWallOpenPts;
                                    wallData.Add(data);
                                }

                                InputData wallParent = new InputData();
                                wallParent.Datas = wallData;
                                wallParent.Type = DataType.Wall;
                                reData.Add(wallParent);
                                break;
                            case "板信息":
                                List<BaseInputData> floorData = new List<BaseInputData>();
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    if (childNode.Name.Equals("板数量")) continue;
                                    FloorData data = new FloorData();
                                    Autodesk.Revit.DB.CurveArray curleArr = new Autodesk.Revit.DB.CurveArray();
                                    List<Autodesk.Revit.DB.CurveArray> listOpenCurveArr = new List<Autodesk.Revit.DB.CurveArray>();

                                    foreach (XmlNode grandChildNode in childNode.ChildNodes)
                                    {
                                        switch (grandChildNode.Name)
                                        {
                                            case "板厚":
                                                // Converted here, unlike other sizes, so
                                                // CreateFloorAndOpening must convert it back with
                                                // ConvertFromAPI.
                                                data.Width = (Convert.ToDouble(grandChildNode.InnerText)).ConvertToAPI();
                                                break;
                                            case "板边":
                                                foreach (XmlNode greatGrandChildNode in grandChildNode.ChildNodes)
                                                {
                                                    if (greatGrandChildNode.Name.Equals("板边数量")) continue;
                                                    // Each edge node must contain start, end and bulge
                                                    // children. The points are converted before the
                                                    // curve is built, and edges are appended in file
                                                    // order, so the boundary loop follows the order of
                                                    // the file.
                                                    XYZ pointFrom = ConvertToXYZ(greatGrandChildNode["起点"].InnerText);
                                                    XYZ pointTo = ConvertToXYZ(greatGrandChildNode["终点"].InnerText);
                                                    double radian = Convert.ToDouble(greatGrandChildNode["凸度"].InnerText);
                                                    XYZPair pair = new XYZPair(pointFrom.ConvertToAPI(), pointTo.ConvertToAPI());
                                                    Autodesk.Revit.DB.Curve curve = pair.NewCurve(radian);
                                                    curleArr.Insert(curve, curleArr.Size);
                                                }
                                                break;
                                            case "板洞口":
                                                foreach (XmlNode greatGrandChildNode in grandChildNode.ChildNodes)
                                                {
                                                    if (greatGrandChildNode.Name.Equals("板洞口数量")) continue;
                                                    Autodesk.Revit.DB.CurveArray curleArrFloorOpen = new Autodesk.Revit.DB.CurveArray();
                                                    // Each opening node's edges are read from its
                                                    // edge-list child, skipping the count node, and
                                                    // become one closed CurveArray in the floor's
                                                    // opening list.
                                                    foreach (XmlNode o2 in greatGrandChildNode["板洞口边"].ChildNodes)
                                                    {
                                                        if (o2.Name.Equals("板洞口边数量"))
                                                        {
                                                            continue;
                                                        }
                                                        Autodesk.Revit.DB.XYZ pointFrom = ConvertToXYZ(o2["起点"].InnerText).ConvertToAPI();
                                                        Autodesk.Revit.DB.XYZ pointTo = ConvertToXYZ(o2["终点"].InnerText).ConvertToAPI();
                                                        double radian = Convert.ToDouble(o2["凸度"].InnerText);
                                                        XYZPair pair = new XYZPair(pointFrom, pointTo);
                                                        Autodesk.Revit.DB.Curve curve = pair.NewCurve(radian);
                                                        curleArrFloorOpen.Insert(curve, curleArrFloorOpen.Size);
                                                    }
                                                    listOpenCurveArr.Add(curleArrFloorOpen);
                                                }
                                                break;
                                        }
                                    }
                                    data.FloorCurves = curleArr;
                                    data.OpeningCurves = listOpenCurveArr;
                                    floorData.Add(data);
                                }

                                InputData floorParent = new InputData();
                                floorParent.Datas = floorData;
                                floorParent.Type = DataType.Floor;
                                reData.Add(floorParent);
                                break;
                        }
                    }
                }
            }
            return reData;
        }

        /// <summary>
        /// 解析坐标
        /// </summary>
        /// <param name="strPoint"></param>
        /// <returns></returns>
        private XYZ ConvertToXYZ(string strPoint)
        {
            XYZ reXYZ = null;
            if (!string.IsNullOrEmpty(strPoint))
            {
                List<string> listPoint = strPoint.Split(',').ToList();
                listPoint.RemoveAll(p => string.IsNullOrEmpty(p));
                if (listPoint != null && listPoint.Count >= 3)
                {
                    Double x = 0;
                    Double y = 0;
                    Double z = 0;
                    if (double.TryParse(listPoint[0], out x)
                        && double.TryParse(listPoint[1], out y)
                        && double.TryParse(listPoint[2], out z))
                    {
                        reXYZ = new XYZ(x, y, z);
                    }
                }
            }
            return reXYZ;
        }

        /// <summary>
        /// 获取与柱体相交的墙体
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        private List<Wall> GetWallByIntersectColumn(List<Autodesk.Revit.DB.FamilyInstance> columns)
        {
            List<Wall> reList = new List<Wall>();
            List<Wall> getWs;
            foreach (var item in columns)
            {
                getWs = wrapper.Doc.GetElements<Wall>(item);
                if (getWs.Count > 0)
                {
                    foreach (var wall in getWs)
                    {
                        if (!reList.Contains(wall, new WallEqualComparer()))
                        {
                            reList.Add(wall);
                        }
                    }
                }
            }
            return reList;
        }
    }
}
