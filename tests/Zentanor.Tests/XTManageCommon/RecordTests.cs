using Xunit;
using ZENTANOR.XTManage.Common;

namespace Zentanor.Tests.XTManageCommon
{
    public class RecordTests
    {
        public RecordTests()
        {
            XTDatabase.Clear();
        }

        [Fact]
        public void SQLiteClassTreeIsSavedAndReadBackWithItsParent()
        {
            new StdClassData { Class_ID = "Std_M", ClassName = "门", SuperID = "" }.Create();
            new StdClassData { Class_ID = "Std_M1", ClassName = "单扇门", SuperID = "Std_M" }.Create();

            StdClassData read = ZentanorRecordBaseSQLite.Find<StdClassData>("Std_M1");
            Assert.Equal("单扇门", read.ClassName);
            Assert.Equal("门", read.Parent.ClassName);
            Assert.Equal(2, ZentanorRecordBaseSQLite.FindAll<StdClassData>().Length);

            ZentanorRecordBaseSQLite.DeleteAll<StdClassData>();
            Assert.Empty(ZentanorRecordBaseSQLite.FindAll<StdClassData>());
        }

        [Fact]
        public void ClassRecordsAreSavedUnderTheKeysTheyAreGiven()
        {
            new ClassDbData { Class_ID = "PUBLIC", ClassName = "公有库", LevelID = "PUBLIC", SuperID = "" }.Create();
            new ClassDbData { Class_ID = "Rfa_JZ", ClassName = "建筑", LevelID = "PUBLIC-Rfa_JZ", SuperID = "PUBLIC" }.Create();

            Assert.Equal("建筑", ClassDbData.Get("Rfa_JZ").ClassName);
            Assert.Equal("公有库", ClassDbData.Get(ClassDbData.Get("Rfa_JZ").SuperID).ClassName);
        }

        [Fact]
        public void FileRecordsAreKeyedByFamilyAndSerialNumber()
        {
            new FamilyFileData { FamilyFileID = new FamilyFileKey { Family_ID = "F1", SerialNo = 1 }, FileName = "a.rfa", FileSize = 5000000000L }.Create();
            new FamilyFileData { FamilyFileID = new FamilyFileKey { Family_ID = "F1", SerialNo = 2 }, FileName = "b.rfa" }.Create();

            Assert.Equal("b.rfa", FamilyFileData.Get(new FamilyFileKey { Family_ID = "F1", SerialNo = 2 }).FileName);
            Assert.Equal(5000000000L, FamilyFileData.Get(new FamilyFileKey { Family_ID = "F1", SerialNo = 1 }).FileSize);

            FamilyFileData.DeleteAll();
            Assert.Empty(FamilyFileData.FindAll());
        }
    }
}
