// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: the figure object database (lines, texts, dimensions ...
// that the engine's drawing commands put there; those commands are stand-ins here, see
// ClrOfcep_UPI_Menu). Records are read the same way as in the model database.
using System.Collections.Generic;
using System.Linq;
using Zentanor.T3ptEntityData.Data.Figure.Dimension;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using Zentanor.T3ptEntityData.Data.Figure.User;

namespace OFCEP.Figure
{
    public class ClrOcDbFigureObjectServer
    {
        public static void GetKeyMapByFilter(string eType, SortedDictionary<int, int> keysIn, SortedDictionary<int, int> re)
        {
            OcDataStore.Figure.Filter(eType, keysIn, re);
        }

        public static void GetKeyMap(string str, SortedDictionary<int, int> data, int mode)
        {
            OcDataStore.Figure.Keys(str, data);
        }

        /// <summary>Returns how many values were put in parm (0 when key is not a figure of the class eType).</summary>
        public static int GetParameterMap(string eType, int key, Dictionary<string, string> parm, int mode)
        {
            int count = parm.Count;
            if (OcDataStore.Figure.ClassName(key, false) == eType)
            {
                OcDataStore.Figure.Parameters(key, parm);
            }
            return parm.Count - count;
        }

        /// <summary>One line "handle:Class-ShowName" per key that names a figure.</summary>
        public static string GetKeyMapMessage(SortedDictionary<int, int> keys)
        {
            return string.Join("\r\n", keys.Keys.Where(k => OcDataStore.Figure.ClassName(k, true) != null)
                .Select(k => k + ":" + OcDataStore.Figure.ClassName(k, true)));
        }

        /// <summary>Empties the figure database; returns the number of figures removed.</summary>
        public static int RemoveData()
        {
            return OcDataStore.Figure.RemoveAll();
        }

        public static void getData_TDbIndex(int handle, TDbIndex data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbArc(int handle, TDbArc data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbLine(int handle, TDbLine data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbPolyLine(int handle, TDbPolyLine data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbAlignedDimension(int handle, TDbAlignedDimension data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbLeader(int handle, TDbLeader data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbText(int handle, TDbText data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbWeldTable2D(int handle, TDbWeldTable2D data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }

        public static void getData_TDbLayer(int handle, TDbLayer data)
        {
            OcDataStore.Figure.Fill(handle, data);
        }
    }
}
