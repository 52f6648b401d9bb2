using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework.Config;
using Zentanor.Tests.XTManageCommon;

namespace Zentanor.Tests.XTManageTools
{
    /// <summary>
    /// The records of the tools part (ZENTANOR.XTManageToolsR14) on the management centre's SQLite
    /// test database (XTDatabase): their columns are added to its tables, and the records of all
    /// four assemblies are mapped together, so the ZENTANOR.XTManage.Common and ZENTANOR.XTCenter.Business tests keep working on it. Clear
    /// empties every table.
    /// </summary>
    internal static class XTToolsDatabase
    {
        private static readonly string[] Assemblies = { "ZENTANOR.XTManage.Common", "ZENTANOR.BaseInfo.DataModel", "ZENTANOR.XTCenter.DataModel", "ZENTANOR.XTManageToolsR14" };
        private static List<string> s_Tables;

        public static void Clear()
        {
            XTDatabase.Clear();
            if (s_Tables == null)
                Open();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + XTDatabase.File))
            {
                conn.Open();
                foreach (string table in s_Tables)
                    XTDatabase.Execute(conn, "DELETE FROM " + table);
            }
        }

        private static void Open()
        {
            s_Tables = new List<string>();
            Assembly tools = Assembly.Load(Assemblies[3]);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + XTDatabase.File))
            {
                conn.Open();
                foreach (Type type in tools.GetTypes().Where(t => t.IsDefined(typeof(ActiveRecordAttribute), false)))
                {
                    string table = ((ActiveRecordAttribute)type.GetCustomAttributes(typeof(ActiveRecordAttribute), false)[0]).Table;
                    s_Tables.Add(table);
                    HashSet<string> have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (SQLiteCommand cmd = new SQLiteCommand("PRAGMA table_info(" + table + ")", conn))
                    using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            have.Add(reader["name"].ToString());
                    }
                    foreach (PropertyInfo prop in type.GetProperties())
                    {
                        PrimaryKeyAttribute pk = (PrimaryKeyAttribute)Attribute.GetCustomAttribute(prop, typeof(PrimaryKeyAttribute));
                        PropertyAttribute pa = (PropertyAttribute)Attribute.GetCustomAttribute(prop, typeof(PropertyAttribute));
                        string column = pk != null ? pk.Column ?? prop.Name : pa != null ? pa.Column ?? prop.Name : null;
                        if (column == null || have.Contains(column))
                            continue;
                        XTDatabase.Execute(conn, have.Count == 0
                            ? "CREATE TABLE " + table + " (" + column + " " + SqlType(prop.PropertyType) + (pk != null ? " PRIMARY KEY)" : ")")
                            : "ALTER TABLE " + table + " ADD COLUMN " + column + " " + SqlType(prop.PropertyType));
                        have.Add(column);
                    }
                }
            }
            InPlaceConfigurationSource source = new InPlaceConfigurationSource();
            source.Add(typeof(ActiveRecordBase), new Dictionary<string, string>
            {
                { "connection.provider", "NHibernate.Connection.DriverConnectionProvider" },
                { "dialect", "NHibernate.Dialect.SQLiteDialect" },
                { "connection.driver_class", "NHibernate.Driver.SQLite20Driver" },
                { "connection.connection_string", "Data Source=" + XTDatabase.File }
            });
            ActiveRecordStarter.ResetInitializationFlag();
            ActiveRecordStarter.Initialize(Assemblies.Select(Assembly.Load).ToArray(), source, new Type[0]);
        }

        private static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
                return "TEXT";
            if (type == typeof(DateTime))
                return "DATETIME";
            return "INTEGER";
        }
    }
}
