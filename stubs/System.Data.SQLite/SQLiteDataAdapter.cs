// Replacement of System.Data.SQLite's SQLiteDataAdapter (stubs/System.Data.SQLite): the standard
// ADO.NET adapter, filling from an SQLiteCommand.
using System.Data.Common;

namespace System.Data.SQLite
{
    public class SQLiteDataAdapter : DbDataAdapter
    {
        public SQLiteDataAdapter()
        {
        }

        public SQLiteDataAdapter(SQLiteCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
