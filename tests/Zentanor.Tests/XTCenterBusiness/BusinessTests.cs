using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using Xunit;
using ZENTANOR.XTCenter.Business;
using ZENTANOR.XTCenter.Business.CreateProject;
using ZENTANOR.XTCenter.Business.CreateRevitProject;
using ZENTANOR.XTCenter.DataModel;
using ZENTANOR.XTManage.Common;
using ZENTANOR.XTManage.Common.DataModel;
using Zentanor.Tests.XTManageCommon;

namespace Zentanor.Tests.XTCenterBusiness
{
    public class BusinessTests
    {
        public BusinessTests()
        {
            XTDatabase.Clear();
            LoginUserInfo.LoginUserID = "U1";
        }

        private static ClassPermData Perm(string classID, string userID, int isView)
        {
            return new ClassPermData { KEY = new ClassPermDataKey { Class_ID = classID, ObjectID = userID }, ObjectID = userID, IsView = isView };
        }

        [Fact]
        public void AMemberIsAddedOncePerProjectUserAndType()
        {
            Assert.True(MemberBus.AddMemberInfo(new MemberData { KEY = new MemberDataKey { Proj_ID = "P1", Usr_ID = "U1", MemberType = 1 }, Spec_ID = "S1" }));
            Assert.False(MemberBus.AddMemberInfo(new MemberData { KEY = new MemberDataKey { Proj_ID = "P1", Usr_ID = "U1", MemberType = 1 }, Spec_ID = "S2" }));
            Assert.True(MemberBus.AddMemberInfo(new MemberData { KEY = new MemberDataKey { Proj_ID = "P1", Usr_ID = "U1", MemberType = 2 }, Spec_ID = "S1" }));

            Assert.Equal(2, MemberBus.FindMembers("P1", "S1").Length);
            Assert.Empty(MemberBus.FindMembers("P1", "S2"));
        }

        [Fact]
        public void BatchSaveReplacesAllPermissionsOfTheFolder()
        {
            ClassPermBus.CreateClassPerm(Perm("C1", "U1", 0));
            ClassPermBus.CreateClassPerm(Perm("C1", "U2", 0));
            ClassPermBus.CreateClassPerm(Perm("C2", "U1", 0));

            Assert.True(ClassPermBus.BatchSaveClassPerm(new[] { Perm("C9", "U3", 1), Perm("C1", "U1", 1) }, "C1"));

            Assert.Equal(new[] { "U1", "U3" }, ClassPermBus.GetClassPermsByID("C1").Select(p => p.ObjectID).OrderBy(id => id).ToArray());
            Assert.All(ClassPermBus.GetClassPermsByID("C1"), p => Assert.Equal(1, p.IsView));
            Assert.True(ClassPermBus.IsDataExist("C2", "U1"));
        }

        [Fact]
        public void AFailedBatchSaveKeepsTheOldPermissionsOfTheFolder()
        {
            ClassPermBus.CreateClassPerm(Perm("C1", "U1", 0));
            ClassPermBus.CreateClassPerm(Perm("C1", "U2", 0));

            Assert.False(ClassPermBus.BatchSaveClassPerm(new[] { Perm("C1", "U3", 1), Perm("C1", "U3", 1) }, "C1"));

            Assert.Equal(new[] { "U1", "U2" }, ClassPermBus.GetClassPermsByID("C1").Select(p => p.ObjectID).OrderBy(id => id).ToArray());
        }

        [Fact]
        public void SavingAPermissionOnlyUpdatesAnExistingRow()
        {
            Assert.False(ClassPermBus.SaveClassPerm(Perm("C1", "U1", 1)));
            Assert.False(ClassPermBus.IsDataExist("C1", "U1"));

            ClassPermBus.CreateClassPerm(Perm("C1", "U1", 0));
            Assert.True(ClassPermBus.SaveClassPerm(Perm("C1", "U1", 1)));
            Assert.Equal(1, ClassPermBus.GetClassPermByKey("C1", "U1").IsView);

            Assert.True(ClassPermBus.DeleteClassPerm("C1", "U1"));
            Assert.False(ClassPermBus.DeleteClassPerm("C1", "U1"));
        }

