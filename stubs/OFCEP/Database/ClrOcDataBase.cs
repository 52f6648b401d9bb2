// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: look-ups in the model database by class, link and handle.
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace OFCEP.Database
{
    public class ClrOcDataBase
    {
        /// <summary>The position of a node record.</summary>
        public static void getData_TDbPoint(int handle, TDbPoint point)
        {
            OcDataStore.Data.Fill(handle, "mCenter", point);
        }

        /// <summary>The plain values of the record key, when it is of the class type.</summary>
        public static void GetParameterMap(string type, int key, Dictionary<string, string> dic, int mode)
        {
            if (OcDataStore.Data.ClassName(key, false) == type)
            {
                OcDataStore.Data.Parameters(key, dic);
            }
        }

        /// <summary>Every record of the class eType, handle to handle.</summary>
        public static void GetKeyMap(string eType, SortedDictionary<int, int> dic, int mode)
        {
            OcDataStore.Data.Keys(eType, dic);
        }

        public static void GetKeyMapByFilter(string eType, SortedDictionary<int, int> keysIn, SortedDictionary<int, int> dic)
        {
            OcDataStore.Data.Filter(eType, keysIn, dic);
        }

        public static void GetKeyMapByLinkData_ByHandle(int idFilter, SortedDictionary<int, int> keysIn, SortedDictionary<int, int> dic)
        {
            OcDataStore.Data.LinkedWith(idFilter, keysIn, dic);
        }

        public static void GetKeyMapByLinkData_ByPoolType(string eType, SortedDictionary<int, int> keysIn, SortedDictionary<int, int> dic)
        {
            OcDataStore.Data.LinkedWithClass(eType, keysIn, dic);
        }

        /// <summary>"Class-ShowName" when fullName, else the class name.</summary>
        public static string getDataClassName(int idInput, bool fullName)
        {
            return OcDataStore.Data.ClassName(idInput, fullName);
        }

        /// <summary>The records of the class eType linked with the record key.</summary>
        public static void GetLinkDataMap_ByHandle(int key, string eType, SortedDictionary<int, int> l, int blnTrans)
        {
            OcDataStore.Data.LinksOf(key, eType, l);
        }
    }
}
