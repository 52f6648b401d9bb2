/*
 * Turns drawing data into Revit views. Plan layouts and bracing elevations get index marks and
 * tags; joint details and tables become drafting views filled with text, leaders, curves,
 * dimensions and weld symbols; drafting views can also be placed on sheets or linked back to their
 * index marks. Each public entry point collects input from a form, then either passes a data
 * getter from DrawDataManage and one of the private Create* callbacks to Util.StartDraw, or opens
 * its own transaction. The callbacks open one progress window and draw item by item through the
 * lazily built Creation object, calling UpdateProgressBar after each item. m_Cancel is shared by
 * all drawing loops: once it is set, the next tick throws an exception with the message "Stop",
 * which callers roll back on without reporting, so most entry points clear it before they start.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.T3ptEntityData.Data.Figure.Dimension;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using Zentanor.T3ptEntityData.Data.Figure.User;
using Zentanor.T3ptEntityData.Ge;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.Forms;

namespace ZENTANOR.T3ptToRevit.T3PT.DrawPlane
{
    /// <summary>
    /// One instance keeps a single progress window and cancel flag across calls, so successive runs
    /// on the same instance share that state.
    /// </summary>
    public class T3ptDrawProcess
    {
        #region 字段
        /// <summary>
        /// The open progress window, or null; showProgressForm creates it only when null and
        /// closeProgressForm clears it again.
        /// </summary>
        private ProgressForm m_ProgressForm = null;
        /// <summary>
        /// Cancel flag polled by UpdateProgressBar. It is set by closeProgressForm, by the window's
        /// DoFreshParenForm event and by a failed joint drawing, and cleared at the start of most
        /// public entry points.
        /// </summary>
        private bool m_Cancel = false;
        private ExternalDataWrapper wrapper;
        private DrawDataManage _manage;
        private Creation create; 
        #endregion

        public T3ptDrawProcess(ExternalDataWrapper _wrapper)
        {
            // Only stores the wrapper; DrawDataManage and Creation are built on first use.
            this.wrapper = _wrapper;
        }

        private DrawDataManage Manage
        {
            get
            {
                // Built once on first access and then reused, so every data request of this
                // instance goes through one DrawDataManage on the same wrapper.
                if (_manage == null)
                {
                    _manage = new DrawDataManage(wrapper);
                }
                return _manage;
            }
        }

        public Creation Create
        {
            get
            {
                // Lazily built and reused, so all drawing calls of this instance go through one
                // Creation bound to the same wrapper.
                if (create == null)
                {
                    create = new Creation(wrapper);
                }
                return create;
            }
        }

        #region 布置图
        /// <summary>
        /// 开始绘制布置图
        /// </summary>
        public void StartDrawFloor()
        {
            try
            {
                // A previous run's closeProgressForm leaves m_Cancel true; without clearing it,
                // the first progress tick would throw "Stop".
                m_Cancel = false;
                SelectViewForm selectForm = new SelectViewForm();
                if (selectForm.ShowDialog() == DialogResult.OK)
                {
                    List<ElementId> idList = selectForm.IdList;
                    // Selected element ids take priority; only when the form returns none is the
                    // level information used instead.
                    if (idList != null && idList.Count > 0)
                    {
                        // Util.StartDraw receives the data getter and CreatePlanData as a
                        // callback, together with the transaction name and the selection.
                        Util.StartDraw<PlanData, List<ElementId>>(wrapper.Doc, Manage.GetPlanData, CreatePlanData, "ZentanorCreateT3ptIndex", idList); 
                    }
                    else
                    {
                        IDictionary<string, string> jointDic = selectForm.LevelInfoDic;
                        Util.StartDraw<PlanData, IDictionary<string, string>>(wrapper.Doc, Manage.GetPlanData, CreatePlanData, "ZentanorCreateT3ptIndex", jointDic); 
                    }
                }
            }
            catch { }
            finally
            {
                // Runs after normal completion, a swallowed failure or a "Stop" alike, closing any
                // progress window the run opened.
                closeProgressForm();
            }
        }
        #endregion

        #region 支撑立面图
        /// <summary>
        /// 开始绘制剖面图
        /// </summary>
        public void StartDrawSection()
        {
            try
            {
                m_Cancel = false;
                // Same pattern as the plan drawing but with no form: the section data getter takes
                // no extra argument.
                Util.StartDraw<SectionData>(wrapper.Doc, Manage.GetSectionData, CreateSectionData, "ZentanorCreateT3ptIndex"); 
            }
            catch { }
            finally
            {
                closeProgressForm();
            }
        }
        #endregion

        #region 节点详图
        /// <summary>
        /// 开始绘制节点
        /// </summary>
        /// <param name="bMustBeComposite">true:获取所有节点和拼接及复杂节点,false:获取所有节点</param>
        public void StartDrawJoint(bool bMustBeComposite)
        {
            try
            {
                m_Cancel = false;
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Fills dic with the joint pool entries; keys go to the selection form and values
                // are matched by substring below.
                RClrOfcep_UPI.Get_AllJointNodeDataPoolString(dic);

                List<string> colFootKey = new List<string>();
                List<string> colFootKeys = new List<string>();

                // Example with bMustBeComposite false: {A:"柱脚1", B:"拼接2", C:"X"} gives colFootKey
                // [A], colFootKeys [A, B], and the form lists only C. With true, colFootKey is
                // still [A] but nothing is removed from dic.
                foreach (string item in dic.Keys)
                {
                    //绘制布置图节点
                    if (dic[item].Contains("柱脚"))
                    {
                        colFootKey.Add(item);
                    }

                    //不是复合节点
                    if (!bMustBeComposite)
                    {
                        if (dic[item].Contains("柱脚") || dic[item].Contains("拼接"))
                            colFootKeys.Add(item);
                    }
                }
                // Removal is done after the loop because a dictionary cannot be changed while its
                // keys are being enumerated.
                colFootKeys.ForEach(p => dic.Remove(p));

                SelectViewForm selectForm = new SelectViewForm(dic);
                if (selectForm.ShowDialog() == DialogResult.OK)
                {
                    // Column-foot keys are passed on only when the user asked for them in the
                    // form; otherwise StartDraw gets an empty list.
                    if (!selectForm.IsSelectFloot)
                    {
                        colFootKey.Clear();
                    }
                    StartDraw(selectForm.IdList, selectForm.LevelInfoDic, selectForm.JointNames, bMustBeComposite, colFootKey);
                }
            }
            catch { }
            finally
            {
                closeProgressForm();
            }
        }

        /// <summary>
        /// 开始绘制表格
        /// </summary>
        /// <param name="name">表格名称</param>
        /// <param name="values">图元比例, GroupId = ID/100000, 比如idFirst = 7955366  idFirst / 100000  = 79 </param>
        /// <returns>绘制后的最后一个视图</returns>
        public View StartDrawTable(string name, Dictionary<int, int> values, string viewTypeName)
        {
            View result = null;
            // A null map or an empty name returns null without opening a transaction.
            if (values == null || string.IsNullOrEmpty(name))
            {
                return result;
            }

            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateTable");
            try
            {
                trans.Start();
                ViewDrafting dView = Manage.CreateViewDrafting(name, viewTypeName);
                if (dView != null)
                {
                    dView.Scale = 50;
                    // Copying into a SortedDictionary hands GetDrawTable the entries ordered by
                    // key, whatever order the caller's dictionary had.
                    SortedDictionary<int, int> ids = new SortedDictionary<int, int>();
                    foreach (int key in values.Keys)
                    {
                        ids.Add(key, values[key]);
                    }
                    JointData table = Manage.GetDrawTable(ids);
                    // The table is drawn in a sub-transaction of trans with isTable set, which
                    // DrawText forwards to Creation.DrawText.
                    result = CreateJointData(table, dView, true);
                }
                trans.Commit();
            }
            catch (Exception)
            {
                // Any failure, including "Stop", rolls back the view creation and is not reported.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
            }
            return result;
        } 

        /// <summary>
        /// 生成视图
        /// </summary>
        public void StartCreateView()
        {

        }
        #endregion

        #region private method
        /// <summary>
        /// 创建布置图视图
        /// </summary>
        private View CreatePlanData(List<PlanData> allList)
        { 
            View result = null;
            // The progress total is the sum of each plan's Count, while ticks come one per index
            // and one per tag.
            showProgressForm(allList.Sum(p => p.Count), "正在创建梁柱平面布置图,请稍候...");
            foreach (PlanData pd in allList)
            {
                // Each view is set up (coarse detail, line patterns, view range, sections hidden)
                // before its indexes and tags are drawn.
                ChangeDisplay(pd); 
                // Only the first plan's view is kept as the result.
                if (result == null)
                {
                    result = pd.ActiveView;
                }
                DrawIndex(pd.IndexList, pd.ActiveView);
                DrawTag(pd.TagList, pd.ActiveView);
            }
            return result;
        }

        /// <summary>
        /// 平面显示符号-设置
        /// </summary>
        private void ChangeDisplay(PlanData item)
        { 
            item.ActiveView.DetailLevel = ViewDetailLevel.Coarse;
            Util.SetViewPlanLinePattern(wrapper.Doc, item.ActiveView, false);
            // The cast requires the PlanData view to be a ViewPlan; any other view type throws
            // InvalidCastException here.
            Util.SetViewRange((ViewPlan)item.ActiveView);
            Util.HideSection(wrapper.Doc, item.ActiveView);//不显示剖面
        }

        /// <summary>
        /// 创建剖视图视图
        /// </summary>
        private View CreateSectionData(List<SectionData> allList)
        {
            View result = null;
            showProgressForm(allList.Sum(p => p.Count),"正在创建支撑立面图,请稍候...");
            foreach (SectionData sd in allList)
            {
                if (result == null)
                {
                    result = sd.ActiveView;
                }
                sd.ActiveView.DetailLevel = ViewDetailLevel.Coarse;
                // Same setup as ChangeDisplay except that the line pattern flag is true and the
                // view range is left unchanged.
                Util.SetViewPlanLinePattern(wrapper.Doc, sd.ActiveView, true);
                Util.HideSection(wrapper.Doc, sd.ActiveView);
                DrawIndex(sd.IndexList, sd.ActiveView);
                DrawTag(sd.TagList, sd.ActiveView);
            }
            return result;
        }

        /// <summary>
        /// 绘制节点
        /// </summary>
        private View CreateJointData(List<JointData> allList, int count)
        {
            View viewResult = null;
            // Util.RemoveViewDef runs before the empty check, so the list is tested as that call
            // leaves it.
            Util.RemoveViewDef(wrapper.Doc, allList);
            if (allList.Count <= 0)
            { 
                return viewResult;
            }
            // A zero count means no total was given, so it is computed from this list alone;
            // StartDrawJoint passes the total for all batches, so the window opened by the first
            // batch covers them all.
            if (count.Equals(0))
            {
                count = allList.Sum(p => p.Count);
            }
            showProgressForm(count,"正在创建节点详图,请稍候...");
            // View ids are grouped by target type name so that, once all views exist, each type
            // needs only one ChangeTypeId call.
            Dictionary<string, List<ElementId>> viewTypeNameAndIds = new Dictionary<string, List<ElementId>>();
            foreach (JointData item in allList)
            {
                ViewDrafting dView = Manage.CreateViewDrafting(item.GroupId, item.ViewName);
                if (dView != null)
                {
                    if (viewTypeNameAndIds.ContainsKey(item.ViewTypeName))
                    {
                        viewTypeNameAndIds[item.ViewTypeName].Add(dView.Id);
                    }
                    else
                    {
                        viewTypeNameAndIds.Add(item.ViewTypeName, new List<ElementId>() { dView.Id });
                    }

                    // The first non-null view drawn in this batch becomes the batch result.
                    View result = CreateJointData(item, dView); 
                    if (viewResult == null && result != null)
                    {
                        viewResult = result;
                    }
                }
            }
            foreach (var item in viewTypeNameAndIds)
            {
                // A type name that does not resolve to a valid drafting view family type leaves
                // those views with the type they were created with.
                ElementId viewFamilyId = VersionAdapter.GetViewFamilyType(wrapper.Doc, item.Key, ViewFamily.Drafting);
                if (viewFamilyId != null && viewFamilyId != ElementId.InvalidElementId)
                {
                    Element.ChangeTypeId(wrapper.Doc, item.Value, viewFamilyId);
                }
            }
            return viewResult;
        }

        /// <summary>
        /// 绘制节点
        /// </summary>
        /// <param name="isTable">是否绘制表格</param>
        private View CreateJointData(JointData item, ViewDrafting dView, bool isTable = false)
        {
            View result = null;
            // The sub-transaction lets one joint's drawing be rolled back inside the caller's open
            // transaction.
            SubTransaction st = new SubTransaction(wrapper.Doc);
            try
            {
                st.Start();
                item.ActiveView = dView;
                result = item.ActiveView;
                List<DetailCurve> detailList = new List<DetailCurve>();
                // Order matters for dimensions: lines and both polyline lists are drawn first and
                // their curves collected in detailList, which DrawDimensin takes; arcs are drawn
                // but not added to it.
                DrawText(item.TextList, item.ActiveView, isTable);
                DrawLeader(item.LeaderList, item.ActiveView);
                detailList.AddRange(DrawLine(item.LineList, item.ActiveView));               
                DrawArc(item.ArcList, item.ActiveView);
                detailList.AddRange(DrawPolyLine(item.PolyLineList, item.ActiveView));
                detailList.AddRange(DrawPolyLine(item.PolyLine3List, item.ActiveView));
                DrawDimensin(item.DimList, detailList, item.ActiveView);
                DrawWeldTable(item.WeldTableList, item.ActiveView);

                st.Commit();
            }
            catch (Exception ex)
            {
                // Setting m_Cancel makes later ticks throw, and rethrowing with the same message
                // keeps "Stop" recognizable to StartDraw and CreateJointViewSheet.
                m_Cancel = true;
                st.RollBack();
                throw new Exception(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 创建节点详图视图
        /// </summary>
        public View CreateJointData(Dictionary<int, int> ids)
        {
            View result = null;
            try
            {
                m_Cancel = false;
                // Only the dictionary's values reach Manage.GetJointData; the keys are ignored.
                // JumpViewByIndex passes one group id as both key and value.
                List<int> idValues = ids.Values.ToList();
                result = Util.StartDraw<JointData, int>(wrapper.Doc, Manage.GetJointData, CreateJointData, "ZentanorCreateT3ptDraw", idValues);
            }
            catch
            {
            }
            finally
            {
                closeProgressForm();
            }
            return result;
        }

        /// <summary>
        /// 实际绘制方法
        /// </summary>
        private View StartDraw(List<ElementId> idList, Dictionary<string, string> levelInfoDic, List<string> jointNames
            , bool bMustBeComposite, List<string> colFootKey)
        {
            View result = null;
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateT3ptDraw");
            try
            {
                trans.Start();
                List<JointData> list = null;
                // Ids take priority over level information. If both are empty, list stays null,
                // nothing is drawn and the finally block commits the started transaction.
                if (idList != null && idList.Count > 0)
                {
                    list = Manage.GetJointData(idList, jointNames, bMustBeComposite, colFootKey);
                }
                else if (levelInfoDic != null && levelInfoDic.Count > 0)
                {
                    list = Manage.GetJointData(levelInfoDic, jointNames, bMustBeComposite, colFootKey);
                }

                if (list != null)
                {
                    // All joints are drawn inside this one transaction; the view is activated only
                    // after the commit.
                    result = StartDrawJoint(result, list);
                    
                    trans.CommitTrans(true);

                    // A failure to switch the active view is ignored, so it cannot reach the outer
                    // catch and roll back already committed work.
                    try
                    {
                        if (result != null)
                            ExternalDataWrapper.Current.UIDoc.ActiveView = result;
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                trans.RollBack();
                // "Stop" comes from UpdateProgressBar after a cancellation and is not shown as an
                // error.
                if (!ex.Message.Equals("Stop"))
                {
                    ex.Show();
                }
            }
            finally
            {
                // Commits a transaction still reported as started, as on the path where no joint
                // data was found.
                if (trans.HasStarted())
                    trans.CommitTrans(true);
            }
            return result;
        }

        /// <summary>
        /// 开始绘制节点
        /// </summary>
        private View StartDrawJoint(View result, List<JointData> list)
        {
            // The total is taken with GetCount over all joints before batching and is passed
            // unchanged to every batch.
            int count = list.Sum(p => p.GetCount());
            // Joints are drawn in batches of 30: 65 joints give batches of 30, 30 and 5. The
            // passed list is emptied as a side effect.
            while (list.Count > 0)
            {
                List<JointData> curList = null;
                if (list.Count >= 30)
                {
                    curList = list.Take(30).ToList();
                    list.RemoveRange(0, 30);
                }
                else
                {
                    curList = list.Take(list.Count).ToList();
                    list.Clear();
                }
                result = CreateJointData(curList, count);
            }
            // Returns the last batch's result, which is null if that batch produced no view.
            return result;
        }
         #endregion

        #region 绘制方法

        /// <summary>
        /// 创建索引
        /// </summary>
        private void DrawIndex(List<TDbIndex> data, View view)
        {
            // One tick per index, so a cancellation stops the loop between items.
            foreach (TDbIndex index in data)
            {
                Create.DrawIndex(index, view);
                UpdateProgressBar();
            }
        }

        /// <summary>
        /// 绘制引注
        /// </summary>
        private void DrawLeader(List<TDbLeader> data, View drawView)
        {
            foreach (TDbLeader item in data)
            {
                Create.DrawLeader(item, drawView);
                UpdateProgressBar();
            }
        }

        /// <summary>
        /// 绘制标签构件
        /// </summary>
        private void DrawTag(List<TDbText> data, View drawView) {
            foreach (TDbText item in data)  {
                Create.DrawTag(item, drawView);
                UpdateProgressBar();
            }
        }

        /// <summary>
        /// 绘制圆弧
        /// </summary>
        private List<DetailCurve> DrawArc(List<TDbArc> data, View drawView)
        {
            // Arcs go through the same batched curve path as lines.
            return DrawGeometry<TDbArc>(Create.DrawArc, data, drawView);
        }

        /// <summary> 
        /// 绘制闭合环
        /// </summary>
        private List<DetailCurve> DrawCircle(List<TDbCircle> data, View drawView)
        {
            return DrawGeometry<TDbCircle>(Create.DrawCircle, data, drawView);
        }

        /// <summary>
        /// 绘制线
        /// </summary>
        private List<DetailCurve> DrawLine(List<TDbLine> data, View drawView)
        {
            return DrawGeometry<TDbLine>(Create.DrawLine, data, drawView);
        }

        /// <summary>
        /// 绘制多线段
        /// </summary>
        private List<DetailCurve> DrawPolyLine(List<TDbPolyLine> data, View drawView)
        {
            List<DetailCurve> result = new List<DetailCurve>();
            foreach (TDbPolyLine item in data)
            {
                // One polyline can yield several curves; all are kept for dimensioning, with one
                // tick per polyline.
                result.AddRange(Create.DrawPolyLine(item, drawView));
                UpdateProgressBar();
            }
            return result;
        }

        /// <summary>
        /// 绘制几何线段
        /// </summary>
        private List<DetailCurve> DrawGeometry<T>(Func<T, Curve> drawCurve, List<T> data, View drawView)
        {
            // Curves are collected first and drawn in one DrawDetailLines call. Null curves are
            // skipped but still ticked, and if no curve results the method returns an empty list.
            List<DetailCurve> result = new List<DetailCurve>();
            CurveArray arr = new CurveArray();
            foreach (T curData in data)
            {
                Curve curve = drawCurve(curData);
                if (curve != null)
                {
                    arr.Append(curve);
                }
                UpdateProgressBar();
            }
            if (arr.Size > 0)
            {
                result = arr.DrawDetailLines(drawView);
            }
            return result;
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        private List<TextNote> DrawText(List<TDbText> data, View drawView, bool isTable = false)
        {
            List<TextNote> result = new List<TextNote>();
            foreach (TDbText item in data)
            {
                // isTable is passed through unchanged; notes returned as null are left out of the
                // result.
                TextNote note = Create.DrawText(item, drawView, isTable);
                if (note != null)
                {
                    result.Add(note);
                }
                UpdateProgressBar();
            }
            return result;
        }

        /// <summary>
        /// 绘制焊缝表信息
        /// </summary>
        private void DrawWeldTable(List<TDbWeldTable2D> data, View drawView)
        {
            foreach (TDbWeldTable2D item in data)
            {
                // A weld table without start points draws no leader line and places no symbol, but
                // still ticks progress.
                List<TDbPoint> pntArr = item.mptStartArray;
                bool IsLeft = true;
                XYZ curptW = null;
                if (pntArr.Count > 0)
                {
                    XYZ curpaStX = ((Util.ConvertToXYZ(pntArr[0])));

                    List<TDbFigureWeldPoint> WeldPntArr = item.mWeldPntArr;
                    // mWeldPntArr must be non-empty whenever start points exist; its first point
                    // is both the leader end and the symbol insertion point.
                    curptW = ((Util.ConvertToXYZ(WeldPntArr[0].ptPoint)));

                    Autodesk.Revit.DB.Line lineCa = curpaStX.CreateBound(curptW);

                    Util.CreateDetailPro(wrapper.Doc, lineCa, drawView);

                    //  开始判断位置
                    //  判断起点是左在后,还是右在后?
                    XYZ curptWe = (Util.ConvertToXYZ(WeldPntArr[WeldPntArr.Count - 1].ptPoint));

                    // The direction runs from the last weld point to mptEnd. For example, last
                    // point (0,0,0) and end (10,0,0) give (1,0,0), which equals the RightDirection
                    // of a view whose right is +X, so IsLeft is true; any other direction gives
                    // false.
                    XYZ curptTEnd = (Util.ConvertToXYZ(item.mptEnd));
                    XYZ ptWe2End = curptTEnd.Subtract(curptWe).Normalize();
                    IsLeft = ptWe2End.IsEqual(drawView.RightDirection);
                }

                if (curptW != null)
                {
                    // IsLeft selects which weld symbol Util.GetWeldTableSymbol returns; a missing
                    // symbol skips placement.
                    FamilySymbol FSymbol = Util.GetWeldTableSymbol(wrapper.Doc, IsLeft);
                    if (FSymbol != null)
                    {
                        FamilyInstance instance = wrapper.DocCreater.NewFamilyInstance(curptW, FSymbol, drawView);
                        if (instance != null)
                        {
                            SetWeldTableParameter(instance, item);
                        }
                    }
                }
                UpdateProgressBar();
            }
        }

        /// <summary>
        /// 设置焊缝参数
        /// </summary>
        private static void SetWeldTableParameter(FamilyInstance fi, TDbWeldTable2D item)
        {
            if (fi != null)
            {
                //一起焊接的横线长度,一般是20,若为塞焊缝,取12
                double offsetD = 4;
                // The defaults 4 and 12 stay for plug welds and groove or other styles; only
                // corner welds change them, to 5 and 20.
                double lineLength = 12;

                double nWeldP = item.m_dblWeldP;
                // isW is true only when m_dblWeldP is exactly 0, and in SetButtParam it selects
                // the "带钝边" switches.
                bool isW = nWeldP.Equals(0);

                if (item.m_bScene)
                {
                    fi.SetParameter("现场焊接", 1);
                }

                if (item.m_bNum)
                {
                    fi.SetParameter("尾编号", 1);
                    //使用实际编号
                    var weldNum = item.m_strWeldNum;
                    // The weld number string is written as it is, after the tail-number switch is
                    // turned on.
                    fi.SetParameter("线尾编号", weldNum);
                }

                // Any cushion type above 0 turns on the backing plate switch; SetButtParam treats
                // 0 as the case for adding the double-sided switches.
                if (item.m_CushionType > 0)
                {
                    fi.SetParameter("垫板_M", 1);
                }

                // The integer style is cast to the enum; values outside the named cases fall to
                // default and are handled as groove welds.
                switch ((EWeldType_ZentanorB)item.m_nWeldStyle)
                {
                    case EWeldType_ZentanorB.CTSZ_WELD_CORNER:
                        {
                            fi.SetParameter("角焊缝", 1);
                            if (item.m_bDouble)
                            {
                                fi.SetParameter("S_双面焊_角焊缝", 1);
                            }
                            offsetD = 5;
                            lineLength = 20;
                        }
                        break;
                    case EWeldType_ZentanorB.CTSZ_WELD_PLUG:
                        {
                            fi.SetParameter("塞焊缝", 1);
                        }
                        break;
                    case EWeldType_ZentanorB.CTSZ_WELD_GROOVE:
                    default:
                        {
                            SetButtParam(fi, item, isW);
                        }
                        break;
                }
                // Both lengths are passed through ConvertToAPI after the switch has settled them,
                // e.g. 5 and 20 for a corner weld.
                fi.SetParameter("距离d", offsetD.ConvertToAPI());
                fi.SetParameter("横线长度", lineLength.ConvertToAPI());
            }
        }

        /// <summary>
        /// 设置对焊缝参数
        /// </summary>
        private static void SetButtParam(FamilyInstance fi, TDbWeldTable2D item, bool isW)
        {
            // Each groove shape turns on one family switch, chosen by isW for V, X, L and K. X and
            // K also turn on their double-sided switch when m_CushionType is 0. NoGroove and
            // unlisted shapes set nothing.
            switch ((EWeldGrooveShape)item.m_GrooveShape)
            {
                case EWeldGrooveShape.NoGroove:
                    break;
                case EWeldGrooveShape.I:
                    fi.SetParameter("I形焊缝", 1);
                    break;
                case EWeldGrooveShape.V:
                    {
                        if (isW)
                        {
                            fi.SetParameter("带钝边V形焊缝", 1);
                        }
                        else
                        {
                            fi.SetParameter("V形焊缝", 1);
                        }
                    }
                    break;
                case EWeldGrooveShape.X:
                    {
                        if (isW)
                        {
                            fi.SetParameter("带钝边V形焊缝", 1);
                        }
                        else
                        {
                            fi.SetParameter("V形焊缝", 1);
                        }
                        if (item.m_CushionType == 0)
                        {
                            if (isW)
                            {
                                fi.SetParameter("S_双面焊_带钝边V形焊缝", 1);
                            }
                            else
                            {
                                fi.SetParameter("S_双面焊_V形焊缝", 1);
                            }
                        }
                    }
                    break;
                case EWeldGrooveShape.L:
                    {
                        if (isW)
                        {
                            fi.SetParameter("带钝边单边V形焊缝", 1);
                        }
                        else
                        {
                            fi.SetParameter("单边V形焊缝", 1);
                        }
                    }
                    break;
                case EWeldGrooveShape.K:
                    {
                        if (isW)
                        {
                            fi.SetParameter("带钝边单边V形焊缝", 1);
                        }
                        else
                        {
                            fi.SetParameter("单边V形焊缝", 1);
                        }
                        if (item.m_CushionType == 0)
                        {
                            if (isW)
                            {
                                fi.SetParameter("S_双面焊_带钝边单边V形焊缝", 1);
                            }
                            else
                            {
                                fi.SetParameter("S_双面焊_单边V形焊缝", 1);
                            }
                        }
                    }
                    break;
                case EWeldGrooveShape.U:
                    fi.SetParameter("U形焊缝", 1);
                    break;
                case EWeldGrooveShape.J:
                    fi.SetParameter("J形焊缝", 1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 绘制标注
        /// </summary>
        private void DrawDimensin(List<TDbAlignedDimension> data, List<DetailCurve> detailList, View drawView)
        {
            // The document's dimension type is fetched once and reused for every dimension of this
            // joint.
            DimensionType dimensionType = wrapper.Doc.GetDimensionType();
            foreach (TDbAlignedDimension item in data)
            {
                // detailList lets Creation.DrawDimensin work with the curves already drawn for
                // this joint.
                Create.DrawDimensin(item, detailList, dimensionType, drawView);
                UpdateProgressBar();
            }
        }
        #endregion

        #region 跳转construction
        /// <summary>
        /// 跳转节点详图视图
        /// </summary> 
        public void JumpViewByIndex()
        {
            try
            {
                Element elem = null;
                Selection selection = wrapper.UIApp.GetSelection();
                // The current selection is tried first, taking the first annotation symbol whose
                // ViewScale value is nonzero; the user is asked to pick only if none qualifies.
                if (selection.Elements.Size > 0)
                {
                    List<Element> selElements = selection.Elements.ToList();
                    selElements = selElements.FindAll(p => p is AnnotationSymbol && ElementDataStorage.GetElementData<int>(p, DataEnum.ViewScale) != 0);
                    if (selElements != null && selElements.Count > 0)
                    {
                        elem = selElements[0];
                    }
                }
                if (elem == null)
                {
                    elem = wrapper.UIApp.PickElement("请选择索引标注 <Esc>:退出", new SelectionFilter<AnnotationSymbol>(), ObjectType.Element);
                    // Returns without a message when the pick yields nothing.
                    if (elem == null)
                    {
                        return;
                    }
                }
                if (elem != null)
                {
                    JumpViewByIndex(elem);
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// 通过详图索引跳转节点详图视图
        /// </summary> 
        private void JumpViewByIndex(Element elem)
        {
            try
            {
                // An index mark's ViewScale value and a drafting view's BelongSystem value hold
                // the same group id, and 0 means no link.
                int value = ElementDataStorage.GetElementData<int>(elem, DataEnum.ViewScale);
                if (value != 0)
                {
                    List<View> viewList = wrapper.Doc.GetElements<View>();
                    if (viewList != null && viewList.Count > 0)
                    {
                        View selView = null;
                        // The loop does not stop at a match, so when several views share the group
                        // id the last one listed is chosen.
                        foreach (View view in viewList)
                        {
                            int groupId =
                                ElementDataStorage.GetElementData<int>(view, DataEnum.BelongSystem);
                            if (groupId != 0 && groupId.Equals(value))
                            {
                                selView = view;
                            }
                        }
                        if (selView != null)
                        {
                            ExternalDataWrapper.Current.UIDoc.ActiveView = selView;
                        }
                        else
                        {
                            // With no existing view, the joint is drawn from its group id, which
                            // CreateJointData reads from the dictionary's values.
                            Dictionary<int, int> ids = new Dictionary<int, int>();
                            ids.Add(value, value); 
                            CreateJointData(ids); 
                        }
                    }
                }
                else
                {
                    "当前选中详图索引,没有对应的节点!".Show();
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// 从详图视图的地址进行跳转
        /// </summary>
        public void JumpIndexByView()
        {
            ViewDrafting dView = wrapper.Doc.ActiveView as ViewDrafting;
            if (dView != null)
            {
                // Reverse of JumpViewByIndex: only a drafting view with a nonzero BelongSystem
                // value is followed.
                int value = ElementDataStorage.GetElementData<int>(dView, DataEnum.BelongSystem);
                if (value != 0)
                {
                    // 索引的类型Id为-2000150
                    List<FamilyInstance> indexMarkers = wrapper.Doc.GetElements<FamilyInstance>(BuiltInCategory.OST_GenericAnnotation);
                    // The first generic annotation whose ViewScale value matches is added to the
                    // selection and shown; with no match nothing changes.
                    FamilyInstance selIndex = indexMarkers.Find(p => ElementDataStorage.GetElementData<int>(p, DataEnum.ViewScale) == value);
                    if (selIndex != null)
                    {
                        wrapper.Selection.Elements.Add(selIndex);
                        wrapper.UIApp.ActiveUIDocument.ShowElements(selIndex);
                    }
                }
            }
        }
        #endregion

        #region 节点详图布置
        /// <summary>
        /// 创建节点详图布置
        /// </summary>
        public void CreateJointViewSheet()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RClrOfcep_UPI.Get_AllJointNodeDataPoolString(dic);

            SelectViewSheetForm selectForm = new SelectViewSheetForm(dic);
            if (selectForm.ShowDialog() == DialogResult.OK)
            {
                double width = selectForm.ViewSheetWidth;
                double height = selectForm.ViewSheetHeight;
                // A new instance on the same wrapper does the layout, so it starts with its own
                // progress window field and cancel flag.
                T3ptDrawProcess process = new T3ptDrawProcess(wrapper);
                process.CreateJointViewSheet(width, height, selectForm.JointNames);
            }
        }

        /// <summary>
        /// 创建节点详图布置
        /// </summary>
        public void CreateJointViewSheet(double width, double height, List<string> jointName)
        {
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateJointViewSheet");
            try
            {
                //获取选择节点名称为新绘制数据
                List<int> groupIds = GetJointGroupIdByName(jointName);
                //获取所有绘制的节点数据，然后通过和上面获取的分组Id进行对比
                List<ViewDrafting> dviewList = wrapper.Doc.GetElements<ViewDrafting>();
                // Views without a group id are dropped first, then those whose group id is not
                // among the selected joints.
                dviewList.RemoveAll(p => ElementDataStorage.GetElementData<int>(p, DataEnum.BelongSystem) == 0);
                dviewList.RemoveAll(p => !groupIds.Exists(d => d.Equals(ElementDataStorage.GetElementData<int>(p, DataEnum.BelongSystem))));

                // The transaction is started only when there are views to place, so an empty match
                // changes nothing.
                if (dviewList.Count > 0)
                {
                    trans.Start();

                    // ViewSheetManage gets the sheet size entered in the form and returns the view
                    // to activate after the commit.
                    ViewSheetManage manage = new ViewSheetManage(wrapper, width, height);
                    View result = manage.InsertViewPort(dviewList);
                    trans.Commit();
                    if (result != null)
                    {
                        ExternalDataWrapper.Current.UIDoc.ActiveView = result;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rolls back only if started, since failures while collecting views happen before
                // trans.Start.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                if (!ex.Message.Equals("Stop"))
                {
                    ex.Show();
                }
            }
        }

        /// <summary>
        /// 通过节点名称获取节点分组Id
        /// </summary>
        /// <param name="names">节点名称</param>
        private List<int> GetJointGroupIdByName(List<string> names)
        {
            List<int> result = new List<int>();
            Dictionary<string, string> pools = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException on a repeated name, so the names passed in
            // must be unique.
            names.ForEach(p => pools.Add(p, p));
            // Each value returned is a grouping id that getJointNodeNumId maps to the group id
            // stored on drafting views; results follow the sorted key order.
            SortedDictionary<int, int> tIds = RClrOfcep_UPI.getAllJointNodeIds(pools, true);
            foreach (int item in tIds.Values)
            {
                //通过分组器Id获取分组Id
                int intId = RClrOfcep_UPI.getJointNodeNumId(item);
                result.Add(intId);
            }
            return result;
        }
        #endregion

        #region 进度条设置
        /// <summary>
        /// 进度条
        /// </summary>
        private void showProgressForm(int count,string showMessage= "正在导入数据，请稍候...")
        {
            // Only one progress window is open per instance. A second call keeps the open window
            // and its count; closing it sets m_ProgressForm back to null, so a later run on the
            // same instance gets a new window.
            if (m_ProgressForm == null)
            {
                // The constructor gets a fixed message, which TipMessage then replaces with the
                // caller's text.
                this.m_ProgressForm = new ProgressForm(count, "正在导入数据，请稍候...");
                m_ProgressForm.TipMessage = showMessage;

                // The window's DoFreshParenForm event is routed to frmPF_DoFreshParenForm, which
                // cancels the run.
                m_ProgressForm.DoFreshParenForm +=
                    new DTranEventHandler(frmPF_DoFreshParenForm);

                m_ProgressForm.Show();
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void closeProgressForm()
        {
            if (m_ProgressForm != null)
            {
                // Setting m_Cancel here means this instance's next tick throws "Stop" unless an
                // entry point clears the flag first.
                m_ProgressForm.Close();
                m_Cancel = true;
                m_ProgressForm = null;
            }
        }

        /// <summary>
        /// 更新进度条进度
        /// </summary>
        private void UpdateProgressBar()
        {
            // The exception unwinds the drawing loops, and the catch blocks above roll back and
            // check for the "Stop" message to stay silent.
            if (m_Cancel)
            {
                throw new Exception("Stop");
            }
            // Without a window, as in StartDrawTable, a tick only checks for cancellation.
            if (m_ProgressForm != null)
            {
                m_ProgressForm.UpdateProgressBar();
            }
        }

        /// <summary>
        /// form窗体事件
        /// </summary>
        private void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            // The window is closed but the reference is kept, so later ticks throw on m_Cancel
            // before they reach the closed window.
            m_Cancel = true;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }
        #endregion
    }
}
