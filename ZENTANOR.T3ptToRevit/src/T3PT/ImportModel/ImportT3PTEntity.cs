/*
 * Imports structural model data into the open Revit document. Entity lists come either from
 * temporary .Ofcep and .rit files produced through RClrOfcep_UPI_Menu, or from DCP data. The user
 * picks entities in T3PTSelectForm, and the chosen levels, grids, columns, beams, model curves,
 * braces, joints, walls and slabs are then built inside one transaction. Per-element failures are
 * collected through Add rather than aborting the run. Cancelling from the progress window raises
 * an exception with the message "Stop", which rolls everything back. Two fields carry state
 * between steps: m_AllLevels, which every later placement uses to pick host levels, and
 * m_BeamWallCurve, which slab creation reads to match slab edges with beams and walls. Levels must
 * therefore be created first and slabs last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.XData;
using System.Linq;
using ZENTANOR.T3ptToRevit.T3PT.DataManage;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.BIMData;

namespace ZENTANOR.T3ptToRevit.T3PT.ImportModel
{
    /// <summary>
    /// 从T3PT导入模型实体对象
    /// </summary>
    public class ImportT3PTEntity 
    {
        #region 字段属性
        //进度信息
        private ProgressForm m_ProgressForm;
        //是否中断
        private bool m_Cancel;
        //保存当前项目标高
        private List<Level> m_AllLevels;
        //外部程序包装
        private ExternalDataWrapper wrapper;

        //保存梁墙的曲线信息
        Dictionary<int, Curve> m_BeamWallCurve;
        //保存创建梁墙转结果
        private Dictionary<string, List<string>> m_ErrorItems;

        /// <summary>
        /// Joint builder from the most recent CreateJointElement call. It is kept so the cancel
        /// handler can set the builder's own m_Cancel, because only the flag's value at that moment
        /// is handed to its constructor.
        /// </summary>
        private JointDataProcess jointProc;   //节点的处理方法
        private IList<FamilyInstance> roateList=new List<FamilyInstance>();
        private IList<FamilyInstance> instanceList = new List<FamilyInstance>();
        private IList<ViewPlan> viewPlanList = new List<ViewPlan>();
        /// <summary>
        /// 梁墙墙洞/墙梁柱钢筋长度处理
        /// </summary>
        public SectionParametarManage SecParamManage
        {
            get
            {
                // Created on first access and reused afterwards, so every column and beam in one
                // import goes through the same SectionParametarManage instance.
                if (secParamManage == null)
                {
                    secParamManage = new SectionParametarManage();
                }
                return secParamManage;
            }
        }
        private SectionParametarManage secParamManage;//保存
        #endregion
        #region 构造函数
        /// <summary>
        /// The wrapper supplies the document and the creation object that every method here uses.
        /// Nothing else is initialized, so m_AllLevels stays null until CreateLevel or
        /// IsUseNowLevel runs.
        /// </summary>
        public ImportT3PTEntity(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        #endregion
        #region 导入T3PT模型
        /// <summary>
        /// 导入操作
        /// </summary>
        /// <param name="proudctMark">命令执行类型</param>
        public Result Create(string proudctMark)
        {

            // Dispatches on the product mark. Any mark other than the two checked here does
            // nothing and still reports Succeeded.
            if (proudctMark.Equals("ZentanorDCP"))
            {
                return ExecuteDCP();
            }
            else if (proudctMark.Equals("T3PT"))
            {
                return Execute(proudctMark);
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 导出T3PT数据并导入
        /// </summary>
        /// <returns></returns>
        public Result Execute(string proudctMark)
        {
            // Both temporary files use fixed names in the application run folder, so each import
            // overwrites the previous ones. The .Ofcep file is written first so that it exists
            // when CreateData stores it in the document.
            string ritPath = AppBaseInfo.AppRunPath + "\\Temp.rit";
            string ofcepPath = AppBaseInfo.AppRunPath + "\\Temp.Ofcep";
            RClrOfcep_UPI_Menu.File_Save(ofcepPath);
            // Only a successful export leads to import and cleanup. When the export fails, the
            // method still returns Succeeded.
            if (RClrOfcep_UPI_Menu.File_Export2Revit(ritPath, proudctMark))
            {
                CreateData(ritPath, ofcepPath);
                File.Delete(ritPath);
                File.Delete(ofcepPath);
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 导入T3PT数据
        /// </summary>
        /// <param name="strProjFile"></param>
        public Result CreateData(string strProjFile, string ofcepPath = null)
        {
            // An empty path imports nothing. Only a .rit extension, compared case-insensitively,
            // yields data; any other extension leaves list null, which Import treats as nothing to
            // do.
            if (!string.IsNullOrEmpty(strProjFile))
            {
                List<EntityData> list = null;
                string fileEx = Path.GetExtension(strProjFile);
                if (!string.IsNullOrEmpty(fileEx) && fileEx.ToLower().Equals(".rit"))
                {
                    // Saving the .Ofcep content into the document modifies the document, so
                    // reading and saving run in their own transaction. That transaction is
                    // committed before Import starts the model-building one, because a Revit
                    // document allows only one open transaction at a time.
                    Transaction trans = new Transaction(wrapper.Doc, "ZentanorSaveT3PTData");
                    try
                    {
                        trans.Start();
                        wrapper.Doc.Regenerate();
                        list = DataConvert.GetData(strProjFile);
                        ZentanorSaveFileStream.SaveOfcepFile(strProjFile, ofcepPath);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.RollBack();
                        throw new Exception(ex.Message);
                    }

                }
                Import(list);
            }
            return Result.Succeeded;
        }
        #endregion
        #region  导入DCP模型文件数据
        /// <summary>
        /// 导入DCP模型文件数据
        /// </summary>
        public Result ExecuteDCP()
        {
            // Uses the same fixed temporary path as Execute's .Ofcep file. This path is passed as
            // both the source and the target argument of SaveOfcepFile.
            string path = AppBaseInfo.AppRunPath + "\\Temp.Ofcep";
            //保存Material,Design,Section,WallList等参数
            RClrOfcep_UPI_Menu.File_Save(path);
            // If the save produced no file, nothing is imported and Succeeded is returned.
            if (File.Exists(path))
            {
                Transaction trans = new Transaction(wrapper.Doc, "ZentanorSaveDCPFile");
                try
                {
                    trans.Start();
                    #region 存储当前Ofcep数据至Document
                    ZentanorSaveFileStream.SaveOfcepFile(path, path);
                    List<EntityData> list = DataConvert.GetDcpData();
                    // The temporary file is removed as soon as its content has been stored and the
                    // entity list read, before the commit.
                    File.Delete(path);
                    #endregion
                    trans.Commit();
                    // Import runs after Commit because Create opens its own transaction. Any
                    // exception it throws also lands in the catch below, which shows the exception
                    // and returns Cancelled.
                    Import(list);

                }
                catch (Exception ex)
                {
                    // Rollback is attempted only while HasStarted reports the transaction as
                    // started.
                    if (trans.HasStarted())
                    {
                        trans.RollBack();
                    }
                    MessageShow.Show(ex);
                    return Result.Cancelled;
                }
            }
            return Result.Succeeded;
        }
        #endregion
        #region 数据处理
        private void Import(List<EntityData> list)
        {
            if (list != null && list.Count > 0)
            {
                // Lets pending window messages be processed before the modal selection form opens.
                Application.DoEvents();
                T3PTSelectForm form = new T3PTSelectForm(list);
                // The form decides what gets built: it must report data, be confirmed with OK, and
                // return a non-empty NewList. Any other outcome goes to ClearData instead.
                if (form.IsExisData && form.ShowDialog() == DialogResult.OK && form.NewList.Count > 0)
                {
                    try
                    {
                        // Create returns the outcome of committing its transaction, and a false
                        // outcome is reported to the user as a failed commit.
                        if (Create(form.NewList, form.IsUseNowLevel))
                        {
                            MessageShow.Show("建模助手", "导入完成。");
                        }
                        else
                        {
                            MessageShow.Show("建模助手", "导入事务提交失败。");
                        }
                    }
                    catch (Exception ex)
                    {
                        //用户中断时不提示
                        if (!ex.Message.Equals("Stop"))
                        {
                            // Cancellation from the progress window arrives as an exception with
                            // the message "Stop" and is dropped silently; every other exception is
                            // shown.
                            MessageShow.Show(ex);
                        }
                    }
                }
                else
                {
                    // Declining the selection discards both the data stored in the document and
                    // the proxy's content, so nothing from this import is kept.
                    ClearData();
                }
            }
        }

        private void ClearData()
        {
            // Any failure while clearing is rolled back and swallowed, so this method never throws
            // to Import.
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorClearT3PTData");
            try
            {
                trans.Start();
                ZentanorSaveFileStream.ClearT3PTData();
                RAxOfcepProxy.ClearAll();
                trans.Commit();
            }
            catch (Exception)
            {
                trans.RollBack();
            }

        }

        /// <summary>
        /// 创建钢柱底板 梁节点的连接
        /// </summary>
        /// <param name="length"></param>
        /// <param name="point"></param>
        /// <param name="id"></param>
        private void CreateColumnFooot(double length, XYZ point, string id)
        {
            // The family file path is fixed under the run folder. If GetFamilySymbol yields no
            // symbol, nothing is placed.
            string path = AppBaseInfo.AppRunPath + @"\ZentanorFamily\结构连接\节点连接立方体.rfa";
            FamilySymbol symbol = FamilySymbolExtend.GetFamilySymbol(wrapper.Doc, path, BuiltInCategory.OST_StructConnections);
            if (symbol != null)
            {
                List<Level> levels = LevelExtend.GetLevels(wrapper.Doc);
                double dElev = 0;
                // GetLevel splits point.Z into a host level and an offset, returned in dElev. The
                // offset is then lowered by length; for example, length 100 lowers it by 100 after
                // ConvertToAPI, matching the cube size written to W.
                Level level = levels.GetLevel(point.Z, out dElev);
                dElev -= length.ConvertToAPI();
                FamilyInstance instance = wrapper.DocCreater.NewFamilyInstance(point, symbol, level, StructuralType.NonStructural);
                if (instance != null)
                {
                    // id may hold several joint ids joined by ';' when CreateModelCurve merged
                    // them at one point. It is written unchanged both as joint XData and as the
                    // mark.
                    ZentanorLevel.SetJointXData(instance, id.ToString());
                    instance.SetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM, dElev);
                    instance.SetParameter("W", length.ConvertToAPI());
                    instance.SetParameter(BuiltInParameter.ALL_MODEL_MARK, id.ToString());
                }
            }
        }
        #region 创建导入节点
        /// <summary>
        /// 创建导入节点
        /// </summary> 
        /// <param name="jointIdList">节点的id列表</param>
        public bool CreateJoint(List<string> jointIdList)
        {
            // The product mark is fixed here, regardless of how the import was started.
            string proudctMark = "T3PT";
            //获取节点数据
            JointData jointdata = DataConvert.GetJointData(proudctMark);
            if (jointdata != null)
            {
                List<JointNodeData> allJointNode = new List<JointNodeData>();
                // Keeps only the nodes whose Id, compared as a string, equals a requested id. An
                // id listed twice adds its nodes twice.
                foreach (var item in jointIdList)
                {
                    allJointNode.AddRange(jointdata.AllJointNode.FindAll(p => p.Id.ToString().Equals(item)));
                }
                jointdata.AllJointNode = allJointNode;
                //赋值OfcepServer;
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));
                jointdata = RemoveNothingBase(jointdata);
                jointdata.AllJointNode = RemoveExisitJoint(jointdata.AllJointNode);
                // Returns false when no joint data was found, or when filtering and the user's
                // choice left no node to create.
                if (jointdata.AllJointNode.Count > 0)
                {
                    return CreateJointElement(jointdata);
                }
            }
            return false;
        }
        /// <summary>
        /// 创建节点元素
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isShow"></param>
        /// <returns></returns>
        public bool CreateJointElement(JointData data, bool isShow = true)
        {
            // A new processor is built on every call. It receives the values of the progress form,
            // cancel flag and level list fields at that moment.
            jointProc = new JointDataProcess(wrapper, m_ProgressForm, m_Cancel, m_AllLevels);
            return jointProc.CreateJointElement(data, isShow);
        }
        /// <summary>
        /// 移除已经创建的节点
        /// </summary>
        /// <param name="alljointNode"></param>
        /// <returns></returns>
        public List<JointNodeData> RemoveExisitJoint(List<JointNodeData> alljointNode)
        {
            // Indexes every family instance in the document by its jointComponentID data.
            // Instances that read 0 carry no joint id and are skipped, and several instances may
            // share one id.
            List<FamilyInstance> allInstances = wrapper.Doc.GetElements<FamilyInstance>();
            if (allInstances != null && allInstances.Count > 0)
            {
                Dictionary<int, List<FamilyInstance>> allInstanceDic = new Dictionary<int, List<FamilyInstance>>();
                foreach (FamilyInstance instance in allInstances)
                {
                    int instanceId = instance.GetElementData<int>(DataEnum.jointComponentID);
                    if (instanceId != 0)
                    {
                        if (!allInstanceDic.ContainsKey(instanceId))
                        {
                            allInstanceDic.Add(instanceId, new List<FamilyInstance>() { instance });
                        }
                        else
                        {
                            allInstanceDic[instanceId].Add(instance);
                        }
                    }
                }
                List<int> jointIdList = allInstanceDic.Keys.ToList();
                // existIds are the joint ids that both have instances in the document and appear
                // among the requested nodes.
                List<int> existIds = jointIdList.FindAll(p => alljointNode.Exists(d => d.Id.Equals(p)));
                if (existIds.Count > 0)
                {
                    #region 删除重新创建
                    string showMessage = string.Format("您要选择要创建的{0}个节点中,已经存在{1}个,是否需要删除后重建?\r\n确定:删除重复,重新创建\r\n取消:跳过重复,创建其他",
                        alljointNode.Count, existIds.Count);
                    // Confirming deletes every instance of each repeated id and keeps the nodes,
                    // so they are rebuilt. Cancelling keeps the instances and drops those nodes
                    // instead. Example: with 5 nodes requested and 2 present, the message reports
                    // 5 and 2, and cancelling leaves 3 nodes.
                    if (MessageShowBase.Confirm(showMessage))
                    {
                        foreach (var item in existIds)
                        {
                            List<FamilyInstance> instanceList = allInstanceDic[item];
                            foreach (var ob in instanceList)
                            {
                                // Instances already deleted earlier in this loop, or otherwise
                                // invalid, are skipped.
                                if (ob != null && ob.IsValidObject)
                                {
                                    wrapper.Doc.DeleteVer(ob);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Drops any node whose Id matches the id of an existing instance. Since
                        // only requested ids can match, this removes exactly the nodes behind
                        // existIds.
                        alljointNode.RemoveAll(p => jointIdList.Exists(d => d.Equals(p.Id)));
                    }
                    #endregion
                }
            }
            // The same list object is returned, modified in place.
            return alljointNode;
        }
        /// <summary>
        /// 节点中清除不需要创建的部分
        /// </summary>
        /// <param name="data"></param>
        public JointData RemoveNothingBase(JointData data)
        {
            // Removes nodes that have no JointBase with their GroupId. The index steps back after
            // RemoveAt so the element that slid into slot i is not skipped. The passed object is
            // changed in place and returned.
            for (int i = 0; i < data.AllJointNode.Count; i++)
            {
                JointNodeData nodeData = data.AllJointNode[i];
                List<JointBase> baseData = data.AllJoint.FindAll(p => p.GroupId.Equals(nodeData.GroupId));
                if (baseData == null || baseData.Count == 0)
                {
                    data.AllJointNode.RemoveAt(i);
                    i--;
                }
            }
            return data;
        }
        #endregion
        #region
        /// <summary>
        /// 更新进度条信息
        /// </summary> 
        private void UpdateProgressBar()
        {
            // Called after each element is created. Once the cancel handler has set m_Cancel, the
            // next call throws "Stop"; the create methods rethrow it and Create turns it into a
            // rollback.
            if (m_Cancel)
            {
                throw new Exception("Stop");
            }
            if (m_ProgressForm != null)
            {
                m_ProgressForm.UpdateProgressBar();
            }
        }
        /// <summary>
        /// 中断导入
        /// </summary>
        /// <param name="e"></param>
        private void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            // Runs when the progress window raises DoFreshParenForm. Besides this object's flag,
            // it sets the joint processor's own flag, which would not otherwise see the cancel.
            m_Cancel = true;
            if (jointProc != null)
            {
                jointProc.m_Cancel = true;
            }
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }
        /// <summary>
        /// 从EntityDate列表创建Revit模型
        /// </summary>
        /// <param name="list">EntityDate列表</param>
        /// <returns></returns>
        public bool Create(List<EntityData> list, bool isUseNowLevel = false)
        {
            #region 进度条
            // Beam and wall curves from an earlier import are discarded, so slab-edge matching
            // sees only the elements made in this call.
            m_BeamWallCurve = new Dictionary<int, Curve>();
            // The progress total is the joint count plus the full input count, taken before the
            // list is split. Example: 40 entities with one joint whose nodes have 3 and 2 bases
            // give 45 steps.
            int count = GetJointCount(list);  //根据钢柱节点的数量获取
            count += list.Count;
            m_Cancel = false;
            const string strMessage = "正在导入{0}数据，请稍候...";
            m_ProgressForm = new ProgressForm(count, string.Format(strMessage, ""));
            m_ProgressForm.DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);
            // An empty list still creates the form but never shows it.
            if (list.Count > 0)
            {
                m_ProgressForm.Show();
            }
            #endregion

            // 由于暂存数据包含了标高，弹出框选择不创建的话，会导致某些图元创建不出出问题，特单独处理，先创建标高
            List<EntityData> levelList = list.FindAll(p => p.TypeId == EntityType.LEVEL);
            List<EntityData> gridList = list.FindAll(p => p.TypeId == EntityType.GRID);
            List<EntityData> columnList = list.FindAll(p => p.TypeId == EntityType.COLUMN);
            List<EntityData> beamList = list.FindAll(p => p.TypeId == EntityType.BEAM);
            List<EntityData> modelcurveList = list.FindAll(p => p.TypeId == EntityType.MODELCURVE);
            List<EntityData> slabList = list.FindAll(p => p.TypeId == EntityType.SLAB);

            // The types split off above are removed, so the loop below handles only what is left,
            // such as braces, joints and walls.
            list.RemoveAll(p => p.TypeId == EntityType.LEVEL || p.TypeId == EntityType.GRID
            || p.TypeId == EntityType.COLUMN || p.TypeId == EntityType.SLAB || p.TypeId == EntityType.MODELCURVE
            || p.TypeId == EntityType.BEAM);
            // Everything is built in one transaction. Any exception that escapes a step, including
            // "Stop", rolls all of it back in the catch and is then rethrown.
            Transaction trans = new Transaction(wrapper.Doc, "CreateModel");
            trans.Start();
            try
            {
                //单独创建标高

                #region 创建标高
                if (levelList != null && levelList.Count > 0)
                {
                    m_ProgressForm.TipMessage = string.Format(strMessage, "标高");
                    // Levels go first because every later placement resolves its host level
                    // through m_AllLevels, which this call fills.
                    CreateLevel(levelList, isUseNowLevel);
                }
                #endregion
                #region 创建轴网
                if (gridList != null && gridList.Count > 0)
                {
                    m_ProgressForm.TipMessage = string.Format(strMessage, "轴网");
                    // CreationGrid empties gridList as it merges duplicate grids. TrimGrid then
                    // hides each grid in the plan views of levels whose LEVEL_ID is not among that
                    // grid's floor ids.
                    var gridAllList = CreationGrid(gridList);
                    TrimGrid(gridAllList);
                }
                #endregion
                #region 创建淡化柱
                if (columnList != null && columnList.Count > 0)
                {
                    m_ProgressForm.TipMessage = string.Format(strMessage, "柱");
                    columnList.ForEach(p =>
                        {
                            var columnEntity = p as ColumnData;
                            CreateColumn(columnEntity);
                        }
                        );
                }
                #endregion
                #region 创建淡化梁     
                if (beamList != null && beamList.Count > 0)
                {
                    m_ProgressForm.TipMessage = string.Format(strMessage, "梁");
                    // Beams are created in groups that share identical section parameters, and
                    // each group runs in its own sub-transaction.
                    GetBeamGroup(beamList);
                }
                #endregion 
                #region 创建淡化线
                if (modelcurveList != null && modelcurveList.Count > 0)
                {
                    // Model-curve entities are handed over as ModelCurveData.
                    CreateModelCurve(modelcurveList.ToList<ModelCurveData>(), list);
                }
                #endregion
                // Every result that is an element receives the entity's floor id. Joints produce
                // no element here, because CreateJointElement returns only a flag.
                foreach (EntityData entity in list)
                {
                    Element result = null;
                    switch (entity.TypeId)
                    {
                        case EntityType.BEAM:
                            {
                                m_ProgressForm.TipMessage = string.Format(strMessage, "梁");
                                result = CreateBeam(entity as BeamData);
                                break;
                            }
                        case EntityType.BRACE:
                            {
                                m_ProgressForm.TipMessage = string.Format(strMessage, "支撑");
                                result = CreateBrace(entity as BraceData);
                                break;
                            }
                        case EntityType.JOINT: //处理节点
                            {
                                m_ProgressForm.TipMessage = string.Format(strMessage, "节点");
                                CreateJointElement(entity as JointData, false);
                                break;
                            }
                        case EntityType.WALL:
                            {
                                m_ProgressForm.TipMessage = string.Format(strMessage, "墙");
                                result = CreateWall(entity as WallData);
                                break;
                            }
                        case EntityType.MODELCURVEDATA: //原有DCP数据的模型线
                            {
                                break;
                            }
                    }
                    if (result != null)
                    {
                        result.SetDcpElementFloorId(entity.FloorID);//楼层ID
                    }
                }
                #region 创建淡化板
                // Slabs come last because GetSlabZZ compares their edges with the beam and wall
                // curves that the steps above stored in m_BeamWallCurve.
                if (slabList != null && slabList.Count > 0)
                {
                    m_ProgressForm.TipMessage = string.Format(strMessage, "板");
                    slabList.ForEach(p => CreateFloor(p as SlabData));
                }
                #endregion
                m_ProgressForm.CloseForm();

                // The outcome of CommitTrans becomes this method's result.
                return trans.CommitTrans(true);
            }
            catch (Exception ex)
            {
                m_ProgressForm.CloseForm();
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                // The progress form is closed and the transaction rolled back before the exception
                // is passed on to Import.
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 获取梁的信息
        /// </summary>
        /// <param name="beamList"></param>
        private void GetBeamGroup(List<EntityData> beamList)
        {
            //Key：类型;value：有相同参数值得list列表
            Dictionary<List<double>, List<EntityData>> beamDic = new Dictionary<List<double>, List<EntityData>>();
            // Groups beams whose SectionSteel lists match element by element. Keys are list
            // instances, so IsExists is needed to find an existing key with equal content rather
            // than the same object. Example: two beams whose lists are both {200,100,8,12} fall
            // into one group.
            foreach (var item in beamList)
            {
                item.Section.TypeId.GetHashCode();
                List<double> delem = IsExists(beamDic, item.Section.SectionSteel);
                if (delem != null)
                {
                    beamDic[delem].Add(item);
                }
                else
                {
                    beamDic.Add(item.Section.SectionSteel, new List<EntityData>() { item });
                }
            }
            Document doc = wrapper.Doc;
            SubTransaction subTrans = new SubTransaction(doc);
            foreach (var key in beamDic.Keys)
            {
                try
                {
                    // A group shares one sub-transaction, so a failure in any beam rolls back
                    // every beam of that group and logs them all under the beam category. "Stop"
                    // is rethrown to end the whole import.
                    subTrans.Start();
                    foreach (var item in beamDic[key])
                    {
                        Element result = CreateBeam(item as BeamData);
                        if (result != null)
                        {
                            result.SetDcpElementFloorId(item.FloorID);//楼层ID
                            // Regenerating makes the new beam's elevation parameters readable
                            // before they are compared.
                            wrapper.Doc.Regenerate();
                            double width = result.GetParameterDouble(BuiltInParameter.STRUCTURAL_ELEVATION_AT_TOP);
                            double height = result.GetParameterDouble(BuiltInParameter.STRUCTURAL_ELEVATION_AT_BOTTOM);
                            // When the value read from STRUCTURAL_ELEVATION_AT_BOTTOM is below 400
                            // after ConvertToAPI, one element-id parameter is copied into another.
                            // Both parameters are addressed by raw enum values.
                            if (height < 400.0.ConvertToAPI())
                            {
                                ElementId id = result.GetParameterElementId((BuiltInParameter)(-1012100));
                                result.SetParameter((BuiltInParameter)(-1012101), id);
                            }
                        }
                    }
                    subTrans.Commit();
                }
                catch (Exception ex)
                {
                    if (subTrans.HasStarted())
                    {
                        subTrans.RollBack();
                    }
                    if (ex.Message.Equals("Stop"))
                    {
                        throw;
                    }
                    beamDic[key].ForEach(p => Add("梁", p.ID));
                }
            }
        }
        /// <summary>
        /// 梁 参数 是否存在
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private List<double> IsExists(Dictionary<List<double>, List<EntityData>> dic, List<double> param)
        {
            // Searches the existing keys in order. A key matches only when its count equals
            // param's and every pair of values passes IsEqual; the first match is returned, or
            // null when none matches.
            foreach (var key in dic.Keys)
            {
                if (key.Count.Equals(param.Count))
                {
                    bool isSame = true;
                    for (int i = 0; i < key.Count; i++)
                    {
                        if (!key[i].IsEqual(param[i]))
                        {
                            isSame = false;
                            break;
                        }
                    }
                    if (isSame)
                    {
                        return key;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取钢柱节点的数量
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static int GetJointCount(List<EntityData> list)
        {
            // Only the first JOINT entity is counted. For each of its nodes, the JointBase entries
            // sharing that node's GroupId are added; for example, two nodes with 3 and 2 bases
            // give 5.
            int count = 0;
            JointData jointData = list.Find(p => p.TypeId == EntityType.JOINT) as JointData;
            if (jointData != null)
            {
                foreach (var node in jointData.AllJointNode)
                {
                    List<JointBase> jointList = jointData.AllJoint.FindAll(p => p.GroupId.Equals(node.GroupId));
                    if (jointList != null && jointList.Count != 0)
                    {
                        count += jointList.Count;
                    }
                }
            }
            return count;
        }
        #region 创建实体对象
        /// <summary>
        /// 创建淡化模型线
        /// </summary>
        /// <param name="modelList">模型线数据</param>
        /// <param name="list">实体对象列表</param>
        private void CreateModelCurve(List<ModelCurveData> modelList, List<EntityData> list)
        {
            // Collects zero-length entries, one per distinct start point, so a point shared by
            // several joints gets a single marker.
            List<ModelCurveData> entityList = new List<ModelCurveData>();
            foreach (ModelCurveData entity in modelList)
            {
                if (entity != null)
                {
                    // A zero distance means no line can be drawn. The id is appended to the entry
                    // already at the same point; for example, ids 12 and 15 at one point become
                    // "12;15".
                    if (entity.Distance.IsEqual(0))
                    {
                        ModelCurveData tempEntity = entityList.Find(p => p.StartPt.IsEqual(entity.StartPt));
                        if (tempEntity != null)
                        {
                            tempEntity.JointNodeIds += ";" + entity.ID;
                        }
                        else
                        {
                            tempEntity = new ModelCurveData();
                            tempEntity.StartPt = entity.StartPt;
                            tempEntity.JointNodeIds = entity.ID.ToString();
                            entityList.Add(tempEntity);
                        }
                    }
                    else
                    {
                        XYZ centerPoint = entity.StartPt.ConvertToAPI();
                        Curve curve = null;
                        // Composite joint nodes are drawn as a circle of radius 1 around the
                        // point. Other nodes are drawn as a line from the start point along Vector
                        // for Distance, lowered by 1 after ConvertToAPI.
                        if (RClrOfcep_UPI.isCompositeointNodeId(entity.ID.ToInt()))
                        {
                            curve = GetCompositeointNodeCurve(entity.ID.ToInt(), centerPoint, 1);
                        }
                        else
                        {
                            curve = entity.StartPt.ConvertToAPI().PointToLine(entity.Vector, entity.Distance.ConvertToAPI());
                            curve = curve.AddZ(-1.0.ConvertToAPI());
                        }
                        ModelCurve mC = curve.NewModelCurve(null);
                        if (mC != null)
                        {
                            ZentanorLevel.SetJointXData(mC, entity.ID.ToString());
                            SetModelCurveColor(mC, entity.ID.ToInt());
                        }
                    }
                    // Progress advances for every non-null entry, including those merged into an
                    // existing point.
                    UpdateProgressBar();
                }
            }
            // Each distinct zero-length point gets a connection cube of size 100, marked with all
            // the ids collected there.
            entityList.ForEach(p => CreateColumnFooot(100, p.StartPt.ConvertToAPI(), p.JointNodeIds));
        }
        /// <summary> 
        /// 获取节点处理区域线
        /// </summary> 
        private static Curve GetCompositeointNodeCurve(int jointId, XYZ center, double r)
        {
            Curve curve = null;
            // Builds two in-plane axes from the joint's plane normal. planeVector is X unless the
            // normal lies along the X axis, in which case it is Z, so the cross product cannot
            // vanish. Example: normal Z gives yAxis = Z×X = Y and xAxis = Y×Z = X.
            Zentanor.T3ptEntityData.Ge.TDbVector3 temp = RClrOfcep_UPI.getJointNodePlanNormal(jointId);
            XYZ normal = new XYZ(temp.X, temp.Y, temp.Z).Normalize();
            XYZ yAxis = XYZ.BasisY;
            XYZ xAxis = XYZ.BasisX;
            XYZ planeVector = XYZ.BasisX;
            if (normal.IsOppositeDirection(XYZ.BasisX) || normal.IsOppositeDirection(-XYZ.BasisX))
            {
                planeVector = XYZ.BasisZ;
            }
            // A zero normal keeps the default X and Y axes.
            if (!normal.IsEqual(XYZ.Zero))
            {
                yAxis = normal.CrossProduct(planeVector).Normalize();
                xAxis = yAxis.CrossProduct(normal).Normalize();
            }
            try
            {
                // The arc spans 2π minus 0.01 radians, just short of a closed circle. If creation
                // throws, the exception is swallowed and null is returned.
                curve = PubMethodR.NewArc(center.AddZ(-1.0.ConvertToAPI()), r, 0, Math.PI * 2 - 0.01, xAxis, yAxis);
            }
            catch (Exception)
            {
            }
            return curve;
        }
        private void SetModelCurveColor(ModelCurve mC, int jointNodeId)
        {
            // Only the three node classes checked below get a colour and a line style named after
            // their kind. Any other class leaves the curve's style unchanged.
            string nodeName = RClrOcDataBase.getDataClassName(jointNodeId);
            string type = "节点线";
            Color lineColor = null;
            if (nodeName.Equals(EDataStr.CDataColumnSpliceNode))
            {
                lineColor = new Color(0, 128, 0);
                type = "拼接" + type;
            }
            else if (nodeName.Equals(EDataStr.CDataLinkNode))
            {
                lineColor = new Color(83, 141, 213);
                type = "梁柱" + type;
            }
            else if (nodeName.Equals(EDataStr.CDataPBraceNode))
            {
                lineColor = new Color(210, 210, 0);
                type = "支撑" + type;
            }
            if (lineColor != null)
            {
                Util.SetCurveStyleAColor(mC, wrapper.Doc, type, lineColor);
            }
        }
        #region 创建标高并设置楼层平面
        private void CreateLevel(List<EntityData> list, bool isUseNowLevel)
        {
            // With isUseNowLevel, the existing levels are used as they are and only the imported
            // level data is recorded. No level is created, renamed or deleted.
            List<Level> allLevels = LevelExtend.GetLevels(wrapper.Doc);
            if (isUseNowLevel)
            {
                IsUseNowLevel(list, allLevels);
                return;
            }
            m_AllLevels = new List<Level>();
            List<Element> delList = new List<Element>();
            foreach (EntityData item in list)
            {
                LevelData entity = item as LevelData;
                if (entity != null)
                {

                    double dElev = entity.Height.ConvertToAPI();
                    string name = entity.Name;
                    // Each name is handled once per run: a later entry whose name has already been
                    // processed is ignored.
                    if (m_AllLevels.Exists(p => p.Name.Equals(name)))
                    {
                        continue;
                    }
                    Level level = null;
                    ViewPlan viewPlan = null;
                    Level thelevel = allLevels.Find(p => p.Name.Equals(name));
                    // Matching by name comes first. The level's elevation is corrected when it
                    // differs, and a structural plan with the same name is created if none exists.
                    if (thelevel != null)
                    {
                        if (!thelevel.Elevation.IsEqual(dElev))
                        {
                            thelevel.Elevation = dElev;
                        }
                        level = thelevel;

                        List<ViewPlan> allplans = ViewExtend.GetViewPlans(wrapper.Doc, level);
                        allplans.RemoveAll(p => !p.ViewName.Equals(name));

                        viewPlan = allplans.Find(p => p.ViewType == ViewType.EngineeringPlan);
                        if (viewPlan == null)
                        {
                            viewPlan = VersionAdapter.CreateViewPlanVer(wrapper.Doc, name, level, ViewDisciplineT.Structural);
                        }
                    }
                    else
                    {
                        // Otherwise, a level at the same elevation is reused and renamed, and its
                        // plan views with other names are queued for deletion. Example: an
                        // existing level L2 at the same height as input 2F becomes 2F, and a plan
                        // named L2 is deleted at the end.
                        List<Level> listLevel = allLevels.FindAll(p => p.Elevation.IsEqual(dElev));
                        if (listLevel.Count > 0)
                        {
                            level = listLevel[0];
                            level.Name = name;
                            List<ViewPlan> allplans = ViewExtend.GetViewPlans(wrapper.Doc, level);
                            delList.AddRange(allplans.FindAll(p => !p.ViewName.Equals(name)));
                            allplans.RemoveAll(p => !p.ViewName.Equals(name));
                            if (!allplans.Exists(p => p.ViewType == ViewType.EngineeringPlan))
                            {
                                viewPlan = VersionAdapter.CreateViewPlanVer(wrapper.Doc, name, level, ViewDisciplineT.Structural);
                            }
                        }
                        else
                        {
                            // With no match by name or elevation, a new level is created together
                            // with its structural plan.
                            level = wrapper.DocCreater.NewLevel(dElev);
                            level.Name = name;
                            viewPlan = VersionAdapter.CreateViewPlanVer(wrapper.Doc, name, level, ViewDisciplineT.Structural);
                        }
                    }
                    //存储
                    level.SetElementData(DataEnum.LEVEL_ID, entity.ID.ToInt());
                    // The level now carries the imported ID in LEVEL_ID, which TrimGrid later
                    // compares with grid floor ids. The plan's view range is set next.
                    Util.SetViewRange(viewPlan);
                    m_AllLevels.Add(level);
                    UpdateProgressBar();
                }
            }
            // Levels that were matched or created are removed from allLevels. What remains goes to
            // DeleteNoUseLevel, and the queued plan views are deleted last.
            allLevels.RemoveAll(p => m_AllLevels.Exists(d => d.Id.IsEqual(p.Id)));

            //删除原先最低标高没有导入的标高
            LevelExtend.DeleteNoUseLevel(allLevels, wrapper.Doc);
            wrapper.Doc.Deletes(delList);
        }
        private string GetLevelName(List<Level> levels, string name)
        {
            // Appends an increasing counter until the name is free among both the imported and the
            // given levels. For example, if "2F" is taken this gives "2F1", then "2F2".
            string temp = name;
            int i = 1;
            while (m_AllLevels.Exists(p => p.Name.Equals(temp)) || levels.Exists(p => p.Name.Equals(temp)))
            {
                temp = name + i;
                i++;
            }
            return temp;
        }
        /// <summary>
        /// 使用当前项目标高，记录导入的标高信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="listLevel"></param>
        private void IsUseNowLevel(List<EntityData> list, List<Level> listLevel)
        {
            // The existing document levels become m_AllLevels, so later placement uses them
            // directly.
            m_AllLevels = listLevel;
            Dictionary<string, string> levelDic = new Dictionary<string, string>();
            foreach (EntityData item in list)
            {
                LevelData entity = item as LevelData;
                if (entity != null)
                {
                    double dElev = entity.Height.ConvertToAPI();
                    string name = entity.Name;
                    // Only the first entry per name is kept. The value is the ID and the converted
                    // elevation joined by ';', for example "5;9.84". The whole map is stored on
                    // ProjectInformation under LEVEL_INFO.
                    if (!levelDic.ContainsKey(name))
                    {
                        levelDic.Add(name, entity.ID + ";" + dElev);
                    }
                }
            }
            wrapper.Doc.ProjectInformation.SetElementData<string, string>(DataEnum.LEVEL_INFO, levelDic);
        }
        #endregion

        #region 创建梁
        /// <summary>
        /// 创建梁/支撑
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>创建出来的梁</returns>
        private FamilyInstance CreateBeamAndBrace(BeamData entity)
        {
            FamilyInstance instance = null;
            if (entity == null)
            {
                return null;
            }
            // Any failure inside is logged under the beam/brace category, and the method returns
            // null instead of propagating the exception.
            try
            {
                List<double> changeParam;
                //墙洞/墙梁柱钢筋长度
                Dictionary<string, object> dataParam = SecParamManage.GetSymbol(entity, out changeParam);
                Section section = entity.Section;
                XYZ start = entity.StartPt;
                XYZ end = entity.EndPt;

                #region 目的：使梁左右方向得到统一性
                // Straight beams get their two end points sorted with XYZComparer, so a beam drawn
                // in either direction comes out with the same start and end. Arcs keep their given
                // order, because the bulge is measured along that direction and reversing it would
                // flip the arc. When the ends swap, each end's data swaps with them.
                if (entity.Bulge == 0)
                {
                    List<XYZ> pointList = new List<XYZ>() { start, end };
                    pointList.Sort(new XYZComparer());
                    start = pointList[0];
                    end = pointList[1];
                    if (!ReferenceEquals(start, entity.StartPt))
                    {
                        (entity.StartPt, entity.EndPt) = (start, end);
                        (entity.StartZOffSet, entity.EndZOffSet) = (entity.EndZOffSet, entity.StartZOffSet);
                        (entity.StartOffSet, entity.EndOffSet) = (entity.EndOffSet, entity.StartOffSet);
                        (entity.StartZZ, entity.EndZZ) = (entity.EndZZ, entity.StartZZ);
                        (entity.StartIsGJ, entity.EndIsGJ) = (entity.EndIsGJ, entity.StartIsGJ);
                    }
                }
                #endregion



                Curve curve;

                double btoffset = 0;
                double topoffset = 0;
                // The host level is the lower of the two levels found for the end heights.
                Level baselevel = m_AllLevels.GetLevel(start.Z, out btoffset);
                Level toplevel = m_AllLevels.GetLevel(end.Z, out topoffset);
                if (baselevel.Elevation > toplevel.Elevation)
                {
                    baselevel = toplevel;
                }
                XYZPair tempCurveStruct;
                bool eleFalg = false;
                // A sloped arc is built flat from end points moved with NewZ, and the end heights
                // are then set as parameters relative to the base level. Example: ends at Z 3 and
                // 4 on a level at 3 give END0 = 0 and END1 = 1.
                if (!start.Z.IsEqual(end.Z) && entity.Bulge != 0)
                {
                    tempCurveStruct = new XYZPair(start.NewZ(), end.NewZ());
                    eleFalg = true;
                }
                else
                {
                    tempCurveStruct = new XYZPair(start, end);
                }
                curve = tempCurveStruct.NewCurve(entity.Bulge);
                FamilySymbol symbol = null;
                // Symbol lookup prefers the named parameters from GetSymbol and falls back to the
                // numeric list. When both are empty, no symbol is found and null is returned
                // without logging.
                if (dataParam.Count > 0)
                {
                    symbol = BeamSection.GetBeamType(wrapper.Doc, section.TypeId, dataParam);
                }
                else if (changeParam.Count > 0)
                {
                    symbol = BeamSection.GetBeamType(wrapper.Doc, section.TypeId, changeParam);
                }
                if (symbol != null)
                {
                    instance = wrapper.DocCreater.NewFamilyInstance(curve, symbol, baselevel, entity.StructType); 
                    if (instance != null)
                    {

                        if (eleFalg)
                        {
                            instance.SetParameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, baselevel.Id);
                            instance.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, start.Z - baselevel.Elevation);
                            instance.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, end.Z - baselevel.Elevation);
                        }

                        // The top-level parameter is set to 0. Then the Z offsets are stored as
                        // rounded strings, and entity.ID is written as both the DCP element id and
                        // the mark.
                        instance.SetParameter(BuiltInParameter.SCHEDULE_TOP_LEVEL_PARAM, 0);
                        //DCP特有
                        #region DCP特有
                        instance.SetElementData(DataEnum.START_OFFSET_DCP, entity.StartZOffSet.ConvertFromAPI().Round().ToString2());
                        instance.SetElementData(DataEnum.END_OFFSET_DCP, entity.EndZOffSet.ConvertFromAPI().Round().ToString2());
                        DcpDataWrap.SetDcpElementId(instance, entity.ID);
                        instance.SetParameter(BuiltInParameter.ALL_MODEL_MARK, entity.ID.ToString());
                        // The material is changed only for the exact steel material name; any
                        // other value leaves the family's material in place.
                        if (entity.Material != null && entity.Material == "金属 - 钢")
                        {
                            //修改材质，暂时是用"金属 - 钢"处理钢梁材质
                            Material m = wrapper.Doc.GetMaterial(entity.Material);
                            instance.SetStMaterial(m.Id);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                instance = null;
                Add("梁/支撑", entity.ID);
            }
            return instance;

        }
        /// <summary>
        /// 创建梁
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>创建出来的梁</returns>
        private FamilyInstance CreateBeam(BeamData entity)
        {
            if (entity == null)
            {
                return null;
            }
            if (entity.StartPt != null && entity.EndPt != null)
            {
                // The effective length is the FindDistance2 distance plus both end extensions
                // minus both column widths. At 10 or less after ConvertToAPI, the beam is skipped
                // and logged. Example: a span of 500 after conversion, with no extensions and
                // column widths of 250 each, gives 0 and is skipped.
                double dis = XYZExtend.FindDistance2(entity.StartPt, entity.EndPt);
                dis = dis + entity.StartOffSet.ConvertToAPI() - entity.StartColumnWidth.ConvertToAPI() + entity.EndOffSet.ConvertToAPI() - entity.EndColumnWidth.ConvertToAPI();
                if (dis <= 10.0.ConvertToAPI())
                {
                    Add("梁缩进后导致梁太短", entity.ID);
                    return null;
                }
            }
            FamilyInstance instance = CreateBeamAndBrace(entity);
            if (instance != null)
            {
                // The first curve per ID is kept for slab-edge matching; a repeated ID keeps the
                // earlier curve.
                if (!m_BeamWallCurve.ContainsKey(entity.ID.ToInt()))
                {
                    m_BeamWallCurve.Add(entity.ID.ToInt(), instance.GetLocationCurve());
                }
                // Start/end ZZ values and the merge flag are stored as element data. MergerBeams
                // is stored only for merged beams.
                instance.SetElementData(DataEnum.START_LEVEL_ZZ, entity.StartZZ);
                instance.SetElementData(DataEnum.END_LEVEL_ZZ, entity.EndZZ);
                instance.SetElementData(DataEnum.IS_MERGER, entity.IsMerger);
                if (entity.IsMerger)
                {
                    instance.SetElementData(DataEnum.MERGER_BEAMS, entity.MergerBeams);
                }
                //工作集
                SharedParameterManage.SetBeamSharedParameter(entity.ID.ToInt(), instance);
                #region 墙梁柱钢筋长度
                SharedParameterManage.SetWallBeamSharedParameter(entity.ID.ToInt(), instance);
                #endregion
                // End extensions are written to the family's start and end extension parameters by
                // name.
                instance.SetParameter("起点延伸", entity.StartOffSet.ConvertToAPI());
                instance.SetParameter("终点延伸", entity.EndOffSet.ConvertToAPI());
                instance.SetBeamXData(BeamTypeEnum.BeamDiagonal);

                instance.SetElementData(DataEnum.MATERIAL, 0);
                //铰接显示问题
                List<Autodesk.Revit.DB.Structure.StructuralConnectionType> cTypeList = wrapper.Doc.GetElements<Autodesk.Revit.DB.Structure.StructuralConnectionType>();
                if (cTypeList != null && cTypeList.Count > 0)
                {
                    // The connection type is looked up by exact name and applied to each end
                    // flagged by StartIsGJ or EndIsGJ. If no such type exists, both ends are left
                    // unset.
                    Autodesk.Revit.DB.Structure.StructuralConnectionType spType = cTypeList.Find(p => p.Name.Equals("弯矩框架"));
                    if (spType != null)
                    {
                        if (entity.StartIsGJ)
                        {
                            instance.SetParameter(BuiltInParameter.STRUCT_CONNECTION_BEAM_START, spType.Id);
                        }
                        if (entity.EndIsGJ)
                        {
                            instance.SetParameter(BuiltInParameter.STRUCT_CONNECTION_BEAM_END, spType.Id);
                        }
                    }
                }

            }
            // Progress advances even when creation failed, but not when the beam was rejected
            // above as too short.
            UpdateProgressBar();
            return instance;
        }
        /// <summary>
        /// 创建支撑
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private FamilyInstance CreateBrace(BraceData entity)
        {
            if (entity == null)
            {
                return null;
            }
            FamilyInstance instance = CreateBeamAndBrace(entity);
            if (instance != null)
            {
                //工作集
                SharedParameterManage.SetBeamSharedParameter(entity.ID.ToInt(), instance);
                // Braces share creation with beams, then get their usage and slanted-column
                // parameters set to fixed raw values.
                instance.SetParameter(BuiltInParameter.INSTANCE_STRUCT_USAGE_PARAM, 7);
                instance.SetParameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM, 1);
            }
            UpdateProgressBar();
            return instance;
        }
        #endregion
        #region 创建柱
        /// <summary>
        /// 创建柱
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>创建出来的柱</returns>
        private FamilyInstance CreateColumn(ColumnData entity)
        {
            FamilyInstance instance = null;
            if (entity == null || entity.Section == null)
            {
                return null;
            }
            try
            {
                List<double> changeParam;
                //墙洞/墙梁柱钢筋长度
                Dictionary<string, object> dataParam = SecParamManage.GetSymbol(entity, out changeParam);

                Section section = entity.Section;
                // The Z offsets are added to the end points as vectors before levels are resolved.
                XYZ start = entity.StartPt + entity.StartZOffSet;
                XYZ end = entity.EndPt + entity.EndZOffSet;

                double btoffset = 0;
                double topoffset = 0;
                Level baselevel = m_AllLevels.GetLevel(start.Z, out btoffset);
                Level toplevel = m_AllLevels.GetLevel(end.Z, out topoffset);
                //底提标不能高于顶提标
                if (start.Z > end.Z)
                {
                    // When the points run downward, the levels, offsets and points are all
                    // swapped. The offsets use an arithmetic swap: with 2 and 5, btoffset becomes
                    // 7, topoffset becomes 2, then btoffset becomes 5.
                    Level swap1 = toplevel;
                    toplevel = baselevel;
                    baselevel = swap1;
                    btoffset = btoffset + topoffset;
                    topoffset = btoffset - topoffset;
                    btoffset = btoffset - topoffset;
                    XYZ swap2 = start;
                    start = end;
                    end = swap2;
                }
                FamilySymbol symbol = null;
                // Named parameters take precedence; otherwise the numeric list is used, even when
                // it is empty.
                if (dataParam.Count > 0)
                {
                    symbol = ColumnSection.GetColumnType(wrapper.Doc, section.TypeId, dataParam);
                }
                else
                {
                    symbol = ColumnSection.GetColumnType(wrapper.Doc, section.TypeId, changeParam);
                }
                if (symbol != null)
                {
                    // Distinct end points give a line-based column; coincident end points place
                    // the column at a point.
                    if (!start.IsEqual2(end))
                    {
                        Line line = PubMethodR.CreateBound(start, end);
                        instance = wrapper.DocCreater.NewFamilyInstance(line, symbol, baselevel, entity.StructType);
                    }
                    else
                    {
                        instance = wrapper.DocCreater.NewFamilyInstance(start, symbol, baselevel, entity.StructType);
                    }
                    if (instance != null)
                    {
                        instance.SetParameter(BuiltInParameter.SCHEDULE_TOP_LEVEL_PARAM, 0);
                        //workSet
                        SharedParameterManage.SetColumnSharedParameter(entity.ID.ToInt(), instance);
                        SharedParameterManage.SetWallColumnSharedParameter(entity.ID.ToInt(), instance);
                        DcpDataWrap.SetDcpElementFloorId(instance, entity.FloorID);
                        // An ID that converts to 0 is not written as the element id.
                        if (entity.ID.ToInt() != 0)
                        {
                            DcpDataWrap.SetDcpElementId(instance, entity.ID);
                        }
                        instance.SetBaseLevel(baselevel.Id);
                        instance.SetTopLevel(toplevel.Id);
                        instance.SetBaseOffset(btoffset);
                        instance.SetTopOffset(topoffset);

                        double angle = entity.Angle;
                        // Round-steel sections get an extra 90 degrees. Point-placed columns are
                        // rotated about a vertical axis through their location; line-based columns
                        // get the angle through the bend-direction parameter.
                        if (section.TypeId == SectionEnum.圆钢)
                        {
                            angle += 90.0.ToRadian();
                        }
                        if (angle != 0)
                        {
                            if (XYZExtend.IsEqual2(start, end))
                            {
                                XYZ tempStart = new XYZ(start.X, start.Y, 0);
                                XYZ tempEnd = new XYZ(start.X, start.Y, 1);
                                Line axis = PubMethodR.CreateBound(tempStart, tempEnd);
                                wrapper.Doc.RotateElement(instance, axis, angle);
                            }
                            else
                            {
                                instance.SetParameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE, angle);
                            }
                        }
                    }
                    //材质
                    if (entity.Material != null && entity.Material == "金属 - 钢")
                    {
                        //暂时是用"金属 - 钢"处理钢梁材质
                        Material m = wrapper.Doc.GetMaterial(entity.Material);
                        instance.SetStMaterial(m.Id);
                    }




                }
                // Progress advances only when no exception occurred. "Stop" is rethrown; other
                // errors are logged under the column category.
                UpdateProgressBar();
            }
            catch (Exception ex)
            {
                if (ex.Message.Equals("Stop"))
                {
                    throw;
                }
                Add("柱", entity.ID);
            }
            return instance;
        }
        #endregion
        #region 创建轴网
        /// <summary>
        /// 创建轴网
        /// </summary> 
        public List<Element> CreationGrid(List<EntityData> allData)
        {
            List<Element> resultList = new List<Element>();
            // allData is consumed. Each pass takes the first entry, gathers all entries with equal
            // start, end and bulge, removes them, and creates one grid. Example: three entries on
            // one line from floors 1, 2 and 2 yield one grid tagged with floor ids [1, 2].
            while (allData.Count > 0)
            {
                EntityData item = allData[0];
                try
                {
                    List<EntityData> list = allData.FindAll(p => p.StartPt.IsEqual2(item.StartPt) && p.EndPt.IsEqual2(item.EndPt)
                        && p.Bulge.IsEqual(item.Bulge));
                    List<int> idList = new List<int>();
                    foreach (var data in list)
                    {
                        if (!idList.Exists(p => p.Equals(data.FloorID)))
                        {
                            idList.Add(data.FloorID);
                        }
                        // Progress advances once per merged entry, so duplicates still count
                        // toward the total.
                        UpdateProgressBar();

                    }
                    allData.RemoveAll(p => list.Exists(d => p.StartPt.IsEqual2(d.StartPt) && p.EndPt.IsEqual2(d.EndPt)
                        && p.Bulge.IsEqual(d.Bulge)));
                    Element grid = item.Create(item);
                    if (grid != null)
                    {
                        // The distinct floor ids are stored on the grid for TrimGrid.
                        grid.SetElementData(DataEnum.GRID_ID, idList);
                        resultList.Add(grid);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Equals("Stop"))
                    {
                        throw;
                    }
                    Add("轴网", item.ID);
                }
            }
            return resultList;
        }
        #region 新建轴网隐藏不显示
        /// <summary>
        /// 裁剪轴网
        /// </summary>
        /// <param name="list"></param>
        public void TrimGrid(List<Element> list)
        {
            // For each grid, the levels whose LEVEL_ID is not in the grid's floor-id list are
            // collected, and the grid is hidden in every plan view of those levels. Grids without
            // a list stay visible everywhere.
            List<Level> levels = LevelExtend.GetLevels(wrapper.Doc);
            foreach (Element ele in list)
            {
                IList<int> idList = ele.GetElementData<IList<int>>(DataEnum.GRID_ID);
                if (idList != null && idList.Count > 0)
                {
                    List<int> ids = idList.ToList();
                    List<Level> noUseLevel = levels.FindAll(level =>
                    {
                        int levelID = level.GetElementData<int>(DataEnum.LEVEL_ID);
                        return !ids.Exists(p => p.Equals(levelID));
                    });
                    if (noUseLevel != null && noUseLevel.Count > 0)
                    {
                        foreach (var l in noUseLevel)
                        {
                            List<ViewPlan> viewPlans = ViewExtend.GetViewPlans(wrapper.Doc, l);
                            foreach (var v in viewPlans)
                            {
                                v.HideElementsVer(new List<Element>() { ele });
                            }

                        }
                    }
                }
            }
        }
        #endregion
        #endregion
        #region 创建墙
        /// <summary>
        /// 创建墙
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>创建出来的墙</returns>
        public Wall CreateWall(WallData entity)
        {
            // Progress advances before anything else, so walls that return early still count.
            UpdateProgressBar();
            XYZPair tempCurveStruct = new XYZPair(entity.StartPt, entity.EndPt);
            Curve tempCurves = tempCurveStruct.NewCurve(entity.Bulge);
            if (tempCurves == null)
            {
                return null;
            }

            // The curve stored for slab matching is the one at the start point's height, taken
            // before the shift below.
            if (!m_BeamWallCurve.ContainsKey(entity.ID.ToInt()))
            {
                m_BeamWallCurve.Add(entity.ID.ToInt(), tempCurves);
            }
            Wall instance = null;
            // The wall type is chosen by the entity's width.
            WallType walltype = wrapper.Doc.GetWallType(entity.Width);
            double btMove = 0;
            Level btlevel = m_AllLevels.GetLevel(entity.StartPt.Z, out btMove);
            // The curve is moved down by the wall height from the start point's height, where that
            // height is the level elevation plus the offset GetLevel returned. A start height h
            // and wall height H put the curve at h − H.
            double height = btlevel.Elevation + btMove - entity.Height.ConvertToAPI();
            tempCurves = tempCurves.NewZ(height);
            // Walls with a height of 30 or less, in unconverted units, are skipped without
            // logging.
            if (tempCurves != null && entity.Height > 30)
            {
                double topMove = 0;
                Level topLevel = m_AllLevels.GetLevel(height, out topMove);
                try
                {
                    // The wall is created on the level found for the lowered curve height, using
                    // the converted wall height.
                    instance = wrapper.Doc.CreateWallVer(tempCurves, walltype, topLevel, entity.Height.ConvertToAPI(), 0, true, true);
                    if (instance != null)
                    {
                        instance.SetParameter(BuiltInParameter.SCHEDULE_TOP_LEVEL_PARAM, 0);
                        //工作集
                        SharedParameterManage.SetWallSharedParameter(entity.ID.ToInt(), instance);
                        if (entity.ID.ToInt() != 0)
                        {
                            DcpDataWrap.SetDcpElementId(instance, entity.ID);
                        }
                        instance.SetBaseLevel(topLevel);
                        instance.SetTopLevel(btlevel);
                        instance.SetTopOffset(btMove);
                        instance.SetBaseOffset(topMove);

                        #region 墙洞
                        // Openings are cut only in straight walls and only for entries with a
                        // non-zero height. Each opening spans Width, centred on its point along
                        // the wall, and rises Height from that point lowered by the wall height.
                        // Example: Width 1000 puts the corners 500 to either side along the wall
                        // direction.
                        if (entity.OpenList.Count > 0)
                        {
                            wrapper.Doc.Regenerate();
                            foreach (WallOpenData o in entity.OpenList)
                            {
                                if (o.Height != 0 && tempCurves.IsLine())
                                {
                                    o.Point = o.Point.NewZ(o.Point.Z - entity.Height.ConvertToAPI());
                                    XYZ startPt = o.Point + tempCurves.UnitVector() * o.Width.ConvertToAPI() / 2;
                                    XYZ endPt = o.Point - tempCurves.UnitVector() * o.Width.ConvertToAPI() / 2 + XYZ.BasisZ * o.Height.ConvertToAPI();
                                    wrapper.DocCreater.NewOpening(instance, startPt, endPt);
                                }

                            }
                        }
                        #endregion
                    }

                }
                catch (Exception ex)
                {
                    // Failures while creating the wall or its openings are logged under the
                    // wall/opening category; the method then returns whatever instance was already
                    // made.
                    Add("墙/墙洞", entity.ID);
                }
            }
            return instance;
        }
        /// <summary>
        /// 获取墙洞口族类型
        /// </summary>
        /// <param name="item">洞口数据</param>
        /// <param name="deep">洞口深度</param>
        /// <returns></returns>
        private FamilySymbol GetWallOpening(WallOpenData item, double deep)
        {
            FamilySymbol symbol = null;
            string familyName = "圆形洞口";
            // Height 0 selects the round opening family, with diameter and depth; otherwise the
            // rectangular family is used. The type name carries the sizes: width 200 and depth 300
            // give "200mm直径 300mm深度", and height 400, width 600, depth 300 give "400x600x300".
            string typeName = item.Width + "mm直径 " + deep + "mm深度";
            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            if (item.Height.Equals(0))
            {
                paramDic.Add("洞口直径D", item.Width);
                paramDic.Add("洞口深度h", deep);
            }
            else
            {
                double width = item.Width;
                double height = item.Height;
                familyName = "矩形洞口";
                typeName = height + "x" + width + "x" + deep;
                paramDic.Add("长度L", width);
                paramDic.Add("宽度B", height);
                paramDic.Add("洞深h", deep);
            }
            // The family file is found under the run folder by family name and requested with the
            // type name and parameters.
            string path = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\洞口\\" + familyName + ".rfa");
            BuiltInCategory category = BuiltInCategory.OST_GenericModel;
            symbol = FamilySymbolExtend.GetFamilySymbol(wrapper.Doc, path, category, typeName, paramDic);
            return symbol;
        }
        #endregion
        #region 创建楼板
        /// <summary>
        /// 创建楼板
        /// </summary>
        /// <param name="entity">板对象</param>
        /// <returns>创建出来的楼板</returns>
        public Floor CreateFloor(SlabData entity)
        {
            Floor result = null;
            if (entity != null)
            {
                try
                {
                    CurveArray curveArray = new CurveArray();
                    Level baseLevel = null;
                    double elevation = entity.Thick;
                    //轮廓点高度相差较大时，需要调整板形
                    bool isheightDiff = false;
                    double? tempHeight = null;
                    List<XYZ> curvePoints = entity.CurvePoints;
                    // A point outline is turned into a closed loop of segments, which replaces
                    // Curves.
                    if (curvePoints != null && curvePoints.Count > 0)
                    {
                        entity.Curves = GetCurveArrayByPointList(curvePoints);
                    }
                    if (entity.Curves.Count > 0)
                    {
                        //清空
                        curvePoints.Clear();
                        // Each curve is lifted by EleVation. Distinct end points are collected for
                        // TipSlab, and tempHeight tracks the lowest Z. isheightDiff turns true
                        // once any end differs from the first start Z by more than a tolerance of
                        // 31 after ConvertToAPI.
                        double? tempZ = null;
                        foreach (var item in entity.Curves)
                        {
                            // Curves for which CreateCurve yields null are skipped and do not
                            // affect the height tracking.
                            Curve tempCurve = item.CreateCurve();
                            if (tempCurve != null)
                            {
                                tempCurve = tempCurve.AddZ(entity.EleVation.ConvertToAPI());
                                XYZ startPt, endPt;

                                startPt = tempCurve.StartPoint();
                                endPt = tempCurve.EndPoint();
                                if (!curvePoints.Exists(p => p.IsEqual(startPt)))
                                {
                                    curvePoints.Add(startPt);
                                }
                                if (!curvePoints.Exists(p => p.IsEqual(endPt)))
                                {
                                    curvePoints.Add(endPt);
                                }
                                if (!tempHeight.HasValue || endPt.Z < tempHeight.Value)
                                {
                                    tempHeight = endPt.Z;
                                }
                                if (!tempHeight.HasValue || startPt.Z < tempHeight.Value)
                                {
                                    tempHeight = startPt.Z;
                                }
                                if (!tempZ.HasValue)
                                {
                                    tempZ = startPt.Z;
                                }
                                if (!tempZ.Value.IsAlmostEqual(startPt.Z, 31.0.ConvertToAPI())
                                    || !tempZ.Value.IsAlmostEqual(endPt.Z, 31.0.ConvertToAPI()))
                                {
                                    isheightDiff = true;
                                }
                                curveArray.Append(tempCurve);
                            }
                        }
                    }
                    if (tempHeight != null)
                    {
                        // The base level comes from the lowest point, and elevation is overwritten
                        // with the offset GetLevel returns.
                        baseLevel = m_AllLevels.GetLevel(tempHeight.Value, out elevation);
                    }
                    if (curveArray.Size > 0)
                    {
                        // The floor type is chosen by thickness. If no type is found, no floor is
                        // made and nothing is logged.
                        FloorType floortype = wrapper.Doc.GetFloorType(entity.Thick);
                        if (floortype != null)
                        {
                            List<Curve> tempCurveList = new List<Curve>();

                            // The outline is flattened to the lowest height before the floor is
                            // created; uneven points are restored afterwards by TipSlab.
                            curveArray = curveArray.NewZ(tempHeight.Value);
                            result = wrapper.DocCreater.NewFloor(curveArray, floortype, baseLevel, true);
                            if (result != null)
                            {
                                result.SetDcpElementFloorId(entity.FloorID);//楼层ID

                                wrapper.Doc.Regenerate();
                                // The matches between slab edges and beams or walls are stored on
                                // the slab under SLAB_ZZ.
                                Dictionary<int, string> slabDic = GetSlabZZ(result.GetBoundarys());
                                result.SetElementData(DataEnum.SLAB_ZZ, slabDic);
                                if (isheightDiff)
                                {
                                    //轮廓点高度不一致时，修改板形
                                    TipSlab(result, curvePoints);
                                }
                            }
                        }
                    }
                    if (result != null)
                    {
                        if (entity.ID.ToInt() != 0)
                        {
                            DcpDataWrap.SetDcpElementId(result, entity.ID);//板ID
                        }
                        List<XYZ> opList = entity.OpeningPoints;
                        // Openings are cut only when OpeningPoints is empty.
                        if (opList.Count <= 0)
                        {
                            wrapper.Doc.Regenerate();

                            foreach (var item in entity.OpenList)
                            {
                                CurveArray openCurveArray = new CurveArray();
                                // IsAll uses the whole slab outline as the opening, and
                                // OtherPoints gives a closed polygon. Otherwise, Height 0 means a
                                // circle of diameter Width made of two half arcs, and any other
                                // Height means a rectangle rotated by Angle degrees. Example:
                                // point at the origin, Width 2, Height 1, Angle 0 gives p2 (0,1),
                                // p3 (2,0), p4 (2,1), joined p2, p4, p3, p1, p2.
                                if (item.IsAll)
                                {
                                    openCurveArray = curveArray;
                                }
                                else if (item.OtherPoints != null && item.OtherPoints.Count > 0)
                                {
                                    List<CurveData> curveData = GetCurveArrayByPointList(item.OtherPoints);
                                    curveData.ForEach(p => openCurveArray.Append(p.CreateCurve()));
                                }
                                else
                                {
                                    if (item.Height.Equals(0))
                                    {
                                        Curve i1 = PubMethodR.NewArc(item.Point, item.Width / 2, 0, Math.PI, XYZ.BasisX, XYZ.BasisY);
                                        openCurveArray.Append(i1);
                                        i1 = PubMethodR.NewArc(item.Point, item.Width / 2, Math.PI, Math.PI * 2, XYZ.BasisX, XYZ.BasisY);
                                        openCurveArray.Append(i1);

                                    }
                                    else
                                    {
                                        XYZ xVector = XYZExtend.VectorRotate(XYZ.BasisX, item.Angle.ToRadian());
                                        XYZ yVector = XYZExtend.VectorRotate(XYZ.BasisY, item.Angle.ToRadian());
                                        XYZ p1 = item.Point;
                                        XYZ p2 = p1 + yVector * item.Height;
                                        XYZ p3 = p1 + xVector * item.Width;
                                        XYZ p4 = p2 + xVector * item.Width;
                                        openCurveArray.Append(PubMethodR.CreateBound(p2, p4));
                                        openCurveArray.Append(PubMethodR.CreateBound(p4, p3));
                                        openCurveArray.Append(PubMethodR.CreateBound(p3, p1));
                                        openCurveArray.Append(PubMethodR.CreateBound(p1, p2));
                                    }
                                }
                                if (openCurveArray.Size > 0)
                                {
                                    wrapper.DocCreater.NewOpening(result, openCurveArray, true);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the outline, floor or openings logs the slab under the
                    // slab/opening category. result keeps the floor if it had already been
                    // created.
                    Add("板/洞口", entity.ID);
                }
            }
            UpdateProgressBar();
            return result;
        }
        /// <summary>
        /// 比较参差的地方，进行拖动
        /// </summary>
        /// <param name="result"></param>
        /// <param name="curvePoints"></param>
        private void TipSlab(Floor result, List<XYZ> curvePoints)
        {
            // Shape editing needs Enable and a regenerate before the vertices can be read. Each
            // vertex that IsEqual2 matches to a collected point moves by the Z difference; for
            // example, a vertex at 3.0 matched to a point at 3.5 moves up 0.5. Vertices without a
            // match stay where they are.
            wrapper.Doc.Regenerate();
            SlabShapeEditor sh = result.SlabShapeEditor;
            sh.Enable();
            wrapper.Doc.Regenerate();
            foreach (SlabShapeVertex sSV in sh.SlabShapeVertices)
            {
                XYZ xyz = curvePoints.Find(p => p.IsEqual2(sSV.Position));
                if (xyz != null)
                    result.SlabShapeEditor.ModifySubElement(sSV, xyz.Z - sSV.Position.Z);
            }
        }
        /// <summary>
        /// 曲线数据
        /// </summary>
        /// <param name="curvePoints"></param>
        /// <returns></returns>
        private static List<CurveData> GetCurveArrayByPointList(List<XYZ> curvePoints)
        {
            List<CurveData> dataList = new List<CurveData>();
            // Each point joins the next, and the last joins the first, so n points give n
            // segments. A null point causes the segments that would use it to be skipped, and a
            // single point gives one segment from itself to itself.
            for (int i = 0; i < curvePoints.Count; i++)
            {
                XYZ start = curvePoints[i];
                XYZ end = null;
                if (i + 1 < curvePoints.Count)
                {
                    end = curvePoints[i + 1];
                }
                else
                {
                    end = curvePoints[0];
                }
                if (start != null && end != null)
                {
                    CurveData curve = new CurveData();
                    curve.StartPoint = start;
                    curve.EndPoint = end;
                    dataList.Add(curve);
                }
            }
            return dataList;
        }
        /// <summary>
        /// 记录板边线与梁墙线的重叠关系
        /// </summary>
        /// <param name="ca"></param>
        /// <returns>梁墙Id;板边线起终点</returns>
        private Dictionary<int, string> GetSlabZZ(List<Curve> ca)
        {
            // Each edge first looks for beam or wall curves lying directly on it, and only if none
            // are found looks for parallel curves nearby. Ids already taken by an earlier edge are
            // excluded, so each id maps to exactly one edge.
            Dictionary<int, string> slabZZ = new Dictionary<int, string>();
            foreach (var item in ca)
            {
                Dictionary<int, string> slabZZBase = GetSlabZZ(item, slabZZ.Keys.ToList(), true);
                if (slabZZBase.Count == 0)
                {
                    slabZZBase = GetSlabZZ(item, slabZZ.Keys.ToList(), false);
                }
                if (slabZZBase.Count > 0)
                {
                    foreach (var key in slabZZBase.Keys)
                    {
                        slabZZ.Add(key, slabZZBase[key]);
                    }
                }
            }
            return slabZZ;
        }
        /// <summary>
        /// 获取单轮廓线边的参考线
        /// </summary>
        /// <param name="slabEdge">单轮廓线</param>
        /// <param name="result">过滤：保存梁Id</param>
        /// <param name="isOne">是否直接重叠</param>
        private Dictionary<int, string> GetSlabZZ(Curve slabEdge, List<int> result, bool isOne)
        {
            Dictionary<int, string> curveDic = new Dictionary<int, string>();
            foreach (var id in m_BeamWallCurve.Keys)
            {
                Curve curve = m_BeamWallCurve[id];
                if (IsOverlap(curve, slabEdge, isOne))
                {
                    if (!result.Exists(p => p.Equals(id)))
                    {
                        // The value is the edge's start point formatted as "{0},{1},{2};" followed
                        // by its end point's default text.
                        curveDic.Add(id, slabEdge.StartPoint().ToString("{0},{1},{2};") + slabEdge.EndPoint().ToString((string)null));
                    }
                }

            }
            return curveDic;
        }
        /// <summary>
        /// 是否重叠
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="slabEdge"></param>
        /// <param name="isOne"></param>
        /// <returns></returns>
        private bool IsOverlap(Curve curve, Curve slabEdge, bool isOne)
        {
            if (isOne)
            {
                if (IsOverlap(curve, slabEdge))
                {
                    return true;
                }
            }
            else
            {
                // This is the near match. A parallel curve that IsOnCurve does not report as lying
                // on the edge has its start projected onto the edge. If that projection is within
                // 200 after ConvertToAPI, the end is projected too, and the projected segment must
                // overlap the edge. Example: a beam 150 off the edge qualifies, while one 250 off
                // does not.
                if (curve.IsParallel(slabEdge) && !curve.IsOnCurve(slabEdge))
                {
                    XYZ  start=  slabEdge.VerticalPoint(curve.StartPoint());
                    if (start!=null && XYZExtend.FindDistance(start, curve.StartPoint()) < 200.0.ConvertToAPI())
                    {
                        XYZ end = slabEdge.VerticalPoint(curve.EndPoint());
                        if (end != null)
                        {
                            Line line = PubMethodR.CreateBound(start, end);
                            if (IsOverlap(line, slabEdge))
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
        /// 是否重叠
        /// </summary>
        /// <param name="cuOne"></param>
        /// <param name="cuTwo"></param>
        /// <returns></returns>
        private bool IsOverlap(Curve cuOne, Curve cuTwo)
        {
            if (cuOne != null && cuTwo != null)
            {
                if (cuOne.IsParallel(cuTwo))
                {
                    // The longer curve is maxcu. When the lengths are equal, cuOne is treated as
                    // the longer curve and cuTwo as the shorter.
                    Curve maxcu = cuOne.Length >= cuTwo.Length ? cuOne : cuTwo;
                    Curve mincu = cuOne.Length < cuTwo.Length ? cuOne : cuTwo;
                    bool isStart = mincu.StartPoint().IsOnCurve(maxcu);
                    bool isEnd = mincu.EndPoint().IsOnCurve(maxcu);
                    // Containment holds when both ends of the shorter curve lie on the longer one.
                    // A single end on it counts only if that end is not an end of the longer
                    // curve, so curves meeting end to end do not overlap. Example: 0–10 with 10–15
                    // gives false; 0–10 with 5–15 gives true.
                    if (isStart && isEnd)
                    {
                        //整体包含了局部
                        return true;
                    }
                    else
                    {
                        if (isStart)
                        {
                            if (!mincu.StartPoint().IsEqual(maxcu.StartPoint()) && !mincu.StartPoint().IsEqual(maxcu.EndPoint()))
                            {
                                return true;
                            }
                        }
                        else if (isEnd)
                        {
                            if (!mincu.EndPoint().IsEqual(maxcu.StartPoint()) && !mincu.EndPoint().IsEqual(maxcu.EndPoint()))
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
        /// 添加创建信息
        /// </summary>
        private void Add(string key, string value)
        {
            // Failures are grouped by category text. The dictionary is created on first use and is
            // not reset by Create, so entries from successive imports by this object accumulate.
            if (m_ErrorItems == null)
            {
                m_ErrorItems = new Dictionary<string, List<string>>();
            }
            if (m_ErrorItems.ContainsKey(key))
            {
                m_ErrorItems[key].Add(value);
            }
            else
            {
                m_ErrorItems.Add(key, new List<string>() { value });
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
