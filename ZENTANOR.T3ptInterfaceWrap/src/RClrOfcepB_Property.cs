/*
 * Exposes section, thickness and material records through OFCEP.Database.ClrOfcepB_Property. The
 * add methods pass the caller's record and clrMetaOprationReturn straight through and return the
 * callee's int unchanged. The Tr_ variants route to separately named callee methods. Each getter
 * builds a fresh record, hands it over together with the handle, and returns that same instance.
 */
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;
using Zentanor.T3ptEntityData.DCPData;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.Db;

namespace ZENTANOR.T3ptInterfaceWrap
{
    public class RClrOfcepB_Property
    {
        public static int AddSect(TDbSect dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrOfcepB_Property.AddSect(dataR, re);

        }
        public static int AddThick(TDbThick dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrOfcepB_Property.AddThick(dataR, re);

        }
        public static int Tr_AddSect(TDbSect dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrOfcepB_Property.Tr_AddSect(dataR, re);

        }
        public static int Tr_AddThick(TDbThick dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrOfcepB_Property.Tr_AddThick(dataR, re);

        }


        public static TDbMaterial getData_Material(int handle)
        {
            // Any result of the callee is discarded and the object is returned regardless, so the
            // return value alone can't show whether the handle matched a stored record.
            TDbMaterial dbData = new TDbMaterial();
            OFCEP.Database.ClrOfcepB_Property.getData_Material(handle, dbData);
            return dbData;
        }

        public static TDbSect getData_Sect(int handle)
        {
            TDbSect dbData = new TDbSect();
            OFCEP.Database.ClrOfcepB_Property.getData_Sect(handle, dbData);
            return dbData;
        }

        public static TDbThick getData_Thick(int handle)
        {
            TDbThick dbData = new TDbThick();
            OFCEP.Database.ClrOfcepB_Property.getData_Thick(handle, dbData);
            return dbData;
        }

    }
}
