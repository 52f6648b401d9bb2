// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: the merged beams of the model database.
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData;

namespace OFCEP.Database
{
    public class ClrZENTANOR_ZentanorDCP_Db
    {
        public static int AddDcpBeam(TDbDcpBeam dataR, TDbMemb_ZentanorDCP dataMemb, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.AddWithMemb("CDataDcpBeam", dataR, "CDataMemb_ZentanorDCP", dataMemb, re);
        }

        public static void getData_DcpBeam(int handle, TDbDcpBeam data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_Memb_ZentanorDCP(int handle, TDbMemb_ZentanorDCP data)
        {
            OcDataStore.Data.Fill(handle, data);
        }
    }
}