        [Fact]
        public void UsersWithAPermissionOnTheFolderAreFound()
        {
            new UserData { Usr_ID = "U1", CnName = "张三" }.Create();
            new UserData { Usr_ID = "U2", CnName = "李四" }.Create();
            ClassPermBus.CreateClassPerm(Perm("C1", "U2", 1));
            ClassPermBus.CreateClassPerm(Perm("C2", "U1", 1));

            Assert.Equal(new[] { "李四" }, ClassPermBus.GetUserByClassPerm("C1").Select(u => u.CnName).ToArray());
        }

        [Fact]
        public void APermissionGroupGetsItsIdWhenFirstSaved()
        {
            ClassPermPackData pack = new ClassPermPackData { Proj_ID = "P1" };
            Assert.True(ClassPermPackBus.SaveClassPermPack(pack));
            Assert.False(string.IsNullOrEmpty(pack.Pack_ID));
            Assert.Single(ClassPermPackBus.GetPackListByProj_ID("P1"));

            Assert.False(ClassPermPackBus.SaveClassPermPack(new ClassPermPackData { Pack_ID = "missing", Proj_ID = "P1" }));
            Assert.True(ClassPermPackBus.DeleteClassPermPack(pack.Pack_ID));
            Assert.False(ClassPermPackBus.DeleteClassPermPack(pack.Pack_ID));
        }

        [Fact]
        public void AProjectNameClashesWithOtherProjectsOnly()
        {
            CreateProjectBus bus = new CreateProjectBus();
            bus.SaveProject(new ProjectData { Proj_ID = "P1", ProjName = "办公楼" });

            Assert.True(bus.IsExistProjName(null, "办公楼"));
            Assert.False(bus.IsExistProjName("P1", "办公楼"));
            Assert.True(bus.IsExistProjName("P2", "办公楼"));
        }

        [Fact]
        public void FoldersOfANewProjectAreSavedAllOrNone()
        {
            CreateProjectBus bus = new CreateProjectBus();
            List<ClassData> folders = new List<ClassData>
            {
                new ClassData { Class_ID = "C1", SuperID = "", ClassName = "办公楼" },
                new ClassData { Class_ID = "C2", SuperID = "C1", ClassName = "结构" },
                new ClassData { Class_ID = "C1", SuperID = "", ClassName = "重复" }
            };

            Assert.ThrowsAny<Exception>(() => bus.SaveClass(folders));
            Assert.Empty(ClassData.FindAll());

            bus.SaveClass(folders.Take(2).ToList());
            Assert.Equal(2, ClassData.FindAll().Length);
        }

        [Fact]
        public void RootFoldersOfAPackageComeWithChildCountAndTheUsersPermission()
        {
            new ProjectData { Proj_ID = "P1", Class_ID = "C1", Package_ID = "K1" }.Create();
            new ProjectData { Proj_ID = "P2", Class_ID = "C5", Package_ID = "K2" }.Create();
            new ClassData { Class_ID = "C1", SuperID = "", ClassName = "办公楼" }.Create();
            new ClassData { Class_ID = "C2", SuperID = "C1", ClassName = "结构" }.Create();
            new ClassData { Class_ID = "C3", SuperID = "C1", ClassName = "建筑" }.Create();
            new ClassData { Class_ID = "C5", SuperID = "", ClassName = "住宅" }.Create();
            ClassPermBus.CreateClassPerm(Perm("C1", "U1", 1));

            ClassData[] roots = ProjectBus.FindFirstClassByPackage("K1");

            ClassData root = Assert.Single(roots);
            Assert.Equal("办公楼", root.ClassName);
            Assert.Equal(2, root.ChildFlag);
            Assert.Equal(1, root.Permission.IsView);
            Assert.Equal("U1", root.Permission.ObjectID);
        }

