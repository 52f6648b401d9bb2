/*
 * Builds Revit views and the figure data to draw in them from an external T3PT model. For
 * requested levels it creates plan views and collects index and text figures. For each member
 * section plane it derives a section box, creates a section view and collects figures. For joint
 * nodes it collects one figure set per group id. Every figure list comes from GetGeometry, which
 * filters a handle map by figure type and converts each remaining value with a supplied getter.
 * The methods that create or delete views change the document, so Revit requires an open
 * transaction around them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;
using System.Diagnostics;
using Zentanor.T3ptEntityData.Data.Figure.Dimension;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using Zentanor.T3ptEntityData.Data.Figure.User;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit.T3PT.DrawPlane
{
    /// <summary>
    /// Holds only the wrapper. Each public method either creates views or returns data objects that
    /// pair figure lists with a handle and, where one exists, the view they belong to.
    /// </summary>
    public class DrawDataManage
    {

        /// <summary>
        /// Supplies Doc and DocCreater; every element lookup, view creation and deletion in this
        /// class goes through it.
        /// </summary>
        private ExternalDataWrapper wrapper;

        public DrawDataManage(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        #region 平面布置数据

        /// <summary>
        /// For each id that resolves to a Level, reads the stored LEVEL_ID handle, creates a named
        /// plan view on that level, and keeps the PlanData when figure data comes back. Ids that
        /// are not levels are skipped, and a failed view creation adds nothing.
        /// </summary>
        public List<PlanData> GetPlanData(List<ElementId> levelIdList)
        {
            List<PlanData> result = new List<PlanData>();
            foreach (var item in levelIdList)
            {
                Level level = wrapper.Doc.GetElement(item) as Level;
                if (level != null)
                {
                    int levelHandle = level.GetElementData<int>(DataEnum.LEVEL_ID);
                    // The third argument is null here, while the dictionary overload passes the
                    // dictionary key.
                    string newViewName = Util.GetNewViewPlanName(wrapper.Doc, level, null);
                    ViewPlan newAllViewPlan = wrapper.Doc.CreateViewPlanVer(newViewName, level, ViewDisciplineT.Mechanical, ViewTypeT.EngineeringPlan, "平面布置图");
                    if (newAllViewPlan != null)   // 如果按标高创建平面布置图成功
                    {
                        PlanData data = GetPlanData(levelHandle, newAllViewPlan);
                        if (data != null)
                        {
                            result.Add(data);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each value is read as "handle;viewRange". Example: "12;3000" gives handle 12 and view
        /// range 3000. Every view is built on the first level returned by GetLevels, with the key
        /// used for naming, so an empty level list makes levels[0] throw before the loop runs.
        /// </summary>
        public List<PlanData> GetPlanData(IDictionary<string, string> levelInfoDic)
        {
            List<PlanData> result = new List<PlanData>();
            List<Level> levels = wrapper.Doc.GetLevels();
            Level level = levels[0];
            foreach (var item in levelInfoDic.Keys)
            {
                string value = levelInfoDic[item];
                // RemoveEmptyEntries means ";12;3000" still yields two parts, while "12;" yields
                // one part and that entry is skipped.
                string[] arr = value.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                if (arr.Length > 1)
                {
                    int levelHandle = StringExt.ToInt(arr[0]);
                    double viewRange = StringExt.ToDouble(arr[1]);
                    string newViewName = Util.GetNewViewPlanName(wrapper.Doc, level, item);
                    ViewPlan newAllViewPlan = wrapper.Doc.CreateViewPlanVer(newViewName, level, ViewDisciplineT.Mechanical, ViewTypeT.EngineeringPlan, "平面布置图");
                    if (newAllViewPlan != null)   // 如果按标高创建平面布置图成功
                    {
                        // The view range is applied before figures are collected, and only to
                        // views that were created.
                        Util.SetViewRange(newAllViewPlan, viewRange);
                        PlanData data = GetPlanData(levelHandle, newAllViewPlan);
                        if (data != null)
                        {
                            result.Add(data);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Draws a plan for the single level handle, passed as both key and value. A null or empty
        /// result returns null, so the caller drops that level even though its view already exists.
        /// Otherwise index and text figures are both filtered from the same result map.
        /// </summary>
        static PlanData GetPlanData(int levelNumber, ViewPlan newViewPlan)
        {
            SortedDictionary<int, int> values = RClrOfcep_UPI_Menu.Draw_2DFigure_Plan(new SortedDictionary<int, int>() { { levelNumber, levelNumber } }, null);
            if (values != null && values.Count > 0)
            {
                List<TDbIndex> indexList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbIndex, EDataStr.CFigureIndex, values);
                List<TDbText> tagList1 = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbText, EDataStr.CFigureText, values);
                return new PlanData() { Handle = levelNumber, IndexList = indexList, TagList = tagList1, ActiveView = newViewPlan };
            }
            return null;
        }

        #endregion

        #region 支撑立面图数据

        /// <summary>
        /// Numbers section planes 1, 2, 3… in ascending handle order. The counter also advances
        /// when no view is created, so names follow position rather than successful creations.
        /// Example: handles 40, 7 and 15 get names 1 for 7, 2 for 15 and 3 for 40.
        /// </summary>
        public List<SectionData> GetSectionData()
        {
            List<SectionData> result = new List<SectionData>();
            SortedDictionary<int, BoundingBoxXYZ> dicValues = getSectionData();
            int naming = 0;
            foreach (var item in dicValues.Keys)
            {
                naming++;
                int handle = item;
                BoundingBoxXYZ box = dicValues[item];
                // CreateSection returns null when a section view with that numeric name already
                // exists, which skips that plane entirely.
                ViewSection newView = CreateSection(naming, box);
                if (newView != null)
                {
                    // SectionData is only added when the elevation call returns entries; otherwise
                    // the created view remains without data.
                    SortedDictionary<int, int> values = RClrOfcep_UPI_Menu.Draw_2DFigure_Elevation(new SortedDictionary<int, int>() { { handle, handle } }, null);
                    if (values != null && values.Count > 0)
                    {
                        List<TDbIndex> indexList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbIndex, EDataStr.CFigureIndex, values);
                        List<TDbText> tagList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbText, EDataStr.CFigureText, values);
                        SectionData data = new SectionData();
                        data.Handle = handle;
                        data.IndexList = indexList;
                        data.TagList = tagList;
                        data.ActiveView = newView;
                        result.Add(data);
                    }
                }
            }
            return result;
        }

        #endregion

        #region 节点详图

        /// <summary>
        /// 获取每个标高下的分组数据
        /// </summary>
        public List<JointData> GetJointData(List<ElementId> levelIds, List<string> filterTypeList, bool bMustBeComposite, List<string> colFootKey)
        {
            // Levels that do not resolve, or whose stored handle is 0, are left out of the filter.
            List<int> filterLevelId = GetLevelHandle(levelIds);
            return GetJointData(filterTypeList, bMustBeComposite, colFootKey, filterLevelId);
        }
        /// <summary>
        /// 获取每个标高下的分组数据
        /// </summary>
        public List<JointData> GetJointData(Dictionary<string, string> levelInfoDic, List<string> filterTypeList, bool bMustBeComposite, List<string> colFootKey)
        {
            List<int> filterLevelId = GetLevelHandle(levelInfoDic);
            return GetJointData(filterTypeList, bMustBeComposite, colFootKey, filterLevelId);
        }

        /// <summary>
        /// Turns the type list into a dictionary keyed and valued by each name. A duplicate entry
        /// in the list makes Dictionary.Add throw ArgumentException.
        /// </summary>
        List<JointData> GetJointData(List<string> filterTypeList, bool bMustBeComposite, List<string> colFootKey, List<int> filterLevelId)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            filterTypeList.ForEach((p) => { dic.Add(p, p); });

            return GetJointData(dic, filterLevelId, bMustBeComposite, colFootKey);
        }

        List<int> GetLevelHandle(List<ElementId> levelIds)
        {
            List<int> results = new List<int>();
            foreach (var item in levelIds)
            {
                Level level = wrapper.Doc.GetElement(item) as Level;
                if (level != null)
                {
                    int levelHandle = level.GetElementData<int>(DataEnum.LEVEL_ID);
                    if (levelHandle != 0)
                    {
                        results.Add(levelHandle);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Takes the first semicolon-separated part of each value as the handle. Unlike the plan
        /// overload, it does not require a second part. A value that is empty or only separators
        /// yields an empty array, and arr[0] throws.
        /// </summary>
        List<int> GetLevelHandle(Dictionary<string, string> levelInfoDic)
        {
            List<int> results = new List<int>();
            foreach (var item in levelInfoDic.Keys)
            {
                string value = levelInfoDic[item];
                string[] arr = value.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                results.Add(StringExt.ToInt(arr[0]));
            }
            return results;
        }

        /// <summary>
        /// Gets joint node ids matching pools, then keeps those the database links to each level
        /// handle. Nodes matching colFootKey are added regardless of level. createDic.Add throws if
        /// the same key comes back for two levels.
        /// </summary>
        public List<JointData> GetJointData(Dictionary<string, string> pools, List<int> filterLevelId, bool bMustBeComposite, List<string> colFootKey)
        {
            SortedDictionary<int, int> createDic = new SortedDictionary<int, int>();

            var values = RClrOfcep_UPI.getAllJointNodeIds(pools, bMustBeComposite);

            foreach (int levelNumber in filterLevelId)
            {
                SortedDictionary<int, int> dic = RClrOcDataBase.GetKeyMapByLinkData_ByHandle(levelNumber, values);
                var keys = dic.Keys.ToList();
                keys.ForEach((p) =>
                {
                    createDic.Add(p, p);
                });
            }

            // Column-foot nodes are merged with a ContainsKey check, so a node already found under
            // a level appears once.
            if (colFootKey != null && colFootKey.Count > 0)
            {
                // The caller's pools dictionary is cleared and refilled in place, so its contents
                // change after this call.
                pools.Clear();
                colFootKey.ForEach((p) =>
                {
                    pools.Add(p, p);
                });
                values = RClrOfcep_UPI.getAllJointNodeIds(pools, bMustBeComposite);
                foreach (var item in values.Keys)
                {
                    if (!createDic.ContainsKey(item))
                    {
                        createDic.Add(item, item);
                    }
                }
            }
            return GetJointData(createDic);
        }

        /// <summary>
        /// Null or empty input gives an empty list; otherwise the values are passed on in ascending
        /// key order.
        /// </summary>
        public List<JointData> GetJointData(SortedDictionary<int, int> dic)
        {
            if (dic != null && dic.Count > 0)
            {
                List<int> values = dic.Values.ToList();
                return GetJointData(values);
            }
            return new List<JointData>();
        }

        /// <summary>
        /// Produces one JointData per group id. The first handle seen for a group is drawn and
        /// later handles of the same group are skipped. Example: handles 5, 6 and 9 with groups 2,
        /// 2 and 3 give two entries, with Handle 5 and Handle 9.
        /// </summary>
        public List<JointData> GetJointData(List<int> values)
        {
            List<JointData> result = new List<JointData>();
            foreach (var item in values)
            {
                int groupId = RClrOfcep_UPI.getJointNodeNumId(item);
                if (!result.Exists(p => p.GroupId.Equals(groupId)))
                {
                    SortedDictionary<int, int> dic = new SortedDictionary<int, int>();
                    dic.Add(item, item);
                    // The detail drawing is requested only for the first handle of each group, and
                    // its result map feeds all eight figure lists below.
                    SortedDictionary<int, int> outDic = RClrOfcep_UPI_Menu.Draw_2DFigure_JointNodeDetail(dic);
                    JointData jointData = new JointData();
                    jointData.Handle = item;
                    jointData.GroupId = groupId;
                    jointData.ViewTypeName = RClrOcDataBase.getDataClassShowName(item);
                    jointData.ViewTypeName = !string.IsNullOrEmpty(jointData.ViewTypeName) ? jointData.ViewTypeName : "节点详图";
                    jointData.ViewName = jointData.ViewTypeName + " 分组ID:" + jointData.GroupId;
                    // Non-composite groups get a leading "*". Example: "节点详图 分组ID:3" becomes
                    // "*节点详图 分组ID:3".
                    if (!RClrOfcep_UPI.isCompositeointNodeId(groupId))
                    {
                        jointData.ViewName = "*" + jointData.ViewName;
                    }
                    jointData.ArcList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbArc, EDataStr.CFigureArc, outDic);
                    jointData.LineList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbLine, EDataStr.CFigureLine3, outDic);
                    // The same polyline getter serves both lists; the filter type decides which
                    // figures land in each.
                    jointData.PolyLineList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbPolyLine, EDataStr.CFigurePolyLine2, outDic);
                    jointData.PolyLine3List = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbPolyLine, EDataStr.CFigurePolyLine3, outDic);
                    jointData.DimList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbAlignedDimension, EDataStr.CFigureAlignedDimension, outDic);
                    jointData.LeaderList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbLeader, EDataStr.CFigureLeader, outDic);
                    jointData.TextList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbText, EDataStr.CFigureText, outDic);
                    jointData.WeldTableList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbWeldTable2D, EDataStr.CFigureWeldTable2D, outDic);
                    result.Add(jointData);
                }
            }
            return result;
        }

        /// <summary>
        /// 创建一个绘图图例视图
        /// </summary>
        public ViewDrafting CreateViewDrafting(int groupId, string name)
        {
            // Returns null, with nothing created, when a view with this name already exists.
            // Otherwise the new drafting view stores groupId as GROUPID and gets scale 100, that
            // is 1:100.
            if (Util.IsExistsViewDef(wrapper.Doc, name, null))
            {
                return null;
            }
            ViewDrafting vd = CreateDrafting(name);
            vd.SetElementData(DataEnum.GROUPID, groupId);
            vd.Scale = 100;
            return vd;
        }

        /// <summary>
        /// The view type is changed only when typeName is given and resolves to a valid id;
        /// otherwise the default drafting type stays. The name is set last.
        /// </summary>
        ViewDrafting CreateDrafting(string name, string typeName = null)
        {
            ViewDrafting vd = wrapper.DocCreater.NewViewDrafting();
            if (!string.IsNullOrEmpty(typeName))
            {
                ElementId typeId = wrapper.Doc.GetViewFamilyType(typeName, ViewFamily.Drafting);
                if (typeId != null && !typeId.Equals(ElementId.InvalidElementId))
                {
                    vd.ChangeTypeId(typeId);
                }
            }
            vd.ViewName = name;
            return vd;
        }

        /// <summary>
        /// Unlike the group overload, an existing drafting view with this name is deleted and
        /// replaced, so the returned view is always newly created.
        /// </summary>
        public ViewDrafting CreateViewDrafting(string name, string typeName)
        {
            ViewDrafting vd = Util.GetViewDrafting(wrapper.Doc, name);
            if (vd != null)
            {
                wrapper.Doc.DeleteVer(vd);
            }
            vd = CreateDrafting(name, typeName);
            return vd;
        }


        #endregion

        #region private

        /// <summary>
        /// Uses the sequence number as the view name and returns null when a section view with that
        /// name exists.
        /// </summary>
        ViewSection CreateSection(int sectionId, BoundingBoxXYZ box)
        {
            string name = sectionId.ToString();
            View re = Util.GetViewSection(wrapper.Doc, name);
            if (re != null)
            {
                return null;
            }
            ViewSection result = wrapper.Doc.NewViewSection(box, "支撑立面图");
            if (result != null)
            {
                SetViewSectionType(result);

                //去掉远剪切
                result.SetParameter(BuiltInParameter.VIEWER_BOUND_OFFSET_FAR, 0);
                result.ViewName = name;
                // Stores the sequence number, not the member handle, on the view.
                result.SetElementData(DataEnum.SECTIONID, sectionId);
            }
            return result;
        }

        /// <summary>
        /// Points the section's view family type at a line attribute symbol named "支撑立面标头". If that
        /// symbol is absent, it is made by duplicating the current one, and its head and end
        /// symbols are set only when both named family symbols exist. Because the type is changed,
        /// all views of that type are affected.
        /// </summary>
        void SetViewSectionType(ViewSection vs)
        {
            ElementId typeId = vs.GetTypeId();
            ViewFamilyType type = wrapper.Doc.GetElementT<ViewFamilyType>(typeId);
            if (type != null)
            {
                LineAndTextAttrSymbol endLineNode = type.GetParameterElement(BuiltInParameter.SECTION_UNDERLYING_LINE_ATTRIBUTE) as LineAndTextAttrSymbol;
                if (endLineNode != null)
                {
                    List<LineAndTextAttrSymbol> ltacList = wrapper.Doc.GetElements<LineAndTextAttrSymbol>();
                    if (ltacList != null && ltacList.Count > 0)
                    {
                        string lataName = "支撑立面标头";
                        LineAndTextAttrSymbol lata = ltacList.Find(p => p.Name.Equals(lataName));
                        if (lata == null)
                        {
                            // The duplicate is created once; later calls find it by name in
                            // ltacList.
                            lata = endLineNode.DuplicateT<LineAndTextAttrSymbol>(lataName);
                            List<FamilySymbol> fsList = wrapper.Doc.GetElements<FamilySymbol>();
                            FamilySymbol headFS = fsList.Find(p => p.Name.Equals("剖面标头1"));
                            FamilySymbol endFS = fsList.Find(p => p.Name.Equals("剖面线末端1"));
                            if (headFS != null && endFS != null)
                            {
                                lata.SetParameter(BuiltInParameter.SECTION_HEAD, headFS.Id);
                                lata.SetParameter(BuiltInParameter.SECTION_ENDLINE_HEAD, endFS.Id);
                            }
                        }
                        if (lata != null)
                        {
                            type.SetParameter(BuiltInParameter.SECTION_UNDERLYING_LINE_ATTRIBUTE, lata.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each member section plane, queries two corner points and builds a section box keyed
        /// by member id. Planes whose box query fails are skipped, so the result can be shorter
        /// than the key list.
        /// </summary>
        SortedDictionary<int, BoundingBoxXYZ> getSectionData()
        {
            SortedDictionary<int, BoundingBoxXYZ> results = new SortedDictionary<int, BoundingBoxXYZ>();
            //读取支撑剖面图
            SortedDictionary<int, int> dicKeys = RClrOfcep_UPI.MembSectionPlane_GetAllKeys(0);

            if (dicKeys.Count > 0)
            {
                foreach (var pMembId in dicKeys.Values)
                {
                    TDbPoint oPt1 = new TDbPoint();
                    TDbPoint oPt2 = new TDbPoint();
                    // 如果获取坐标成功
                    if (RClrOfcep_UPI.MembSectionPlane_GetAxisAlignedBox(pMembId, oPt1, oPt2))
                    {
                        XYZ pt1 = Util.ConvertToXYZ(oPt1);
                        XYZ pt2 = Util.ConvertToXYZ(oPt2);//一个端点

                        //剖面的方向 -PT1+PT2
                        XYZ direct = (pt2 - pt1).NewZ().Normalize();
                        // Horizontal unit vector perpendicular to the plan direction; its negation
                        // becomes the view direction.
                        XYZ cross = direct.CrossProduct(XYZ.BasisZ).Normalize();

                        // Local frame: right is -direct, up is world Z, and view direction is
                        // -cross, with the origin at the midpoint after NewZ.
                        Transform trans = new Transform(Transform.Identity);
                        trans.BasisX = -direct;
                        trans.BasisY = XYZ.BasisZ;
                        trans.BasisZ = -cross;
                        trans.Origin = ((pt2 + pt1) / 2).NewZ();

                        // create a bounding box and set it transform to match the position of the element
                        BoundingBoxXYZ m_bbox = new BoundingBoxXYZ();
                        XYZ v = pt2 - pt1;
                        // Half of the horizontal length; the Z difference is ignored. Example: pt1
                        // (0,0,0) and pt2 (6,8,3) give length 10 and halfL 5, so the box spans X
                        // from -5 to 5.
                        double halfL = Math.Sqrt((v.X * v.X + v.Y * v.Y)) / 2;
                        m_bbox.Min = new XYZ(-halfL, 0.0, 0.0);
                        // Height and depth are a fixed 50 in Revit internal units (feet), measured
                        // from the origin upward and along the view direction.
                        m_bbox.Max = new XYZ(halfL, 50.0, 50.0);
                        m_bbox.Transform = trans;

                        results.Add(pMembId, m_bbox);
                    }
                }
            }
            return results;
        }

        #endregion

        #region 绘图图例

        /// <summary>
        /// Fills the same eight figure lists as a joint detail from a given handle map, but sets no
        /// handle, group or view names.
        /// </summary>
        public JointData GetDrawTable(SortedDictionary<int, int> values)
        {
            JointData jointData = new JointData();
            jointData.ArcList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbArc, EDataStr.CFigureArc, values);
            jointData.LineList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbLine, EDataStr.CFigureLine3, values);
            jointData.PolyLineList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbPolyLine, EDataStr.CFigurePolyLine2, values);
            jointData.PolyLine3List = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbPolyLine, EDataStr.CFigurePolyLine3, values);
            jointData.DimList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbAlignedDimension, EDataStr.CFigureAlignedDimension, values);
            jointData.LeaderList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbLeader, EDataStr.CFigureLeader, values);
            jointData.TextList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbText, EDataStr.CFigureText, values);
            jointData.WeldTableList = GetGeometry(RClrOcDbFigureObjectServer.getData_TDbWeldTable2D, EDataStr.CFigureWeldTable2D, values);
            return jointData;
        }
        #endregion

        #region static
        /// <summary>
        /// Filters the handle map to one figure type, then converts each kept value.
        /// </summary>
        static List<T> GetGeometry<T>(Func<int, T> func, string eType, SortedDictionary<int, int> dic)
        {
            SortedDictionary<int, int> keyOut = RClrOcDbFigureObjectServer.GetKeyMapByFilter(eType, dic);
            return GetGeometry(func, keyOut);
        }

        /// <summary>
        /// Null or empty input gives an empty list; otherwise func is called once per value, in
        /// ascending key order.
        /// </summary>
        static List<T> GetGeometry<T>(Func<int, T> func, SortedDictionary<int, int> keyOut)
        {
            List<T> results = new List<T>();
            if (keyOut != null && keyOut.Count > 0)
            {
                foreach (var key in keyOut.Values)
                {
                    results.Add(func(key));
                }
            }
            return results;
        }
        #endregion
    }
}
