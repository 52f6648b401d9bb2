// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: sections, thicknesses and materials of the model database.
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;

namespace OFCEP.Database
{
    public class ClrOfcepB_Property
    {
        public static int AddSect(TDbSect dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataSect", dataR, re);
        }

        public static int AddThick(TDbThick dataR, clrMetaOprationReturn re)
        {
            return OcDataStore.Data.Add("CDataThick", dataR, re);
        }

        /// <summary>The Tr_ adds store the same record; every add here takes part in the open transaction.</summary>
        public static int Tr_AddSect(TDbSect dataR, clrMetaOprationReturn re)
        {
            return AddSect(dataR, re);
        }

        public static int Tr_AddThick(TDbThick dataR, clrMetaOprationReturn re)
        {
            return AddThick(dataR, re);
        }

        public static void getData_Material(int handle, TDbMaterial data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_Sect(int handle, TDbSect data)
        {
            OcDataStore.Data.Fill(handle, data);
        }

        public static void getData_Thick(int handle, TDbThick data)
        {
            OcDataStore.Data.Fill(handle, data);
        }
    }
}
