using System;
using System.IO;
using Xunit;
using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll.DataAccess;

namespace Zentanor.Tests.DotNetDll
{
    /// <summary>The business base classes over ZentanorDataAccess, on an SQLite file database the test makes.</summary>
    public class DataAccessTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zentanor-dataaccess-" + Guid.NewGuid().ToString("N"));
        private readonly string connection;

        public DataAccessTests()
        {
            Directory.CreateDirectory(folder);
            connection = "Data Source=" + Path.Combine(folder, "system.db") + ";Version=3";
            using (var dataAccess = new ZentanorDataAccess(connection))
            {
                dataAccess.ExecuteSql("CREATE TABLE System_Logging_Tb(Logging_ID TEXT PRIMARY KEY, Title TEXT, Content TEXT, Event_ID TEXT, Module_ID TEXT, XType TEXT, Usr_ID TEXT, CnName TEXT, OperDate TEXT, Machine TEXT, IP TEXT, Remark TEXT)");
                dataAccess.ExecuteSql("CREATE TABLE System_File_Tb(ObjectID TEXT, SerialNo INTEGER, FileName TEXT, ShowName TEXT, Alias TEXT, FileSize TEXT, SavePath TEXT, FullPath TEXT, Server_ID TEXT, XType TEXT, Usr_ID TEXT, OperDate TEXT)");
            }
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LogEntryIsWrittenUpdatedAndDeletedWithItsValuesAsParameters()
        {
            using (var bus = new BaseBus(connection))
            {
                // Quotes and braces in a value stay data: only the SQL text's {n} become parameters.
                var entry = new SystemLoggingDataEntity { Logging_ID = "L1", Title = "O'Brien {1}", Content = "导入族文件", Usr_ID = "u1", OperDate = "2024-01-02" };
                Assert.Equal(1, bus.WriteSystemLogging(entry));
                SystemLoggingDataEntity back = bus.GetSystemLoggingInfoEntity("L1");
                Assert.Equal("O'Brien {1}", back.Title);
                Assert.Equal("导入族文件", back.Content);
                Assert.Equal("u1", back.Usr_ID);

                entry.Title = "changed";
                Assert.Equal(1, bus.SaveSystemLogging(entry));
                Assert.Equal("changed", bus.GetSystemLoggingInfoEntity("L1").Title);
                Assert.Equal(1, bus.GetSystemLoggings().Rows.Count);

                Assert.Equal(1, bus.DeleteSystemLoggingInfo("L1"));
                Assert.Null(bus.GetSystemLoggingInfoEntity("L1"));
            }
        }

        [Fact]
        public void RolledBackWorkIsGoneAndCommittedWorkStays()
        {
            using (var bus = new BaseBus(ProviderTypes.SQLite, connection))
            {
                bus.BeginTransaction();
                Assert.Throws<InvalidOperationException>(() => bus.BeginTransaction());
                bus.WriteSystemLogging(new SystemLoggingDataEntity { Logging_ID = "R1", Title = "rolled back" });
                bus.RollbackTransaction();
                Assert.False(bus.IsStarted);

                bus.BeginTransaction();
                bus.WriteSystemLogging(new SystemLoggingDataEntity { Logging_ID = "C1", Title = "committed" });
                bus.CommitTransaction();
                Assert.Throws<InvalidOperationException>(() => bus.CommitTransaction());
            }
            using (var bus = new BaseBus(connection))
            {
                Assert.Null(bus.GetSystemLoggingInfoEntity("R1"));
                Assert.Equal("committed", bus.GetSystemLoggingInfoEntity("C1").Title);
            }
        }

        [Fact]
        public void LiteConnectionOfTheDoubleBusKeepsTheFileTable()
        {
            // Only the SQLite connection string is given: the connection is taken for SQLite by its form.
            using (var bus = new BaseDblBus(null, connection) { ActiveProviderType = ProviderTypes.SQLite })
            {
                Assert.Equal(ProviderTypes.SQLite, bus.DataAccess.ProviderType);
                Assert.Equal(1, bus.AddSystemFileInfo(new SystemFileDataEntity { ObjectID = "OBJ1", SerialNo = "1", FileName = "a.rfa", Alias = "A" }));
                Assert.Equal(1, bus.AddSystemFileInfo(new SystemFileDataEntity { ObjectID = "OBJ1", SerialNo = "2", FileName = "b.rfa", Alias = "B" }));
                Assert.True(bus.CheckSystemFileNameExists("b.rfa"));
                Assert.False(bus.CheckSystemFileNameExists("b.rfa", "OBJ1"));

                Assert.Equal(2, bus.UpdateSystemFileObjectIds("OBJ1", "OBJ2"));
                SystemFileDataEntity[] files = bus.GetSystemFileInfoEntitys("OBJ2");
                Assert.Equal(new[] { "a.rfa", "b.rfa" }, Array.ConvertAll(files, f => f.FileName));
                Assert.Equal("B", bus.GetSystemFileAlias("OBJ2", "2"));
                Assert.Null(bus.GetSystemFileInfoEntitys("OBJ1"));
            }
        }

        [Fact]
        public void RefusedStatementGivesMinusOneAndAPlaceholderWithoutValueIsRefused()
        {
            using (var dataAccess = new ZentanorDataAccess(connection))
            {
                Assert.Equal(-1, dataAccess.ExecuteSql("DELETE FROM No_Such_Tb WHERE ID = {0}", "x"));
                Assert.Throws<ArgumentException>(() => dataAccess.GetDataTable("SELECT * FROM System_Logging_Tb WHERE Logging_ID = {0} AND Title = {1}", "x"));
                Assert.Equal(0L, dataAccess.GetSingleValue<long>("SELECT count(1) FROM System_Logging_Tb"));
            }
            Assert.Equal(ProviderTypes.SqlServer, new ZentanorDataAccess("Server=db;DataBase=ZENTANOR;Uid=sa;Pwd=x").ProviderType);
        }
    }
}
