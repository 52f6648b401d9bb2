/*
 * Turns structural model data into a list of EntityData objects, read either from a .rit text file
 * parsed through LoadDataManage or from the dcp database read through the RClr wrapper classes.
 * Both import paths clear the shared static m_dcpNodes first and fill it with one
 * "floorId-node;node" string per member. Each path then stores three dictionaries (levels,
 * m_dcpNodes and node data) on the active document's ProjectInformation. On the file path, element
 * rows are linked to their node, section, material, offset, eccentricity, release and group rows,
 * and only then are floors, joints, model curves and reflection-built entities produced from them.
 * On the dcp path, beams, braces, columns, levels, walls, slabs and grids are built directly, and
 * GetBeamZZ picks the column, wall or beam each beam end attaches to. Because the dictionary is
 * static and shared, these conversions must not run at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptToRevit.BusinessDeal;
using CommonClass = ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Zentanor.T3ptEntityData.DCPData;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit.T3PT.DataManage
{
    /// <summary>
    /// 数据转换
    /// </summary>
    public class DataConvert
    {
        /// <summary>
        /// Keyed by member id as a string; the value comes from ConvertToString, for example
        /// "2-15;16". It is cleared at the start of GetRit and GetDcpData but not by the public
        /// GetJointData, so that call adds to whatever is already here. The dcp readers use Add, so
        /// a repeated id across beams, braces, columns, walls or slabs throws ArgumentException.
        /// ConvertToElementData checks ContainsKey first and keeps the first entry.
        /// </summary>
        private static Dictionary<string, string> m_dcpNodes = new Dictionary<string, string>();//dcp 节点字典

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>原始单体数据</returns>
        public static List<EntityData> GetData(string path)
        {
            // Starts as an empty list, so an unknown extension or an exception caught below still
            // returns an empty list rather than null.
            List<EntityData> eds = new List<EntityData>();
            try
            {
                //扩展名
                string exName = Path.GetExtension(path).ToLower();

                // Only ".rit" is handled; any other extension falls through and leaves eds empty.
                switch (exName)
                {
                    case ".rit":
                        eds = GetRit(path);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is reported through the Show extension and then swallowed, so the
                // caller cannot tell a failure from a file with no data.
                ex.Show();
            }

            return eds;
        }

        private static List<EntityData> GetRit(string path)
        {
            // Clearing here stops member ids from an earlier import from being saved with this
            // one.
            m_dcpNodes.Clear();
            List<EntityData> result = new List<EntityData>();

            string fileName = path;
            // The raw lines of the file; every section parser below filters these same lines by
            // its section keyword.
            List<string> textlist = LoadDataManage.GetRitFileData(fileName);
            //保存链接数据到Revit;
            ZentanorSaveFileStream.SaveJointData(textlist.ToArray());
            //节点数据
            List<FileNodeData> nodeList = LoadDataManage.GetData<FileNodeData>(textlist, "NODE");
            // Must run before the floor fallback, joints and curves, because those read the
            // Data_StartPt, Data_EndPt, Data_ElementGroup and offset links it fills in.
            List<FileElementData> elemList = ConvertToElementData(textlist, nodeList);
            
            List<FileFloorData> floors = LoadDataManage.GetData<FileFloorData>(textlist, "FLOOR");
            // When the file has no FLOOR rows, levels are derived from the heights of the column
            // ends instead.
            if (floors == null || floors.Count <= 0)
            {
                floors = ConvertToFloorData(elemList);
            }
            // Both branches pass through the naming step, so saved floor names always follow list
            // position.
            floors= ConvertToFloorData(floors);

            // Joint nodes get their point and floor id here; GetJointData then overwrites the
            // point and adds the thickness.
            List<JointNodeData> jointNodeList = GetJointNode(textlist, nodeList, elemList) ;
            JointData jData = GetJointData(textlist, jointNodeList, nodeList, elemList);
            // The private GetJointData always returns a new object, so in practice the joint entry
            // is always the first item in the result.
            if (jData != null)
            {
                result.Add(jData);
            }
            // One model curve per joint node, added after the joint entry.
            List<ModelCurveData> curveList = GetJointModelCurve(jointNodeList, elemList);
            result.AddRange(curveList);

            // The result order is: the joint, then the curves, then elements in file order, then
            // floors.
            List<FileBaseData> fdList = new List<FileBaseData>();
            fdList.AddRange(elemList);
            fdList.AddRange(floors);
            foreach (FileBaseData item in fdList)
            {
                // NewEntityData returns null when the enum value has no single CnText attribute or
                // no class of that name exists; those rows are dropped without notice.
                EntityData ed = NewEntityData(item);
                if (ed != null)
                {
                    result.Add(ed);
                }
            }

            // Requires an open document in ExternalDataWrapper.Current. The writes happen only
            // after every conversion has succeeded, so a failure earlier in this method leaves the
            // project data untouched.
            ProjectInfo pInfo = ExternalDataWrapper.Current.Doc.ProjectInformation;
            pInfo.SetElementData(DataEnum.FLOORDATA, GetLevelSaveData(floors));
            pInfo.SetElementData(DataEnum.STRDATATION, m_dcpNodes);
            // GetNodeData parses the ELEMENTGROUP section again from the same lines to look up
            // floor ids.
            pInfo.SetElementData(DataEnum.NODEGDATATION, GetNodeData(nodeList,textlist));
            return result;
        }

        /// <summary>
        /// 生成实体数据
        /// </summary>
        /// <param name="data">源数据</param>
        /// <returns>实体数据</returns>
        private static EntityData NewEntityData(FileBaseData data)
        {
            // Builds the entity class by reflection: the CnText attribute on the TypeId enum field
            // gives the class name. For example, a name "BeamData" resolves to
            // "ZENTANOR.T3ptToRevit.BeamData".
            EntityData ed = null;
            string str = "";

            //获取code特性
            object[] attributes = data.TypeId.GetType().GetField(data.TypeId.ToString()).GetCustomAttributes(typeof(CnTextAttribute), false);
            // Exactly one attribute is required; none or several leave str empty, and null is
            // returned.
            if (attributes != null && attributes.Length == 1)
            {
                CnTextAttribute cnt = attributes[0] as CnTextAttribute;
                // The as cast gives null for any other attribute type, which also leaves str
                // empty.
                if (cnt != null) str = cnt.Name;
            }

            if (!string.IsNullOrEmpty(str))
            {
                string tName = "ZENTANOR.T3ptToRevit." + str;
                // The second argument makes the type-name lookup ignore case. CreateInstance
                // returns null when the type is not found in the assembly that defines EntityData,
                // and it needs a public parameterless constructor.
                ed = Assembly.GetAssembly(typeof(EntityData)).CreateInstance(tName, true) as EntityData;
                if (ed != null)
                {
                    // The new entity copies its own fields from the file row; what it reads
                    // depends on the concrete class.
                    ed.NewData(data);
                }
            }

            return ed;
        }

        /// <summary>
        /// 把文件数据集转换成构件数据
        /// </summary>
        /// <param name="listText">文件所有行数据集</param>
        /// <param name="pointList">文件节点数据集</param>
        /// <returns>文件构件数据集</returns>
        private static List<FileElementData> ConvertToElementData(List<string> listText, List<FileNodeData> pointList)
        {
            //文件构件数据集
            List<FileElementData> elementList = LoadDataManage.GetData<FileElementData>(listText, "ELEMENT");
            //文件偏心数据集
            List<FileEccentricityData> eccList = LoadDataManage.GetData<FileEccentricityData>(listText, "ECCENTRICITY");
            //文件端点调整数据集
            List<FileIJOffsetData> ijList = LoadDataManage.GetData<FileIJOffsetData>(listText, "IJOFFSET");
            //文件材料数据集
            List<FileMaterialData> matList = LoadDataManage.GetData<FileMaterialData>(listText, "MATERIAL");
            //文件截面数据集
            List<FileSectionData> secList = LoadDataManage.GetData<FileSectionData>(listText, "SECTION");
            //文件释放数据集
            List<FileReleaseData> releaseList = LoadDataManage.GetData<FileReleaseData>(listText, "RELEASE");
            //文件构件组数据集
            List<FileElementGroupData> elegpList = LoadDataManage.GetData<FileElementGroupData>(listText, "ELEMENTGROUP");
            //板数据
            List<FileThickData> fThick = LoadDataManage.GetData<FileThickData>(listText, "THICK");
            //层数据
            List<FileFloorData> fFloor = LoadDataManage.GetData<FileFloorData>(listText, "FLOOR");
            // Every link is found by id with List.Find, so the first matching row wins and a
            // missing row leaves the link null. The ss list gathers node ids in this order: the
            // Points list, then the start node, then the end node.
            foreach (FileElementData item in elementList)
            {
                List<string> ss = new List<string>();
                // Stays 0 when the element has no group row, and 0 is then saved as its floor in
                // m_dcpNodes.
                int floorID = 0;

                #region 端点数据

                // Points is optional; when it is null or empty, Data_Points stays as it was and
                // only the start and end nodes go into ss.
                if (item.Points != null && item.Points.Count > 0)
                {
                    item.Data_Points = new List<FileNodeData>();
                    foreach (int nodeId in item.Points)
                    {
                        // Node ids with no NODE row are skipped, so Data_Points can be shorter
                        // than Points.
                        FileNodeData point = pointList.Find(p => p.Id.Equals(nodeId));
                        if (point != null)
                        {
                            ss.Add(point.Id.ToString());
                            item.Data_Points.Add(point);
                        }
                    }
                }

                #endregion 端点数据

                // The THICK row is looked up by SectionId, the same key used for the SECTION row
                // below.
                item.Data_Thick = fThick.Find(p => p.Id.Equals(item.SectionId));
                item.Data_StartPt = pointList.Find(p => p.Id.Equals(item.StartPtID));
                item.Data_EndPt = pointList.Find(p => p.Id.Equals(item.EndPtID));
                item.Data_Material = matList.Find(p => p.Id.Equals(item.MaterialId));
                item.Data_SectionD = secList.Find(p => p.Id.Equals(item.SectionId));
                // Offsets and eccentricities are matched on the pair (element id, node id), which
                // is what separates the start-end row from the end-end row of one element.
                item.Data_StartOffset = ijList.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(item.StartPtID));
                item.Data_EndOffset = ijList.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(item.EndPtID));
                item.Data_StartEccentricity = eccList.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(item.StartPtID));
                item.Data_EndEccentricity = eccList.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(item.EndPtID));
                // Only the first group row for this element is used; its FloorID is also read
                // without a null check by GetJointNode and GetJointModelCurve.
                item.Data_ElementGroup = elegpList.Find(p => p.ElementID.Equals(item.Id));

                if (item.Data_ElementGroup != null)
                {
                    // The floor id comes from the group row even when no FLOOR row with that id
                    // exists.
                    floorID = item.Data_ElementGroup.FloorID;
                    item.Data_Floor = fFloor.Find(p => p.Id.Equals(floorID));
                    if (item.Data_Floor != null)
                    {
                        floorID = item.Data_Floor.Id;
                    }
                }

                // RELEASE rows are matched by their own Id against the element id.
                item.Data_ReleaseData = releaseList.Find(p => p.Id.Equals(item.Id));
                if (item.Data_StartPt != null)
                {
                    ss.Add(item.Data_StartPt.Id.ToString());
                }
                if (item.Data_EndPt != null)
                {
                    ss.Add(item.Data_EndPt.Id.ToString());
                }
                // Keeps the first entry for an id, so when GetJointData(string) runs without a
                // clear, entries from the last import stay as they were.
                if (!m_dcpNodes.ContainsKey(item.Id.ToString()))
                {
                    // Example: Points [3,4], start node 3, end node 4, floor 2 gives the key "7"
                    // (the element id) and the value "2-3;4;3;4".
                    m_dcpNodes.Add(item.Id.ToString(), ConvertToString(ss, floorID));
                }
            }
            return elementList;
        }

        /// <summary>
        /// 转换楼层数据
        /// </summary>
        /// <param name="floorList"></param>
        /// <returns></returns>
        private static List<FileFloorData> ConvertToFloorData(List<FileFloorData> floorList)
        {
            // Names follow list position, not Id or Height. Index 0 gets the fixed bottom-floor
            // name, and index i > 0 gets i followed by the floor suffix, so the third entry is
            // named "2" plus the suffix.
            for (int i = 0; i < floorList.Count; i++)
            {
                if (i.Equals(0))
                {
                    floorList[i].Name = "底层";
                }
                else
                {
                    floorList[i].Name = i + "层";
                }
            }
            // The same list is returned, with its items renamed in place.
            return floorList;
        }
        /// <summary>
        /// 转换楼层数据
        /// </summary>
        /// <param name="elemData"></param>
        /// <returns></returns>
        private static List<FileFloorData> ConvertToFloorData(List<FileElementData> elemData)
        {
            // The floors come out in the order the column ends are first met, not sorted by
            // height, numbered from 1 in that order as levels. This affects both the naming and
            // the saved keys.
            List<FileFloorData> floors = new List<FileFloorData>();
            // Only COLUMN elements add levels; with no columns the result is empty, and so is the
            // saved FLOOR dictionary.
            var columns = elemData.FindAll(p => p.TypeId == CommonClass.EntityType.COLUMN);
            foreach (var column in columns)
            {
                // Each column must have resolved start and end nodes, or reading Point throws
                // here.
                XYZ startPt = column.Data_StartPt.Point;
                XYZ endPt = column.Data_EndPt.Point;
                double height = startPt.Z;
                // The IsEqual comparison removes repeated heights. Example: columns 0→3000 and
                // 3000→6000 give Id 1 at 0, Id 2 at 3000 and Id 3 at 6000.
                if (floors.Exists(p => p.Height.IsEqual(height)) == false)
                {
                    // Id is the count plus one at the time of adding, so ids run 1, 2, 3 without
                    // gaps.
                    FileFloorData flo1 = new FileFloorData() { Id = floors.Count + 1, Height = height, TypeId = CommonClass.EntityType.LEVEL };
                    floors.Add(flo1);
                }
                height = endPt.Z;
                if (floors.Exists(p => p.Height.IsEqual(height)) == false)
                {
                    FileFloorData flo2 = new FileFloorData() { Id = floors.Count + 1, Height = height, TypeId = CommonClass.EntityType.LEVEL };
                    floors.Add(flo2);
                }
            }
            return floors;
        }

        #region 获取模型线数据集

        /// <summary>
        /// 获取模型线数据集
        /// </summary>
        /// <param name="jointNodeList">实体节点数据集</param>
        /// <param name="elementList">从文件获取的构件数据集</param>
        /// <returns>模型线数据集</returns>
        private static List<ModelCurveData> GetJointModelCurve(List<JointNodeData> jointNodeList, List<FileElementData> elementList)
        {
            // An empty joint list or elements with no joints give an empty curve list.
            List<ModelCurveData> curveList = new List<ModelCurveData>();
            foreach (FileElementData ele in elementList)
            {
                if (jointNodeList.Count > 0)
                {
                    // All joint nodes that belong to this element, one curve each.
                    List<JointNodeData> nodeList = jointNodeList.FindAll(p => p.ElementID.Equals(ele.Id));
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        foreach (JointNodeData item in nodeList)
                        {
                            ModelCurveData cureData = new ModelCurveData();
                            cureData.ID = item.Id.ToString();
                            // The vector passes through the string form and back, which turns it
                            // into the XYZ type used by ModelCurveData.
                            cureData.Vector = ZentanorGeoUtil.XYZToString(item.Vector).ToXYZ();
                            // By default the start is the joint node's own point in API units; the
                            // offset cases below replace it with the element's end point.
                            cureData.StartPt = ZentanorGeoUtil.XYZToString(item.Point).ToXYZ().ConvertToAPI();

                            // The start-offset check runs first, so if both offsets name the same
                            // node the start offset wins. Distance stays at its default when
                            // neither matches.
                            if (ele.Data_StartOffset != null && item.PointID == ele.Data_StartOffset.PointID)
                            {
                                cureData.Distance = ele.Data_StartOffset.Offset;
                                cureData.StartPt = ele.Data_StartPt.Point;
                            }
                            else if (ele.Data_EndOffset != null && item.PointID == ele.Data_EndOffset.PointID)
                            {
                                cureData.Distance = ele.Data_EndOffset.Offset;
                                cureData.StartPt = ele.Data_EndPt.Point;
                            }
                            // The start point is not null in any case shown here, so the
                            // eccentricity of the matching end is always added.
                            if (cureData.StartPt != null)
                            {
                                // The eccentricity is matched by node in the same way, start
                                // before end, and added as a vector to the start point.
                                if (ele.Data_StartEccentricity != null && item.PointID == ele.Data_StartEccentricity.PointID)
                                {
                                    cureData.StartPt += ele.Data_StartEccentricity.Eccentricity;
                                }
                                else if (ele.Data_EndEccentricity != null && item.PointID == ele.Data_EndEccentricity.PointID)
                                {
                                    cureData.StartPt += ele.Data_EndEccentricity.Eccentricity;
                                }
                            }

                            // Requires the element to have a group row; a null Data_ElementGroup
                            // throws here.
                            cureData.FloorID = ele.Data_ElementGroup.FloorID;
                            cureData.TypeId = CommonClass.EntityType.MODELCURVE;
                            curveList.Add(cureData);
                        }
                    }
                }
            }
            return curveList;
        }

        #endregion 获取模型线数据集

        /// <summary>
        /// 获取实体节点数据集
        /// </summary>
        /// <param name="listText">文件内容集</param>
        /// <param name="pointList">文件节点数据集</param>
        /// <param name="elemList">从文件获取的构件数据集</param>
        /// <returns>实体节点数据集</returns>
        private static List<JointNodeData> GetJointNode(List<string> listText, List<FileNodeData> pointList, List<FileElementData> elemList)
        {
            // Joint node rows parsed from the file lines; each one names an element and a node.
            List<JointNodeData> jointNodeList = LoadDataManage.GetJointNode(listText);
            foreach (var item in jointNodeList)
            {
                FileNodeData point = pointList.Find(p => p.Id.Equals(item.PointID));
                if (point != null)
                {
                    // Uses the raw node coordinates; GetJointData later replaces this with the
                    // node's Point.
                    item.Point = new ZentanorXYZ(point.X, point.Y, point.Z);
                }
                FileElementData element = elemList.Find(p => p.Id.Equals(item.ElementID));
                if (element != null)
                {
                    // Assumes a matched element has a group row; the floor id is copied so joints
                    // can be filtered by floor.
                    item.FloorID = element.Data_ElementGroup.FloorID;
                }
            }
            return jointNodeList;
        }

        /// <summary>
        /// 获取实体链接数据
        /// </summary>
        /// <param name="listText">文件内容集</param>
        /// <param name="jointNodeList">实体节点数据集</param>
        /// <param name="pointList">文件节点数据集</param>
        /// <param name="elementList">从文件获取的构件数据集</param>
        /// <returns>实体链接数据</returns>
        private static JointData GetJointData(List<string> listText, List<JointNodeData> jointNodeList, List<FileNodeData> pointList, List<FileElementData> elementList)
        {
            // Accessory records parsed from the same lines, attached to the result unchanged.
            List<JointBase> jbs = LoadDataManage.GetAccessory(listText);
            foreach (var item in jointNodeList)
            {
                FileElementData element = elementList.Find(p => p.Id.Equals(item.ElementID));
                if (element != null)
                {
                    if (element.Data_SectionD != null)
                    {
                        // The thickness is taken as the fourth section parameter, Param[3].
                        item.Thick = element.Data_SectionD.Param[3];
                    }
                    else
                    {
                        // When the element has no section, Thick keeps its earlier value.
                        Console.WriteLine("");
                    }
                }
                // Every joint node must reference an existing NODE row; otherwise Find returns
                // null and reading Point throws.
                XYZ tempNode = pointList.Find(p => p.Id.Equals(item.PointID)).Point;
                item.Point = new ZentanorXYZ(tempNode.X, tempNode.Y, tempNode.Z);
            }
            // AllJointNodeData and AllJointNode are given the same list instance, so a change
            // through one is seen through the other.
            return new JointData() { TypeId = CommonClass.EntityType.JOINT, AllJointNodeData = jointNodeList, AllJoint = jbs, AllJointNode = jointNodeList };
        }

        /// <summary>
        /// 获取实体链接数据
        /// </summary>
        /// <param name="proudctMark">产品标记</param>
        /// <returns>实体链接数据</returns>
        public static JointData GetJointData(string proudctMark)
        {
            // Stays null if the export fails, which sends control to the stored-data fallback
            // below.
            List<string> listText = null;
            // Fixed file names in the application folder, overwritten on every call.
            string newPath = AppBaseInfo.AppRunPath + "\\Temp.rit";
            //先保存一个文件
            string ofcepFile = AppBaseInfo.AppRunPath + "\\Temp.Ofcep";
            // The current model is saved first so that this .Ofcep can be kept alongside the
            // exported joint data.
            RClrOfcep_UPI_Menu.File_Save(ofcepFile);
            // Exports the joints for the given product mark to the temporary .rit; false skips
            // straight to the fallback.
            if (RClrOfcep_UPI_Menu.File_Export2Revit(newPath, proudctMark))
            {
                listText = LoadDataManage.GetRitFileData(newPath);
                if (listText.Count > 0)
                {
                    // The export is kept only if it contains joint nodes; then both its lines and
                    // the .Ofcep file are stored.
                    List<JointNodeData> exportNodes = LoadDataManage.GetJointNode(listText);
                    if (exportNodes.Count > 0)
                    {
                        #region 保存节点数据
                        ZentanorSaveFileStream.SaveJointData(listText.ToArray());
                        //保存本次的ofcep文件
                        ZentanorSaveFileStream.SaveOfcepFile(newPath, ofcepFile);
                        #endregion
                    }
                    else
                    {
                        // An export with no joint nodes is treated like a failed one, so the
                        // stored data is used instead.
                        listText.Clear();
                    }
                }
            }
            // Falls back to the joint lines stored by the last import or export.
            if (listText == null || listText.Count == 0)
            {
                listText = ZentanorSaveFileStream.GetJointData();
            }
            if (listText != null && listText.Count > 0)
            {
                var jointNodeList = LoadDataManage.GetJointNode(listText);
                LoadDataManage.GetAccessory(listText);
                var pointList = LoadDataManage.GetData<FileNodeData>(listText, "NODE");
                // Rebuilds element links the same way as a file import; this also adds to
                // m_dcpNodes, which is not cleared on this path.
                var elementList = ConvertToElementData(listText, pointList);
                return GetJointData(listText, jointNodeList, pointList, elementList);
            }
            // Null only when neither a fresh export nor stored data has any lines.
            return null;
        }

        /// <summary>
        /// 获取dcp数据
        /// </summary>
        /// <returns>dcp数据</returns>
        public static List<EntityData> GetDcpData()
        {
            // Cleared so that only members from this read are saved; the readers below use Add and
            // would throw on a leftover id.
            m_dcpNodes.Clear();
            // Every reader below takes its record list from this one DCPData instance.
            DCPData dData = new DCPData();
            // Beams, braces and columns are read first. Levels are read before walls because
            // GetRevitWall takes the level list, then slabs and grids follow.
            List<EntityData> result = GetRevitPBeam(dData);
            result.AddRange(GetRevitBrace(dData));
            result.AddRange(GetRevitColumn(dData));

            List<LevelData> levelList = GetRevitLevel(dData);
            result.AddRange(levelList);
            result.AddRange(GetRevitWall(dData, levelList));
            result.AddRange(GetRevitFloor(dData));
            result.AddRange(GetRevitGrid(dData));


            ProjectInfo pInfo = ExternalDataWrapper.Current.Doc.ProjectInformation;
            // Levels are saved under their dcp handle, with the floor number included in the
            // value.
            pInfo.SetElementData(DataEnum.FLOORDATA, GetLevelSaveData(levelList));
            pInfo.SetElementData(DataEnum.STRDATATION, m_dcpNodes);
            // The node dictionary is saved as it comes from DCPData, with no conversion of its
            // own.
            pInfo.SetElementData(DataEnum.NODEGDATATION, dData.DicAllNode);
            return result;
        }

        #region DCP数据相关方法

        /// <summary>
        /// 从dcp获取层
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>层数据</returns>
        private static List<LevelData> GetRevitLevel(DCPData pdata)
        {
            List<LevelData> result = new List<LevelData>();

            // The index i drives both FloorNo and the name, so a skipped duplicate leaves a gap.
            // Example: elevations 0, 0 and 3000 give two levels, with FloorNo 0 and 2.
            for (int i = 0; i < pdata.ListPFloor.Count; i++)
            {
                // Duplicates are judged on the raw elevation, but the rounded value is what gets
                // stored as Height.
                double floorSum = pdata.ListPFloor[i].mEleVation;
                //初始化
                if (!result.Exists(p => p.Height.IsEqual(floorSum)))
                {
                    LevelData ld = new LevelData();
                    ld.TypeId = CommonClass.EntityType.LEVEL;
                    ld.FloorHeight = pdata.ListPFloor[i].mHeight.Round();
                    ld.FloorNo = i;
                    ld.Height = floorSum.Round();
                    // The floor handle becomes the level ID and the key in the saved FLOOR
                    // dictionary.
                    ld.ID = pdata.ListPFloor[i].mHandle.ToString();

                    if (i.Equals(0))
                    {
                        ld.Name = "底层";
                    }
                    else
                    {
                        ld.Name = i + "层";
                    }
                    result.Add(ld);
                }
            }
            return result;
        }

        /// <summary>
        /// 从dcp获取梁(跨层梁)
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>梁数据</returns>
        private static List<EntityData> GetRevitPBeam(DCPData pdata)
        {
            List<EntityData> result = new List<EntityData>();
            // Each beam record is converted on its own; records without a member, or whose section
            // cannot be converted, are left out.
            foreach (var tdata in pdata.ListDcpPBeam)
            {
                BeamData bd = new BeamData();
                bd.TypeId = CommonClass.EntityType.BEAM;
                bd.StructType = StructuralType.Beam;
                bd.Bulge = tdata.m_dBulge;
                bd.FloorID = tdata.mIdFloor;
                bd.StartZOffSet = ConvertToXyz(tdata.mVecEccentricityI);
                bd.EndZOffSet = ConvertToXyz(tdata.mVecEccentricityJ);
                // A missing member skips the beam before anything is written to m_dcpNodes.
                var pmemb = RClrOfcep_Db_Post.getData_PMemb(tdata.mMembId);
                if (pmemb != null)
                {
                    // The ID is the member's XData id, used as the m_dcpNodes key and parsed back
                    // to an int for GetBeamZZ.
                    bd.ID = pmemb.mIdPMembXData.ToString();
                    var mat = RClrOfcepB_Property.getData_Material(pmemb.mIdMat);
                    if (mat != null)
                    {
                        bd.Material = mat.mName;
                    }
                    List<string> ss = new List<string>();
                    // The first node sets the start; each later node overwrites the end, so with
                    // three or more nodes the last node becomes the end.
                    foreach (var node in pmemb.mIdNodes)
                    {
                        var pnode = RClrOfcep_Db_Post.getData_PNode(node);
                        if (bd.StartPt == null)
                        {
                            bd.StartPt = ConvertToXyz(pnode.mCenter);
                            bd.StartPt = bd.StartPt + bd.StartZOffSet;
                            // Records the record id of the column, wall or beam this end attaches
                            // to, found through links at this node.
                            bd.StartZZ = GetBeamZZ(bd.ID.ToInt(), node, bd.StartPt);
                        }
                        else
                        {
                            bd.EndPt = ConvertToXyz(pnode.mCenter);
                            bd.EndPt = bd.EndPt + bd.EndZOffSet;
                            bd.EndZZ = GetBeamZZ(bd.ID.ToInt(), node, bd.EndPt);
                        }
                        ss.Add(node.ToString());
                    }
                    // Written before the section check, so a beam dropped for having no section
                    // still has its node entry.
                    m_dcpNodes.Add(bd.ID, ConvertToString(ss, bd.FloorID));
                    var psect = RClrOfcepB_Property.getData_Sect(pmemb.mIdSect);
                    if (psect != null)
                    {
                        bd.Section = EntityData.ConvertToSection(psect);
                    }
                    // Beams without a converted section are not returned.
                    if (bd.Section != null)
                    {
                        result.Add(bd);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 从dcp获取梁-合并梁
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>梁数据</returns>
        private static List<EntityData> GetRevitBeam(DCPData pdata)
        {
            List<EntityData> result = new List<EntityData>();
            // Builds merged beams: the same steps as GetRevitPBeam, plus the flag and the list of
            // merged beam ids.
            foreach (var tdata in pdata.ListDcpBeam)
            {
                BeamData bd = new BeamData();
                bd.IsMerger = true;
                bd.MergerBeams = tdata.mIdBeams;
                bd.TypeId = CommonClass.EntityType.BEAM;
                bd.StructType = StructuralType.Beam;
                bd.Bulge = tdata.m_dBulge;
                bd.FloorID = tdata.mIdFloor;
                bd.StartZOffSet = ConvertToXyz(tdata.mVecEccentricityI);
                bd.EndZOffSet = ConvertToXyz(tdata.mVecEccentricityJ);
                // This reader does not check the member for null, unlike the per-span reader.
                var dcpMemb = RClrZENTANOR_ZentanorDCP_Db.getData_Memb_ZentanorDCP(tdata.mMembId);
                bd.ID = dcpMemb.mIdMembXData.ToString();
                var mat = RClrOfcepB_Property.getData_Material(dcpMemb.mIdMat);
                if (mat != null)
                {
                    bd.Material = mat.mName;
                }
                List<string> ss = new List<string>();
                foreach (var node in dcpMemb.mIdNodes)
                {
                    var pnode = RClrOfcep_Db_Post.getData_PNode(node);
                    if (bd.StartPt == null)
                    {
                        bd.StartPt = ConvertToXyz(pnode.mCenter);
                        bd.StartPt = bd.StartPt + bd.StartZOffSet;
                        bd.StartZZ = GetBeamZZ(bd.ID.ToInt(), node, bd.StartPt);
                    }
                    else
                    {
                        bd.EndPt = ConvertToXyz(pnode.mCenter);
                        bd.EndPt = bd.EndPt + bd.EndZOffSet;
                        bd.EndZZ = GetBeamZZ(bd.ID.ToInt(), node, bd.EndPt);
                    }
                    ss.Add(node.ToString());
                }
                // Add throws if the merged beam's id is already a key.
                m_dcpNodes.Add(bd.ID, ConvertToString(ss, bd.FloorID));
                var psect = RClrOfcepB_Property.getData_Sect(dcpMemb.mIdSect);
                if (psect != null)
                {
                    bd.Section = EntityData.ConvertToSection(psect);
                }
                // Only beams with a section are returned.
                if (bd.Section != null)
                {
                    result.Add(bd);
                }
            }
            return result;
        }

        /// <summary>
        /// 从dcp获取斜杆
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>斜杆数据</returns>
        private static List<EntityData> GetRevitBrace(DCPData pdata)
        {
            List<EntityData> result = new List<EntityData>();
            // Braces follow the beam steps but have no bulge and no end attachment ids.
            foreach (var tdata in pdata.ListDcpPBrace)
            {
                BraceData bd = new BraceData();
                bd.TypeId = CommonClass.EntityType.BRACE;
                bd.StructType = StructuralType.Brace;
                bd.FloorID = tdata.mIdFloor;
                bd.StartZOffSet = ConvertToXyz(tdata.mVecEccentricityI);
                bd.EndZOffSet = ConvertToXyz(tdata.mVecEccentricityJ);
                // Braces with no member are skipped before any node entry is made.
                var pmemb = RClrOfcep_Db_Post.getData_PMemb(tdata.mMembId);
                if (pmemb != null)
                {
                    bd.ID = pmemb.mIdPMembXData.ToString();
                    var mat = RClrOfcepB_Property.getData_Material(pmemb.mIdMat);
                    if (mat != null)
                    {
                        bd.Material = mat.mName;
                    }
                    List<string> ss = new List<string>();
                    // The first node becomes the start and later nodes the end, each shifted by
                    // its eccentricity.
                    foreach (var node in pmemb.mIdNodes)
                    {
                        var pnode = RClrOfcep_Db_Post.getData_PNode(node);
                        if (bd.StartPt == null)
                        {
                            bd.StartPt = ConvertToXyz(pnode.mCenter);
                            bd.StartPt = bd.StartPt + bd.StartZOffSet;
                        }
                        else
                        {
                            bd.EndPt = ConvertToXyz(pnode.mCenter);
                            bd.EndPt = bd.EndPt + bd.EndZOffSet;
                        }
                        ss.Add(node.ToString());
                    }
                    // The node entry is made before the section check, as for beams.
                    m_dcpNodes.Add(bd.ID, ConvertToString(ss, bd.FloorID));
                    var psect = RClrOfcepB_Property.getData_Sect(pmemb.mIdSect);
                    if (psect != null)
                    {
                        bd.Section = EntityData.ConvertToSection(psect);
                    }
                    // Braces without a converted section are dropped.
                    if (bd.Section != null)
                    {
                        result.Add(bd);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 从dcp获取柱
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>柱数据</returns>
        private static List<EntityData> GetRevitColumn(DCPData pdata)
        {
            List<EntityData> result = new List<EntityData>();
            // Columns keep their rotation angle; unlike beams, the eccentricities are stored but
            // not added to the points.
            foreach (var tdata in pdata.ListDcpPColumn)
            {
                ColumnData cd = new ColumnData();
                cd.TypeId = CommonClass.EntityType.COLUMN;
                cd.StructType = StructuralType.Column;
                cd.Angle = tdata.mAngle;
                cd.FloorID = tdata.mIdFloor;
                cd.StartZOffSet = ConvertToXyz(tdata.mVecEccentricityI);
                cd.EndZOffSet = ConvertToXyz(tdata.mVecEccentricityJ);
                // The end eccentricity is set equal to the start one, so both ends carry the same
                // shift.
                cd.EndZOffSet = cd.StartZOffSet;
                // A missing member skips the column entirely.
                var pmemb = RClrOfcep_Db_Post.getData_PMemb(tdata.mMembId);
                if (pmemb != null)
                {
                    cd.ID = pmemb.mIdPMembXData.ToString();
                    var mat = RClrOfcepB_Property.getData_Material(pmemb.mIdMat);
                    if (mat != null)
                    {
                        cd.Material = mat.mName;
                    }
                    List<string> ss = new List<string>();
                    foreach (var node in pmemb.mIdNodes)
                    {
                        var pnode = RClrOfcep_Db_Post.getData_PNode(node);
                        // The first node becomes the start and later nodes overwrite the end.
                        if (cd.StartPt == null)
                        {
                            cd.StartPt = ConvertToXyz(pnode.mCenter);
                        }
                        else
                        {
                            cd.EndPt = ConvertToXyz(pnode.mCenter);
                        }
                        ss.Add(node.ToString());
                    }
                    // Recorded before the length check, so even a zero-length column gets a node
                    // entry.
                    m_dcpNodes.Add(cd.ID, ConvertToString(ss, cd.FloorID));
                    // Columns missing an end, or whose ends are equal, are not returned.
                    if (cd.StartPt != null && cd.EndPt != null && !cd.EndPt.IsEqual(cd.StartPt))
                    {
                        var psect = RClrOfcepB_Property.getData_Sect(pmemb.mIdSect);
                        if (psect != null)
                        {
                            cd.Section = EntityData.ConvertToSection(psect);
                            if (cd.Section != null)
                            {
                                // The section's insertion point becomes the section offset, used
                                // when the column is placed.
                                XYZ offset = ConvertToXyz(psect.mData.SectEccentricity.mInsertPoint);
                                cd.Section.Offset = offset;
                            }
                        }
                        if (cd.Section != null)
                        {
                            result.Add(cd);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 从dcp获取墙(墙要给floorID，柱脚需要)
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>墙数据</returns>
        private static List<EntityData> GetRevitWall(DCPData pdata, List<LevelData> levelList)
        {
            List<EntityData> result = new List<EntityData>();

            // Each wall record carries its hole ids; a wall with a full-close hole is dropped.
            foreach (var item in pdata.ListDcpWalls)
            {
                TDbDcpPWall dwall = item.DcpWall;
                WallData wd = new WallData();
                wd.TypeId = CommonClass.EntityType.WALL;
                wd.FloorID = dwall.mIdFloor;
                wd.Height = dwall.mHeight;
                
                // A wall height of zero means the height of its floor is used instead, when that
                // floor can be read.
                if (wd.Height.IsEqual(0.0))
                {
                    var floor = RClrOfcep_Db_Post.getData_PFloor(dwall.mIdFloor);
                    if (floor != null)
                    {
                        wd.Height = floor.mHeight;
                    }
                }
                
                // A missing member skips the wall completely.
                var pmemb = RClrOfcep_Db_Post.getData_PMemb(dwall.mMembId);
                if (pmemb != null)
                {
                    // The width defaults to 100 unless the thickness record gives a positive
                    // value.
                    wd.Width = 100.0;
                    var thick = RClrOfcepB_Property.getData_Thick(pmemb.mIdSect);
                    if (thick != null && thick.mThick > 0)
                    {
                        wd.Width = thick.mThick;
                    }
                    wd.ID = pmemb.mIdPMembXData.ToString();
                    var mat = RClrOfcepB_Property.getData_Material(pmemb.mIdMat);
                    if (mat != null)
                    {
                        wd.Material = mat.mName;
                    }
                    List<string> ss = new List<string>();
                    // The first node is the start and later nodes overwrite the end.
                    foreach (var node in pmemb.mIdNodes)
                    {
                        var pnode = RClrOfcep_Db_Post.getData_PNode(node);
                        if (wd.StartPt == null)
                        {
                            wd.StartPt = ConvertToXyz(pnode.mCenter);
                        }
                        else
                        {
                            wd.EndPt = ConvertToXyz(pnode.mCenter);
                        }
                        ss.Add(node.ToString());
                    }
                    m_dcpNodes.Add(wd.ID, ConvertToString(ss, wd.FloorID));

                    // The direction is taken before the offsets are applied, and it builds the
                    // wall's local frame.
                    XYZ dir = (wd.EndPt - wd.StartPt).Normalize();
                    XYZ leftOffset = ConvertToXyz(dwall.mvLeftOffset);
                    XYZ rightOffset = ConvertToXyz(dwall.mvRightOffset);

                    // The local X runs along the wall, Z is world up, and Y = Z × X points to the
                    // left. Example: a wall along +Y gives BasisY = (-1,0,0).
                    Transform t = new Transform(Transform.Identity);
                    t.BasisX = dir;
                    t.BasisZ = XYZ.BasisZ;
                    t.BasisY = t.BasisZ.CrossProduct(t.BasisX).Normalize();

                    // The offsets are given in wall-local axes and rotated into model axes here;
                    // the left offset moves the start and the right offset moves the end.
                    leftOffset = t.OfVector(leftOffset);
                    rightOffset = t.OfVector(rightOffset);
                    wd.StartPt += leftOffset;
                    wd.EndPt += rightOffset;
                    // The direction is recomputed from the moved ends, since the holes are placed
                    // along the new line.
                    dir = (wd.EndPt - wd.StartPt).Normalize();

                    //获得墙洞(这里要转换成revit墙洞)
                    bool isBreakWall = false;
                    foreach (int key in item.DicWallOpenIds.Keys)
                    {
                        WallOpenData wod = new WallOpenData();
                        wod.ID = key.ToString();
                        var dcnPwallHole = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPWallHole(key);
                        var sectHole = RClrZENTANOR_ZentanorDCP_Db.getData_DcpSectHole(dcnPwallHole.mSectHoleId);
                        // Holes with zero width and zero height are ignored.
                        if (sectHole.mB > 0 || sectHole.mH > 0)
                        {
                            // The continue statements inside this switch jump to the next hole,
                            // not out of the switch.
                            switch ((ESectHoleType)sectHole.mType)
                            {
                                // Polygon holes are not made on walls.
                                case ESectHoleType.InterpolationMethod:
                                    continue;
                                // A full-close hole marks the wall to be dropped, but the
                                // remaining holes are still read.
                                case ESectHoleType.EntireCloseness:
                                    isBreakWall = true;
                                    continue;
                                case ESectHoleType.WallRoundHole:
                                    // Rectangular holes keep both sizes as read, without the API
                                    // conversion applied to positions.
                                    wod.Width = sectHole.mB;
                                    wod.Height = sectHole.mH;
                                    break;
                                case ESectHoleType.RoundHole:
                                    // Round holes set only the width.
                                    wod.Width = sectHole.mB;
                                    break;
                                default:
                                    continue;
                            }
                            // The hole centre lies along the wall at its left offset plus half its
                            // width. Example: left offset 500 and width 1000 put the centre 1000
                            // along the wall, converted to API units.
                            wod.Point = wd.StartPt + dir * (dcnPwallHole.mholeLeftOffset + wod.Width / 2).ConvertToAPI();
                            // The hole is then raised by its bottom level.
                            wod.Point = wod.Point + XYZ.BasisZ * dcnPwallHole.mholeBottomLevel.ConvertToAPI();
                            wd.OpenList.Add(wod);
                        }
                    }
                    // A full-close hole removes the wall from the result, although its node entry
                    // was already saved.
                    if (!isBreakWall)
                    {
                        result.Add(wd);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 从dcp获取板
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>板数据</returns>
        private static List<EntityData> GetRevitFloor(DCPData pdata)
        {
            List<EntityData> result = new List<EntityData>();

            // Each slab is read from its member, edges and holes; a slab is returned only when its
            // thickness is positive and no hole closes it fully.
            foreach (var item in pdata.ListDCPSlabs)
            {
                TDbDcpPSlab dfloor = item.Slab;
                SlabData fData = new SlabData();
                fData.EleVation = dfloor.elevation;
                fData.TypeId = CommonClass.EntityType.SLAB;
                fData.FloorID = dfloor.mIdFloor;
                var pmemb = RClrOfcep_Db_Post.getData_PMemb(dfloor.mMembId);
                if (pmemb != null)
                {
                    // When the thickness is zero or missing, nothing is added for this slab, not
                    // even a node entry.
                    fData.Thick = 0;
                    var thick = RClrOfcepB_Property.getData_Thick(pmemb.mIdSect);
                    if (thick != null && thick.mThick > 0)
                    {
                        fData.Thick = thick.mThick;
                        // The slab's own record id is used as the ID, not the member XData id.
                        fData.ID = item.Id.ToString();
                        List<string> ss = new List<string>();
                        List<TDbPSlabEdge> slabEdgeList = new List<TDbPSlabEdge>();
                        if (item.DicSlabEdgeIds.Count > 0)
                        {
                            // The edge records are collected only so each boundary segment below
                            // can find its bulge.
                            foreach (int key in item.DicSlabEdgeIds.Keys)
                            {       
                                var slabEgde = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPSlabEdge(key);
                                slabEdgeList.Add(slabEgde);
                            }
                        }
                        List<int> pnodes = pmemb.mIdNodes;
                        if (pnodes.Count > 0)
                        {
                            // The boundary is closed: each node connects to the next and the last
                            // back to the first. Example: nodes [a,b,c] give a-b, b-c, c-a.
                            for (int i = 0; i < pnodes.Count; i++)
                            {
                                CurveData curve = new CurveData();
                                int startId = pnodes[i];
                                var pnode = RClrOfcep_Db_Post.getData_PNode(startId);
                                curve.StartPoint = ConvertToXyz(pnode.mCenter);
                                ss.Add(startId.ToString());
                                int endId = pnodes[0];
                                if (i + 1 < pnodes.Count)
                                {
                                    endId = pnodes[i + 1];
                                }
                                pnode = RClrOfcep_Db_Post.getData_PNode(endId);
                                curve.EndPoint = ConvertToXyz(pnode.mCenter);
                                ss.Add(startId.ToString());
                                // && binds tighter than ||, so an edge matches when its nodes
                                // equal this segment's ends in either order.
                                var tempSEdge = slabEdgeList.Find(p => p.mPNodeIdS.Equals(startId) && p.mPNodeIdE.Equals(endId) || p.mPNodeIdE.Equals(startId) && p.mPNodeIdS.Equals(endId));
                                if (tempSEdge != null)
                                {
                                    // Segments with no edge record keep the default bulge.
                                    curve.Bulge = tempSEdge.mBulge;
                                }
                                fData.Curves.Add(curve);
                            }
                        }
                        bool isBreak = false;
                        foreach (int key in item.DicSlabOpenIds.Keys)
                        {
                            SlabOpenData opened = new SlabOpenData();
                            opened.ID = key.ToString();
                            var slabHole = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPSlabHole(key);
                            var sectHole = RClrZENTANOR_ZentanorDCP_Db.getData_DcpSectHole(slabHole.mSectHoleId);

                            // Unlike walls, slab hole sizes are converted to API units here.
                            switch ((ESectHoleType)sectHole.mType)
                            {
                                // A full-close hole ends the hole loop straight after the switch,
                                // so later holes are not read and the slab is dropped.
                                case ESectHoleType.EntireCloseness:
                                    isBreak = true;
                                    opened.IsAll = true;
                                    break;
                                case ESectHoleType.WallRoundHole:
                                    opened.Width = sectHole.mB.ConvertToAPI();
                                    opened.Height = sectHole.mH.ConvertToAPI();
                                    break;
                                case ESectHoleType.RoundHole:
                                    opened.Width = sectHole.mB.ConvertToAPI();
                                    break;
                                case ESectHoleType.InterpolationMethod:
                                    // Polygon holes keep their outline points, converted one by
                                    // one.
                                    foreach (var point in sectHole.mPts)
                                    {
                                        opened.OtherPoints.Add(ConvertToXyz(point));
                                    }
                                    break;
                                default:
                                    // Unknown hole types skip to the next hole.
                                    continue;
                            }
                            if (isBreak)
                            {
                                break;
                            }
                            // The hole's node id is added to the slab's node list as well.
                            var pnode = RClrOfcep_Db_Post.getData_PNode(slabHole.mPNodeId);
                            ss.Add(slabHole.mPNodeId.ToString());
                            opened.Point = ConvertToXyz(pnode.mCenter);
                            // The eccentricity is rotated by the hole angle around Z before it is
                            // added to the node centre.
                            opened.Point += TransformEccentr(ConvertToXyz(slabHole.eccentricity), slabHole.rotAngle);
                            opened.Angle = slabHole.rotAngle;
                            fData.OpenList.Add(opened);
                        }
                        // A fully closed slab is not returned, but its boundary nodes are still
                        // saved below.
                        if (!isBreak)
                        {
                            result.Add(fData);
                        }
                        // The list is empty only when the member has no nodes and no hole was
                        // read.
                        if (ss.Count > 0)
                        {
                            m_dcpNodes.Add(fData.ID, ConvertToString(ss, fData.FloorID));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 变换偏心
        /// </summary>
        /// <param name="eccent"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        private static XYZ TransformEccentr(XYZ eccent, double angle)
        {
            // Rotates about the Z axis through the origin, with the angle passed through ToRadian
            // first. Example: (1,0,0) at 90 gives (0,1,0).
            Transform t = Transform.CreateRotation(XYZ.BasisZ, angle.ToRadian());
            return t.OfPoint(eccent);
        }

        /// <summary>
        /// 从dcp获取轴网
        /// </summary>
        /// <param name="pdata">dcp数据</param>
        /// <returns>轴网数据</returns>
        private static List<EntityData> GetRevitGrid(DCPData pdata)
        {
            List<EntityData> result = new List<EntityData>();
            // Grids have no member record and no m_dcpNodes entry; every grid record is returned.
            foreach (var item in pdata.ListDcpPGrid)
            {
                GridData tempData = new GridData();
                tempData.TypeId = CommonClass.EntityType.GRID;
                foreach (var node in item.mPointIds)
                {
                    var pnode = RClrOfcep_Db_Post.getData_PNode(node.mPointID);
                    // The first point is the start and the second the end; further points do not
                    // change the line.
                    if (tempData.StartPt == null)
                    {
                        tempData.StartPt = ConvertToXyz(pnode.mCenter);
                    }
                    else if (tempData.EndPt == null)
                    {
                        tempData.EndPt = ConvertToXyz(pnode.mCenter);
                    }
                    // The bulge is overwritten for every point, so the last point's value is the
                    // one kept.
                    tempData.Bulge = node.mBuggle;
                }
                tempData.FloorID = item.mIdFloor;
                tempData.Name = item.mName;
                result.Add(tempData);
            }
            return result;
        }
        #endregion DCP数据相关方法

        #region private methods

        /// <summary>
        /// 转换xyz
        /// </summary>
        /// <param name="point">dcp中TDbVector3 转换为XYZ</param>
        /// <returns>XYZ</returns>
        private static XYZ ConvertToXyz(Zentanor.T3ptEntityData.Ge.TDbVector3 point)
        {
            // ConvertToAPI is applied to the whole point, the same as in the TDbPoint overload
            // below.
            return new XYZ(point.X, point.Y, point.Z).ConvertToAPI();
        }

        private static XYZ ConvertToXyz(Zentanor.T3ptEntityData.Ge.TDbPoint point)
        {
            return new XYZ(point.X, point.Y, point.Z).ConvertToAPI();
        }
        
        /// <summary>
        /// 连接字符串
        /// </summary>
        /// <param name="list">集合</param>
        /// <returns>连接后的字符串</returns>
        private static string ConvertToString(List<String> list,int floorId)
        {
            // Example: ["5","6"] with floor 3 gives "3-5;6"; an empty list gives "3-".
            string result = "";
            list.ForEach(p =>
            {
                result += p + ";";
            });
            // TrimEnd removes the separator after the last id; it would also remove any separators
            // at the end of the last id.
            if (result.Length > 0)
            {
                result = result.TrimEnd(";".ToCharArray());
            }
            return floorId + "-" + result;
        }

        /// <summary>
        /// 获取保存的层数据
        /// </summary>
        /// <param name="levelList">单体层数据集</param>
        /// <returns>保存的层数据</returns>
        private static Dictionary<string, string> GetLevelSaveData(List<LevelData> levelList)
        {
            // A null list gives an empty dictionary; for a repeated ID the first level is kept.
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (levelList != null)
            {
                foreach (LevelData item in levelList)
                {
                    string key = item.ID;
                    if (!result.ContainsKey(key))
                    {
                        // Comma-separated name, floor height, height and floor number, in that
                        // order.
                        string value = item.Name + "," + item.FloorHeight + "," + item.Height + "," + item.FloorNo;
                        result.Add(key, value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取保存的层数据
        /// </summary>
        /// <param name="levelList">单体层数据集</param>
        /// <returns>保存的层数据</returns>
        private static Dictionary<string, string> GetLevelSaveData(List<FileFloorData> levelList)
        {
            // The same as the level overload, keyed by floor Id, but the value has no floor
            // number.
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (levelList != null)
            {
                foreach (FileFloorData item in levelList)
                {
                    string key = item.Id.ToString();
                    if (!result.ContainsKey(key))
                    {
                        string value = item.Name + "," + item.FloorHeight + "," + item.Height;
                        result.Add(key, value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取保存的节点信息
        /// </summary>
        /// <param name="pointList"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetNodeData(List<FileNodeData> pointList, List<string> listText)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // Null or empty input gives an empty dictionary, without parsing the lines.
            if (pointList != null && pointList.Count > 0)
            {
                // The group rows are parsed again here, since this method only receives the raw
                // lines.
                List<FileElementGroupData> elegpList = LoadDataManage.GetData<FileElementGroupData>(listText, "ELEMENTGROUP");
                foreach (FileNodeData item in pointList)
                {
                    // Stays 0 when no group row matches this node's Id.
                    int floorId = 0;
                    FileElementGroupData tempGp = elegpList.Find(p => p.ElementID.Equals(item.Id));
                    if (tempGp != null)
                    {
                        floorId = tempGp.FloorID;
                    }
                    // Format "x,y,z;floor" with API-converted coordinates; string.Format uses the
                    // current culture for the numbers.
                    string value = string.Format("{0},{1},{2};{3}", item.X.ConvertToAPI(), item.Y.ConvertToAPI(), item.Z.ConvertToAPI(), floorId);
                    // Add throws if two node rows share an Id.
                    result.Add(item.Id.ToString(), value);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取beam的ZZ
        /// </summary>
        /// <param name="beamId"></param>
        /// <param name="nodeId"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private static int GetBeamZZ(int beamId, int nodeId, XYZ point)
        {
            // Returns the record id of the member the beam end attaches to, or 0 when no linked
            // record is found.
            int result = 0;
            bool isWall = false;
            // The search order is: linked column records at this node, then wall records, then
            // beam records. The last argument is passed as given.
            var dic = RClrOcDataBase.GetLinkDataMap_ByHandle(nodeId, "CDataDcpPColumn", 1);
            bool isColumn = dic.Count > 0;
            if (dic.Count == 0)
            {
                dic = RClrOcDataBase.GetLinkDataMap_ByHandle(nodeId, "CDataDcpPWall", 1);
                if (dic.Count == 0)
                {
                    // The flag is true only when neither columns nor walls are linked. It is later
                    // passed as GetMembId's first argument, where true reads a beam record.
                    isWall = true;
                    dic = RClrOcDataBase.GetLinkDataMap_ByHandle(nodeId, "CDataDcpPBeam", 1);
                }
            }
            else if (dic.Count >= 2)
            {
                // With two or more columns at the node, the first column lying wholly at or below
                // the beam end is chosen. Example: at Z 3000, a column 0→3000 qualifies and one
                // 3000→6000 does not.
                foreach (int itemID in dic.Values)
                {
                    var pColumn = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPColumn(itemID);
                    var pMemb = RClrOfcep_Db_Post.getData_PMemb(pColumn.mMembId);
                    // A column needs at least two nodes to be tested; its ends are shifted by its
                    // eccentricities first.
                    if (pMemb.mIdNodes.Count > 1)
                    {
                        var startPoint = RClrOfcep_Db_Post.getData_PNode(pMemb.mIdNodes[0]);
                        var endPoint = RClrOfcep_Db_Post.getData_PNode(pMemb.mIdNodes[1]);
                        var tempStartxYZ = ConvertToXyz(startPoint.mCenter);
                        var tempEndxYZ = ConvertToXyz(endPoint.mCenter);
                        tempStartxYZ = tempStartxYZ + ConvertToXyz(pColumn.mVecEccentricityI);
                        tempEndxYZ = tempEndxYZ + ConvertToXyz(pColumn.mVecEccentricityJ);
                        if (tempStartxYZ.Z <= point.Z && tempEndxYZ.Z <= point.Z)
                        {
                            result = itemID;
                            break;
                        }
                    }
                }

            }

            // Reached with no columns, one column, or no column below the end.
            if (result == 0)
            {
                // The beam's own line is read from its beam record, for the collinearity test.
                int firstID = GetMembId(true, beamId);
                XYZ startPoint, endPoint;
                GetStartAndEndPoint(firstID, out startPoint, out endPoint);
                foreach (int item in dic.Values)
                {
                    // The beam's own id is skipped. The first other id becomes the answer right
                    // away if the beam's line is unknown.
                    if (!item.Equals(beamId))
                    {
                        result = item;
                        if (startPoint == null || endPoint == null)
                        {
                            break;
                        }
                        // The linked record's member id is found from the column record or through
                        // GetMembId, following the flag set above.
                        int secondID = isColumn ? RClrZENTANOR_ZentanorDCP_Db.getData_DcpPColumn(item).mMembId : GetMembId(isWall, item);
                        XYZ secondStart, secondEnd;
                        GetStartAndEndPoint(secondID, out secondStart, out secondEnd);
                        if (secondStart != null && secondEnd != null)
                        {
                            // A member not in line with the beam is preferred. If all are in line,
                            // result ends as the last id that is not the beam's own.
                            if (startPoint.IsInLine(endPoint, secondStart, secondEnd) == false)
                            {
                                result = item;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取梁的起点和终点
        /// </summary>
        /// <param name="membId"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private static void GetStartAndEndPoint(int membId, out XYZ start, out XYZ end)
        {
            // The first node is the start and the last node the end; with one node, end stays
            // null, and callers check for that.
            var firtMemb = RClrOfcep_Db_Post.getData_PMemb(membId);
            start = null;
            end = null;
            foreach (var item in firtMemb.mIdNodes)
            {
                var node = RClrOfcep_Db_Post.getData_PNode(item);
                if (start == null)
                {
                    start = ConvertToXyz(node.mCenter);
                }
                else
                {
                    end = ConvertToXyz(node.mCenter);
                }
            }
        }

        /// <summary>
        /// 获取构件Id
        /// </summary>
        /// <param name="isBeam">是否是梁</param>
        /// <param name="item">itemId</param>
        /// <returns></returns>
        private static int GetMembId(bool isBeam, int item)
        {
            int result = 0;
            // True reads a beam record, false a wall record; either way the member id is returned,
            // and a missing record throws.
            if (isBeam)
            {
                var pBeam = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPBeam(item);
                result = pBeam.mMembId;
            }
            else
            {
                var pWall = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPWall(item);
                result = pWall.mMembId;
            }
            return result;
        }
        #endregion

    }
}
