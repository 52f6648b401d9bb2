/*
 * Result record for a finished import: the plugin name, the product mark, the kind of import and
 * whether all structure data was generated.
 */
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using Zentanor.T3ptEntityData.Db.Axis;
using Zentanor.T3ptEntityData.Db;

namespace Zentanor.T3ptEntityData.Observer
{
    public class DataReturnImportFilished
    {
        public string mPluginName;
        public string mProudctMark;
        /// <summary>
        /// 导入数据标识，对应类型：
        /// 7101=建筑专业导入
        /// 7102=交互导入
        /// </summary>
        public long mImportType; 
        /// <summary>
        /// 已经生成所有的结构数据
        /// </summary>
        public bool oSuccess;

        /// <summary>
        /// Starts as an unnamed import of type 0, which is neither of the listed codes, and not yet
        /// successful, so a sender must set these fields.
        /// </summary>
        public DataReturnImportFilished()
        {
            this.mPluginName = "";
            this.mProudctMark = "";
            mImportType = 0;
            oSuccess = false;
        }
    }

}
