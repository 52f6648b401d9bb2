using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.Db.Axis;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.Observer;
using Zentanor.Tests.RevitBaseDll;
using Application = System.Windows.Forms.Application;

namespace Zentanor.Tests.T3ptToRevit
{
    /// <summary>
    /// The imports of the structural model. The engine tells the add-in that its import has
    /// finished (the test plays that part of the engine); the add-in's timer then hands the build
    /// to the host's Idling, where the model is read from the engine and built in the document.
    /// </summary>
    public class T3ptImportTests : IDisposable
    {
        /// <summary>
        /// One host session for these tests: the add-in's idling event is made once and stays with
        /// the session that was running then.
        /// </summary>
        private static UIApplication session;

        private static string RunPath
        {
            get { return Path.GetDirectoryName(Path.GetDirectoryName(typeof(Import).Assembly.Location)); }
        }

        public T3ptImportTests()
        {
            RAxOfcepProxy.ClearAll();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
            if (session == null)
            {
                session = T3ptCommandTests.OpenDocument("T3ptImport.rvt");
            }
        }

        public void Dispose()
        {
            RAxOfcepProxy.ClearAll();
            foreach (string name in new[] { "Temp.Ofcep", "Temp.rit" })
            {
                if (File.Exists(Path.Combine(RunPath, name))) File.Delete(Path.Combine(RunPath, name));
            }
        }

        private static UIApplication OpenDocument(string name)
        {
            session.OpenAndActivateDocument(name);
            Document doc = session.ActiveUIDocument.Document;
            doc.AddElement(new ViewFamilyType { Name = "三维视图", ViewFamily = ViewFamily.ThreeDimensional });
            doc.AddElement(new ViewFamilyType { Name = "结构平面", ViewFamily = ViewFamily.StructuralPlan });
            doc.AddElement(new ViewFamilyType { Name = "楼层平面", ViewFamily = ViewFamily.FloorPlan });
            return session;
        }

        /// <summary>Lets the window messages run until the condition holds (the add-in polls every 2 s).</summary>
        private static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>The engine's message that its import with the product mark has finished.</summary>
        private static void EngineImportFinished(DataReturnDCPImportDoFilished finished)
        {
            OcGenEventManger.Instance().OnUpdate(null, finished, (uint)EObserverID.EObserver_SelectChangRunInfor);
        }

