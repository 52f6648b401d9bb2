/*
 * Loads structural model data from three kinds of input and turns it into tables, frame members
 * and typed records for the Revit conversion. GetProjData restores a serialized ProjectData and
 * spreads its tables, by position, over static DataTable slots; GetProjDataFrame takes only the
 * last table. GetIData and GetAData walk a text report heading by heading through GetItemData,
 * sharing one forward-moving line index, and build FrameData beams and columns from node,
 * connection, eccentricity, section and angle blocks. GetRitFileData filters a star-sectioned file
 * once, and each reader such as GetNote, GetSection or GetElement pulls its own block from those
 * lines through GetItemByType.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter
{
    public class ProjectDeal
    {
        public static string AppName = "示例软件";
        /// <summary>
        /// An empty string means the path is not yet resolved; AppPath fills it on first read.
        /// </summary>
        private static string m_AppPath = "";
        /// <summary>
        /// 程序目录
        /// </summary>
        public static string AppPath
        {
            get
            {
                // The path is resolved lazily and then cached: the first read takes the folder of
                // the executing assembly, and later reads return the stored value. Assigning an
                // empty string through the setter makes the next read resolve it again.
                if (m_AppPath.Length == 0)
                {
                    m_AppPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
                return m_AppPath;
            }
            set { m_AppPath = value; }
        }

        public static int FloorBeam = 0;
        public static int FloorColumn = 0;
        public static int FloorWall = 0;

        #region 拆分出来的属性
        /// <summary>
        /// Every table slot is static, so one loaded project is shared by all callers in the
        /// process. Each slot stays null until GetProjData or its setter assigns it.
        /// </summary>
        static DataTable m_DtGrid = null;
        /// <summary>
        /// 轴网
        /// </summary>
        public static DataTable DtGrid
        {
            get { return m_DtGrid; }
            set { m_DtGrid = value; }
        }


        static DataTable m_DtLevel = null;
        /// <summary>
        /// 楼层
        /// </summary>
        public static DataTable DtLevel
        {
            get { return m_DtLevel; }
            set { m_DtLevel = value; }
        }

        // 梁数据表
        static DataTable m_DtBeam = null;
        /// <summary>
        /// 梁工况
        /// </summary>
        public static DataTable DtBeam
        {
            get { return m_DtBeam; }
            set { m_DtBeam = value; }
        }


        static DataTable m_DtColumn = null;
        /// <summary>
        /// 柱工况
        /// </summary>
        public static DataTable DtColumn
        {
            get { return m_DtColumn; }
            set { m_DtColumn = value; }
        }


        static DataTable m_DtWallJLQ = null;
        /// <summary>
        /// 剪力墙
        /// </summary>
        public static DataTable DtWallJLQ
        {
            get { return m_DtWallJLQ; }
            set { m_DtWallJLQ = value; }
        }

        static DataTable m_DtWallJLQMember = null;
        /// <summary>
        /// 剪力墙构件
        /// </summary>
        public static DataTable DtWallJLQMember
        {
            get { return m_DtWallJLQMember; }
            set { m_DtWallJLQMember = value; }
        }

        static DataTable m_DtWallAZ = null;
        /// <summary>
        /// 暗柱
        /// </summary>
        public static DataTable DtWallAZ
        {
            get { return m_DtWallAZ; }
            set { m_DtWallAZ = value; }
        }

        static DataTable m_DtWallAZLimb = null;
        /// <summary>
        /// 暗柱矩形边
        /// </summary>
        public static DataTable DtWallAZLimb
        {
            get { return m_DtWallAZLimb; }
            set { m_DtWallAZLimb = value; }
        }

        static DataTable m_DtWallAZEnd = null;
        /// <summary>
        /// 暗柱端边
        /// </summary>
        public static DataTable DtWallAZEnd
        {
            get { return m_DtWallAZEnd; }
            set { m_DtWallAZEnd = value; }
        }

        static DataTable m_DtWallQ = null;
        /// <summary>
        /// 墙体
        /// </summary>
        public static DataTable DtWallQ
        {
            get { return m_DtWallQ; }
            set { m_DtWallQ = value; }
        }

        static DataTable m_DtWallLL = null;
        /// <summary>
        /// 连梁
        /// </summary>
        public static DataTable DtWallLL
        {
            get { return m_DtWallLL; }
            set { m_DtWallLL = value; }
        }

        static DataTable m_DtSlab = null;
        /// <summary>
        /// 平板（板洞）
        /// </summary>
        public static DataTable DtSlab
        {
            get { return m_DtSlab; }
            set { m_DtSlab = value; }
        }

        static DataTable m_DtSlabBorder = null;
        /// <summary>
        /// 平板边线
        /// </summary>
        public static DataTable DtSlabBorder
        {
            get { return m_DtSlabBorder; }
            set { m_DtSlabBorder = value; }
        }

        #endregion

        #region 转换
        //将数据中心T3pt工程信息财归零(为了下一个工程的转换)
        public static void ClearData()
        {
            // Sets m_DtGrid, m_DtLevel, m_DtBeam, m_DtColumn, m_DtWallAZ, m_DtWallQ and m_DtWallLL
            // to null. The other slots keep their values until GetProjData overwrites them.
            m_DtGrid = null;
            m_DtLevel = null;
            m_DtBeam = null;
            m_DtColumn = null;
            m_DtWallAZ = null;
            m_DtWallQ = null;
            m_DtWallLL = null;
        }
        //反序列化
        public static void GetProjData(string strProjFile)
        {
            ProjectData projdBusiness = SerializerHelper.GetProjData(strProjFile) as ProjectData;
            // Tables are matched to slots by position alone. ListDtObj must hold at least 13
            // tables in exactly this order: grid, level, beam, column, then the shear-wall, wall
            // and slab tables. Otherwise indexing throws, or tables land in the wrong property.
            List<DataTable> listdt = projdBusiness.ListDtObj;
            m_DtGrid = listdt[0];
            m_DtLevel = listdt[1];
            m_DtBeam = listdt[2];
            m_DtColumn = listdt[3];
            m_DtWallJLQ = listdt[4];
            m_DtWallJLQMember = listdt[5];
            m_DtWallAZ = listdt[6];
            m_DtWallAZLimb = listdt[7];
            m_DtWallAZEnd = listdt[8];
            m_DtWallQ = listdt[9];
            m_DtWallLL = listdt[10];
            m_DtSlab = listdt[11];
            m_DtSlabBorder = listdt[12];
        }
        #endregion

        #region 钢结构
        /// <summary>
        /// Filled by GetProjDataFrame with the last table of a deserialized ProjectData, not by
        /// GetProjData.
        /// </summary>
        static DataTable m_DtFrame = null;
        /// <summary>
        /// 钢框架表
        /// </summary>
        public static DataTable DtFrame
        {
            get { return m_DtFrame; }
            set { m_DtFrame = value; }
        }
        /// <summary>
        /// 读取A文件中节点坐标数据
        /// </summary>
        /// <param name="strDatFile">文件路径</param>
        /// <returns>坐标数据</returns>
        public static List<ZentanorXYZ> GetAData(string strDatFile)
        {
            List<string> listText = new List<string>();
            // Lines are trimmed and blank ones dropped, so the headings passed to GetItemData must
            // equal the trimmed text exactly.
            string[] texts = File.ReadAllLines(strDatFile, Encoding.Default);
            foreach (string text in texts)
            {
                string newtext = text.Trim();
                if (newtext.Length != 0)
                    listText.Add(newtext);
            }
            int intIndex = 0;
            List<string> strTexts = new List<string>();
            // intIndex is carried between calls. The column-header line is only searched for after
            // the node heading, so the headings must appear in this order in the file.
            bool isSuccess = GetItemData(listText, ref intIndex, "---- 节点坐标 ----");
            if (!isSuccess)
                return null;
            isSuccess = GetItemData(listText, ref intIndex, "节点号     X      Y        节点号     X      Y        节点号     X      Y", out strTexts);
            if (!isSuccess)
                return null;
            List<ZentanorXYZ> lsOriginalNodes = new List<ZentanorXYZ>();
            foreach (string strText in strTexts)
            {
                // After the parentheses are removed, each line holds repeated triplets of node
                // number, X and Y. For example, "1 (0.0) (2.5) 2 (3.0) (0.0)" gives six tokens and
                // 6 / 3 = 2 entries. Tokens left over from an incomplete triplet are ignored by
                // the integer division.
                string strNew = strText.Replace("(", "").Replace(")", "");
                string[] strTemp = strNew.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int intCount = strTemp.Length / 3; // 获取某排序中的轴线数量
                for (int i = 0; i < intCount; i++)
                {
                    double dx = strTemp[i * 3 + 1].ToDouble();
                    double dy = strTemp[i * 3 + 2].ToDouble();
                    // Only entries whose Y reads as exactly zero are kept. In the example above,
                    // node 2 (3.0, 0.0) is added and node 1 is not. The node number at i * 3 is
                    // never read, so the result is ordered by appearance, not by number.
                    if (dy == 0)
                    {
                        ZentanorXYZ item = new ZentanorXYZ(dx, dy);
                        lsOriginalNodes.Add(item);
                    }
                }
            }
            return lsOriginalNodes;
        }
        /// <summary>
        /// Links node sets with consecutive outer keys, node by node. dicAllNode must use the keys
        /// 1..Count, and each inner dictionary must use the keys 1..its Count. With three outer
        /// entries, i runs 0 and 1 and pairs sets (1,2) and (2,3). A pair whose counts differ is
        /// skipped entirely.
        /// </summary>
        public static List<FrameData> GetHData(Dictionary<int, Dictionary<int, ZentanorXYZ>> dicAllNode)
        {
            List<FrameData> lstHData = new List<FrameData>();
            for (int i = 0; i < dicAllNode.Count - 1; i++)
            {
                var dicMyNote = dicAllNode[i + 1];
                var dicMyYNote = dicAllNode[i + 2];
                if (dicMyNote.Count == dicMyYNote.Count)
                {
                    for (int j = 1; j < dicMyNote.Count + 1; j++)
                    {
                        // A node whose z counts as 0 under IsEqual produces no member. Only the
                        // lower set's node is tested; the matching node in the next set is not
                        // checked.
                        if (!dicMyNote[j].z.IsEqual(0))
                        {
                            FrameData m_memberData = new FrameData();
                            // Flag 0 and an empty Section mark these as beam-type members with no
                            // section assigned.
                            m_memberData.Flag = 0;
                            m_memberData.StartPt = dicMyNote[j].XYZToString();
                            m_memberData.EndPt = dicMyYNote[j].XYZToString();
                            m_memberData.Section = "";
                            lstHData.Add(m_memberData);
                        }
                    }
                }
            }
            return lstHData;
        }
        public static List<FrameData> GetIData(string strDatFile, double dHX, out Dictionary<int, ZentanorXYZ> dicNode)
        {
            // dicNode starts as null and is assigned only after the node block parses. If a later
            // heading is missing, the method returns null while dicNode still holds the parsed
            // nodes.
            dicNode = null;
            List<FrameData> lstIData = new List<FrameData>();
            bool isSuccess = true;
            List<string> listText = new List<string>();
            string[] texts = File.ReadAllLines(strDatFile, Encoding.Default);
            foreach (string text in texts)
            {
                string newtext = text.Trim();
                if (newtext.Length != 0)
                    listText.Add(newtext);
            }
            int intIndex = 0;
            List<string> strTexts = new List<string>();
            // The blocks are read strictly in this order: nodes, column and beam connections,
            // eccentricities, standard sections, column angles, beam angles. intIndex never moves
            // back, so a block that appears earlier in the file than the previous one is not
            // found.
            isSuccess = GetItemData(listText, ref intIndex, "---- 节点坐标 ----");
            if (!isSuccess)
                return null;
            isSuccess = GetItemData(listText, ref intIndex, "节点号     X      Y        节点号     X      Y        节点号     X      Y", out strTexts);
            if (!isSuccess)
                return null;
            Dictionary<int, ZentanorXYZ> dicNodes = new Dictionary<int, ZentanorXYZ>();
            foreach (string strText in strTexts)
            {
                string strNew = strText.Replace("(", "").Replace(")", "");
                string[] strTemp = strNew.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int intCount = strTemp.Length / 3; // 获取某排序中的轴线数量
                for (int i = 0; i < intCount; i++)
                {
                    int inum = strTemp[i * 3].ToInt();
                    var dx = strTemp[i * 3 + 1].ToDouble();
                    var dy = strTemp[i * 3 + 2].ToDouble();
                    // The file's X goes into y and its Y into z, both times 1000, while x takes
                    // dHX * 1000 for every node. With dHX = 2, the entry "5 1.2 3.4" gives node 5
                    // = (2000, 1200, 3400).
                    ZentanorXYZ item = new ZentanorXYZ(dHX * 1000, dx * 1000, dy * 1000);
                    // A repeated node number makes Dictionary.Add throw.
                    dicNodes.Add(inum, item);
                }
            }
            dicNode = dicNodes;
            #region 单构件与边界的连接表 
            isSuccess = GetItemData(listText, ref intIndex, "---- 柱关联号 --------");
            if (!isSuccess)
                return null;
            isSuccess = GetItemData(listText, ref intIndex, "柱号   节点Ⅰ  节点Ⅱ     柱号   节点Ⅰ  节点Ⅱ     柱号   节点Ⅰ  节点Ⅱ", out strTexts);
            if (!isSuccess)
                return null;
            Dictionary<int, ZentanorXYZ> dzTmp = new Dictionary<int, ZentanorXYZ>();
            foreach (string strText in strTexts)
            {
                string strNew = strText.Replace("(", "").Replace(")", "");
                string[] strTemp = strNew.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int intCount = strTemp.Length / 3; // 获取某排序中的轴线数量
                for (int i = 0; i < intCount; i++)
                {
                    int columnNo = strTemp[i * 3].ToInt();
                    int dx = strTemp[i * 3 + 1].ToInt();
                    int dy = strTemp[i * 3 + 2].ToInt();
                    // The two node numbers are stored as the x and y of a ZentanorXYZ, start node
                    // in x and end node in y. They are not coordinates; they are turned back into
                    // integers when the members are built.
                    ZentanorXYZ item = new ZentanorXYZ(dx, dy);
                    dzTmp.Add(columnNo, item);
                }
            }
            isSuccess = GetItemData(listText, ref intIndex, "---- 梁关联号 ----");
            if (!isSuccess)
                return null;
            isSuccess = GetItemData(listText, ref intIndex, "梁号    节点Ⅰ  节点Ⅱ     梁号    节点Ⅰ  节点Ⅱ     梁号    节点Ⅰ  节点Ⅱ", out strTexts);
            if (!isSuccess)
                return null;
            Dictionary<int, ZentanorXYZ> dlTmp = new Dictionary<int, ZentanorXYZ>();
            foreach (string strText in strTexts)
            {
                string strNew = strText.Replace("(", "").Replace(")", "");
                string[] strTemp = strNew.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int intCount = strTemp.Length / 3; // 获取某排序中的轴线数量
                for (int i = 0; i < intCount; i++)
                {
                    int beamNo = strTemp[i * 3].ToInt();
                    int dx = strTemp[i * 3 + 1].ToInt();
                    int dy = strTemp[i * 3 + 2].ToInt();
                    ZentanorXYZ item = new ZentanorXYZ(dx, dy);
                    // Beam connections use the same triplet layout as the column block, keyed by
                    // beam number.
                    dlTmp.Add(beamNo, item);
                }
            }
            #endregion
            #region 偏心
            isSuccess = GetItemData(listText, ref intIndex, "---- 柱上下节点偏心 ----");
            if (!isSuccess)
                return null;
            isSuccess = GetItemData(listText, ref intIndex, "节点号  柱偏心值    节点号  柱偏心值    节点号  柱偏心值    节点号  柱偏心值", out strTexts);
            if (!isSuccess)
                return null;
            // Each entry is a pair of node number and value, and the value is scaled by 1000. For
            // example, "7 (0.15)" maps node 7 to 150. Columns add this value to the y of their end
            // nodes.
            Dictionary<int, double> dicPxz = new Dictionary<int, double>();
            foreach (string strText in strTexts)
            {
                string strValue = strText.Replace("(", "").Replace(")", "");
                string[] strArray = strValue.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int intCount = strArray.Length / 2; // 获取某排序中的轴线数量
                for (int i = 0; i < intCount; i++)
                {
                    int nodeNo = strArray[i * 2].ToInt();
                    double dPx = (strArray[i * 2 + 1].ToDouble()) * 1000;
                    dicPxz.Add(nodeNo, dPx);
                }
            }
            #endregion

            #region  07)标准截面关联 截面特性
            isSuccess = GetItemData(listText, ref intIndex, "---- 标准截面信息 ----");
            if (!isSuccess)
                return null;
            // The returned list holds every line up to the next "----" line, and each line
            // describes one section or belongs to the one before it.
            isSuccess = GetItemData(listText, ref intIndex, "1、标准截面类型", out strTexts);
            if (!isSuccess)
                return null;
            Dictionary<int, string> dicSection = new Dictionary<int, string>();
            for (int index = 0; index < strTexts.Count; index++)
            {
                string strText = strTexts[index];
                // Commas are removed as well as parentheses. The stored text is the whole cleaned
                // row, with the section id as token 0 and the type code as token 1.
                string strTextTmp = strText.Replace("(", "").Replace(")", "").Replace(",", "");
                string[] strArray = strTextTmp.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int intSectionID = strArray[0].ToInt();
                int intBridge = strArray[1].ToInt();
                // Codes 1 and 5 fall through to continue and are not stored. Codes 16, 27 and 56
                // store the cleaned row under the section id. Any other code is ignored, so
                // members that refer to it get an empty Section.
                switch (intBridge)
                {
                    case 1:
                        //"工字钢"
                    case 5:
                        //"角钢"
                        continue;
                    case 16:
                        //"16工字钢"
                        dicSection.Add(intSectionID, strTextTmp);
                        break;
                    case 27:
                        //"27 H型钢"
                        dicSection.Add(intSectionID, strTextTmp);
                        break;
                    case 56:
                        //"方钢"
                        dicSection.Add(intSectionID, strTextTmp);
                        // A row with code 56 is followed by one more line of its own. This
                        // increment and the loop's own step skip that line, so it is not parsed as
                        // a new section id.
                        index = index + 1;
                        break;
                    default:
                        break;
                }
            }
            #endregion

            #region 柱布置角度
            isSuccess = GetItemData(listText, ref intIndex, "---- 柱布置截面号,铰接信息,截面布置角度 -----");
            if (!isSuccess)
                return null;
            isSuccess = GetItemData(listText, ref intIndex, "面  号  信息  置角度                 面  号  信息  置角度", out strTexts);
            if (!isSuccess)
                return null;
            Dictionary<int, ZentanorXYZ> dzAngle = new Dictionary<int, ZentanorXYZ>();
            foreach (string strText in strTexts)
            {
                string strValue = strText.Replace("(", "").Replace(")", "");
                string[] strArray = strValue.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Each entry has four tokens: member number, section number, a third token that is
                // not read, and the angle. For example, "3 12 0 90" stores column 3 as (12, 90):
                // the section number in x and the angle in y.
                int intCount = strArray.Length / 4; // 获取某排序中的轴线数量
                for (int i = 0; i < intCount; i++)
                {
                    int columnNo = strArray[i * 4].ToInt();
                    int dsx, dsy;
                    dsx = strArray[i * 4 + 1].ToInt();
                    dsy = strArray[i * 4 + 3].ToInt();
                    ZentanorXYZ item = new ZentanorXYZ(dsx, dsy);
                    dzAngle.Add(columnNo, item);
                }
            }
            #endregion

            #region 梁布置角度
            // The column and beam angle blocks share the same column-header text. Because intIndex
            // has moved past the column block, this search finds the header that follows the beam
            // heading.
            isSuccess = GetItemData(listText, ref intIndex, "---- 梁布置截面号,铰接信息,截面布置角度 -----");
            if (!isSuccess)
                return null;
            isSuccess = GetItemData(listText, ref intIndex, "面  号  信息  置角度                 面  号  信息  置角度", out strTexts);
            if (!isSuccess)
                return null;
            Dictionary<int, ZentanorXYZ> dlAngle = new Dictionary<int, ZentanorXYZ>();
            foreach (string strText in strTexts)
            {
                // GetItemData collects lines until the next "----" line, so a numbered sub-part
                // that starts inside the list ends the beam rows here.
                if (strText == "2、标准截面特性")
                    break;
                string strValue = strText.Replace("(", "").Replace(")", "");
                string[] strArray = strValue.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int intCount = strArray.Length / 4; // 获取某排序中的轴线数量
                for (int i = 0; i < intCount; i++)
                {
                    int beamNo = strArray[i * 4].ToInt();
                    int dsx, dsy;
                    dsx = strArray[i * 4 + 1].ToInt();
                    dsy = strArray[i * 4 + 3].ToInt();
                    ZentanorXYZ item = new ZentanorXYZ(dsx, dsy);
                    dlAngle.Add(beamNo, item);
                }
            }
            #endregion

            #region 构建数据
            // Beams are added first with Flag 0. Their end points come straight from dicNodes with
            // no eccentricity, and Angle is left unset. Each beam number must have an angle entry,
            // and both of its nodes must be in dicNodes; otherwise the lookups throw.
            foreach (var item in dlTmp)
            {
                int beamNo;
                int dsy1, dsy2, nsectionNum;
                beamNo = item.Key;
                // The node numbers were stored as the x and y of a ZentanorXYZ, and here they are
                // read back through ToString and ToInt. This only works while those values stay
                // whole numbers.
                dsy1 = item.Value.x.ToString().ToInt();
                dsy2 = item.Value.y.ToString().ToInt();
                nsectionNum = dlAngle[beamNo].x.ToString().ToInt();
                FrameData modelItem = new FrameData();
                modelItem.Flag = 0;
                modelItem.StartPt = dicNodes[dsy1].XYZToString();
                modelItem.EndPt = dicNodes[dsy2].XYZToString();
                if (dicSection.ContainsKey(nsectionNum))
                    modelItem.Section = dicSection[nsectionNum];
                else
                    modelItem.Section = "";
                lstIData.Add(modelItem);
            }
            foreach (var item in dzTmp)
            {
                int columnNo;
                int dsy1, dsy2, nsectionNum;
                columnNo = item.Key;
                // Columns follow the beams with Flag 1, using the section number from the x of
                // their angle entry and the angle from its y.
                dsy1 = item.Value.x.ToString().ToInt();
                dsy2 = item.Value.y.ToString().ToInt();
                nsectionNum = dzAngle[columnNo].x.ToString().ToInt();
                int nAngle = dzAngle[columnNo].y.ToString().ToInt();
                FrameData modelItem = new FrameData();
                modelItem.Flag = 1;
                // Each column end is shifted in y by its node's eccentricity. Node (2000, 1200,
                // 3400) with eccentricity 150 becomes (2000, 1350, 3400). Every column end node
                // must appear in the eccentricity block.
                ZentanorXYZ pt1 = new ZentanorXYZ(dicNodes[dsy1].x, dicNodes[dsy1].y + dicPxz[dsy1], dicNodes[dsy1].z);
                modelItem.StartPt = pt1.XYZToString();
                ZentanorXYZ pt2 = new ZentanorXYZ(dicNodes[dsy2].x, dicNodes[dsy2].y + dicPxz[dsy2], dicNodes[dsy2].z);
                modelItem.EndPt = pt2.XYZToString();
                // A section number that was skipped or unknown in the section switch leaves the
                // column with an empty Section, as it does for beams.
                if (dicSection.ContainsKey(nsectionNum))
                    modelItem.Section = dicSection[nsectionNum];
                else
                    modelItem.Section = "";
                modelItem.Angle = nAngle;
                lstIData.Add(modelItem);
            }
            #endregion
            return lstIData;
        }
        /// <summary>
        /// 行的解析
        /// </summary>
        /// <param name="listText">下面的数据要排除---开头的</param>
        /// <param name="intIndex"></param>
        /// <param name="strSectionName"></param>
        /// <returns></returns>
        public static bool GetItemData(List<string> listText, ref int intIndex, string strSectionName)
        {
            // An index already at or past the end returns false without searching.
            if (intIndex >= listText.Count)
                return false;
            // Scans forward to the heading line and then leaves the index on the line after it. If
            // the heading never appears, false is returned.
            if (listText[intIndex] != strSectionName)
            {
                do
                {
                    intIndex++;
                    if (intIndex >= listText.Count)
                        return false;
                } while (listText[intIndex] != strSectionName);
            }
            // On success, intIndex points at the first line after the heading, which is where the
            // data-reading overloads begin.
            intIndex++;
            return true;
        }
        public static bool GetItemData(List<string> listText, ref int intIndex, string strSectionName, out string[] strItems)
        {
            // Reads only the single line after the heading: trailing commas are trimmed and the
            // rest is split on commas, so "A,B,C," gives three items. The heading must be present,
            // because this search has no end-of-list check. intIndex finishes just past that one
            // data line.
            strItems = null;
            if (intIndex >= listText.Count)
                return false;
            if (listText[intIndex] != strSectionName)
            {
                do
                {
                    intIndex++;
                } while (listText[intIndex] != strSectionName);
            }
            intIndex++;
            string strText = listText[intIndex].Trim().TrimEnd(new char[] { ',' }); // 去掉行尾逗号
            strItems = strText.Split(new char[] { ',' });
            intIndex++;
            return true;
        }
        public static bool GetItemData(List<string> listText, ref int intIndex, string strSectionName, out List<string> listItem)
        {
            // Collects every line after the heading up to, but not including, the next line that
            // starts with "----". At least one line is always taken. A dashed line must follow the
            // block, and intIndex is left on it so the next heading search starts there.
            listItem = new List<string>();
            if (intIndex >= listText.Count)
                return false;
            if (listText[intIndex] != strSectionName)
            {
                do
                {
                    intIndex++;
                    if (intIndex >= listText.Count)
                        return false;
                } while (listText[intIndex] != strSectionName);
            }
            intIndex++;
            do
            {
                listItem.Add(listText[intIndex]);
                intIndex++;
            } while (!listText[intIndex].StartsWith("----"));
            return true;
        }
        #endregion
        #region 网架
        #region 序列化

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="strProjFile">序列化的文件</param>
        public static void GetProjDataFrame(string strProjFile)
        {
            ProjectData projdBusiness = SerializerHelper.GetProjData(strProjFile) as ProjectData;
            List<DataTable> listdt = projdBusiness.ListDtObj;
            // Only the last table of ListDtObj is used; any earlier tables are ignored here.
            m_DtFrame = listdt[listdt.Count - 1];
        }
        #endregion
        /// <summary>
        /// 在RIT中读取数据
        /// </summary>
        /// <returns></returns>
        public static List<string> GetRitFileData(string strDatFile)
        {
            List<string> listText = new List<string>();
            string[] texts = File.ReadAllLines(strDatFile, Encoding.Default);
            foreach (string text in texts)
            {
                string newtext = text.Trim();
                // Lines are trimmed, and blank lines and lines starting with ";" are dropped. The
                // result is the input that every star-section reader below passes to
                // GetItemByType.
                if (newtext.Length != 0 && !newtext.StartsWith(";"))
                    listText.Add(newtext);
            }
            return listText;
        }
        /// <summary>
        /// 在RIT文件中获得数据
        /// </summary>
        /// <param name="listText"></param>
        /// <returns></returns>
        public static List<string> GetItemByType(List<string> listText, string typeName)
        {
            // Returns the rows that follow a "*Type" marker matching typeName, up to the next
            // marker. It returns null when no marker matches, and an empty list when the matching
            // marker is followed directly by another marker. Rows before the first match are
            // ignored.
            List<string> value = null;
            foreach (string text in listText)
            {
                int mark = text.IndexOf('*');
                if (mark == 0)
                {
                    string tempType = text.Substring(mark + 1);
                    // The text after "*" is trimmed and lowercased, while typeName is only
                    // lowercased. "*node " therefore matches "NODE", but a typeName with
                    // surrounding spaces never matches. A second marker of the same type restarts
                    // the list.
                    if (tempType.ToLower().Trim().Equals(typeName.ToLower()))
                    {
                        value = new List<string>();
                        continue;
                    }
                    else if (value != null)
                    {
                        // A marker of another type after the collected block ends the scan, so
                        // only that first block is returned.
                        break;
                    }
                }
                if (value != null)
                {
                    value.Add(text);
                }
            }
            return value;
        }
        /// <summary>
        /// 获得节点
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, ZentanorXYZ> GetNote(List<string> listText)
        {
            Dictionary<int, ZentanorXYZ> dicResult = new Dictionary<int, ZentanorXYZ>();
            List<string> listNote = GetItemByType(listText, "NODE");
            if (listNote != null && listNote.Count > 0)
            {
                foreach (string textNote in listNote)
                {
                    // Rows are "id,x,y,z". For example, "12,0,3.5,6" maps 12 to (0, 3.5, 6). Rows
                    // with fewer than four fields are skipped, extra fields are ignored, and a
                    // repeated id makes Add throw.
                    string[] arrayStrValue = textNote.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (arrayStrValue.Length >= 4)
                    {
                        int intId = Convert.ToInt32(arrayStrValue[0]);
                        double doubleX = Convert.ToDouble(arrayStrValue[1]);
                        double doubleY = Convert.ToDouble(arrayStrValue[2]);
                        double doubleZ = Convert.ToDouble(arrayStrValue[3]);
                        ZentanorXYZ xyz = new ZentanorXYZ(doubleX, doubleY, doubleZ);
                        dicResult.Add(intId, xyz);
                    }
                }
            }
            return dicResult;
        }
        /// <summary>
        /// 获得材质
        /// </summary>
        /// <param name="listText"></param>
        /// <returns></returns>
        public static List<string> GetMaterial(List<string> listText)
        {
            List<string> listResult = new List<string>();
            List<string> listMaterial = GetItemByType(listText, "MATERIAL");
            if (listMaterial != null && listMaterial.Count > 0)
            {
                foreach (string textMaterial in listMaterial)
                {
                    // All fields of all material rows are flattened into one list in file order,
                    // so row boundaries are not kept.
                    string[] arrayStrValue = textMaterial.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string mData in arrayStrValue)
                    {
                        if (!string.IsNullOrEmpty(mData))
                            listResult.Add(mData);
                    }
                }
            }
            return listResult;
        }
        /// <summary>
        /// 获得截面
        /// </summary>
        /// <param name="listText"></param>
        /// <returns></returns>
        public static Dictionary<int, List<double>> GetSection(List<string> listText)
        {
            Dictionary<int, List<double>> dicResult = new Dictionary<int, List<double>>();
            List<string> listElement = GetItemByType(listText, "SECTION");
            if (listElement != null && listElement.Count > 0)
            {
                foreach (string textElement in listElement)
                {
                    string[] arrayStrValue = textElement.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Field 0 is the id and field 1 is not read. Every field from index 2 on
                    // becomes a double, so "3,name,0,12.5" maps 3 to [1, 12.5].
                    int intId = Convert.ToInt32(arrayStrValue[0]);
                    List<double> listValue = new List<double>();
                    for (int i = 2; i < arrayStrValue.Length; i++)
                    {
                        // A field that is exactly "0" after trimming is stored as 1 instead of
                        // being parsed.
                        if (arrayStrValue[i].Trim().Equals("0"))
                        {
                            listValue.Add(1);
                            continue;
                        }
                        listValue.Add(Convert.ToDouble(arrayStrValue[i]));
                    }
                    dicResult.Add(intId, listValue);
                }
            }
            return dicResult;
        }
        /// <summary>
        /// 获得杆件
        /// </summary>
        /// <param name="listText"></param>
        /// <returns></returns>
        public static List<ElementData> GetElement(List<string> listText)
        {
            List<ElementData> listResult = new List<ElementData>();
            List<string> listElement = GetItemByType(listText, "ELEMENT");
            if (listElement != null && listElement.Count > 0)
            {
                foreach (string mDataAll in listElement)
                {
                    string[] arrayStrValue = mDataAll.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Rows need at least eight fields. Positions 0 to 7 fill Id, TypeId, Material,
                    // Section, StartPt, EndPt, Angle and Bulge in that order, and any further
                    // fields fall to the default branch.
                    if (arrayStrValue.Length >= 8)
                    {
                        ElementData data = new ElementData();
                        for (int i = 0; i < arrayStrValue.Length; i++)
                        {
                            if (string.IsNullOrEmpty(arrayStrValue[i])) { data = null; break; }
                            switch (i)
                            {
                                case 0:
                                    data.Id = Convert.ToInt32(arrayStrValue[i]);
                                    break;
                                case 1:
                                    data.TypeId = arrayStrValue[i];
                                    break;
                                case 2:
                                    data.Material = arrayStrValue[i];
                                    break;
                                case 3:
                                    data.Section = arrayStrValue[i];
                                    break;
                                case 4:
                                    data.StartPt = arrayStrValue[i];
                                    break;
                                case 5:
                                    data.EndPt = arrayStrValue[i];
                                    break;
                                case 6:
                                    data.Angle = Convert.ToDouble(arrayStrValue[i]);
                                    break;
                                case 7:
                                    data.Bulge = Convert.ToDouble(arrayStrValue[i]);
                                    break;
                                default:
                                    break;
                            }
                        }
                        if (data != null)
                            listResult.Add(data);
                    }
                }
            }
            return listResult;
        }
        /// <summary>
        /// 获得单元偏心信息
        /// </summary>
        public static List<EccentricityData> GetEccentricity(List<string> listText)
        {
            List<EccentricityData> listResult = new List<EccentricityData>();
            List<string> listEccData = GetItemByType(listText, "ECCENTRICITY");
            if (listEccData != null && listEccData.Count > 0)
            {
                foreach (string mDataAll in listEccData)
                {
                    string[] arrayStrValue = mDataAll.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Rows are element id, point id and a three-part offset. Rows with fewer than
                    // five fields are skipped.
                    if (arrayStrValue.Length >= 5)
                    {
                        int elementID = Convert.ToInt32(arrayStrValue[0]);
                        int pointID = Convert.ToInt32(arrayStrValue[1]);
                        double doubleX = Convert.ToDouble(arrayStrValue[2]);
                        double doubleY = Convert.ToDouble(arrayStrValue[3]);
                        double doubleZ = Convert.ToDouble(arrayStrValue[4]);
                        ZentanorXYZ xyz = new ZentanorXYZ(doubleX, doubleY, doubleZ);
                        EccentricityData data = new EccentricityData() { ElementID = elementID, PointID = pointID, Eccentricity = xyz };
                        listResult.Add(data);
                    }
                }
            }
            return listResult;
        }
        /// <summary>
        /// 获得塔柱节点偏移
        /// </summary>
        public static List<IJOffsetData> GetIJOffset(List<string> listText)
        {
            List<IJOffsetData> listResult = new List<IJOffsetData>();
            List<string> listOffsetData = GetItemByType(listText, "IJOffset");
            if (listOffsetData != null && listOffsetData.Count > 0)
            {
                foreach (string mDataAll in listOffsetData)
                {
                    string[] arrayStrValue = mDataAll.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (arrayStrValue.Length >= 3)
                    {
                        int elementID = Convert.ToInt32(arrayStrValue[0]);
                        int pointID = Convert.ToInt32(arrayStrValue[1]);
                        double doubleZ = Convert.ToDouble(arrayStrValue[2]);
                        IJOffsetData data = new IJOffsetData() { ElementID = elementID, PointID = pointID, Offset = doubleZ };
                        // Both column widths are read only when a row has five or more fields. A
                        // row with exactly four fields keeps its Offset, and its fourth field is
                        // ignored.
                        if (arrayStrValue.Length > 4)
                        {
                            data.ColumnWidth = Convert.ToDouble(arrayStrValue[3]);
                            data.ColumnWidth2 = Convert.ToDouble(arrayStrValue[4]);
                        }
                        listResult.Add(data);
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// 获得节点连接信息
        /// </summary>
        public static List<JointNodeData> GetJointNode(List<string> listText)
        {
            List<JointNodeData> listResult = new List<JointNodeData>();
            List<string> listJointData = GetItemByType(listText, "JOINTNODE");
            if (listJointData != null && listJointData.Count > 0)
            {
                foreach (string mDataAll in listJointData)
                {
                    string[] arrayStrValue = mDataAll.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Fields 4 and 5 each hold three space-separated numbers. For example,
                    // "1,2,3,4,0 0 1,0 0 0.5" gives Vector (0, 0, 1) and OffSetVector (0, 0, 0.5).
                    // A row where either part has fewer than three numbers is dropped.
                    if (arrayStrValue.Length >= 6)
                    {
                        int id = Convert.ToInt32(arrayStrValue[0]);
                        int groupID = Convert.ToInt32(arrayStrValue[1]);
                        int pointID = Convert.ToInt32(arrayStrValue[2]);
                        int elementID = Convert.ToInt32(arrayStrValue[3]);
                        string[] arrayStrStrValue = arrayStrValue[4].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrayStrStrValue.Length >= 3)
                        {
                            ZentanorXYZ vector = new ZentanorXYZ(Convert.ToDouble(arrayStrStrValue[0]), Convert.ToDouble(arrayStrStrValue[1]), Convert.ToDouble(arrayStrStrValue[2]));
                            string[] arraySingStrVauleTwo = arrayStrValue[5].Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (arraySingStrVauleTwo.Length >= 3)
                            {
                                ZentanorXYZ vectorTwo = new ZentanorXYZ(Convert.ToDouble(arraySingStrVauleTwo[0]), Convert.ToDouble(arraySingStrVauleTwo[1]), Convert.ToDouble(arraySingStrVauleTwo[2]));
                                JointNodeData data = new JointNodeData()
                                {
                                    Id = id,
                                    GroupId = groupID,
                                    ElementID = elementID,
                                    PointID = pointID,
                                    Vector = vector,
                                    OffSetVector = vectorTwo
                                };
                                listResult.Add(data);
                            }
                        }
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// 获得节点连接信息ACCESSORY
        /// </summary>
        public static List<JointBase> GetAccessory(List<string> listText)
        {
            // All parsing of the accessory block is done by LoadDataManage.GetAccessory.
            return LoadDataManage.GetAccessory(listText);
        }

        /// <summary>
        /// 获取板厚参数
        /// </summary>
        /// <param name="listText"></param>
        /// <returns></returns>
        private static List<BoardThick> GetThick(List<string> listText)
        {
            List<BoardThick> listResult = new List<BoardThick>();
            List<string> listThick = GetItemByType(listText, "THICK");
            if (listThick != null && listThick.Count > 0)
            {
                foreach (string mDataAll in listThick)
                {
                    BoardThick data = new BoardThick();
                    string[] arrayStrValue = mDataAll.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Rows are id, name and thickness. Rows with fewer than three fields are
                    // skipped.
                    if (arrayStrValue.Length >= 3)
                    {
                        int intId = Convert.ToInt32(arrayStrValue[0]);
                        string strName = arrayStrValue[1];
                        double doubleValue = Convert.ToDouble(arrayStrValue[2]);
                        data.Id = intId;
                        data.Name = strName;
                        data.Thick = doubleValue;
                        listResult.Add(data);
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// 获得楼层信息
        /// </summary>
        /// <param name="listText"></param>
        /// <returns></returns>
        public static List<Entity> GetFloor(List<string> listText)
        {
            List<Entity> listResult = new List<Entity>();
            List<string> listFloor = GetItemByType(listText, "FLOOR");
            if (listFloor != null && listFloor.Count > 0)
            {
                // Names come from the order of accepted rows, not from the ids. The first accepted
                // row becomes "底层", the next "1层", then "2层", and so on. Rejected rows do not
                // advance the counter.
                int floorLev = 0;
                foreach (string mDataAll in listFloor)
                {
                    Entity data = new Entity();
                    string[] arrayStrValue = mDataAll.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (arrayStrValue.Length >= 5)
                    {
                        int intId = Convert.ToInt32(arrayStrValue[0]);
                        string strName = floorLev.ToString();
                        if (floorLev.Equals(0))
                        {
                            strName = "底";
                        }
                        strName += "层";
                        floorLev++;
                        // The height is read from field 4 and passed through ConvertToAPI; fields
                        // 1 to 3 are not read.
                        double doubleValue = Convert.ToDouble(arrayStrValue[4]);
                        data.Id = intId;
                        data.Name = strName;
                        data.Height = doubleValue.ConvertToAPI();
                        data.TypeId = EntityType.LEVEL;
                        listResult.Add(data);
                    }
                }
            }
            return listResult;
        }
        /// <summary>
        /// 读取梁两端释放情况
        /// </summary>
        /// <param name="listText"></param>
        /// <returns></returns>
        public static List<BeamLJType> GetBeamLJType(List<string> listText)
        {
            List<BeamLJType> listResult = new List<BeamLJType>();
            List<string> listBeamLJType = GetItemByType(listText, "RELEASE");
            if (listBeamLJType != null && listBeamLJType.Count > 0)
            {
                foreach (string mDataAll in listBeamLJType)
                {
                    BeamLJType data = new BeamLJType();
                    string[] arrayStrValue = mDataAll.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (arrayStrValue.Length >= 3)
                    {
                        int intId = Convert.ToInt32(arrayStrValue[0]);
                        data.Id = intId;
                        // A field equal to "0" after trimming sets the flag to true, and any other
                        // value sets it to false.
                        data.StartIsGJ = arrayStrValue[1].Trim().Equals("0");
                        data.EndIsGJ = arrayStrValue[2].Trim().Equals("0");
                        listResult.Add(data);
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// 由字符串获得节点类型
        /// </summary>
        private static JointType GetTypeByStr(string str)
        {
            JointType result;
            // The text is trimmed and uppercased before Enum.TryParse. Any string that does not
            // parse falls back to BOLTGROUP.
            if (!Enum.TryParse<JointType>(str.Trim().ToUpper(), out result))
            {
                result = JointType.BOLTGROUP;
            }
            return result;
        }
        #endregion
    }
}
