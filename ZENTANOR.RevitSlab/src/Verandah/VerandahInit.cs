using System.Data;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSlab.Verandah
{
    /// <summary>
    /// 阳台、阳台梁与阳台墙样式的基类：参数表（参数名、默认值（毫米）、可选值）与轮廓线集
    /// </summary>
    public class VerandahInit
    {
        /// <summary>
        /// 参数表：ParamName、DefaultValue、ParamValue（可选值 int[]）
        /// </summary>
        protected DataTable m_Table;

        /// <summary>
        /// 阳台轮廓线
        /// </summary>
        protected CurveArray m_Curves = new CurveArray();

        public VerandahInit()
        {
            m_Table = new DataTable();
            m_Table.Columns.Add("ParamName", typeof(string));
            m_Table.Columns.Add("DefaultValue", typeof(int));
            m_Table.Columns.Add("ParamValue", typeof(int[]));
        }
    }
}
