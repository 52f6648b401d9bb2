using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework.Config;

namespace Zentanor.Tests.XTManageCommon
{
    /// <summary>
    /// A SQLite file database with a table for every record class of the management centre
    /// (parts ZENTANOR.XTManage.Common and ZENTANOR.XTCenter.Business), opened once through ActiveRecordStarter as the program opens its
    /// database. Clear empties every table.
    /// </summary>
    internal static class XTDatabase
    {
        private static string s_File;
        private static List<string> s_Tables = new List<string>();

        public static string File
        {
            get { return s_File; }
        }

        public static void Open()
        {
            if (s_File != null)
                return;
            s_File = Path.Combine(Path.GetTempPath(), "xtmanage-" + Guid.NewGuid().ToString("N") + ".db");
            Assembly[] assemblies =
            {
                Assembly.Load("ZENTANOR.XTManage.Common"),
                Assembly.Load("ZENTANOR.BaseInfo.DataModel"),
                Assembly.Load("ZENTANOR.XTCenter.DataModel")
            };
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + s_File))
            {
                conn.Open();
                foreach (Type type in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsDefined(typeof(ActiveRecordAttribute), false)))
                {
                    string table = ((ActiveRecordAttribute)type.GetCustomAttributes(typeof(ActiveRecordAttribute), false)[0]).Table;
                    s_Tables.Add(table);
                    Execute(conn, "CREATE TABLE IF NOT EXISTS " + table + " (" + string.Join(", ", Columns(type)) + ")");
                }
            }
            InPlaceConfigurationSource source = new InPlaceConfigurationSource();
            source.Add(typeof(ActiveRecordBase), new Dictionary<string, string>
            {
                { "connection.provider", "NHibernate.Connection.DriverConnectionProvider" },
                { "dialect", "NHibernate.Dialect.SQLiteDialect" },
                { "connection.driver_class", "NHibernate.Driver.SQLite20Driver" },
                { "connection.connection_string", "Data Source=" + s_File }
            });
            ActiveRecordStarter.ResetInitializationFlag();
            ActiveRecordStarter.Initialize(assemblies, source, new Type[0]);
        }

        public static void Clear()
        {
            Open();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + s_File))
            {
                conn.Open();
                foreach (string table in s_Tables)
                    Execute(conn, "DELETE FROM " + table);
            }
        }

        public static void Execute(SQLiteConnection conn, string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                cmd.ExecuteNonQuery();
        }

        /// <summary>The column definitions of a record class, from its mapping attributes.</summary>
        private static IEnumerable<string> Columns(Type type)
        {
            List<string> names = new List<string>();
            List<string> defs = new List<string>();
            List<string> key = new List<string>();
            foreach (PropertyInfo prop in type.GetProperties())
            {
                PrimaryKeyAttribute pk = (PrimaryKeyAttribute)Attribute.GetCustomAttribute(prop, typeof(PrimaryKeyAttribute));
                PropertyAttribute pa = (PropertyAttribute)Attribute.GetCustomAttribute(prop, typeof(PropertyAttribute));
                if (pk != null)
                {
                    string col = pk.Column ?? prop.Name;
                    names.Add(col);
                    defs.Add(col + (pk.Generator == PrimaryKeyType.Native ? " INTEGER PRIMARY KEY" : " " + SqlType(prop.PropertyType) + " PRIMARY KEY"));
                }
                else if (Attribute.IsDefined(prop, typeof(CompositeKeyAttribute)))
                {
                    foreach (PropertyInfo keyProp in prop.PropertyType.GetProperties().Where(p => Attribute.IsDefined(p, typeof(KeyPropertyAttribute))))
                    {
                        names.Add(keyProp.Name);
                        key.Add(keyProp.Name);
                        defs.Add(keyProp.Name + " " + SqlType(keyProp.PropertyType));
                    }
                }
                else if (pa != null && !names.Contains(pa.Column ?? prop.Name))
                {
                    names.Add(pa.Column ?? prop.Name);
                    defs.Add((pa.Column ?? prop.Name) + " " + SqlType(prop.PropertyType));
                }
                else if (Attribute.IsDefined(prop, typeof(BelongsToAttribute)))
                {
                    string col = ((BelongsToAttribute)Attribute.GetCustomAttribute(prop, typeof(BelongsToAttribute))).Column;
                    if (!names.Contains(col))
                    {
                        names.Add(col);
                        defs.Add(col + " TEXT");
                    }
                }
            }
            if (key.Count > 0)
                defs.Add("PRIMARY KEY (" + string.Join(", ", key) + ")");
            return defs;
        }

        private static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
                return "TEXT";
            if (type == typeof(DateTime))
                return "DATETIME";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                return "REAL";
            return "INTEGER";
        }
    }
}
