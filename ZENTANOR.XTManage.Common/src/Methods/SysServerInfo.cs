using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common.DataModel;

namespace ZENTANOR.XTManage.Common.Methods
{
    /// <summary>
    /// The file servers (Pub_Server_Tb) that the projects' storage areas name.
    /// </summary>
    public static class SysServerInfo
    {
        /// <summary>The server of the id, or null when there is none.</summary>
        public static ServerData GetServerData(string strServerID)
        {
            return ActiveRecordBase<ServerData>.Get(strServerID);
        }
    }
}
