/*
 * Starts Castle ActiveRecord over NHibernate against SQL Server for the management data, building
 * the configuration in code. Initialize takes a connection string and a flag that chooses which
 * entity assemblies are mapped. The static IsInitialized flag records a finished start. A repeat
 * call resets ActiveRecord and starts it again, so the connection or mode can be switched at run
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework.Config;
using ZENTANOR.DotNetDll.Configration;

namespace ZENTANOR.XTManageTools.DataModel
{
    /// <summary>
    /// 初始化存储对象.
    /// </summary>
    public class InitializeData
    {
        /// <summary>
        /// Set to true only after a successful start and cleared on failure, so a failed start is
        /// tried again in full on the next call.
        /// </summary>
        private static bool IsInitialized = false;

        /// <summary>
        /// The connection to the management centre's database: the setting XTManage.ConnectString
        /// (AppConfig, ZENTANOR.Revit.exe.config beside the add-in assemblies), else the server on
        /// this machine.
        /// </summary>
        public static string ConnectionString
        {
            get { return AppConfig.Default["XTManage.ConnectString"] ?? "Database=ZENTANOR_XTManage;Data Source=localhost;User Id=sa;Password=PASSWORD_PLACEHOLDER"; }
        }

        /// <summary>
        /// 初始化.
        /// </summary>
        static public void Initialize(string strConnectionString, bool isLocal)
        {
            // An earlier start is reset here, so the block below runs on every call, each time
            // with the given connection string and assembly set.
            if (IsInitialized)
            {
                ActiveRecordStarter.ResetInitializationFlag();
                IsInitialized = false;
            }
            if (!IsInitialized)
            {
                try
                {
                    InPlaceConfigurationSource crs = new InPlaceConfigurationSource();
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
                    dic.Add("dialect", "NHibernate.Dialect.MsSql2005Dialect");
                    dic.Add("connection.driver_class", "NHibernate.Driver.SqlClientDriver");
                    dic.Add("proxyfactory.factory_class", "NHibernate.ByteCode.Castle.ProxyFactoryFactory, NHibernate.ByteCode.Castle");
                    dic.Add("connection.connection_string", strConnectionString);
                    // Because they are registered for ActiveRecordBase, these settings apply to
                    // every ActiveRecord type in the mapped assemblies.
                    crs.Add(typeof(ActiveRecordBase), dic);
                    List<Assembly> assemblies = new List<Assembly>();

                    // The common assembly is mapped in both modes.
                    assemblies.Add(Assembly.Load("ZENTANOR.XTManage.Common"));
                    // Local mode maps entities from this tools assembly; otherwise the two
                    // shared data-model assemblies supply them.
                    if (isLocal)
                        assemblies.Add(Assembly.Load("ZENTANOR.XTManageToolsR14"));
                    else
                    {
                        assemblies.Add(Assembly.Load("ZENTANOR.BaseInfo.DataModel"));
                        assemblies.Add(Assembly.Load("ZENTANOR.XTCenter.DataModel"));
                    }

                    // Clearing the flag again lets Initialize run even when ActiveRecord was
                    // already started by other code in the process.
                    ActiveRecordStarter.ResetInitializationFlag();


                    // No extra types are passed, so only the entity types found in the loaded
                    // assemblies are mapped.
                    ActiveRecordStarter.Initialize(assemblies.ToArray(), crs, new Type[] { });

                    IsInitialized = true;
                }
                catch (Exception er)
                {
                    IsInitialized = false;
                    throw er;
                }
            }
        }
    }
}
