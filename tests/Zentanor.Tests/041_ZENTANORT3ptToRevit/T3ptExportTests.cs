using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.Observer;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.T3ptToRevit
{
    /// <summary>
    /// The document's model written to the engine (its export) and the engine's project written
    /// to and read from .Ofcep files.
    /// </summary>
    public class T3ptExportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "T3ptExportTests");

        public T3ptExportTests()
        {
            RAxOfcepProxy.ClearAll();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
            Selection.Answers.Clear();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            T3ptCommandTests.DeleteWrittenProject();
            RAxOfcepProxy.ClearAll();
            Selection.Answers.Clear();
            Directory.Delete(folder, true);
        }

        /// <summary>A document with two levels that elements stand on.</summary>
        private static UIApplication OpenModel(string name)
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument(name);
            Document doc = uiapp.ActiveUIDocument.Document;
            foreach (double elevation in new[] { 0.0, 3000.0 })
            {
                Level level = doc.AddElement(new Level { Name = "L" + elevation, Elevation = elevation.ConvertToAPI() });
                doc.AddElement(new ViewPlan { Name = level.Name, GenLevel = level }).LevelId = level.Id;
            }
            return uiapp;
        }

        private static List<string> EngineFloorNames()
        {
            return RClrOcDataBase.GetKeyMap("CDataPFloor").Keys.Select(id => RClrOfcep_Db_Post.getData_PFloor(id).mName).ToList();
        }

        [Fact]
        public void TheDcpExportWritesTheLevelsToTheEngineBeforeItExports()
        {
            UIApplication uiapp = OpenModel("DcpExport.rvt");
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorExtendDCPData(), uiapp, out message));

            // The engine asks the add-in for the model just before it exports.
            DataPluginExportDoBefore before = new DataPluginExportDoBefore();
            OcGenEventManger.Instance().OnUpdate(null, before, (uint)EObserverID.EDCP_RitExportDoBefore);

            Assert.True(before.oSuccess);
            Assert.Equal(new[] { "L0", "L3000" }, EngineFloorNames());
        }

        [Fact]
        public void TestExportMeshSavesTheExportedModel()
        {
            UIApplication uiapp = OpenModel("ExportMesh.rvt");
            string file = Path.Combine(folder, "mesh.Ofcep");

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorTestExportMesh(), uiapp, form => T3ptImportTests.AnswerFileDialog(form, file), out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.True(RClrOfcep_Db_Post.IsEmpty());
            RAxOfcepProxy.LoadFile(file);
            Assert.Equal(new[] { "L0", "L3000" }, EngineFloorNames());
        }

        [Fact]
        public void FileSaveWritesTheEngineProjectToTheChosenFile()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("FileSave.rvt");
            string file = Path.Combine(folder, "saved.Ofcep");
            RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1" }, new clrMetaOprationReturn());

            string message;
            Result result = HostRun.ExecuteAnswering(new File_Save(), uiapp, form => T3ptImportTests.AnswerFileDialog(form, file), out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("保存成功", string.Join("|", TaskDialog.Shown));
            RAxOfcepProxy.ClearAll();
            RAxOfcepProxy.LoadFile(file);
            Assert.Equal(new[] { "F1" }, EngineFloorNames());
        }

        [Fact]
        public void FileOpenLoadsTheChosenProjectIntoTheEngine()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("FileOpen.rvt");
            string file = Path.Combine(folder, "other.Ofcep");
            RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F9" }, new clrMetaOprationReturn());
            Assert.True(RClrOfcep_UPI_Menu.File_Save(file));
            RAxOfcepProxy.ClearAll();

            string message;
            Result result = HostRun.ExecuteAnswering(new File_Open(), uiapp, form => T3ptImportTests.AnswerFileDialog(form, file), out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "F9" }, EngineFloorNames());
        }

        [Fact]
        public void QueryDetailOpensTheStoredProjectForThePickedMember()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("QueryDetail.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1" }, new clrMetaOprationReturn());
            T3ptCommandTests.StoreProject(uiapp);
            RAxOfcepProxy.ClearAll();
            Element member = doc.AddElement(new Wall());
            Selection.Answers.Enqueue(member);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorQueryDetail(), uiapp, out message));

            Assert.Equal(new[] { "F1" }, EngineFloorNames());
        }

        /// <summary>The links to the construction drawing software stop when it is not installed.</summary>
        [Theory]
        [InlineData(typeof(ZentanorImportTsptData))]
        [InlineData(typeof(ZentanorTsptBeamSet))]
        [InlineData(typeof(ZentanorTsptWallColumnSet))]
        public void ATsptLinkStopsWhenTheDrawingSoftwareIsNotInstalled(Type commandType)
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument(commandType.Name + ".rvt");

            string message;
            Result result = HostRun.ExecuteAnswering((IExternalCommand)Activator.CreateInstance(commandType), uiapp, form => false, out message);

            Assert.Equal(Result.Failed, result);
            Assert.Empty(uiapp.ActiveUIDocument.Document.FilterElements<Level>());
        }
    }
}
