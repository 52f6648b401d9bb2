using System;
using System.IO;
using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.DataService;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// The shared objects of the family library, made on first use: the file services of the
    /// server (LoginUserInfo.LoginServer) and of this machine, and the data buses on the server's
    /// database (SQL Server, its connection string handed out by the server's data service) and on
    /// the local standard library (SQLite, DB\ZENTANOR.LocalData.db under the install folder,
    /// created from the LocalData.sql script when it has no tables yet). Dispose drops them all,
    /// so the next use connects again.
    /// </summary>
    public static class ManageObjects
    {
        private static readonly object SyncObject = new object();
        private static RemoteDataService m_DataService;
        private static LocalDataService m_DataServiceLocal;
        private static SqlFamilyFileBus m_SqlFamilyBus;
        private static SqlFamilyFileBus m_SQLiteFamilyBus;
        private static RoleBus m_SqlRoleBus;

        /// <summary>
        /// 服务器的文件服务；未设置服务器或连接不上时抛出ServerConnectConfigException
        /// </summary>
        public static RemoteDataService DataService
        {
            get
            {
                lock (SyncObject)
                {
                    if (m_DataService == null)
                    {
                        if (string.IsNullOrEmpty(LoginUserInfo.LoginServer))
                        {
                            throw new ServerConnectConfigException();
                        }
                        RemoteDataService service = new RemoteDataService(LoginUserInfo.LoginServer);
                        if (!service.CanOpened())
                        {
                            service.Dispose();
                            throw new ServerConnectConfigException();
                        }
                        m_DataService = service;
                    }
                    return m_DataService;
                }
            }
        }

        /// <summary>
        /// 本机的文件服务
        /// </summary>
        public static LocalDataService DataServiceLocal
        {
            get
            {
                lock (SyncObject)
                {
                    if (m_DataServiceLocal == null)
                    {
                        m_DataServiceLocal = new LocalDataService();
                    }
                    return m_DataServiceLocal;
                }
            }
        }

        /// <summary>
        /// 本地数据用本机的文件服务，其余用服务器的
        /// </summary>
        public static IFileOperate GetDataService(XDataTypes xdataType)
        {
            if (xdataType == XDataTypes.Local)
            {
                return DataServiceLocal;
            }
            return DataService;
        }

        /// <summary>
        /// 服务器数据库的连接串：服务器未配置数据库时抛出ServerNonConfigDatabaseException，
        /// 数据库连接不上时抛出ServerDatabaseConfigException
        /// </summary>
        private static SqlFamilyFileBus CreateServerBus()
        {
            string strConnection = DataService.GetConnectString(string.Empty);
            if (string.IsNullOrEmpty(strConnection))
            {
                throw new ServerNonConfigDatabaseException();
            }
            SqlFamilyFileBus bus = new SqlFamilyFileBus(ProviderTypes.SqlServer, strConnection);
            if (!bus.DataAccess.TestConnected())
            {
                bus.Dispose();
                throw new ServerDatabaseConfigException();
            }
            return bus;
        }

        /// <summary>
        /// 服务器数据库上的族库数据
        /// </summary>
        public static SqlFamilyFileBus SqlFamilyBus
        {
            get
            {
                lock (SyncObject)
                {
                    if (m_SqlFamilyBus == null)
                    {
                        m_SqlFamilyBus = CreateServerBus();
                    }
                    return m_SqlFamilyBus;
                }
            }
        }

        /// <summary>
        /// 服务器数据库上的用户和部门数据，与SqlFamilyBus共用连接
        /// </summary>
        public static RoleBus SqlRoleBus
        {
            get
            {
                lock (SyncObject)
                {
                    if (m_SqlRoleBus == null)
                    {
                        m_SqlRoleBus = new RoleBus(SqlFamilyBus.DataAccess);
                    }
                    return m_SqlRoleBus;
                }
            }
        }

        /// <summary>
        /// 本地标准库上的族库数据
        /// </summary>
        public static SqlFamilyFileBus SQLiteFamilyBus
        {
            get
            {
                lock (SyncObject)
                {
                    if (m_SQLiteFamilyBus == null)
                    {
                        Directory.CreateDirectory(Path.Combine(AppBaseInfo.AppRunPath, "DB"));
                        SqlFamilyFileBus bus = new SqlFamilyFileBus(ProviderTypes.SQLite, DataServiceLocal.GetConnectString(string.Empty));
                        object count = bus.DataAccess.GetSingleValue("SELECT count(1) FROM sqlite_master WHERE type = 'table' AND name = 'Std_Class_Tb'");
                        if (Convert.ToInt32(count) == 0)
                        {
                            bus.DataAccess.ExecuteSql(ReadLocalDataScript());
                        }
                        m_SQLiteFamilyBus = bus;
                    }
                    return m_SQLiteFamilyBus;
                }
            }
        }

        private static string ReadLocalDataScript()
        {
            using (Stream stream = typeof(ManageObjects).Assembly.GetManifestResourceStream("ZENTANOR.FamilyDB.LocalData.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 按数据来源类型分别访问服务器和本地标准库的族库数据
        /// </summary>
        public static SqlDataBase SqlDataBase
        {
            get { return new SqlDataBase(); }
        }

        /// <summary>
        /// 本地图集数据库（DB\ZENTANOR.Atlas.db）的全路径
        /// </summary>
        public static string LocalAtlasDBFullFileName
        {
            get { return Path.Combine(Path.Combine(AppBaseInfo.AppRunPath, "DB"), "ZENTANOR.Atlas.db"); }
        }

        /// <summary>
        /// 能否使用该数据来源：本地数据须能打开本地标准库，其余须已登录服务器
        /// </summary>
        public static bool CheckUserLogin(XDataTypes xdataType)
        {
            if (xdataType == XDataTypes.Local)
            {
                try
                {
                    return SQLiteFamilyBus.DataAccess.TestConnected();
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return LoginUserInfo.IsLogined;
        }

        /// <summary>
        /// 释放全部共享对象
        /// </summary>
        public static void Dispose()
        {
            lock (SyncObject)
            {
                if (m_SqlRoleBus != null) m_SqlRoleBus = null;
                if (m_SqlFamilyBus != null) { m_SqlFamilyBus.Dispose(); m_SqlFamilyBus = null; }
                if (m_SQLiteFamilyBus != null) { m_SQLiteFamilyBus.Dispose(); m_SQLiteFamilyBus = null; }
                if (m_DataService != null) { m_DataService.Dispose(); m_DataService = null; }
                if (m_DataServiceLocal != null) { m_DataServiceLocal.Dispose(); m_DataServiceLocal = null; }
            }
        }
    }
}
