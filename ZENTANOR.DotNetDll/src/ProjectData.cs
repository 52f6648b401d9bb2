using System;
using System.Collections.Generic;
using System.Data;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// project中各个类的data,因为类之间要做binary serialization,因此所有类必须标注[serializable]
    /// </summary>
    [Serializable]
    public class ProjectData
    {
        /// <summary>
        /// String lists
        /// </summary>
        public List<String> ListStr;
        /// <summary>
        /// DataTable
        /// </summary>
        public List<DataTable> ListDtObj;
        /// <summary>
        /// others
        /// </summary>
        public object OtherObj;
    }
}
