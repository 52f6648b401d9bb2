// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: nodes, floors and member records of the model database.
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;

namespace OFCEP.Database
{
    public class ClrOfcep_Db_Post
    {
        public static int AddPNode(TDbPNode dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataPNode", dataR, re);
        }

        /// <summary>The stored floor carries its own handle in mHandle.</summary>
        public static int AddDcpPFloor(TDbPFloor dataR, clrMetaOprationReturn re)
        {
            int handle = OcDataStore.Data.Add("CDataPFloor", dataR, re);
            OcDataStore.Data.SetMember(handle, "mHandle", handle);
            return handle;
        }

        public static void getData_PFloor(int handle, TDbPFloor data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_PMemb(int handle, TDbPMemb data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_PNode(int handle, TDbPNode data)
        {
            OcDataStore.Data.Fill(handle, data);
        }
    }
}
