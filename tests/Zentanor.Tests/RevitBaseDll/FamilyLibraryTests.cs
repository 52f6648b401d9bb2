using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using Xunit;

namespace Zentanor.Tests.RevitBaseDll
{
    /// <summary>
    /// The family library on the local standard library (SQLite, DB under the install folder,
    /// made afresh for every test from the shipped script; its family files stay in DB/Files as the
    /// build copies them), through the data access the add-ins use: SqlDataBase routes the local
    /// data type to it, TFamilyDataBase reads class groups.
    /// </summary>
    public class FamilyLibraryTests : IDisposable
    {
        private static readonly string DbFile = Path.Combine(Path.Combine(AppBaseInfo.AppRunPath, "DB"), "ZENTANOR.LocalData.db");
        private readonly SqlDataBase db;

        public FamilyLibraryTests()
        {
            Reset();
            db = ManageObjects.SqlDataBase;
        }

        public void Dispose()
        {
            Reset();
        }

        internal static void Reset()
        {
            ManageObjects.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            File.Delete(DbFile);
        }

        private DbClassData AddClass(string strName, string strSuperID, string strRemark = null)
        {
            DbClassData data = new DbClassData { ClassName = strName, SuperID = strSuperID, IsShow = true, Remark = strRemark };
            Assert.Equal(1, db.AddClassData(XDataTypes.Local, data));
            return data;
        }

        /// <summary>
        /// A door family with a width parameter and one type of width 900.
        /// </summary>
        private DbFamilyData AddDoorFamily(string strClassID)
        {
            DbFamilyData family = new DbFamilyData { FamilyName = "M0921", Class_ID = strClassID, IsShow = true };
            db.AddFamilyData(XDataTypes.Local, family);
            DbFamilyParamDefData width = new DbFamilyParamDefData { Family_ID = family.Family_ID, DefName = "宽度", StorageType = StorageType.Double, IsShow = true, DefaultValue = "900" };
            db.AddFamilyParamDefData(XDataTypes.Local, width);
            DbFamilyTypeData type = new DbFamilyTypeData { Family_ID = family.Family_ID, FamilyTypeName = "900x2100", IsShow = true };
            db.AddFamilyTypeData(XDataTypes.Local, type);
            db.AddFamilyTypeParamValueData(XDataTypes.Local, new DbFamilyTypeParamVData { ParamDef_ID = width.ParamDef_ID, FamilyType_ID = type.FamilyType_ID, HasValue = true, StorageValue = "900", StorageValueString = "900" });
            return family;
        }

        [Fact]
        public void ClassGroupLoadsItsFamiliesAndSavesTypes()
        {
            // The shipped door group: 门, its classes (the door kinds) and their families.
            DbClass root = new TFamilyDataBase().GetDbClass(DbClassGroups.Door);
            Assert.Equal("门", root.ClassName);
            Assert.Equal(new[] { "单扇平开门", "双扇平开门" }, root.Childs.Select(c => c.ClassName));
            Assert.Equal(new[] { "PkdoorS_1", "PkdoorS_2" }, root.Childs[0].Familys.Select(f => f.FamilyName));
            DbFamily family = root.Childs[0].Familys[0];
            Assert.Equal(new[] { "900x2100", "1000x2100" }, family.Types.Select(t => t.FamilyTypeName));
            DbFamilyType type = family.Types[0];
            Assert.Equal("900", type.TypeParameters[0].StorageValue);
            Assert.Same(family.Parameters[0], type.TypeParameters[0].Definition);
            Assert.True(File.Exists(family.FileInfo.FullAlias));

            // A new name adds a type with its values; a known name rewrites that type's values.
            TFamilyDataBase dataBase = new TFamilyDataBase();
            dataBase.SaveType(family, "1200x2100", new Dictionary<string, ParamValuePair> { { "宽度", new ParamValuePair(1200.0, "1200") }, { "高度", new ParamValuePair(2100.0, "2100") } });
            dataBase.SaveType(family, "900x2100", new Dictionary<string, ParamValuePair> { { "宽度", new ParamValuePair(910.0, "910") }, { "高度", new ParamValuePair(2100.0, "2100") } });

            DbFamily reloaded = new TFamilyDataBase().GetDbClass(DbClassGroups.Door).Childs[0].Familys[0];
            Assert.Equal(new[] { "900x2100", "1000x2100", "1200x2100" }, reloaded.Types.Select(t => t.FamilyTypeName));
            Assert.Equal(new[] { "910", "1000", "1200" }, reloaded.Types.Select(t => t.TypeParameters[0].StorageValue));
            // No class carries the beam group.
            Assert.Null(new TFamilyDataBase().GetDbClass(DbClassGroups.Beam));
        }

