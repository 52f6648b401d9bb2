/*
 * Holds the inputs of a family query: an extension-data type, keyword text, a level ID, an
 * IsAdvance flag and a list of family data records.
 */
using System.Collections.Generic;

namespace ZENTANOR.FamilyDB.Componets
{
    public class QueryData
    {
        /// <summary>
        /// 扩展数据类型
        /// </summary>
        public ZENTANOR.RevitBaseDll.Componets.XDataTypes XDataType { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Keywords { get; set; }

        public string LevelID { get; set; }

        public bool IsAdvance { get; set; }
        public List<DbFamilyData> FamilyDatas { get; set; }
    }
}
