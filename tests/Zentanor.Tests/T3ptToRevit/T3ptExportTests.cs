using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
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
        public void TestExportMeshWritesTheBeamThatTheBeamCommandPlacedInANewProject()
        {
            Zentanor.Tests.RevitBeam.BeamScene scene = Zentanor.Tests.RevitBeam.BeamScene.NewProject("NewExportMesh.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(20, 0, 0));
            scene.RunPlacement<ZENTANOR.RevitBeam.CreateTypeBeam>(new ZENTANOR.RevitBeam.ZentanorBeamCreateCmd());
            string file = Path.Combine(folder, "beam.Ofcep");

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorTestExportMesh(), scene.UIApp, form => T3ptImportTests.AnswerFileDialog(form, file), out message);

            // The beam is read from its body: a member of the engine's model.
            Assert.Equal(Result.Succeeded, result);
            RAxOfcepProxy.LoadFile(file);
            Assert.Single(RClrOcDataBase.GetKeyMap("CDataDcpPBeam"));
        }

        /// <summary>The beam's body is written as a mesh too, carrying the id of the beam's record.</summary>
        [Fact]
        public void TestExportMeshWritesTheMeshOfTheBeamWithItsRecord()
        {
            Zentanor.Tests.RevitBeam.BeamScene scene = Zentanor.Tests.RevitBeam.BeamScene.NewProject("BeamMesh.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(20, 0, 0));
            scene.RunPlacement<ZENTANOR.RevitBeam.CreateTypeBeam>(new ZENTANOR.RevitBeam.ZentanorBeamCreateCmd());
            string file = Path.Combine(folder, "beamMesh.Ofcep");

            string message;
            HostRun.ExecuteAnswering(new ZentanorTestExportMesh(), scene.UIApp, form => T3ptImportTests.AnswerFileDialog(form, file), out message);

            RAxOfcepProxy.LoadFile(file);
            int beam = RClrOcDataBase.GetKeyMap("CDataDcpPBeam").Keys.Single();
            Assert.Contains(RClrOcDataBase.GetKeyMap("CDataDcpPMesh").Keys, id => RClrZENTANOR_ZentanorDCP_Db.getData_DcpPMesh(id).mXDataId == beam);
        }

        /// <summary>A part with a body of its own beside a family body placed 10 ft along X: its mesh holds both bodies, each where it stands.</summary>
        [Fact]
        public void TestExportMeshWritesTheFamilyBodyOfAPartWithABodyOfItsOwnWhereItStands()
        {
            UIApplication uiapp = OpenModel("MixedMesh.rvt");
            Element part = uiapp.ActiveUIDocument.Document.AddElement(new Element());
            Zentanor.Tests.RevitBeam.BeamScene.AddFace(part, new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0));
            Solid family = new Solid(new Face[] { Zentanor.Tests.RevitBeam.BeamScene.Face(new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0)) });
            part.AddGeometry(new GeometryInstance(new GeometryObject[] { family }, Transform.CreateTranslation(new XYZ(10, 0, 0))));
            string file = Path.Combine(folder, "mixedMesh.Ofcep");

            string message;
            HostRun.ExecuteAnswering(new ZentanorTestExportMesh(), uiapp, form => T3ptImportTests.AnswerFileDialog(form, file), out message);

            RAxOfcepProxy.LoadFile(file);
            TDbDcpPMesh mesh = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPMesh(RClrOcDataBase.GetKeyMap("CDataDcpPMesh").Keys.Single());
            // Two triangles for each square, and the family square ends 11 ft along X.
            Assert.Equal(4, mesh.m_arFace.Count);
            Assert.Equal(11.0.ConvertFromAPI(), mesh.m_arVertex3f.Values.Max(p => p.X), 6);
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

        /// <summary>
        /// A steel frame made in the engine and saved: two floors (0 and 3000), four columns
        /// between them and four beams round the top.
        /// </summary>
        internal static void SaveSteelFrame(string file)
        {
            clrMetaOprationReturn re = new clrMetaOprationReturn();
            RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1", mEleVation = 0, mHeight = 3000 }, re);
            int top = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F2", mEleVation = 3000, mHeight = 3000 }, re);
            int column = RClrOfcepB_Property.AddSect(new TDbSect { mData = new TDbSectBase { mShape = "HotRolledHWSteel", Size = { 300, 300, 10, 15 } } }, re);
            int beam = RClrOfcepB_Property.AddSect(new TDbSect { mData = new TDbSectBase { mShape = "HotRolledHNSteel", Size = { 400, 200, 8, 13 } } }, re);
            double[][] corners = { new double[] { 0, 0 }, new double[] { 6000, 0 }, new double[] { 6000, 6000 }, new double[] { 0, 6000 } };
            int[] heads = corners.Select(c => RClrOfcep_Db_Post.AddPNode(c[0], c[1], 3000, top)).ToArray();
            for (int i = 0; i < 4; i++)
            {
                int foot = RClrOfcep_Db_Post.AddPNode(corners[i][0], corners[i][1], 0);
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPColumn(new TDbDcpPColumn { mIdFloor = top }, new TDbPMemb { mIdSect = column, mIdNodes = { foot, heads[i] } }, re);
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPBeam(new TDbDcpPBeam { mIdFloor = top }, new TDbPMemb { mIdSect = beam, mIdNodes = { heads[i], heads[(i + 1) % 4] } }, re);
            }
            Assert.True(RClrOfcep_UPI_Menu.File_Save(file));
        }

        [Fact]
        public void FileOpenBuildsTheMembersOfTheChosenProject()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("FileOpen.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string file = Path.Combine(folder, "frame.Ofcep");
            SaveSteelFrame(file);
            RAxOfcepProxy.ClearAll();
            string message;
            Result result = HostRun.ExecuteAnswering(new File_Open(), uiapp, form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, file)) return true;
                if (!(form is T3PTSelectForm)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("导入完成。", string.Join("|", TaskDialog.Shown));
            List<Level> levels = doc.FilterElements<Level>().OrderBy(l => l.Elevation).ToList();
            Assert.Equal(new[] { "底层", "1层" }, levels.Select(l => l.Name));
            List<FamilyInstance> members = doc.FilterElements<FamilyInstance>();
            List<FamilyInstance> columns = members.Where(m => m.StructuralType == StructuralType.Column).ToList();
            List<FamilyInstance> beams = members.Where(m => m.StructuralType == StructuralType.Beam).ToList();
            Assert.Equal(4, columns.Count);
            Assert.Equal(4, beams.Count);
            Assert.All(columns, c => Assert.Equal("热轧宽翼缘H型钢柱", c.Symbol.Family.Name));
            Assert.All(beams, b => Assert.Equal(3000.0.ConvertToAPI(), b.GetLocationCurve().StartPoint().Z, 6));
            Assert.Equal(6000.0.ConvertToAPI(), beams[0].GetLocationCurve().Length, 6);
            // The structural floors and nodes that the drawing imports (ZENTANOR.TsptToRevit) read.
            Assert.True(ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.InitDcpData());
            Assert.Equal("1层", ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.GetStructFloorLevel(1).Name);
            // The floors read are this document's; later documents read their own.
            ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.AllDcpLevel = null;
        }

        [Fact]
        public void GenerateNoteRangesTheImportedFloorsPlanUpToTheNextImportedFloor()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("ImportedNotes.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            doc.AddElement(new ViewFamilyType { Name = "楼层平面", ViewFamily = ViewFamily.FloorPlan });
            string file = Path.Combine(folder, "frame.Ofcep");
            SaveSteelFrame(file);
            RAxOfcepProxy.ClearAll();
            string message;
            HostRun.ExecuteAnswering(new File_Open(), uiapp, form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, file)) return true;
                if (!(form is T3PTSelectForm)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);
            ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.AllDcpLevel = null;
            List<Level> levels = doc.FilterElements<Level>().OrderBy(l => l.Elevation).ToList();
            // Nothing marks a level as a plan level (the form's list asks for it), so it is set here.
            using (Transaction t = new Transaction(doc, "plan state"))
            {
                t.Start();
                levels.ForEach(l => l.SetElementData(DataEnum.Main_PlaneState, 1));
                t.Commit();
            }

            Result result = HostRun.ExecuteAnswering(new ZentanorGenerateNote(), uiapp, form =>
            {
                if (!(form is ZENTANOR.T3ptToRevit.Forms.SelectLevelForm)) return false;
                HostRun.Click(form, "btnSure");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            ViewPlan notes = doc.FilterElements<ViewPlan>().Single(v => v.Name.StartsWith(levels[0].Name + "_") && v.Name.EndsWith("平面配筋图"));
            Assert.Equal(levels[1].Id, notes.GetViewRange().GetLevelId(PlanViewPlane.TopClipPlane));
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