        [Fact]
        public void TheDcpImportBuildsTheFloorsAndAxesOfTheEngineModel()
        {
            UIApplication uiapp = OpenDocument("DcpImport.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorImportDCPData(), uiapp, out message));
            // The engine's import fills its database: two floors and an axis.
            RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1", mEleVation = 0, mHeight = 3000 }, new clrMetaOprationReturn());
            int upper = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F2", mEleVation = 3000, mHeight = 3000 }, new clrMetaOprationReturn());
            int nodeI = RClrOfcep_Db_Post.AddPNode(0, 0, 0);
            int nodeJ = RClrOfcep_Db_Post.AddPNode(6000, 0, 0);
            TDbDcpPAxis axis = new TDbDcpPAxis { mName = "A" };
            axis.mPointIds.Add(new TDbsPoint { mPointID = nodeI });
            axis.mPointIds.Add(new TDbsPoint { mPointID = nodeJ });
            RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPAxis(axis, new clrMetaOprationReturn());

            EngineImportFinished(new DataReturnDCPImportDoFilished { mProudctMark = "ZentanorDCP" });
            bool built = false;
            HostRun.Answering(form =>
            {
                if (!(form is T3PTSelectForm)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, () => PumpUntil(() =>
            {
                uiapp.RaiseIdling();
                return built = doc.FilterElements<Grid>().Count > 0;
            }));

            Assert.True(built);
            List<Level> levels = doc.FilterElements<Level>().OrderBy(l => l.Elevation).ToList();
            Assert.Equal(new[] { "底层", "1层" }, levels.Select(l => l.Name));
            Assert.Equal(3000.0.ConvertToAPI(), levels[1].Elevation, 6);
            Assert.Equal(upper, levels[1].GetElementData<int>(ZENTANOR.RevitBaseDll.DataEnum.LEVEL_ID));
            Grid grid = doc.FilterElements<Grid>().Single();
            Assert.Equal("A", grid.Name);
            Assert.Equal(6000.0.ConvertToAPI(), grid.Curve.Length, 6);
        }

        [Fact]
        public void TheEngineImportKeepsItsBasePointAndAngleInTheDocument()
        {
            UIApplication uiapp = OpenDocument("Import.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new Import(), uiapp, out message));
            RClrOfcep_Db_Post.AddPNode(0, 0, 0);

            EngineImportFinished(new DataReturnDCPImportDoFilished { mProudctMark = "T3PT", mAngle = 0.5 });
            bool chosen = false;
            HostRun.Answering(form =>
            {
                if (!(form is T3PTSelectForm)) return false;
                HostRun.Click(form, "btnOK");
                return chosen = true;
            }, () => PumpUntil(() =>
            {
                uiapp.RaiseIdling();
                return chosen;
            }));

            Assert.Equal("0.5", doc.ProjectInformation.GetElementData<string>(DataEnum.ZENTANOR_SCALE));
            // The engine's project, written out for the import, is kept in the document.
            Assert.NotNull(ZentanorSaveFileStream.GetT3PTData(doc));
        }

        /// <summary>Types the file name into the open or save dialog and confirms it.</summary>
        internal static bool AnswerFileDialog(Form form, string path)
        {
            if (form.GetType().Name != "DialogForm") return false;
            ComboBox fileName = form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*"));
            fileName.Text = path;
            Button confirm = form.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save");
            form.BeginInvoke((Action)confirm.PerformClick);
            return true;
        }

        [Fact]
        public void TheDataCenterReadsTheFloorsOfAStructureFile()
        {
            UIApplication uiapp = OpenDocument("DataCenter.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string folder = Path.Combine(Path.GetTempPath(), "T3ptDataCenter");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "model.rit");
            File.WriteAllLines(file, new[] { "; 楼层: 编号,序号,名称,层高,标高", "*NODE", "1,0,0,0", "*FLOOR", "1,0,F1,3000,0", "2,1,F2,3000,3000" });
            try
            {
                string message;
                Result result = HostRun.ExecuteAnswering(new ZentanorDataCenter(), uiapp, form =>
                {
                    if (AnswerFileDialog(form, file)) return true;
                    if (!(form is T3PTSelectForm)) return false;
                    HostRun.Click(form, "btnOK");
                    return true;
                }, out message);

                Assert.Equal(Result.Succeeded, result);
                List<Level> levels = doc.FilterElements<Level>().OrderBy(l => l.Elevation).ToList();
                Assert.Equal(new[] { "底层", "1层" }, levels.Select(l => l.Name));
                Assert.Equal(3000.0.ConvertToAPI(), levels[1].Elevation, 6);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Runs 数据中心 on a structure file written from the lines; forms after the choice are closed.</summary>
        private static void ImportRit(UIApplication uiapp, string name, params string[] lines)
        {
            string file = Path.Combine(Path.GetTempPath(), name + ".rit");
            File.WriteAllLines(file, lines);
            try
            {
                string message;
                HostRun.ExecuteAnswering(new ZentanorDataCenter(), uiapp, form =>
                {
                    if (AnswerFileDialog(form, file)) return true;
                    if (form is T3PTSelectForm) { HostRun.Click(form, "btnOK"); return true; }
                    if (!form.Modal) return false;
                    form.BeginInvoke((Action)form.Close);
                    return true;
                }, out message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>A file without floors: each floor taken from the column ends is kept in the document and made a level.</summary>
        [Fact]
        public void TheDataCenterKeepsEveryFloorTakenFromTheColumnsOfAFileWithoutFloors()
        {
            UIApplication uiapp = OpenDocument("NoFloors.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            ImportRit(uiapp, "T3ptNoFloors", "*NODE", "1,0,0,0", "2,0,0,3000", "3,0,0,6000", "*SECTION", "1,HotRolledHWSteel,0,300,300,10,15,0,0,0,0,0,0",
                "*ELEMENT", "11,COLUMN,0,1,1,2,0,0", "12,COLUMN,0,1,2,3,0,0", "*ELEMENTGROUP", "11,1", "12,2");

            Assert.Equal(3, doc.ProjectInformation.GetElementData<string, string>(ZENTANOR.RevitBaseDll.DataEnum.FLOORDATA).Count);
            Assert.Equal(new[] { "底层", "1层", "2层" }, doc.FilterElements<Level>().OrderBy(l => l.Elevation).Select(l => l.Name));
        }

        /// <summary>A beam drawn from right to left is placed from left to right: the offset of its end goes with that end.</summary>
        [Fact]
        public void TheDataCenterKeepsTheOffsetOfABeamAtItsOwnEnd()
        {
            UIApplication uiapp = OpenDocument("BeamEnds.rvt");
            ImportRit(uiapp, "T3ptBeamEnds", "*FLOOR", "1,0,F1,3000,0", "2,1,F2,3000,3000", "*NODE", "1,6000,0,3000", "2,0,0,3000",
                "*SECTION", "1,HotRolledHNSteel,0,400,200,8,13,0,0,0,0,0,0", "*ELEMENT", "5,BEAM,0,1,1,2,0,0",
                "*ELEMENTGROUP", "5,2", "*ECCENTRICITY", "5,1,0,0,100");

            FamilyInstance beam = uiapp.ActiveUIDocument.Document.FilterElements<FamilyInstance>().Single(f => f.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Beam);
            Assert.Equal(0, ((LocationCurve)beam.Location).Curve.GetEndPoint(0).X, 6);
            Assert.Equal("[0,0,0]", beam.GetElementData<string>(ZENTANOR.RevitBaseDll.DataEnum.START_OFFSET_DCP));
            Assert.Equal("[0,0,100]", beam.GetElementData<string>(ZENTANOR.RevitBaseDll.DataEnum.END_OFFSET_DCP));
        }

        /// <summary>A part of a kind the add-in does not know is left out; the rest of the file is read.</summary>
        [Fact]
        public void TheDataCenterLeavesOutAPartOfAnUnknownKind()
        {
            UIApplication uiapp = OpenDocument("UnknownPart.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string file = Path.Combine(Path.GetTempPath(), "T3ptUnknownPart.rit");
            File.WriteAllLines(file, new[] { "*NODE", "1,0,0,0", "*FLOOR", "1,0,F1,3000,0", "2,1,F2,3000,3000",
                "*ACCESSORY", "5,NoSuchPart,0,0,0,0", "1,0 0 0,0,0,0" });
            try
            {
                string message;
                HostRun.ExecuteAnswering(new ZentanorDataCenter(), uiapp, form =>
                {
                    if (AnswerFileDialog(form, file)) return true;
                    if (form.GetType().Name == "TErrorSupport") { form.Close(); return true; }
                    if (!(form is T3PTSelectForm)) return false;
                    HostRun.Click(form, "btnOK");
                    return true;
                }, out message);

                Assert.Equal(2, doc.FilterElements<Level>().Count);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