        [Fact]
        public void RefreshingAFolderCountsItsSubFolders()
        {
            new ClassData { Class_ID = "C1", SuperID = "", ClassName = "办公楼" }.Create();
            new ClassData { Class_ID = "C2", SuperID = "C1" }.Create();
            new ClassData { Class_ID = "C3", SuperID = "C1" }.Create();
            ClassData folder = new ClassData { Class_ID = "C1" };

            ProjectBus.RefrenshClass(folder);

            Assert.Equal("办公楼", folder.ClassName);
            Assert.Equal(2, folder.ChildCount);
            Assert.Equal(2, folder.ChildFlag);
        }

        [Fact]
        public void ATemplateNodeGivesItsDocumentTemplate()
        {
            new TemplateData { Template_ID = "T1" }.Create();
            new TemplateNodeData { TNode_ID = "N1", TemplateData = TemplateData.Get("T1") }.Create();

            Assert.Equal("T1", ProjectBus.GetTemplateData("N1").Template_ID);
            Assert.Null(ProjectBus.GetTemplateData("N2"));
        }

        [Fact]
        public void AFolderPropertyValueIsInsertedThenUpdated()
        {
            PropertyBus bus = new PropertyBus();
            bus.SaveFolderProterty("C1", "E1", "10m");
            bus.SaveFolderProterty("C1", "E1", "12m");

            ClassExtData value = Assert.Single(ClassExtData.FindAll());
            Assert.Equal("12m", value.ExtValue);
        }

        [Fact]
        public void AnUploadedFileIsFiledUnderTheFolderAndCopiedToTheProjectStorage()
        {
            string storage = Path.Combine(Path.GetTempPath(), "xtstorage-" + Guid.NewGuid().ToString("N"));
            string local = Path.Combine(Path.GetTempPath(), "plan-" + Guid.NewGuid().ToString("N") + ".rvt");
            File.WriteAllText(local, "model");
            try
            {
                new StorageData { Storage_ID = "S1", SubPath = storage, Proj_ID = "P1" }.Create();
                new ProjectData { Proj_ID = "P1", Class_ID = "C1", Package_ID = "K1", Storage_ID = "S1" }.Create();
                new ClassData { Class_ID = "C2", SuperID = "C1", FirstClassID = "C1", Proj_ID = "P1", Package_ID = "old", ClassPath = "办公楼\\结构" }.Create();

                new RevitMethod("C2").UploadFile(local);

                ArchivesData archive = Assert.Single(ArchivesBus.GetArchivesByClassID("C2"));
                Assert.Equal(Path.GetFileName(local), archive.ArchName);
                Assert.Equal("K1", archive.Package_ID);
                Assert.Equal(5, archive.FileSize);
                Assert.Equal("model", File.ReadAllText(Path.Combine(storage, "Other", archive.Alias)));
                Assert.Same(null, ArchivesBus.GetArchivesByID("missing"));
            }
            finally
            {
                File.Delete(local);
                if (Directory.Exists(storage))
                    Directory.Delete(storage, true);
            }
        }

        [Fact]
        public void DeletingAProjectRemovesItsRecordsAndItsStorageFolder()
        {
            string storage = Path.Combine(Path.GetTempPath(), "xtstorage-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(storage, "RVT"));
            new StorageData { Storage_ID = "S1", SubPath = storage, Proj_ID = "P1" }.Create();
            new ProjectData { Proj_ID = "P1", Class_ID = "C1", Storage_ID = "S1" }.Create();
            new ProjectData { Proj_ID = "P2", Class_ID = "C9" }.Create();
            new ClassData { Class_ID = "C1", SuperID = "", Proj_ID = "P1" }.Create();
            new ArchivesData { Arch_ID = "A1", Class_ID = "C1", Proj_ID = "P1" }.Create();

            Assert.True(ProjectBus.DeleteProjectInfo("P1"));

            Assert.False(Directory.Exists(storage));
            Assert.Empty(ClassData.FindAll());
            Assert.Empty(ArchivesData.FindAll());
            Assert.Empty(StorageData.FindAll());
            Assert.Equal("P2", Assert.Single(ProjectData.FindAll()).Proj_ID);
            Assert.False(ProjectBus.DeleteProjectInfo("P1"));
        }
    }
}
