using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using Zentanor.T3ptEntityData.Db.Axis;
using Zentanor.T3ptEntityData.DCPData;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;

namespace ZENTANOR.T3ptToRevit.T3PT.DataManage
{
    /// <summary>
    /// dcp数据：数据中心里的楼层、梁、支撑、柱、墙、板、轴线与节点，新建时一次读出
    /// </summary>
    public class DCPData
    {
        /// <summary>
        /// 楼层
        /// </summary>
        public List<TDbPFloor> ListPFloor { get; private set; }

        /// <summary>
        /// 梁（分跨）
        /// </summary>
        public List<TDbDcpPBeam> ListDcpPBeam { get; private set; }

        /// <summary>
        /// 梁（合并梁）
        /// </summary>
        public List<TDbDcpBeam> ListDcpBeam { get; private set; }

        /// <summary>
        /// 支撑
        /// </summary>
        public List<TDbDcpPBrace> ListDcpPBrace { get; private set; }

        /// <summary>
        /// 柱
        /// </summary>
        public List<TDbDcpPColumn> ListDcpPColumn { get; private set; }

        /// <summary>
        /// 墙及其洞口
        /// </summary>
        public List<DcpWallData> ListDcpWalls { get; private set; }

        /// <summary>
        /// 板及其边与洞口
        /// </summary>
        public List<DcpSlabData> ListDCPSlabs { get; private set; }

        /// <summary>
        /// 轴线
        /// </summary>
        public List<TDbDcpPAxis> ListDcpPGrid { get; private set; }

        /// <summary>
        /// 节点：节点号 -> "x,y,z;楼层号"（API单位）
        /// </summary>
        public Dictionary<string, string> DicAllNode { get; private set; }

        public DCPData()
        {
            ListPFloor = Read("CDataPFloor", RClrOfcep_Db_Post.getData_PFloor);
            ListDcpPBeam = Read("CDataDcpPBeam", RClrZENTANOR_ZentanorDCP_Db.getData_DcpPBeam);
            ListDcpBeam = Read("CDataDcpBeam", RClrZENTANOR_ZentanorDCP_Db.getData_DcpBeam);
            ListDcpPBrace = Read("CDataDcpPBrace", RClrZENTANOR_ZentanorDCP_Db.getData_DcpPBrace);
            ListDcpPColumn = Read("CDataDcpPColumn", RClrZENTANOR_ZentanorDCP_Db.getData_DcpPColumn);
            ListDcpPGrid = Read("CDataDcpPAxis", RClrZENTANOR_ZentanorDCP_Db.getData_DcpPAxis);
            ListDcpWalls = Read("CDataDcpPWall", id => new DcpWallData
            {
                Id = id,
                DcpWall = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPWall(id),
                DicWallOpenIds = LinkedWith(id, "CDataDcpPWallHole"),
            });
            ListDCPSlabs = Read("CDataDcpPSlab", id => new DcpSlabData
            {
                Id = id,
                Slab = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPSlab(id),
                DicSlabEdgeIds = LinkedWith(id, "CDataDcpPSlabEdge"),
                DicSlabOpenIds = LinkedWith(id, "CDataDcpPSlabHole"),
            });
            DicAllNode = new Dictionary<string, string>();
            foreach (int id in RClrOcDataBase.GetKeyMap("CDataPNode").Keys)
            {
                TDbPNode node = RClrOfcep_Db_Post.getData_PNode(id);
                DicAllNode.Add(id.ToString(), string.Format("{0},{1},{2};{3}", node.mCenter.X.ConvertToAPI(), node.mCenter.Y.ConvertToAPI(), node.mCenter.Z.ConvertToAPI(), node.mIdFloor));
            }
        }

        private static List<T> Read<T>(string className, System.Func<int, T> getData)
        {
            List<T> result = new List<T>();
            foreach (int id in RClrOcDataBase.GetKeyMap(className).Keys)
            {
                result.Add(getData(id));
            }
            return result;
        }

        private static SortedDictionary<int, int> LinkedWith(int id, string className)
        {
            return RClrOcDataBase.GetKeyMapByLinkData_ByHandle(id, RClrOcDataBase.GetKeyMap(className));
        }
    }

    /// <summary>
    /// dcp墙及其洞口
    /// </summary>
    public class DcpWallData
    {
        public int Id { get; set; }
        public TDbDcpPWall DcpWall { get; set; }
        public SortedDictionary<int, int> DicWallOpenIds { get; set; }
    }

    /// <summary>
    /// dcp板及其边与洞口
    /// </summary>
    public class DcpSlabData
    {
        public int Id { get; set; }
        public TDbDcpPSlab Slab { get; set; }
        public SortedDictionary<int, int> DicSlabEdgeIds { get; set; }
        public SortedDictionary<int, int> DicSlabOpenIds { get; set; }
    }
}
