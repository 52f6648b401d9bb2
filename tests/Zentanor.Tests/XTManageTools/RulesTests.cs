using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Castle.ActiveRecord;
using Xunit;
using Zentanor.Tests.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.XTManageTools.Business;
using ZENTANOR.XTManageTools.DataModel;

namespace Zentanor.Tests.XTManageTools
{
    /// <summary>
    /// The rules the commands rest on, on the SQLite test database: a project P1 whose root folder
    /// C1 holds the folder C2, kept in storage S1.
    /// </summary>
    public class RulesTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "xttools-" + Guid.NewGuid().ToString("N"));

        public RulesTests()
        {
            XTToolsDatabase.Clear();
            Directory.CreateDirectory(m_Dir);
            new ProjectData { Proj_ID = "P1", Class_ID = "C1", Package_ID = "PK1", Storage_ID = "S1" }.Create();
            new StorageData { Storage_ID = "S1", SubPath = Path.Combine(m_Dir, "P01") }.Create();
            new ClassData { Class_ID = "C1", SuperID = "", FirstClassID = "C1", ClassName = "项目", Package_ID = "PK1", Proj_ID = "P1" }.Create();
            new ClassData { Class_ID = "C2", SuperID = "C1", FirstClassID = "C1", ClassName = "结构", Package_ID = "PK0", Proj_ID = "P1", ClassPath = "项目/结构", Spec_ID = "SP1", Phase_ID = "PH1" }.Create();
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private string LocalFile(string name, string text)
        {
            string path = Path.Combine(m_Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static void AddArchive(string id, string classID, int? type)
        {
            new ArchivesData { Arch_ID = id, Class_ID = classID, ArchName = id + ".rvt", ArchType = type }.Create();
        }

        [Fact]
        public void UploadRecordsTheFileUnderTheProjectsPackageAndCopiesItToTheStorage()
        {
            string local = LocalFile("a.rvt", "model");
            new RevitMethod("C2").UploadFile(local, 3);

            ArchivesData arch = ActiveRecordBase<ArchivesData>.FindAll().Single();
            Assert.Equal(new object[] { "C2", "a.rvt", "PK1", "S1", "P1", "项目/结构", "SP1", "PH1", 3, 5L },
                new object[] { arch.Class_ID, arch.ArchName, arch.Package_ID, arch.Storage_ID, arch.Proj_ID, arch.ClassPath, arch.Spec_ID, arch.Phase_ID, arch.ArchType, arch.FileSize });
            Assert.EndsWith(".rvt", arch.Alias);
            Assert.NotEqual("a.rvt", arch.Alias);
            Assert.Equal("model", File.ReadAllText(Path.Combine(m_Dir, "P01", "RVT2", arch.Alias)));
        }

        [Fact]
        public void RegisteringKeepsTheLocalPathAndCopiesNothing()
        {
            string local = LocalFile("b.rvt", "model");
            new RevitMethod("C2").CreateArchives(local, 2);

            ArchivesData arch = ActiveRecordBase<ArchivesData>.FindAll().Single();
            Assert.Equal(local, arch.Alias);
            Assert.Null(arch.ArchType);
            Assert.False(Directory.Exists(Path.Combine(m_Dir, "P01")));
        }

        [Fact]
        public void AnUnknownFolderFailsOnFirstUse()
        {
            string local = LocalFile("c.rvt", "model");
            Assert.Throws<NullReferenceException>(() => new RevitMethod("C9").UploadFile(local, 3));
            Assert.Empty(ActiveRecordBase<ArchivesData>.FindAll());
        }

        [Fact]
        public void AFolderListsItsSubfoldersWithTheirCountsAndOnlyItsRevitFiles()
        {
            new ClassData { Class_ID = "C3", SuperID = "C2", FirstClassID = "C1", ClassName = "梁", Package_ID = "PK1" }.Create();
            AddArchive("A1", "C2", (int)ArchTypes.RVT);
            AddArchive("A2", "C2", (int)ArchTypes.RVT2);
            AddArchive("A3", "C2", (int)ArchTypes.Other);
            AddArchive("A4", "C3", (int)ArchTypes.RVT);

            ClassData child = DataMethodBus.GetChildClass("C1", "PK0").Single();
            Assert.Equal(new object[] { "C2", 1, 2 }, new object[] { child.Class_ID, child.ChildFlag, child.FileCount });
            Assert.Empty(DataMethodBus.GetChildClass("C1", "PK1"));
            Assert.Equal(new[] { "A1", "A2" }, DataMethodBus.GetArchivesData("C2").Select(a => a.Arch_ID).OrderBy(id => id));
        }

        [Fact]
        public void TemplatesOfASpecialtyAreFilteredByTypeUnlessTheTypeIsZero()
        {
            new RevitTemplateData { File_ID = "T1", Spec_ID = "SP1", XType = 1 }.Create();
            new RevitTemplateData { File_ID = "T2", Spec_ID = "SP1", XType = 2 }.Create();
            new RevitTemplateData { File_ID = "T3", Spec_ID = "SP2", XType = 2 }.Create();

            Assert.Equal(new[] { "T1", "T2" }, DataMethodBus.GetTmplatesBySpecID("SP1").Select(t => t.File_ID).OrderBy(id => id));
            Assert.Equal(new[] { "T2" }, DataMethodBus.GetTmplatesBySpecID("SP1", 2).Select(t => t.File_ID));
            Assert.Equal("P1", DataMethodBus.GetProjectDataByClassId("C1").Proj_ID);
            Assert.Null(DataMethodBus.GetProjectDataByClassId("C2"));
        }

        [Fact]
        public void ANewProjectIsSavedOverAnOldFileClosedAndThenOpened()
        {
            UIApplication uiapp = HostRun.Open("Host.rvt");
            ExternalDataWrapper wrapper = new ExternalDataWrapper(new ExternalCommandData(uiapp));
            string save = LocalFile("new.rvt", "old");

            Assert.True(CreateRevitProjBus.CreateRevitProj(LocalFile("t.rte", ""), save, wrapper));
            Assert.Equal(0, new FileInfo(save).Length);
            Assert.DoesNotContain(uiapp.Application.Documents.Cast<Autodesk.Revit.DB.Document>(), d => d.PathName == save);

            Assert.True(CreateRevitProjBus.OpenRevitProj(save, wrapper));
            Assert.Equal(save, uiapp.ActiveUIDocument.Document.PathName);
        }

        [Fact]
        public void ANewProjectThatCannotBeSavedIsClosed()
        {
            UIApplication uiapp = HostRun.Open("Host.rvt");
            ExternalDataWrapper wrapper = new ExternalDataWrapper(new ExternalCommandData(uiapp));
            string save = Path.Combine(m_Dir, "missing", "new.rvt");

            Assert.False(CreateRevitProjBus.CreateRevitProj(LocalFile("t.rte", ""), save, wrapper));
            Assert.Equal(new[] { "Host" }, uiapp.Application.Documents.Cast<Autodesk.Revit.DB.Document>().Select(d => d.Title));
        }
    }
}
