// Part of the ActiveRecord replacement (Castle.ActiveRecord), written from its callers: plain SQL
// on the records' database. The SQL names its values {0}, {1}, ...; each is sent as a parameter.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using NHibernate;

namespace Castle.ActiveRecord
{
    public class ActiveRecordDataAccess
    {
        private static readonly Regex Placeholder = new Regex(@"\{(\d+)\}");

        /// <summary>The rows the query returns.</summary>
        public DataTable GetDataTable(string sql, params object[] values)
        {
            return Execute(sql, CommandType.Text, values, cmd =>
            {
                DataTable table = new DataTable();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            });
        }

        /// <summary>The first column of the first row, or null.</summary>
        public object GetSingleValue(string sql, params object[] values)
        {
            return Execute(sql, CommandType.Text, values, cmd => cmd.ExecuteScalar());
        }

        /// <summary>The rows a stored procedure returns; the values are its arguments in order.</summary>
        public DataTable GetDataTableByProc(string procName, params object[] values)
        {
            string call = "EXEC " + procName;
            for (int i = 0; values != null && i < values.Length; i++)
                call += (i == 0 ? " " : ", ") + "{" + i + "}";
            return GetDataTable(call, values);
        }

        private static TResult Execute<TResult>(string sql, CommandType type, object[] values, Func<DbCommand, TResult> run)
        {
            TransactionScope scope = TransactionScope.Current;
            ISession session = scope != null ? scope.Session : ActiveRecordStarter.Factory.OpenSession();
            try
            {
                using (DbCommand cmd = session.Connection.CreateCommand())
                {
                    cmd.CommandType = type;
                    cmd.CommandText = Placeholder.Replace(sql, m => "@p" + m.Groups[1].Value);
                    if (scope != null)
                        scope.Transaction.Enlist(cmd);
                    for (int i = 0; values != null && i < values.Length; i++)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = "@p" + i;
                        p.Value = values[i] ?? DBNull.Value;
                        cmd.Parameters.Add(p);
                    }
                    return run(cmd);
                }
            }
            finally
            {
                if (scope == null)
                    session.Dispose();
            }
        }
    }
}
