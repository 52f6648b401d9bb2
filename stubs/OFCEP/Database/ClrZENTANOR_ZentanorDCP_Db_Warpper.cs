// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: the members, axes, holes, loads and reinforcement of the
// model database. Each record's class is "CData" + the name in the call (CDataDcpPColumn).
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.Db.Axis;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;

namespace OFCEP.Database
{
    public class ClrZENTANOR_ZentanorDCP_Db_Warpper
    {
        /// <summary>
        /// A member is stored with its TDbPMemb (nodes, section): the entity's mMembId names the
        /// member record. Returns the entity's handle, also put in re.
        /// </summary>
        public static int AddDcpPMesh(TDbDcpPMesh dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.AddWithMemb("CDataDcpPMesh", dataR, "CDataPMemb", dataMemb, re);
        }

        public static int AddDcpPBeam(TDbDcpPBeam dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.AddWithMemb("CDataDcpPBeam", dataR, "CDataPMemb", dataMemb, re);
        }

        public static int AddDcpPBrace(TDbDcpPBrace dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.AddWithMemb("CDataDcpPBrace", dataR, "CDataPMemb", dataMemb, re);
        }

        public static int AddDcpPColumn(TDbDcpPColumn dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.AddWithMemb("CDataDcpPColumn", dataR, "CDataPMemb", dataMemb, re);
        }

        public static int AddDcpPSlab(TDbDcpPSlab dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.AddWithMemb("CDataDcpPSlab", dataR, "CDataPMemb", dataMemb, re);
        }

        public static int AddDcpPWall(TDbDcpPWall dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.AddWithMemb("CDataDcpPWall", dataR, "CDataPMemb", dataMemb, re);
        }

        /// <summary>The Tr_ adds store the same records; every add here takes part in the open transaction.</summary>
        public static int Tr_AddDcpPMesh(TDbDcpPMesh dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return AddDcpPMesh(dataR, dataMemb, re);
        }

        public static int Tr_AddDcpPBeam(TDbDcpPBeam dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return AddDcpPBeam(dataR, dataMemb, re);
        }

        public static int Tr_AddDcpPBrace(TDbDcpPBrace dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return AddDcpPBrace(dataR, dataMemb, re);
        }

        public static int Tr_AddDcpPColumn(TDbDcpPColumn dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return AddDcpPColumn(dataR, dataMemb, re);
        }

        public static int Tr_AddDcpPSlab(TDbDcpPSlab dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return AddDcpPSlab(dataR, dataMemb, re);
        }

        public static int Tr_AddDcpPWall(TDbDcpPWall dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return AddDcpPWall(dataR, dataMemb, re);
        }

        public static int AddDcpPAxis(TDbDcpPAxis dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPAxis", dataR, re);
        }

        public static int AddDcpPAxisGroup(TDbDcpPAxisGroup dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPAxisGroup", dataR, re);
        }

        public static int AddDcpPReinBeam(TDbPReinBeam dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPReinBeam", dataR, re);
        }

        public static int AddDcpPReinColumn(TDbPReinColumn dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPReinColumn", dataR, re);
        }

        public static int AddDcpPReinWall(TDbPReinWall dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPReinWall", dataR, re);
        }

        public static int AddDcpPReinWallBeam(TDbPReinWallBeam dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPReinWallBeam", dataR, re);
        }

        public static int AddDcpPReinWallEndColumn(TDbPReinWallEndColumn dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPReinWallEndColumn", dataR, re);
        }

        public static int AddDcpPSlabEdge(TDbPSlabEdge dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPSlabEdge", dataR, re);
        }

        public static int AddDcpPSlabHole(TDbPSlabHole dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPSlabHole", dataR, re);
        }

        public static int AddDcpPWallBeam(TDbPWallBeam dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPWallBeam", dataR, re);
        }

        public static int AddDcpPWallEndColumn(TDbPWallEndColumn dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPWallEndColumn", dataR, re);
        }

        public static int AddDcpPWallHole(TDbPWallHole dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpPWallHole", dataR, re);
        }

        public static int AddDcpSectHole(TDbSectHole dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataDcpSectHole", dataR, re);
        }

        public static void getData_DcpPBeam(int handle, TDbDcpPBeam data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPBrace(int handle, TDbDcpPBrace data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPColumn(int handle, TDbDcpPColumn data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPSlab(int handle, TDbDcpPSlab data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPWall(int handle, TDbDcpPWall data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPSlabEdge(int handle, TDbPSlabEdge data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPSlabHole(int handle, TDbPSlabHole data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPWallHole(int handle, TDbPWallHole data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpSectHole(int handle, TDbSectHole data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPMesh(int handle, TDbDcpPMesh data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPAreaLoad(int handle, TDbPAreaLoad data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPLoadList(int handle, TDbPLoadList data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPMembLoad(int handle, TDbPMembLoad data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPPointLoad(int handle, TDbPPointLoad data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_LoadCase(int handle, TDbLoadCase data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPReinBeam(int handle, TDbPReinBeam data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPReinColumn(int handle, TDbPReinColumn data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPReinWall(int handle, TDbPReinWall data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPReinWallBeam(int handle, TDbPReinWallBeam data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPReinWallEndColumn(int handle, TDbPReinWallEndColumn data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPAxis(int handle, TDbDcpPAxis data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_DcpPAxisGroup(int handle, TDbDcpPAxisGroup data)
        {
            OcDataStore.Data.Fill(handle, data);
        }
    }
}
