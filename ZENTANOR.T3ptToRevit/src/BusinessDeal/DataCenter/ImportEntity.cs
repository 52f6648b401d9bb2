/*
 * Imports structural entities read from a project file into the open Revit document. CreateData
 * reads the entities and copies a companion .ofcep file when the input is a .rit file. It then
 * lets the user pick entities in a dialog and hands the selection to CreateElements.
 * CreateElements builds levels and grids first, then beams, columns, walls, floors, joint cubes
 * and joint lines, then floor openings and wall-column pieces, each group in its own transaction.
 * The creators share m_AllLevels, which CreateLevel fills and later placement calls use to find a
 * host level and offset for a height; a shared progress form's cancel event sets m_Cancel, which
 * the per-entity loop turns into an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.FrameSection;
using ZENTANOR.T3ptToRevit.BusinessDeal;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork.Az;
namespace ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter
{
    /// <summary>
    /// 导入部分
    /// </summary>
    public class ImportEntity
    {
        /// <summary>
        /// Progress window, created anew by each CreateElements call; InputRun, CreateWallColumn
        /// and the cancel handler all act on this one instance.
        /// </summary>
        private ProgressForm m_ProgressForm;
        /// <summary>
        /// Set only by the progress form's cancel event and reset at the start of CreateElements;
        /// InputRun checks it after each entity.
        /// </summary>
        private bool m_Cancel;
        /// <summary>
        /// Levels created or reused by CreateLevel, in the order of the height dictionary. Beam,
        /// column, wall and floor placement look hosts up here, so CreateLevelAndGrid must run
        /// before InputRun; CreateAz indexes it directly by floor number.
        /// </summary>
        private List<Autodesk.Revit.DB.Level> m_AllLevels;
        /// <summary>
        /// Gives access to the document, its creation helpers, the application and the UI
        /// application used by every creator below.
        /// </summary>
        private ExternalDataWrapper wrapper;
        private List<Autodesk.Revit.DB.FamilyInstance> instanceList = new List<Autodesk.Revit.DB.FamilyInstance>();
        private List<Autodesk.Revit.DB.FamilyInstance> roateList = new List<Autodesk.Revit.DB.FamilyInstance>();
        /// <summary>
        /// Collects the plan view of each level CreateLevel handles, whether the level was created
        /// or reused.
        /// </summary>
        private List<Autodesk.Revit.DB.ViewPlan> viewPlanList = new List<Autodesk.Revit.DB.ViewPlan>();
        public ImportEntity(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        /// <summary>
        /// 导入T3数据转Revit模型
        /// </summary>
        /// <param name="strProjFile"></param>
        /// <returns></returns>
        public Autodesk.Revit.UI.Result CreateData(string strProjFile)
        {
            // An empty or null path does nothing and still reports Succeeded.
            if (!string.IsNullOrEmpty(strProjFile))
            {
                // One transaction object is started and committed twice: once around the read and
                // once around the companion-file copy.
                var trans = new Autodesk.Revit.DB.Transaction(wrapper.Doc, "ZentanorSaveT3PTData");
                List<Entity> allEntity = null;
                //获取文件流数据信息
                try
                {
                    // The read runs inside a transaction; on failure it is rolled back if open and
                    // the message is rethrown in a new exception, so the original stack trace is
                    // not carried.
                    trans.Start();
                    allEntity = ManageData.GetData(strProjFile, null);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans.HasStarted())
                        trans.RollBack();
                    throw new Exception(ex.Message);
                }
                // A null or empty entity list skips the dialog and returns Succeeded.
                if ((allEntity != null) && (allEntity.Count > 0))
                {
                    string fileEx = Path.GetExtension(strProjFile);
                    // The companion file is copied only for .rit input; ToLower makes the test
                    // case-insensitive, so ".RIT" also matches.
                    if ((!string.IsNullOrEmpty(fileEx)) && (fileEx.ToLower().Equals(".rit")))
                    {
                        try
                        {
                            trans.Start();
                            SaveOfcepFile(strProjFile);
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.RollBack();
                            throw new Exception(ex.Message);
                        }
                    }
                    //解析数据流的信息，在界面中上列出所有可选择构件
                    var dataSelectFm = new DataCenterSelectForm(allEntity);
                    // OK passes the dialog's NewList, the user's selection, to CreateElements;
                    // closing the dialog any other way is the only path that returns Cancelled.
                    if (dataSelectFm.ShowDialog() == DialogResult.OK)
                    {
                        if (CreateElements(dataSelectFm.NewList))
                        {
                            MessageShow.Show("示例公司", "导入完成。");
                        }
                        else
                        {
                            MessageShow.Show("示例公司", "没有数据或数据文件不对！");
                        }
                    }
                    else
                    {
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }
                }
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// 创建Revit模型
        /// </summary>
        /// <param name="allEntity"></param>
        /// <returns></returns>
        public bool CreateElements(List<Entity> allEntity)
        {
            // Sizes the progress bar as joint count plus entity count plus the QJCOL count once
            // more; the steps below must tick it in step with these numbers.
            int totalCount = 0;
            //节点连接信息
            Entity joint = allEntity.Find(p => p.TypeId == EntityType.JOINT);
            allEntity.RemoveAll(p => p.TypeId == EntityType.JOINT);
            if (joint != null)
            {
                foreach (JointNodeData jointNode in joint.AllJointNode)
                {
                    // Joints are matched to a node by GroupId; for example, nodes whose groups
                    // hold 3 and 2 joints add 5 to the total.
                    List<JointBase> jointList = joint.AllJoint.FindAll(p => p.GroupId.Equals(jointNode.GroupId));
                    if (jointList != null && jointList.Count != 0)
                    {
                        totalCount += jointList.Count;
                    }
               }
            }
            //圈梁
            List<Entity> allQjcolEntity = allEntity.FindAll(p => p.TypeId == EntityType.QJCOL);
            totalCount += allEntity.Count + allQjcolEntity.Count;
            m_Cancel = false;
            m_ProgressForm = new ProgressForm(totalCount, "正在导入数据，请稍候...");
            // Connects the form's cancel event to the handler that sets m_Cancel.
            m_ProgressForm.DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);
            // The form is created in every case but shown only when there is work; with a total of
            // 0 it is still closed at the end.
            if (totalCount > 0)
            {
                m_ProgressForm.Show();
            }
            List<Entity> azEntity = new List<Entity>();
            // This main transaction covers levels, grids, members, joint cubes and joint lines;
            // whether it commits depends on the joint step below.
            Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(wrapper.Doc, "CreateModel");
            trans.Start();
            try
            {
                // Levels must exist before InputRun, because every placement call looks its host
                // up in m_AllLevels.
                CreateLevelAndGrid(allEntity);
                // Floors with openings are only collected here; their openings are cut after the
                // main transaction commits.
                Dictionary<Autodesk.Revit.DB.Floor, List<ZentanorOpening>> dicOpenings = InputRun(allEntity);
                //设置立柱的高度
                List<Entity> hasJointLine = allEntity.FindAll(p => p.JointData != null && p.JointData.Count > 0);
                if (hasJointLine != null && hasJointLine.Count > 0)
                {
                    List<JointLine> tempJointLine = new List<JointLine>();
                    foreach (Entity entity in hasJointLine)
                    {
                        foreach (JointLine jl in entity.JointData)
                        {
                            // A zero offset marks a cube position; cubes are merged so that only
                            // one is placed per distinct point.
                            if (jl.Offset.IsEqual(0))
                            {
                                // The cube size is the first value of the owning entity's section
                                // list, and it is used only when the point is seen for the first
                                // time.
                                Entity tempEntity = allEntity.Find(p => p.Id.Equals(entity.Id));
                                double tempHeight = tempEntity.Section.SectionSteel[0];
                                // When a cube is already planned at this point, the ids are joined
                                // with ';' and the entry is removed and re-added; for example,
                                // joints 3 then 7 at one point give "3;7", keeping the first size.
                                JointLine tempLine = tempJointLine.Find(p => p.Point.IsEqual(jl.Point));
                                if (tempLine != null)
                                {
                                    tempLine.Id = tempLine.Id + ";" + jl.Id;
                                    // Removing every entry at this point before the Add below
                                    // keeps exactly one entry per point in tempJointLine.
                                    tempJointLine.RemoveAll(p => p.Point.IsEqual(jl.Point));
                                }
                                else
                                {
                                    tempLine = new JointLine();
                                    tempLine.Point = jl.Point;
                                    tempLine.Id = jl.Id;
                                    tempLine.Offset = tempHeight;
                                }
                                tempJointLine.Add(tempLine);
                            }
                            else
                            {
                                // A non-zero offset becomes a model line from the point along the
                                // joint's vector, with the offset converted to API units as its
                                // length; the line is tagged with the joint id.
                                var line = XYZExtend.PointToLine(jl.Point, jl.Vector, DoubleExtend.ConvertToAPI(jl.Offset), false);
                                var mc = LineExtend.NewModelCurve(line, null);
                                if (mc != null)
                                {
                                    ZentanorLevel.SetJointXData(mc, jl.Id.ToString());
                                }
                            }
                        }
                    }
                    // Places one cube per merged point, passing the joined id string as its
                    // identity.
                    foreach (JointLine temp in tempJointLine)
                    {
                        double offset = temp.Offset;
                        string jointId = temp.Id;
                        CreateColumnFooot(offset, temp.Point, jointId);
                    }
                }
                //节点
                bool jointFlage = joint == null || CreateJointElement(joint, false);
                if (jointFlage)
                {
                    trans.Commit();
                }
                else
                {
                    trans.RollBack();
                }
                // Openings are cut in their own transaction after the floors are committed, so a
                // failure rolls back only the openings and keeps the floors; the transaction name
                // is a fresh GUID.
                var trans2 = new Autodesk.Revit.DB.Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                try
                {
                    trans2.Start();
                    try
                    {
                        foreach (var item in dicOpenings)
                        {
                            foreach (ZentanorOpening op in item.Value)
                            {
                                // Each opening's boundary curves are cut through the floor they
                                // were collected with, with perpendicularFace set to false.
                                wrapper.DocCreater.NewOpening(item.Key, op.OpenCurves.ToCurveArray(), false);
                            }
                        }
                        trans2.Commit();
                    }
                    catch
                    {
                        trans2.RollBack();
                    }
                }
                finally
                {
                    if (trans2 != null)
                        trans2.Dispose();
                }
                string familyFileDir = string.Empty;
                // QJCOL entities are first placed through AzCreate inside this transaction;
                // entities for which CreateAz returns false go to azEntity for the family-file
                // fallback.
                var trans3 = new Autodesk.Revit.DB.Transaction(wrapper.Doc, "CreateWallColumn");
                try
                {
                    trans3.Start();
                    try
                    {
                        var creater = new AzCreate(wrapper.Doc);
                        foreach (Entity en in allQjcolEntity)
                        {
                            // CreateAz returns false when AzCreate yields no info or no symbol, so
                            // the entity is queued for CreateWallColumn.
                            if (!CreateAz(en, creater, m_ProgressForm))
                            {
                                azEntity.Add(en);
                            }
                        }
                        trans3.Commit();
                    }
                    catch
                    {
                        // Any exception rolls back every placement in this transaction and queues
                        // all QJCOL entities for the fallback, including those placed before the
                        // failure.
                        trans3.RollBack();
                        azEntity.Clear();
                        azEntity.AddRange(allQjcolEntity);
                    }
                }
                finally
                {
                    if (trans3 != null)
                        trans3.Dispose();
                }
                // Each fallback entity builds, saves and loads its own family file; familyFileDir
                // keeps the directory from the last call, and every call uses the same directory.
                azEntity.ForEach(p => CreateWallColumn(p, m_ProgressForm, out familyFileDir));
                if (!string.IsNullOrEmpty(familyFileDir))
                {
                    // The shared family-file directory is deleted recursively once the families
                    // are loaded; it stays empty when there was nothing to fall back on, so
                    // nothing is deleted.
                    Directory.Delete(familyFileDir, true);
                }

                // On success the progress form is closed and true is returned; failures leave
                // through the catch below instead.
                m_ProgressForm.CloseForm();
                return true;
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                m_ProgressForm.CloseForm();
                if (trans.HasStarted())
                    trans.RollBack();
                throw ex;
            }
        }
        /// <summary>
        /// Returns false for any input, so CreateElements rolls back its main transaction whenever
        /// the selection contained a joint entity.
        /// </summary>
        public bool CreateJointElement(Entity data, bool isShow = true)
        {
            return false;
        }
        /// <summary>
        /// Places the connection-cube family, loaded from the application's family folder, at a
        /// joint point; nothing is placed when the symbol cannot be loaded. The length arrives in
        /// source units and is converted with ConvertToAPI.
        /// </summary>
        private void CreateColumnFooot(double length, Autodesk.Revit.DB.XYZ point, string id)
        {
            string columnFilePath = AppBaseInfo.AppRunPath + "\\ZentanorFamily\\结构连接\\节点连接立方体.rfa";
            var symbol = FamilySymbolExtend.GetFamilySymbol(wrapper.Doc, columnFilePath, BuiltInCategory.OST_StructConnections);
            if (symbol != null)
            {
                var allLevels = wrapper.Doc.GetLevels();
                double offset = 0;
                // GetLevel returns a level for the point's height together with the point's offset
                // from it; the length is then subtracted, so the cube's offset sits one length
                // below the point, for example 0 minus 300 converted to API units.
                var level = allLevels.GetLevel(point.Z, out offset);
                //偏移量
                offset -= DoubleExtend.ConvertToAPI(length);
                //族实例
                Autodesk.Revit.DB.FamilyInstance familyInstance = wrapper.DocCreater.NewFamilyInstance(point, symbol, level, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                // The joint id goes into both the XData and the Mark, so a later pass can find the
                // cube again by its joint id.
                if (familyInstance != null)
                {
                    ZentanorLevel.SetJointXData(familyInstance, id.ToString());
                    //偏移量
                    familyInstance.SetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM, offset);
                    //长宽高
                    familyInstance.SetParameter("W", DoubleExtend.ConvertToAPI(length));
                    //根据族id确保modify唯一性
                    familyInstance.SetParameter(BuiltInParameter.ALL_MODEL_MARK, id.ToString());
                }
            }
        }
        //区分门窗,过梁和板以及梁柱
        private Dictionary<Autodesk.Revit.DB.Floor, List<ZentanorOpening>> InputRun(List<Entity> allEntity)
        {
            // Walks the selection once and dispatches each entity by type to a creator; members of
            // the beam group, sloped columns and braces all go to CreateBeam. The result maps each
            // new floor to its openings, which CreateElements cuts later.
            var openingLst = new Dictionary<Autodesk.Revit.DB.Floor, List<ZentanorOpening>>();
            foreach (Entity entity in allEntity)
            {
                switch (entity.TypeId)
                {
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.BEAM:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.LINTIAO:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.QJCOLZC:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.QJBEAM:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.WMLATIAO:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.WMSC:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.WMXG:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.YUCHENG:
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.BRACE:
                        // The created instance is not used further here.
                        CreateBeam(entity, false);
                        break;
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.COLUMN:
                        // A column whose ends IsEqual2 judges equal is placed as a column;
                        // otherwise it is placed as a beam along the line between its ends.
                        if (XYZExtend.IsEqual2(entity.StartPt, entity.EndPt))
                        {
                            CreateColumn(entity);
                        }
                        else
                        {
                            CreateBeam(entity, false);
                        }

                        break;
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.WALL:
                        CreateWall(entity);
                        break;
                    case ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.SLAB:
                        {
                            var flr = CreateFloor(entity);
                            // Only floors that were created and that have at least one opening are
                            // recorded.
                            if (flr != null && entity.Openings.Count > 0)
                            {
                                openingLst.Add(flr, entity.Openings);

                            }
                        }
                        break;
                    default:
                        break;
                }
                // Cancellation is noticed only between entities; the empty exception is caught by
                // CreateElements, which rolls the main transaction back.
                if (m_Cancel)
                {
                    throw new Exception();
                }
                // One tick per entity, matching the allEntity.Count part of the total.
                m_ProgressForm.UpdateProgressBar();
            }
            return openingLst;
        }
        /// <summary>
        /// 保存幕墙构件、节点、板件
        /// </summary>
        /// <param name="strRitFileName"></param>
        public void SaveOfcepFile(string strRitFileName)
        {
            // Looks in the .rit file's folder and takes the first .ofcep file in the order
            // GetFiles returns; when there is none, nothing is saved.
            string filePath = Path.GetDirectoryName(strRitFileName);
            string[] zentanorFolders = Directory.GetFiles(filePath);
            string zentanorFile = null;
            if ((zentanorFolders != null) && (zentanorFolders.Length > 0))
            {
                foreach (string strFile in zentanorFolders)
                {
                    string strEx = Path.GetExtension(strFile);
                    // The extension test is case-insensitive.
                    if (strEx.ToLower().Equals(".ofcep"))
                    {
                        zentanorFile = strFile;
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(zentanorFile))
            {
                using (FileStream fs = new FileStream(zentanorFile, FileMode.Open, FileAccess.Read))
                {
                    // The whole file is read into one buffer sized to the stream length, then
                    // passed with the bare file name to SaveFloorData.
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    string fileName = Path.GetFileName(zentanorFile);
                    ZentanorSaveFileStream.SaveFloorData(bytes, fileName);
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Runs when the progress form raises its event: it sets the cancel flag and closes the
        /// form, and InputRun stops after the entity it is working on.
        /// </summary>
        void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            m_Cancel = true;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }
        private void CreateLevelAndGrid(List<Entity> allEntity)
        {
            // Maps level name to height; allLevelId maps the same names to source ids and stays
            // empty when levels are derived from columns.
            Dictionary<string, double> allLevelHeight = new Dictionary<string, double>();
            Dictionary<string, int> allLevelId = new Dictionary<string, int>();
            //标高
            List<Entity> allLevelEntity = allEntity.FindAll(p => p.TypeId == EntityType.LEVEL);
            // Without LEVEL entities, levels come from column end heights. The key is the height
            // converted out of API units and rounded, so ends with the same rounded value share
            // one level, which keeps the first raw height.
            if ((allLevelEntity == null) || (allLevelEntity.Count <= 0))
            {
                List<Entity> allColumn = allEntity.FindAll(p => p.TypeId == EntityType.COLUMN);
                foreach (Entity c in allColumn)
                {
                    var startPt = c.StartPt;
                    var endPt = c.EndPt;
                    double heightOfPt = startPt.Z;
                    string name = DoubleExt.Round(DoubleExtend.ConvertFromAPI(heightOfPt)).ToString();
                    if (!allLevelHeight.ContainsKey(name))
                    {
                        allLevelHeight.Add(name, heightOfPt);
                    }
                    heightOfPt = endPt.Z;
                    name = DoubleExt.Round(DoubleExtend.ConvertFromAPI(heightOfPt)).ToString();
                    if (!allLevelHeight.ContainsKey(name))
                    {
                        allLevelHeight.Add(name, heightOfPt);
                    }
                }
            }
            else
            {
                // LEVEL entities supply name, height and id directly; Dictionary.Add throws on a
                // repeated name, which ends the import through CreateElements' catch.
                foreach (Entity e in allLevelEntity)
                {
                    allLevelHeight.Add(e.Name, e.Height);
                    allLevelId.Add(e.Name, e.Id);
                }
            }

            // In the column-derived case dicId is empty, so CreateLevel writes no floor data.
            CreateLevel(allLevelHeight, allLevelId);
            //轴线
            List<Entity> gridList = allEntity.FindAll(p => p.TypeId == EntityType.GRID);
            List<Curve> tempCurve = new List<Curve>();
            CurveArray curArr = new CurveArray();
            foreach (Entity grid in gridList)
            {
                //圆弧
                if (grid.StartPt.IsEqual(Autodesk.Revit.DB.XYZ.Zero) && grid.StartPt.IsEqual(grid.EndPt))
                {
                    var newArc = PubMethodR.NewArc(grid.Center, grid.Radius, 0, Math.PI * 2, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY);
                    continue;
                }
                var xyzPair = new XYZPair(grid.StartPt, grid.EndPt);
                // Bulge makes NewCurve return an arc or a straight segment.
                var curve = xyzPair.NewCurve(grid.Bulge);
                // A curve already in tempCurve is skipped; the comparison uses the curves before
                // they are extended.
                var existCurve = curve.ExsitsInlist2(tempCurve);
                if (existCurve)
                {
                    continue;
                }
                tempCurve.Add(curve);
                // The grid line is created from the curve extended by 1000 in the unit its name
                // states, while tempCurve keeps the original curve.
                curArr.Append(curve.ExtendLengthMm(1000));
            }
            // All grids are made in one call after the levels exist, so ExtendToAllLevels reaches
            // the new levels; each grid type's center segment style is set to 0.
            var grids = wrapper.DocCreater.NewGrids(curArr);
            foreach (Grid newGrid in grids)
            {
                newGrid.ExtendToAllLevels();
                newGrid.GridType.SetParameter(BuiltInParameter.GRID_CENTER_SEGMENT_STYLE, 0);
            }
        }
        /// <summary>
        /// Resolves each name to one level. It first reuses a level with that name and corrects its
        /// elevation if needed; it then tries a level at that elevation and renames it; otherwise
        /// it creates a level and a structural plan. It records the plan view, stamps floor data
        /// from dicId with 0 written as 1, and appends the level to m_AllLevels.
        /// </summary>
        private void CreateLevel(Dictionary<string, double> listZ, Dictionary<string, int> dicId = null)
        {
            var allLevels = wrapper.Doc.GetLevels();
            int index = 0;
            m_AllLevels = new List<Autodesk.Revit.DB.Level>();
            foreach (var name in listZ.Keys)
            {
                index++;
                double dElev = listZ[name];
                // A name already resolved in this pass is skipped, so each name adds one entry to
                // m_AllLevels.
                if (m_AllLevels.Exists(p => p.Name.Equals(name)))
                {
                    continue;
                }
                Autodesk.Revit.DB.Level level = null;
                Autodesk.Revit.DB.View plan = null;
                var tempLevel = allLevels.Find(p => p.Name.Equals(name));
                if (tempLevel != null)
                {
                    if (!tempLevel.Elevation.IsEqual(dElev))
                    {
                        tempLevel.Elevation = dElev;
                    }

                    level = tempLevel;
                }
                else
                {
                    // With no match by name, the first existing level at the same elevation is
                    // taken and renamed instead of creating a new one.
                    var lst = allLevels.FindAll(p => p.Elevation.IsEqual(dElev));
                    if (lst != null && lst.Count > 0)
                    {
                        //标高存在
                        level = lst[0];
                        level.Name = name;
                    }
                    else
                    {
                        level = wrapper.DocCreater.NewLevel(dElev);
                        level.Name = name;
                        plan = wrapper.Doc.CreateViewPlanVer(name, level, ViewDisciplineT.StructuralPlan, null);
                    }
                }
                // Only the new-level path creates a plan; a reused level contributes its existing
                // floor plan view, if it has one.
                if (plan == null)
                    plan = level.GetView(ViewTypeT.FloorPlan);
                if (plan != null)
                {
                    viewPlanList.Add(plan as Autodesk.Revit.DB.ViewPlan);
                }
                if (dicId != null && dicId.Count > 0)
                {
                    // The source id is looked up by level name; an id of 0 is written as 1.
                    int tempId = dicId[name];
                    if (tempId == 0)
                    {
                        tempId = 1;
                    }

                    level.SetElementData(DataEnum.Floor, tempId);
                }
                m_AllLevels.Add(level);
            }
        }
        /// <summary>
        /// Places a curve-driven framing instance between the entity's ends, as a brace for QJCOLZC
        /// and BRACE and as a beam otherwise. It returns null when no framing type can be resolved
        /// for the section.
        /// </summary>
        private Autodesk.Revit.DB.FamilyInstance CreateBeam(Entity entity, bool flag = false)
        {
            bool isCol = false;
            //屋顶圈梁或支撑
            switch (entity.TypeId)
            {
                case EntityType.QJCOLZC:
                case EntityType.BRACE:
                    isCol = true;
                    break;
                default:
                    break;
            }
            // GetSymbol yields either named string parameters or a raw list of numbers; which one
            // is non-empty decides the GetBeamType overload below.
            var para = GetSymbol(entity, out var doubleParams);
            var section = entity.Section;
            var startPt = entity.StartPt;
            var endPt = entity.EndPt;
            double startOffset = 0;
            double endOffset = 0;
            // Both ends are resolved to levels, and the instance is hosted on the lower of the
            // two.
            var startLevel = m_AllLevels.GetLevel(startPt.Z, out startOffset);
            var endLevel = m_AllLevels.GetLevel(endPt.Z, out endOffset);
            startLevel = startLevel.Elevation > endLevel.Elevation ? endLevel : startLevel;
            var xyzPair = new XYZPair(startPt, endPt);
            var newCurve = xyzPair.NewCurve(entity.Bulge);
            Autodesk.Revit.DB.FamilySymbol symbol = null;
            if (para.Count > 0)
            {
                symbol = BeamSection.GetBeamType(wrapper.Doc, section.TypeId, para);
            }
            else
            {
                symbol = BeamSection.GetBeamType(wrapper.Doc, section.TypeId, doubleParams);
            }
            // Brace placement also changes the reference level, Y-Z justification and extension
            // handling further down.
            var stuType = isCol ? Autodesk.Revit.DB.Structure.StructuralType.Brace : Autodesk.Revit.DB.Structure.StructuralType.Beam;
            if (symbol != null)
            {
                var familyInstance = wrapper.DocCreater.NewFamilyInstance(newCurve, symbol, startLevel, stuType);
                if (familyInstance != null)
                {
                    // Beams take the entity's start and end offsets, converted to API units, as
                    // their extension parameters; braces do not.
                    if (!isCol)
                    {
                        familyInstance.SetParameter("起点延伸", DoubleExtend.ConvertToAPI(entity.T3PTStartOffSet));
                        familyInstance.SetParameter("终点延伸", DoubleExtend.ConvertToAPI(entity.T3PTEndOffSet));
                    }
                    //圈梁方向设置
                    if (isCol)
                    {
                        familyInstance.SetParameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, 7);
                    }
                    else { familyInstance.SetVJustification(1); }
                    if (entity.ID != null)
                    {
                        familyInstance.SetDcpElementId(entity.ID);
                    }
                    if (!isCol)
                    {
                        // A structural connection type named "弯矩框架" is looked up and applied to
                        // the ends flagged StartIsGJ and EndIsGJ; when the type is missing, no
                        // connection is set.
                        var yytemplist = wrapper.Doc.GetElements<Autodesk.Revit.DB.Structure.StructuralConnectionType>();
                        if (yytemplist != null && yytemplist.Count > 0)
                        {
                            var tempStart = yytemplist.Find(p => p.Name.Equals("弯矩框架"));
                            if (tempStart != null)
                            {
                                if (entity.StartIsGJ)//加上铰支的判断判断
                                {
                                    familyInstance.SetParameter(BuiltInParameter.STRUCT_CONNECTION_BEAM_START, tempStart.Id);
                                }
                                if (entity.EndIsGJ)
                                {
                                    familyInstance.SetParameter(BuiltInParameter.STRUCT_CONNECTION_BEAM_END, tempStart.Id);
                                }
                            }
                        }
                    }

                    // Only BEAM entities get the beam XData and element data; the other types in
                    // the beam group do not.
                    if (entity.TypeId == EntityType.BEAM)
                    {
                        familyInstance.SetBeamXData(BeamTypeEnum.Beam);
                        familyInstance.SetElementData(DataEnum.Beam, 0);
                    }
                    //设置梁的材质
                    if (entity.Material != null && entity.Material == "金属 - 钢")
                    {
                        // The structural material is set only when the entity's material string is
                        // exactly "金属 - 钢", and the document material with that name is used.
                        var varMaterial = wrapper.Doc.GetMaterial(entity.Material);
                        familyInstance.SetStMaterial(varMaterial.Id);
                    }
                    //设置梁柱注释
                    familyInstance.SetParameter("注释", entity.Note);
                    // The Mark holds the entity ID alongside the comment note.
                    familyInstance.SetParameter("标记", entity.ID);
                    // The built-in extensions take startOffSet and endOffSet as given, without the
                    // ConvertToAPI step used for the named extension parameters.
                    familyInstance.SetParameter(BuiltInParameter.START_EXTENSION, entity.startOffSet);
                    familyInstance.SetParameter(BuiltInParameter.END_EXTENSION, entity.endOffSet);

                    // The Y-Z justification value is 1 for braces and 0 for beams.
                    int cut = 0;
                    if (isCol)
                    {
                        cut = 1;
                    }
                    familyInstance.SetParameter(BuiltInParameter.YZ_JUSTIFICATION, cut);

                    return familyInstance;
                }
            }
            return null;
        }

        /// <summary>
        /// Places a vertical column at the start point, hosted on the level of the lower end. It
        /// sets the top level and offsets when the ends differ in height, rotates by the entity
        /// angle, and returns null when no column type matches the section.
        /// </summary>
        private Autodesk.Revit.DB.FamilyInstance CreateColumn(Entity entity)
        {
            //族类型存储实体数值
            var para = GetSymbol(entity, out var doubleParams);
            var section = entity.Section;
            var startPt = entity.StartPt;
            var endPt = entity.EndPt;
            double baseOffset = 0;
            double topOffset = 0;
            //获取起点和终点所在标高的偏移量
            var baseLevel = m_AllLevels.GetLevel(startPt.Z, out baseOffset);
            var topLevel = m_AllLevels.GetLevel(endPt.Z, out topOffset);

            // For a column drawn top-down, the levels are swapped and the offsets are swapped
            // arithmetically: base 2 and top 5 give a sum of 7, then top = 7 − 5 = 2 and base = 7
            // − 2 = 5.
            if (startPt.Z > endPt.Z)
            {
                var tempBaseLevel = topLevel;
                topLevel = baseLevel;
                baseLevel = tempBaseLevel;
                baseOffset = baseOffset + topOffset;
                topOffset = baseOffset - topOffset;
                baseOffset = baseOffset - topOffset;
            }
            Autodesk.Revit.DB.FamilySymbol symbol = null;
            if (para.Count > 0)
            {
                symbol = ColumnSection.GetColumnType(wrapper.Doc, section.TypeId, para);
            }
            else
            {
                symbol = ColumnSection.GetColumnType(wrapper.Doc, section.TypeId, doubleParams);
            }
            var stuType = Autodesk.Revit.DB.Structure.StructuralType.Column;
            if (symbol != null)
            {
                // The instance is placed at the start point as given, even when the ends were
                // swapped above.
                var familyInstance = wrapper.DocCreater.NewFamilyInstance(startPt, symbol, baseLevel, stuType);
                if (familyInstance != null)
                {
                    //设置立柱的标高偏移         
                    if (!startPt.Z.IsEqual(endPt.Z))
                    {
                        //族id
                        if (!string.IsNullOrEmpty(entity.ID))
                            familyInstance.SetDcpElementId(entity.ID);
                        // The element id, top level and offsets are set only when the two ends lie
                        // at different heights.
                        familyInstance.SetTopLevel(topLevel.Id);
                        //设置立柱的方向以及偏移
                        familyInstance.SetTopOffset(topOffset);
                        familyInstance.SetBaseOffset(baseOffset);
                    }
                    //旋转
                    var angle = entity.Angle;
                    //旋转90度
                    if (section.TypeId == SectionEnum.St_ColumnSteelRWall)
                    {
                        // Sections of type St_ColumnSteelRWall get an extra 90° on top of the
                        // entity angle.
                        angle += (90d).ToRadian();
                    }

                    // Rotation runs only for a non-zero angle, so an RWall column always rotates.
                    if (angle != 0)
                    {
                        //工字形钢柱的旋转调整
                        if (section.TypeId == SectionEnum.St_ColumnSteelIBeam || section.TypeId == SectionEnum.St_ColumnSteelIBeam1)
                        {
                            // For the two I-beam column sections the pivot moves along Y by the
                            // family parameter L: down for St_ColumnSteelIBeam (v = 1) and up for
                            // St_ColumnSteelIBeam1 (v = −1). For example, L = 0.5 moves the pivot
                            // to Y − 0.5 or Y + 0.5.
                            int v = 1;
                            if (section.TypeId == SectionEnum.St_ColumnSteelIBeam1)
                            {
                                v = -1;
                            }
                            double h = symbol.GetParameterDouble("L");
                            //以起点旋转
                            startPt -= (Autodesk.Revit.DB.XYZ.BasisY * h) * v;
                        }

                        // The rotation axis is a vertical line through the pivot's X and Y,
                        // running from Z 0 to Z 1.
                        var tempPoint = new Autodesk.Revit.DB.XYZ(startPt.X, startPt.Y, 0);
                        var tempPoint2 = new Autodesk.Revit.DB.XYZ(startPt.X, startPt.Y, 1);
                        var bound = PubMethodR.CreateBound(tempPoint, tempPoint2);
                        wrapper.Doc.RotateElement(familyInstance, bound, angle);
                    }
                }
                //设置立柱材质
                if (entity.Material != null && entity.Material == "金属 - 钢")
                {
                    // The material rule matches CreateBeam's: only the exact string "金属 - 钢"
                    // applies.
                    var varMaterial = wrapper.Doc.GetMaterial(entity.Material);
                    familyInstance.SetStMaterial(varMaterial.Id);
                }
                return familyInstance;
            }
            return null;
        }

        /// <summary>
        /// Asks AzCreate for a symbol and placement from the entity's point list and places a
        /// column at the converted center. The base level is m_AllLevels[FloorNo − 1] and the top
        /// level is m_AllLevels[FloorNo], so FloorNo 2 spans entries 1 and 2. An out-of-range index
        /// throws into CreateElements' trans3 catch; the method returns true only when an instance
        /// was created.
        /// </summary>
        private bool CreateAz(Entity entity, AzCreate az, ProgressForm form)
        {
            Autodesk.Revit.DB.FamilyInstance familyInstance = null;
            var info = az.Create(entity.PointList);
            if (info != null && info.FamilySymbol != null)
            {
                var point = XYZExtend.ConvertToAPI(info.Center);
                familyInstance = wrapper.Doc.Create.NewFamilyInstance(point, info.FamilySymbol, m_AllLevels[entity.FloorNo - 1],
                    Autodesk.Revit.DB.Structure.StructuralType.Column);
                //设置墙柱的顶部高度
                FamilyInstanceExtend.SetTopLevel(familyInstance, m_AllLevels[entity.FloorNo].Id);
                // The rotation axis runs from the center along RotateAxis scaled by 10, and
                // RotateAngle is applied about it.
                if (info.IsNeedRotate)
                {
                    ElementTransformUtils.RotateElement(wrapper.Doc, familyInstance.Id,
                        PubMethodR.CreateBound(point, point + 10 * info.RotateAxis), info.RotateAngle);
                }
            }
            return familyInstance != null;
        }
        /// <summary>
        /// 构建墙柱构件并储存到族库
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="form"></param>
        private void CreateWallColumn(Entity entity, ProgressForm form, out string dir)
        {
            // Builds a generic-model family by extruding the entity's curves, saves it as an .rfa
            // named after the entity ID, then loads it into the project and places it. The
            // progress tick here matches the extra QJCOL count in the total, and dir returns the
            // folder that CreateElements deletes afterwards.
            form.UpdateProgressBar();
            dir = string.Empty;
            string oldPath = AppBaseInfo.AppRunPath + "\\ZentanorFamily\\常规模型\\公制常规模型.rft";
            var tempDoc = wrapper.UIApp.ActiveUIDocument.Document;
            // When the active document is not a family document, a new family document is made
            // from the generic-model template under the application path.
            if (!tempDoc.IsFamilyDocument)
            {
                tempDoc = wrapper.App.NewFamilyDocument(oldPath);
                if (tempDoc == null)
                {
                    MessageShow.Show("打开族文件失败");
                }
            }
            CurveArray curArr = new CurveArray();
            // All of the entity's curves go into a single loop, forming one profile.
            entity.Curves.ForEach(curve => { curArr.Append(curve); });
            CurveArrArray profile = new CurveArrArray();
            profile.Append(curArr);
            Autodesk.Revit.DB.XYZ normal = Autodesk.Revit.DB.XYZ.BasisZ;
            var trans = new Autodesk.Revit.DB.Transaction(tempDoc, "CreateGenericModel");
            trans.Start();
            try
            {
                // The sketch plane is horizontal through the origin, and the solid extrusion
                // height is the absolute value of Height, so −3000 and 3000 give the same solid.
                var p = wrapper.AppCreater.NewPlane(normal, Autodesk.Revit.DB.XYZ.Zero);
                var plane = Autodesk.Revit.DB.SketchPlane.Create(tempDoc, p);
                tempDoc.FamilyCreate.NewExtrusion(true, profile, plane, Math.Abs(entity.Height));
                trans.Commit();
            }
            catch
            {
                // A failed extrusion is rolled back, but the family document is still saved and
                // loaded below.
                trans.RollBack();
            }
            // Every fallback file goes into the same familyFile folder under the application path,
            // so a single delete in CreateElements removes all of them.
            var dirpath = Path.Combine(AppBaseInfo.AppRunPath + @"\familyFile\" + entity.ID + ".rfa");
            //获取文件路径
            dir = Path.GetDirectoryName(dirpath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // An existing file with the same ID is deleted first so that SaveAs can write to that
            // path.
            if (File.Exists(dirpath))
            {
                File.Delete(dirpath);
            }
            //保存族文档，保存的件名就是族文件的名称
            tempDoc.SaveAs(dirpath);
            // The family document is closed after saving; only the saved file is used from here
            // on.
            tempDoc.Close();
            //对族打开放置
            var doc = wrapper.Doc;
            var trans2 = new Autodesk.Revit.DB.Transaction(wrapper.Doc, "creae");
            trans2.Start();
            try
            {
                doc.LoadFamily(dirpath);
                // The loaded family is found by category and by the file name, which is the entity
                // ID, with an empty type name.
                var symbol = doc.GetFamilySymbol(BuiltInCategory.OST_GenericModel, Path.GetFileNameWithoutExtension(dirpath), "");
                // The instance is placed non-structurally at the entity's start point and tagged
                // with the comment "AZ-1" and the entity ID as Mark; any failure rolls back only
                // this placement.
                var x = wrapper.DocCreater.NewFamilyInstance(entity.StartPt, symbol, StructuralType.NonStructural);
                x.SetParameter("注释", "AZ-1");
                x.SetParameter("标记", entity.ID);
                trans2.Commit();
            }
            catch
            {
                trans2.RollBack();
            }
        }
        /// <summary>
        /// Creates a wall along the entity's line or arc, hosted on the level found at its start
        /// height, then cuts its openings. Walls shorter than their own thickness are skipped.
        /// </summary>
        private void CreateWall(Entity entity)
        {
            //T3传过来的数据revit已经转过端口偏移量
            var entity2 = new XYZPair(entity.StartPt, entity.EndPt);
            var curve = entity2.NewCurve(entity.Bulge);
            if (curve == null)
            {
                return;
            }
            // The curve length is converted out of API units before it is compared with Thick; a
            // 150 segment with a 200 thickness creates no wall.
            if (curve.Length.ConvertFromAPI() < entity.Thick)
            {
                return;
            }
            // The curve is moved to the start point's height so the wall base follows the start
            // end.
            curve = curve.NewZ(entity.StartPt.Z);
            var wallType = wrapper.Doc.GetWallType(entity.Thick);
            double baseOffset = 0;
            var baselevel = m_AllLevels.GetLevel(entity.StartPt.Z, out baseOffset);
            double topOffset = 0;
            // The top level is the one found at the base level's elevation plus the wall height,
            // together with the offset from it.
            var tempHeight = baselevel.Elevation + entity.Height;
            var topLevel = m_AllLevels.GetLevel(tempHeight, out topOffset);
            // The wall is created with the entity height, then its base and top are reassigned to
            // the resolved levels and offsets.
            var wall = wrapper.Doc.CreateWallVer(curve, wallType, baselevel, entity.Height, 0, true, true);
            if (wall != null)
            {
                wall.SetBaseLevel(baselevel.Id);
                wall.SetParameter("注释", entity.Note);
                wall.SetParameter("标记", entity.ID);
                // Top level and offsets are applied only when a top level was found.
                if (topLevel != null)
                {
                    wall.SetTopLevel(topLevel);
                    wall.SetTopOffset(topOffset);
                    wall.SetBaseOffset(baseOffset);
                }
                // Regeneration makes the new wall's geometry current before openings are cut into
                // it.
                wrapper.Doc.Regenerate();
                //创建墙上开口
                var lst = entity.Openings;
                foreach (ZentanorOpening opening in lst)
                {
                    // An opening with both corner points is cut as a rectangle between them; its
                    // top offset is the top level's elevation minus the opening height, so an
                    // elevation of 10 and a height of 2 give 8.
                    if (opening.MaxPoint != null && opening.MinPoint != null)
                    {
                        var opn = wrapper.DocCreater.NewOpening(wall, opening.MaxPoint, opening.MinPoint);
                        if (opn != null)
                        {
                            opn.SetBaseLevel(baselevel.Id);
                            opn.SetTopLevel(topLevel.Id);
                            opn.SetTopOffset(topLevel.Elevation - opening.Height);
                            opn.SetHeight(opening.Height);
                        }
                    }
                    else if (opening.Point != null)
                    {
                        Autodesk.Revit.DB.FamilySymbol symbol = null;
                        // A non-zero radius selects a round opening family sized by radius and
                        // depth; otherwise a rectangular one sized by width, height and depth is
                        // used.
                        if (!opening.Radius.IsEqual(0))
                        {
                            symbol = FrameSections.GetRoundWallOpenSymbol(wrapper.Doc, opening.Radius, opening.Deep);
                        }
                        else
                        {
                            symbol = FrameSections.GetRectWallOpenSymbol(wrapper.Doc, opening.Width, opening.Height, opening.Deep);
                        }
                        if (symbol != null)
                        {
                            // The opening symbol is placed on the wall at the opening point.
                            wall.CreateWallOpen(wrapper.Doc, symbol, opening.Point, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a floor from the entity's boundary curves, using a floor type matched by
        /// thickness. It is hosted on the level found at the first curve's start height, and the
        /// floor is returned, or null if creation fails.
        /// </summary>
        private Autodesk.Revit.DB.Floor CreateFloor(Entity entity)
        {
            var tempArray = new CurveArray();
            var curveLst = entity.Curves;
            // Inserting at Size appends, so the curves keep their order in the boundary.
            curveLst.ForEach(p => tempArray.Insert(p, tempArray.Size));
            Autodesk.Revit.DB.FloorType floorType = wrapper.Doc.GetFloorType(entity.Thick);
            double offset = 0;
            // The level comes from the first curve's start point, so an empty Curves list throws
            // here.
            var level = m_AllLevels.GetLevel(curveLst[0].StartPoint().Z, out offset);
            Autodesk.Revit.DB.Floor floor = wrapper.DocCreater.NewFloor(tempArray, floorType, level, true);
            if (floor != null)
            {
                // The floor is marked non-structural, and the height offset is written only when
                // it is non-zero.
                floor.SetParameter(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL, 0);
                if (offset != 0)
                {
                    floor.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, offset);
                }
            }
            return floor;
        }
        //类型配置
        private Dictionary<string, object> GetSymbol(Entity entity, out List<double> rectParam)
        {
            //类型标记
            rectParam = new List<double>();
            
            // Turns the section's value list into what BeamSection and ColumnSection expect.
            // Sections in the first group pass the whole list as numbers; the other known sections
            // map chosen indices to named string parameters; any other section leaves both results
            // empty.
            Dictionary<string, object> para = new Dictionary<string, object>();
            var section = entity.Section;
            var steel = section.SectionSteel;
            //矩形参数
            var recVal = Convert.ToInt32(steel[0]);
            // For the sections listed first, the list of numbers is filled and the dictionary
            // stays empty, so callers use the double overload.
            switch (section.TypeId)
            {
                case SectionEnum.St_BeamSteelSquarePipeV3P2:
                case SectionEnum.St_BeamSteelIBeam2:
                case SectionEnum.St_BeamSteelBox1:
                case SectionEnum.ChannelSteel:
                case SectionEnum.ST_BeamSteelT:
                case SectionEnum.ST_BeamSteelH:
                case SectionEnum.St_BeamSteelPipe:
                case SectionEnum.St_BeamSteelIsoAngle:
                case SectionEnum.St_BeamSteelNoneIsoAngle:
                case SectionEnum.St_BeamSteelRectPipe:
                case SectionEnum.St_BeamSteelConvexPipe:
                case SectionEnum.St_ColumnSteelIBeam:
                case SectionEnum.St_ColumnSteelIBeam1:
                case SectionEnum.St_BeamSteelXPlusX:
                case SectionEnum.St_BeamSteelXX:
                case SectionEnum.St_BeamSteelXIBeam:
                case SectionEnum.St_ColumnSteelRect:
                    rectParam.AddRange(steel);
                    break;
                //圆钢
                case SectionEnum.St_BeamSteelO:
                    // Round steel uses index 1 as its diameter d.
                    para.Add("d", steel[1].ToString());
                    break;
                case SectionEnum.St_ColumnSteelRWall:
                    // St_ColumnSteelRWall writes different parameter names for columns and for
                    // other entity types; columns also get h fixed at "0".
                    if (entity.TypeId == EntityType.COLUMN)
                    {
                        para.Add("H1", steel[1].ToString());
                        para.Add("B", steel[2].ToString());
                        para.Add("tw", steel[3].ToString());
                        para.Add("tf", steel[4].ToString());
                        para.Add("H2", steel[9].ToString());
                        para.Add("h", "0");
                    }
                    else
                    {
                        para.Add("H1", steel[1].ToString());
                        para.Add("B1", steel[2].ToString());
                        para.Add("TW", steel[3].ToString());
                        para.Add("T1", steel[4].ToString());
                        para.Add("H2", steel[9].ToString());
                        para.Add("B2", steel[10].ToString());
                        para.Add("T2", steel[12].ToString());
                    }
                    break;
                case SectionEnum.St_BeamSteelCast:
                    para.Add("h", steel[1].ToString());
                    para.Add("b", steel[2].ToString());
                    para.Add("tw", steel[3].ToString());
                    para.Add("tf", steel[4].ToString());
                    break;
                case SectionEnum.St_BeamSteelSquarePipe:
                    para.Add("h", steel[1].ToString());
                    para.Add("t", steel[3].ToString());
                    break;
                //钢筋混凝土圆形
                case SectionEnum.Steel_concrete_round:
                    // With fewer than three values, t defaults to "1" and only d comes from the
                    // list.
                    if (steel.Count >= 3)
                    {
                        para.Add("d", steel[1].ToString());
                        para.Add("t", steel[2].ToString());
                    }
                    else
                    {
                        para.Add("d", steel[1].ToString());
                        para.Add("t", "1");
                    }
                    break;
                case SectionEnum.St_BeamSteelThreeWeb:
                    para.Add("h", steel[1].ToString());
                    para.Add("b", steel[2].ToString());
                    para.Add("t", steel[3].ToString());
                    break;
                //钢框架斜T型截面
                case SectionEnum.St_BeamSteelStandardBevelT:
                    para.Add("h", steel[1].ToString());
                    para.Add("b", steel[2].ToString());
                    para.Add("a", steel[5].ToString());
                    break;
                case SectionEnum.St_BeamSteelCChannel:
                    // The t1, y and k parameters all take the value at index 4.
                    para.Add("h", steel[1].ToString());
                    para.Add("B", steel[2].ToString());
                    para.Add("t2", steel[3].ToString());
                    para.Add("t1", steel[4].ToString());
                    para.Add("y", steel[4].ToString());
                    para.Add("k", steel[4].ToString());
                    break;
                case SectionEnum.St_BeamSteelCInternational:
                    para.Add("b", steel[1].ToString());
                    para.Add("t", steel[3].ToString());
                    para.Add("r", steel[5].ToString());
                    para.Add("k", steel[6].ToString());
                    break;
                case SectionEnum.St_BeamSteelCAmerican:
                    para.Add("b", steel[1].ToString());
                    para.Add("t", steel[3].ToString());
                    para.Add("a", steel[5].ToString());
                    break;
                case SectionEnum.StBeamSteelIBeamOne:
                case SectionEnum.StBeamSteelIBeamTwo:
                    para.Add("h", steel[1].ToString());
                    para.Add("b", steel[2].ToString());
                    para.Add("t", steel[3].ToString());
                    para.Add("a", steel[5].ToString());
                    break;
                case SectionEnum.St_BeamSteelStandardT:
                    para.Add("B", steel[1].ToString());
                    para.Add("t", steel[4].ToString());
                    para.Add("r", steel[5].ToString());
                    break;
                case SectionEnum.St_ColumnSteelCross:
                    para.Add("H", steel[1].ToString());
                    para.Add("F", steel[2].ToString());
                    para.Add("W", steel[3].ToString());
                    para.Add("F1", steel[4].ToString());
                    para.Add("B", steel[5].ToString());
                    para.Add("B1", steel[6].ToString());
                    para.Add("T", steel[7].ToString());
                    para.Add("T1", steel[8].ToString());
                    break;
                case SectionEnum.StBeamSteelARMGb:
                    para.Add("h", steel[1].ToString());
                    para.Add("b", steel[2].ToString());
                    para.Add("tw", steel[3].ToString());
                    para.Add("t", steel[4].ToString());
                    para.Add("r", steel[7].ToString());
                    para.Add("r1", steel[8].ToString());
                    break;
                case SectionEnum.StColumnSteelUARMUSA:
                    para.Add("h", steel[1].ToString());
                    para.Add("b", steel[2].ToString());
                    para.Add("tw", steel[3].ToString());
                    para.Add("t", steel[4].ToString());
                    para.Add("r", steel[7].ToString());
                    para.Add("r1", steel[8].ToString());
                    break;
                // Unlisted sections return an empty dictionary and an empty number list, so
                // callers call the double overload with no values.
                default:
                    break;
            }
            return para;
        }
    }
}