        [Fact]
        public void ClassLevelAndPathFollowTheParents()
        {
            DbClassData door = AddClass("门", "Std_GPS");
            DbClassData single = AddClass("单扇门", door.Class_ID);

            Assert.Equal("Local-Std_GPS-" + door.Class_ID + "-" + single.Class_ID, db.GetClassData(XDataTypes.Local, single.Class_ID).LevelID);
            Assert.Equal(@"本地标准库\给排水\门\单扇门", db.GetClassPath(XDataTypes.Local, single.Class_ID));
            Assert.Equal(single.Class_ID, db.ExistsClassPath(XDataTypes.Local, @"本地标准库\给排水\门\单扇门").Class_ID);
            Assert.Null(db.ExistsClassPath(XDataTypes.Local, @"本地标准库\暖通\门"));
            Assert.True(db.CheckClassNameExists(XDataTypes.Local, door.Class_ID, "单扇门"));
            Assert.False(db.CheckClassNameExists(XDataTypes.Local, door.Class_ID, "单扇门", single.Class_ID));

            // Moving a class recomputes the levels of the classes below it.
            door.SuperID = "Std_NT";
            db.UpdateClassData(XDataTypes.Local, door);
            db.UpdateClassLevel(XDataTypes.Local, door.Class_ID);
            Assert.Equal("Local-Std_NT-" + door.Class_ID + "-" + single.Class_ID, db.GetClassData(XDataTypes.Local, single.Class_ID).LevelID);
            Assert.Equal(new[] { door.Class_ID, single.Class_ID }, db.GetALLClassDatas(XDataTypes.Local, "Std_NT").Select(c => c.Class_ID));
        }

        [Fact]
        public void DeletingFamiliesRemovesTheirRecordsAndFiles()
        {
            DbFamilyData family = AddDoorFamily("Std_GPS");
            string strFile = Path.Combine(Path.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, family.Family_ID), "M0921.rfa");
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            File.WriteAllText(strFile, "rfa");
            db.AddFamilyFileData(XDataTypes.Local, new DbFamilyFileData { Family_ID = family.Family_ID, SerialNo = 0, FileName = "M0921.rfa", SavePath = family.Family_ID });
            string strTypeID = db.GetFamilyTypeDatas(XDataTypes.Local, family.Family_ID)[0].FamilyType_ID;
            Assert.Equal(1, db.GetFamilyCount(XDataTypes.Local, "Std_GPS"));

            string strError = db.DeleteFamilyDatas(XDataTypes.Local, new[] { family.Family_ID }, ManageObjects.DataServiceLocal, true, true);

            Assert.Equal(string.Empty, strError);
            Assert.Null(db.GetFamilyData(XDataTypes.Local, family.Family_ID));
            Assert.Empty(db.GetFamilyParamDefDatas(XDataTypes.Local, family.Family_ID));
            Assert.Empty(db.GetFamilyTypeParamValueDatas(XDataTypes.Local, strTypeID));
            Assert.Empty(db.GetFamilyFileDatas(XDataTypes.Local, family.Family_ID));
            Assert.False(File.Exists(strFile));
        }

        [Fact]
        public void ASavedTypeAndAnUnsavedTypeCompareAlikeEitherWay()
        {
            DbFamilyType saved = new DbFamilyType { FamilyType_ID = "1", FamilyTypeName = "900x2100" };
            DbFamilyType unsaved = new DbFamilyType { FamilyTypeName = "900x2100" };
            Assert.Equal(saved.Equals(unsaved), unsaved.Equals(saved));
            Assert.Contains(new DbFamilyType { FamilyTypeName = "900x2100" }, new HashSet<DbFamilyType> { unsaved });
        }

        [Fact]
        public void ServerLibrariesNeedALogin()
        {
            LoginUserInfo.LoginServer = null;
            Assert.True(ManageObjects.CheckUserLogin(XDataTypes.Local));
            Assert.False(ManageObjects.CheckUserLogin(XDataTypes.Public));
            Assert.Throws<ServerConnectConfigException>(() => db.GetClassDatas(XDataTypes.Public, string.Empty));
        }
    }
}
