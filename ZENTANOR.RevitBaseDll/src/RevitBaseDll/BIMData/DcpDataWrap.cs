/*
 * Loads structural data kept as string dictionaries on the project information element (nodes,
 * levels, and which nodes each element uses) into static lists and lookup maps. It then answers
 * questions that link Revit elements, node ids, points and floor numbers. InitDcpData must run
 * before the node, element and level queries, because they read the collections it fills; only
 * GetDcpLevel starts it on demand. GetStructFloorId turns a 1-based floor number into a stored
 * floor id, using tagged Revit levels first and the stored level list second. Per-element values
 * are read and written through ElementDataStorage under DataEnum keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitBaseDll.BIMData
{
  /// <summary>
  /// All state is static and shared by every caller, so each InitDcpData call replaces what earlier
  /// calls built.
  /// </summary>
  public static  class DcpDataWrap
  {
      static DcpDataWrap()
      {
          
      }

      /// <summary>
      /// Nodes parsed from the DCPKeyFloorValueNodes entries, searched linearly by id, by point and
      /// by level.
      /// </summary>
      private static List<DcpNode> AllDcpNode { get; set; }
        /// <summary>
        /// Maps a DCP element id, read from DCPT3PTHandle, to its Revit element; only elements that
        /// carry that value are added.
        /// </summary>
        private static Dictionary<int, Element> DcpIdElementMap;
        private static Dictionary<int, DcpElement> DcpIdDcpElementMap;
        /// <summary>
        /// Maps a node id to the DCP elements that list it. An element whose id list repeats a node
        /// appears twice in that node's list.
        /// </summary>
        private static Dictionary<int, List<DcpElement>> NodeIdDcpElementMap;
        private static List<Element> AllElement { get; set; }
        private static List<DcpElement> AllDcpElement { get; set; }
        /// <summary>
        /// After a successful InitDcpData this is sorted by FloorNo; GetDcpLevel treats null as
        /// "not loaded yet".
        /// </summary>
        public static List<DcpLevel> AllDcpLevel { get; set; }

        /// <summary>
        /// Returns false when no node data is stored or any step throws. In either case the lists
        /// reset below may be only partly filled, and the dictionaries may still hold data from an
        /// earlier call.
        /// </summary>
        public static bool InitDcpData()
        {
            // These three are reset before the try, so a failed load never leaves the previous
            // nodes, levels or elements in them.
            AllDcpNode  = new List<DcpNode>();
            AllDcpLevel = new List<DcpLevel>();
            AllDcpElement = new List<DcpElement>();
            try
            {
                Document doc = ExternalDataWrapper.Current.Doc;
                //找到所有DCP节点
                IDictionary<string,string> all = null;
                all = ElementDataStorage.GetElementData<string,string>(doc.ProjectInformation, DataEnum.DCPKeyFloorValueNodes);
                // Without node data the load stops here: levels and elements stay empty, and the
                // maps keep whatever they held before.
                if (all == null)
                {
                    return false;
                }
                if (all != null)
                {
                    foreach (var item in all)
                    {
                        // Each value is "point;levelId": the first part goes through ToXYZ, the
                        // second is the level id. Values with fewer than two parts are skipped.
                        string[] temp = item.Value.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (temp.Length > 1)
                        {
                            DcpNode node = new DcpNode();
                            node.Id = item.Key.ToInt();
                            node.Point = temp[0].ToXYZ(1, false);
                            node.LevelId = temp[1].ToInt();
                            AllDcpNode.Add(node);
                        }
                    }
                }
                //找到所有的楼层
                all = ElementDataStorage.GetElementData<string,string>(doc.ProjectInformation, DataEnum.DCPAllLevels);
                if (all != null)
                {
                    int i = 0;
                    // Each value is "name,height,elevation[,floorNo]". When floorNo is missing,
                    // the counter i is used, and it counts only accepted entries. Example:
                    // "L1,3,0", then "L2,3,3,5", then "L3,3,6" give FloorNo 0, 5 and 2, which sort
                    // to L1, L3, L2.
                    foreach (var handle in all.Keys)
                    {
                        DcpLevel level = new DcpLevel();
                        string str = all[handle];
                        string[] temp = str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        // Entries with fewer than three fields are dropped and do not advance i.
                        if (temp.Length > 2)
                        {
                            level.Id = handle.ToInt();
                            level.Name = temp[0];
                            level.Height = temp[1].ToDouble();
                            level.Elevation = temp[2].ToDouble();
                            level.FloorNo = temp.Length > 3 ? temp[3].ToInt() : i;
                            AllDcpLevel.Add(level);
                            i++;
                        }
                    }
                }
                // OrderBy is stable, so levels with equal FloorNo keep their stored order.
                AllDcpLevel = AllDcpLevel.OrderBy(p => p.FloorNo).ToList();
                // Only elements carrying a DCP id are kept, so every element left here can be
                // keyed in DcpIdElementMap below.
                AllElement = doc.GetAllElements(true);
                AllElement.RemoveAll(p => string.IsNullOrEmpty(GetDcpElementId(p)));
                //找到所有Dcp元素
                all = ElementDataStorage.GetElementData<string, string>(doc.ProjectInformation, DataEnum.DCPNodes);
                DcpElement ele;
                List<DcpElement> nodeElements;
                if (all != null)
                {
                    // This map is rebuilt only when element data exists. Otherwise it keeps its
                    // earlier value, which is null on the first load.
                    NodeIdDcpElementMap = new Dictionary<int, List<DcpElement>>();
                    foreach (var item in all)
                    {
                        // Each value is "levelId-nodeList", where the node list is split on
                        // semicolons by GetElementNodeIds. Only the first two dash-separated parts
                        // are read.
                        string[] temp = item.Value.Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (temp.Length > 1)
                        {
                            ele = new DcpElement();
                            ele.Id = item.Key.ToInt();
                            ele.LevelId = temp[0].ToInt();
                            ele.NodeIds = GetElementNodeIds(temp[1]);
                            foreach (var nodeId in ele.NodeIds)
                            {
                                nodeElements = null;
                                // The same DcpElement instance is added to the list of every node
                                // it names, so node lookups share the objects in AllDcpElement.
                                if (NodeIdDcpElementMap.ContainsKey(nodeId))
                                {
                                    nodeElements = NodeIdDcpElementMap[nodeId];
                                    nodeElements.Add(ele);
                                    NodeIdDcpElementMap[nodeId] = nodeElements;
                                }
                                else
                                {
                                    nodeElements = new List<DcpElement>();
                                    nodeElements.Add(ele);
                                    NodeIdDcpElementMap.Add(nodeId, nodeElements);
                                }
                            }
                            AllDcpElement.Add(ele);
                        }
                    }
                }
                DcpIdElementMap = new Dictionary<int, Element>();
                foreach (var element in AllElement)
                {
                    int id = GetDcpElementId(element).ToInt();
                    // Dictionary.Add throws if two Revit elements carry the same DCP id. The catch
                    // then returns false, and DcpIdDcpElementMap is not rebuilt.
                    DcpIdElementMap.Add(id, element);
                }
                DcpIdDcpElementMap = new Dictionary<int, DcpElement>();
                foreach (var dcpElement in AllDcpElement )
                {
                    // Add also throws on a repeated DCP element id, which ends the load with
                    // false.
                    DcpIdDcpElementMap.Add(dcpElement.Id, dcpElement);
                }

            }
            catch
            {
                
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取DCP元素编号
        /// </summary>
        /// <param name="elem">需要获取DCP元素编号的元素</param>
        /// <returns></returns>
        public static string GetDcpElementId(this Element elem)
        {
            // A null or empty result means the element has no DCP id; InitDcpData uses that to
            // drop elements.
            return ElementDataStorage.GetElementData<string>(elem,  DataEnum.DCPT3PTHandle);
        }
        /// <summary>
        /// 设置DCP元素编号
        /// </summary>
        /// <param name="elem">需要修改的DCP元素</param>
        /// <param name="strDcpId">DCP元素编号</param>
        public static void SetDcpElementId(this Element elem, string strDcpId)
        {
            ElementDataStorage.SetElementData<string>(elem, DataEnum.DCPT3PTHandle,strDcpId);
        }
        /// <summary>
        /// 获取实体所在DCP楼层的编号
        /// </summary>
        /// <param name="elem">需要获取楼层编号的元素</param>
        /// <returns></returns>
        public static int GetDcpElementFloorId(this Element elem)
        {
            // This is the stored floor id, not the 1-based floor number; GetDcpLevel and
            // GetFamilyInstance compare it with DcpLevel.Id and with GetStructFloorId output.
            return ElementDataStorage.GetElementData<int>( elem, DataEnum.DCPElementFloorId);
        }
        /// <summary>
        /// 设置实体DCP元素楼层编号
        /// </summary>
        /// <param name="elem">需要设置楼层编号的元素</param>
        /// <param name="intFloorId">楼层编号</param>
        public static void SetDcpElementFloorId(this Element elem, int intFloorId)
        {
            ElementDataStorage.SetElementData<int>(elem, DataEnum.DCPElementFloorId, intFloorId);
        }
        /// <summary>
        /// 获取DCP元素和DCP节点的关系
        /// </summary>
        /// <param name="elem">需要获取DCP关系的元素</param>
        /// <returns></returns>
        public static List<DcpNode> GetDcpNodes(Element elem)
        {
            // An element with no matching DCP element yields an empty list, not null.
            List<DcpNode> dcpNodeList = new List<DcpNode>();
            DcpElement dcpEle = GetDcpElement(elem);
            if (dcpEle != null)
            {
                // Results follow AllDcpNode order, not NodeIds order, and a node listed twice in
                // NodeIds is returned once.
                dcpNodeList = AllDcpNode.FindAll(p => dcpEle.NodeIds.Contains(p.Id));
            }
            return dcpNodeList;
        }

        /// <summary>
        /// Never returns null: an element with no id, or with an unknown id, gets a freshly
        /// constructed DcpElement. Callers therefore can't use null to detect a missing match.
        /// </summary>
        public static DcpElement GetDcpElement(Element elem)
        {
            DcpElement dcpEle =new  DcpElement();
            string strdcpId = GetDcpElementId(elem);
            if (!string.IsNullOrEmpty(strdcpId))
            { 
                DcpElement found;
                if (DcpIdDcpElementMap.TryGetValue(strdcpId.ToInt(), out found))
                {
                    dcpEle = found;
                }
            }
            return dcpEle;
        }

        /// <summary>
        /// Returns null when elem is null, when its stored floor id is zero or less, or when no
        /// loaded level has that id.
        /// </summary>
        public static DcpLevel GetDcpLevel(this Element elem)
        {
            DcpLevel level = null ;
            if (elem != null)
            {
                int id = GetDcpElementFloorId(elem);
                if (id > 0)
                {
                    // Loads data on first use; if loading fails before levels are read, the search
                    // below runs on an empty list and returns null.
                    if (AllDcpLevel == null)
                    {
                        InitDcpData();
                    }
                    if (AllDcpLevel != null)
                    {
                        level = AllDcpLevel.Find(p => p.Id.Equals(id));
                    }
                }
                
            }
            return level;
        }

        public static XYZ ConvertNodeToPt(int intDcpNodeId)
        {
            XYZ pt = null;
            // Linear search; returns null for an id not among the loaded nodes.
            var node = AllDcpNode.Find(p => p.Id.Equals(intDcpNodeId));
            if (node != null)
            {
                pt = node.Point;
            }
            return pt;
        }

        public static int  ConvertPtToNode(XYZ pt)
        {
            int id = -1;
            // Takes the first node whose point matches by the IsEqual extension, and returns -1
            // when none matches.
            var node = AllDcpNode.Find(p => p.Point.IsEqual(pt));
            if (node != null)
            {
                id = node.Id;
            }
            return id;
        }

        /// <summary>
        /// Points come back in the element's NodeIds order. Ids with no loaded node are skipped, so
        /// the list can be shorter than NodeIds.
        /// </summary>
        public static List<XYZ> GetDcpElementNode(int intDcpEleId)
        {
            List<XYZ> pts = new List<XYZ>();
            DcpElement element;
            DcpIdDcpElementMap.TryGetValue(intDcpEleId, out element);
            if (element != null)
            {
                pts = GetDcpNode(element.NodeIds);
            }
            return pts;
        }

        public static List<Element> GetElements(XYZ pt)
        {
            // An unmatched point gives -1, which is never a map key because GetElementNodeIds
            // keeps only positive ids, so the result is empty.
            int id = ConvertPtToNode(pt);
            return GetElements(id);
        }
        /// <summary>
        /// 根据节点编号获取元素集合
        /// </summary>
        /// <param name="intDcpNodeId">节点编号</param>
        /// <returns></returns>
        public static List<Element> GetElements(int intDcpNodeId)
        {
            List<Element> eles = new List<Element>();
            List<DcpElement>  dcpEles;
            // A node with no elements gives an empty list rather than null.
            if (!NodeIdDcpElementMap.TryGetValue(intDcpNodeId, out dcpEles))
            {
                return eles;
            }
            foreach (var item in dcpEles)
            {
                // DCP elements with no Revit element carrying their id are skipped silently.
                var element = GetElement(item.Id);
                if (element != null)
                {
                    eles.Add(element);
                }
            }
            return eles;
        }

        public static Element GetElement(int intDcpEleId)
        {
            if (DcpIdElementMap.ContainsKey(intDcpEleId))
            {
                return DcpIdElementMap[intDcpEleId];
            }
            return null;
        }

        /// <summary>
        /// 根据一个点和楼层编号获取元素编号集合
        /// </summary>
        /// <param name="point">点</param>
        /// <param name="intFloorNo">楼层编号</param>
        /// <returns></returns>
        public static List<int> GetElementHandleByPoint(XYZ point, int intFloorNo)
        {
            List<DcpElement> elements;
            List<int> hnadles = new List<int>();
            // The floor number becomes a stored floor id here; numbers zero or below are treated
            // as floor 1 by GetStructFloorId.
            int intFloorId = GetStructFloorId(intFloorNo);
            elements = AllDcpElement.FindAll(p => p.LevelId.Equals(intFloorId));
            // Keeps the nodes on that floor whose FindDistance2 to the point is at most 1.
            var nodes = AllDcpNode.FindAll(p => p.Point.FindDistance2(point) <= 1 && p.LevelId.Equals(intFloorId));
            if (nodes != null && nodes.Count > 0)
            {
                // Keeps each element on the floor that uses any nearby node. Ids come back once
                // each, in AllDcpElement order.
                var nearElements = elements.FindAll(p => p.NodeIds.Exists(d => nodes.Exists(q => q.Id.Equals(d))));
                if (nearElements != null && nearElements.Count > 0)
                {
                    foreach (var item in nearElements)
                    {
                        hnadles.Add(item.Id);
                    }
                }
            }
            return hnadles;
        }

        public static List<XYZ> GetDcpNode(List<int> nodeHandles)
        {
            List<XYZ> pts = new List<XYZ>();
            // Input order is kept, and unknown ids are dropped.
            foreach (var handle in nodeHandles)
            {
                XYZ pt = ConvertNodeToPt(handle);
                if (pt != null)
                {
                    pts.Add(pt);
                }
            }
            return pts;
        }
        /// <summary>
        /// 根据楼层编号查找节点
        /// </summary>
        /// <param name="intFloorNo">楼层编号</param>
        /// <param name="blnMm">是否以毫米为单位</param>
        /// <returns></returns>
        public static List<XYZ> GetDcpNodeByFloorNo(int intFloorNo,bool blnMm =false)
        {
            // Converts the floor number with GetStructFloorId, then lists the node points of that
            // floor.
            int intFloorId = GetStructFloorId(intFloorNo);
            var pts = GetDcpNodeByFloorId(intFloorId);
            if (pts != null)
            {
                return pts.ToList();
            }
            return null;
        }

        public static IEnumerable<XYZ> GetDcpNodeByFloorId(int intFloorId)
        {
            // Deferred LINQ: the filter runs when the result is enumerated, against AllDcpNode as
            // it is at that moment.
            return AllDcpNode.Where(p => p.LevelId.Equals(intFloorId)).Select(p => p.Point);
        }

        public static List<FamilyInstance> GetFamilyInstance(StructuralType type, int intFloorNo = -1)
        {
            // A number of zero or less returns every floor. For positive numbers, each instance's
            // stored floor id must equal the id computed here.
            int intFloorId = GetStructFloorId(intFloorNo);
            var eles = AllElement.FindAll(p => p.IsFamilyInstance() && p.GetFamilyInstance().StructuralType == type).ToList<FamilyInstance>();
            if (intFloorNo > 0)
            {
                return eles.FindAll(p => GetDcpElementFloorId(p).Equals(intFloorId));
            }
            return eles;
        }

        public static List<FamilyInstance> GetFamilyInstanceByHandle(StructuralType type, List<int> elemHandles, int intFloorNo)
        {
            List<FamilyInstance> elems = new List<FamilyInstance>();
            List<FamilyInstance> temp = GetFamilyInstance(type, intFloorNo);
            foreach (var item in temp)
            {
                string handle = GetDcpElementId(item);
                // Compares the handle string with each int's ToString, so a stored "12" matches 12
                // but "012" does not.
                if (!string.IsNullOrEmpty(handle) && elemHandles.Exists(p => p.ToString().Equals(handle)))
                {
                    elems.Add(item);
                }
            }
            return elems;
        }
        /// <summary>
        /// 解析元素的节点编号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static List<int> GetElementNodeIds(string str)
        {
            List<int> nodeIds = new List<int>();
            if (!string.IsNullOrEmpty(str))
            {
                string[] temp = str.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                
                foreach (var item in temp)
                {
                    int handle = item.ToInt();
                    if (handle > 0)
                    {
                        nodeIds.Add(handle);
                    }
                }
            }
            return nodeIds;
        }

        public static List<Level> GetStructFloorLevel()
        {
            Document doc = ExternalDataWrapper.Current.Doc;
            var levels = doc.GetLevels();
            // Drops levels named with "底层" and levels whose T3PTLEVEL value is 0. The remaining
            // GetLevels order defines floor positions for GetStructFloorId.
            levels.RemoveAll(p => p.Name.Contains("底层") || ElementDataStorage.GetElementData<int>(p, DataEnum.T3PTLEVEL) == 0);
           return levels;
        }

        /// <summary>
        /// Returns the Z part of the stored DCPStartOffset text, or 0 when the beam is null or no
        /// value is stored.
        /// </summary>
        public static double GetBeamOffset(FamilyInstance beam)
        {
            double offsetZ = 0;
            if (beam != null)
            {
                string offset = ElementDataStorage.GetElementData<string>( beam, DataEnum.DCPStartOffset);
                if (!string.IsNullOrEmpty(offset))
                {
                    XYZ pt = offset.ToXYZ(1, false);
                    if (pt != null)
                    {
                        offsetZ = pt.Z;
                    }
                }
            }
            return offsetZ;
        }

        private static List<DcpLevel> GetUseNowLevelInfo()
        {
            List<DcpLevel> infos = new List<DcpLevel>();
            var selected = ElementDataStorage.GetElementData<string, string>(
                ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.T3PTDCPLevel);
            if (selected != null && selected.Count > 0)
            {
                foreach (var handle in selected.Keys)
                {
                    string str = selected[handle];
                    // Each value is "floorId;elevation"; the dictionary key becomes the level name
                    // and FloorNo is left unset.
                    string[] temp = str.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length > 1)
                    {
                        int floorId = temp[0].ToInt();
                        double elevation = temp[1].ToDouble();
                        DcpLevel level = new DcpLevel();
                        level.Elevation = elevation;
                        level.Id = floorId;
                        level.Name = handle;
                        infos.Add(level);
                    }
                }
            }
            return infos;
        }

        /// <summary>
        /// Returns the first stored T3PTDCPLevel entry whose floor id equals intFloorNo as passed,
        /// or null if none does.
        /// </summary>
        public static DcpLevel GetStructDCPFloorLevel(int intFloorNo)
        {
            DcpLevel floor = null;
            var selected = ElementDataStorage.GetElementData<string,string>(
                ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.T3PTDCPLevel);
            if (selected != null && selected.Count > 0)
            {
                foreach (var handle in selected.Keys)
                {
                    string str = selected[handle];
                    string[] temp = str.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length > 1)
                    {
                        int floorId = temp[0].ToInt();
                        if (floorId.Equals(intFloorNo))
                        {
                            double elevation = temp[1].ToDouble();
                            floor = new  DcpLevel();
                            floor.Elevation = elevation;
                            floor.Id = floorId;
                            floor.Name = handle;
                            break;
                        }
                    }
                }
            }
            return floor;
        }
        /// <summary>
        /// 根据楼层编号查找到楼层对象
        /// </summary>
        /// <param name="intFloorNo">楼层编号</param>
        /// <returns></returns>
        public static Level GetStructFloorLevel(int intFloorNo)
        {
            Level level = null;
            Document doc = ExternalDataWrapper.Current.Doc;
            int floorId = GetStructFloorId(intFloorNo);
            // A floor id of 0 skips the search and returns null; otherwise the first level whose
            // T3PTLEVEL value matches is returned.
            if (!floorId.Equals(0))
            {
                var levels = doc.GetLevels();
                level = levels.Find(p => ElementDataStorage.GetElementData<int>(p, DataEnum.T3PTLEVEL).Equals(floorId));
            }
            return level;
        }

        /// <summary>
        /// Reads AllDcpLevel, so InitDcpData must have run; returns -1 when the level's id matches
        /// no loaded level.
        /// </summary>
        public static int GetStructFloorNo(Level level)
        {
            int intFloorId = ElementDataStorage.GetElementData<int>(level, DataEnum.T3PTLEVEL);
            var floor = AllDcpLevel.Find(p => p.Id.Equals(intFloorId));
            if (floor != null)
            {
                return floor.FloorNo;
            }
            return -1;
        }

        /// <summary>
        /// 通过楼层的序号获取楼层编号
        /// </summary>
        /// <param name="intFloorNo">楼层编号</param>
        /// <returns></returns>
        public static int GetStructFloorId(this int intFloorNo)
        {
            if (intFloorNo <= 0)
            {
                intFloorNo = 1;
            }
            Document doc = ExternalDataWrapper.Current.Doc;
            int floorId = -1;
            List<Level> levels = GetStructFloorLevel();
            if (levels.Count > 0)
            {
                if (intFloorNo - 1 < levels.Count)
                {
                    floorId = ElementDataStorage.GetElementData<int>(levels[intFloorNo - 1], DataEnum.T3PTLEVEL);
                }
            }
            else
            {
                // Used only when no tagged Revit level exists. It picks the entry at the same
                // position in the stored T3PTDCPLevel dictionary's key order and reads the floor
                // id before the first semicolon.
                var dcpFloors = ElementDataStorage.GetElementData<string, string>(
                    doc.ProjectInformation, DataEnum.T3PTDCPLevel);
                if (dcpFloors != null && intFloorNo - 1 < dcpFloors.Count)
                {
                    string handle = dcpFloors.Keys.ToList()[intFloorNo - 1];
                    string str = dcpFloors[handle];
                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] temp = str.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (temp.Length > 1)
                        {
                            floorId = temp[0].ToInt();
                        }
                    }
                }
            }
            return floorId;
        }

        public static XYZ GetDcpProjectBasePoint()
        {
            // The stored text is converted with ToXYZ; the offset and angle below are read from
            // the project information in the same way.
            XYZ basePt = ElementDataStorage.GetElementData<string>(
                ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.DCPProjectBasePoint).ToXYZ(1, false);
            return basePt;
        }

        public static XYZ GetDcpProjectOffset()
        {
            XYZ offset = ElementDataStorage.GetElementData<string>(
                ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.DCPProjectOffset).ToXYZ(1, false);
            return offset;
        }

        public static double GetDcpProjectAngle()
        {
            double dblAngle = ElementDataStorage.GetElementData<string>(
                ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.DCPProjectAngle).ToDouble();
            return dblAngle;
        }
    }
}
