using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.T3ptToRevit
{
    /// <summary>
    /// The steel commands as the host runs them, on a document whose structural project (the
    /// engine's .Ofcep file) is stored in it.
    /// </summary>
    public class T3ptCommandTests : IDisposable
    {
        public T3ptCommandTests()
        {
            RAxOfcepProxy.ClearAll();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            RAxOfcepProxy.ClearAll();
            TaskDialog.Answers.Clear();
            DeleteWrittenProject();
        }

        /// <summary>The commands write the stored project beside the add-in before they open it.</summary>
        internal static void DeleteWrittenProject()
        {
            string written = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(About).Assembly.Location)), ProjectFile);
            if (File.Exists(written)) File.Delete(written);
        }

        private const string ProjectFile = "T3ptCommandTests.Ofcep";

        /// <summary>A document with a 3D view type, as the import needs a 3D view.</summary>
        internal static UIApplication OpenDocument(string name)
        {
            UIApplication uiapp = HostRun.Open(name);
            uiapp.ActiveUIDocument.Document.AddElement(new ViewFamilyType { Name = "三维视图", ViewFamily = ViewFamily.ThreeDimensional });
            return uiapp;
        }

        /// <summary>Stores the engine's current project (saved to an .Ofcep file) in the document.</summary>
        internal static void StoreProject(UIApplication uiapp)
        {
            string path = Path.Combine(Path.GetTempPath(), ProjectFile);
            Assert.True(RClrOfcep_UPI_Menu.File_Save(path));
            Document doc = uiapp.ActiveUIDocument.Document;
            new ExternalDataWrapper(new ExternalCommandData(uiapp));
            using (Transaction t = new Transaction(doc, "store"))
            {
                t.Start();
                ZentanorSaveFileStream.SaveFloorData(File.ReadAllBytes(path), path);
                t.Commit();
            }
            File.Delete(path);
        }

        [Theory]
        [InlineData(typeof(About))]
        [InlineData(typeof(Audit_AuditStandardcode))]
        [InlineData(typeof(Audit_Dlg_AuditResult))]
        [InlineData(typeof(Audit_ViewAuditBantch))]
        [InlineData(typeof(Check_CheckStandardcode))]
        [InlineData(typeof(Check_CheckTool))]
        [InlineData(typeof(Check_ViewCheckBantch))]
        [InlineData(typeof(Design_DesignPost_All))]
        [InlineData(typeof(WholeParameters))]
        [InlineData(typeof(ZentanorDrawT3ptSection))]
        [InlineData(typeof(ZentanorJointNodeBoard))]
        [InlineData(typeof(ZentanorQuantities))]
        public void AnEngineCommandOpensTheProjectStoredInTheDocument(Type commandType)
        {
            UIApplication uiapp = OpenDocument(commandType.Name + ".rvt");
            int floor = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1", mHeight = 3000 }, new clrMetaOprationReturn());
            StoreProject(uiapp);
            RAxOfcepProxy.ClearAll();

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute((IExternalCommand)Activator.CreateInstance(commandType), uiapp, out message));

            Assert.Equal("F1", RClrOfcep_Db_Post.getData_PFloor(floor).mName);
        }

        /// <summary>
        /// The joint drawings and their sheets are chosen on a form; the engine holds the project
        /// by then, and a cancelled choice draws nothing.
        /// </summary>
        [Theory]
        [InlineData(typeof(ZentanorCreateT3ptDraw))]
        [InlineData(typeof(ZentanorCriterionJoint))]
        [InlineData(typeof(ZentanorCreateJointViewSheet))]
        public void AJointDrawingCommandOffersItsChoiceOnTheStoredProject(Type commandType)
        {
            UIApplication uiapp = OpenDocument(commandType.Name + ".rvt");
            int floor = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1" }, new clrMetaOprationReturn());
            StoreProject(uiapp);
            RAxOfcepProxy.ClearAll();
            int views = uiapp.ActiveUIDocument.Document.FilterElements<View>().Count;
            string floorName = null;

            string message;
            Result result = HostRun.ExecuteAnswering((IExternalCommand)Activator.CreateInstance(commandType), uiapp, form =>
            {
                if (form.Controls.Find("btnCancel", true).Length == 0) return false;
                floorName = RClrOfcep_Db_Post.getData_PFloor(floor).mName;
                HostRun.Click(form, "btnCancel");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("F1", floorName);
            Assert.Equal(views, uiapp.ActiveUIDocument.Document.FilterElements<View>().Count);
        }

        [Fact]
        public void FloatToolBarOpensTheStoredProjectForThePickedMember()
        {
            UIApplication uiapp = OpenDocument("FloatToolBar.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            int floor = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1" }, new clrMetaOprationReturn());
            StoreProject(uiapp);
            RAxOfcepProxy.ClearAll();
            Element member = doc.AddElement(new Wall());
            using (Transaction t = new Transaction(doc, "dcp id"))
            {
                t.Start();
                member.SetDcpElementId("12");
                t.Commit();
            }
            Autodesk.Revit.UI.Selection.Selection.Answers.Clear();
            Autodesk.Revit.UI.Selection.Selection.Answers.Enqueue(member);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorFloatToolBar(), uiapp, out message));

            Assert.Equal("F1", RClrOfcep_Db_Post.getData_PFloor(floor).mName);
        }

        [Fact]
        public void ClearAllEmptiesTheEngineProject()
        {
            UIApplication uiapp = OpenDocument("ClearAll.rvt");
            RClrOfcep_Db_Post.AddPNode(0, 0, 0);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorClearAll(), uiapp, out message));

            Assert.True(RClrOfcep_Db_Post.IsEmpty());
        }

        /// <summary>
        /// The database list shows the engine's data as it stands: unlike the commands above, it
        /// does not first open the project stored in the document.
        /// </summary>
        [Fact]
        public void DbDatalistListsTheEngineDatabaseAsItStands()
        {
            UIApplication uiapp = OpenDocument("DbDatalist.rvt");
            RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1" }, new clrMetaOprationReturn());
            StoreProject(uiapp);
            RAxOfcepProxy.ClearAll();
            int floor = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F2" }, new clrMetaOprationReturn());

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorDbDatalist(), uiapp, out message));

            Assert.Equal("F2", RClrOfcep_Db_Post.getData_PFloor(floor).mName);
        }

        /// <summary>A table of the project file, its columns all text, with the given rows.</summary>
        private static System.Data.DataTable Table(string columns, params string[][] rows)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            foreach (string column in columns.Split(' ')) table.Columns.Add(column);
            foreach (string[] row in rows) table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// 数据中心 reads a project file of two 3 m storeys with a wall over both: each storey gets
        /// its own wall, on its base.
        /// </summary>
        [Fact]
        public void TheDataCenterPlacesAWallOfAProjectFileOnEachOfItsStoreys()
        {
            UIApplication uiapp = HostRun.OpenNew("ZentanorStoreys.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            List<System.Data.DataTable> tables = new List<System.Data.DataTable>(new System.Data.DataTable[13]);
            tables[1] = Table("BaseLevel FloorNo FloorName FloorHigh", new[] { "0", "1", "1层", "3000" }, new[] { "0", "2", "2层", "3000" });
            tables[4] = Table("DefId FloorRange WallThick LayerBase SubBasePt StartPoint EndPoint Bulge WallHigh",
                new[] { "W1", "1-2", "200", "0,0,0", "0,0,0", "0,0,0", "6000,0,0", "0", "3000" });
            tables[5] = Table("DefId LinkType DataOrder");
            RunDataCenter(uiapp, "T3ptStoreys.zentanor", tables);

            Assert.Equal(new[] { 0.0, 3000.0 }, doc.FilterElements<Wall>().Select(w => Math.Round(((LocationCurve)w.Location).Curve.StartPoint().Z.ConvertFromAPI())).OrderBy(z => z));
        }

        /// <summary>数据中心 reads a slab over both storeys of a project file: each storey gets its own floor, on its top.</summary>
        [Fact]
        public void TheDataCenterPlacesASlabOfAProjectFileOnEachOfItsStoreys()
        {
            UIApplication uiapp = HostRun.OpenNew("ZentanorSlabStoreys.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            List<System.Data.DataTable> tables = new List<System.Data.DataTable>(new System.Data.DataTable[13]);
            tables[1] = Table("BaseLevel FloorNo FloorName FloorHigh", new[] { "0", "1", "1层", "3000" }, new[] { "0", "2", "2层", "3000" });
            tables[11] = Table("DefId FloorRange Thick LayerBase SubBasePt", new[] { "S1", "1-2", "120", "0,0,0", "0,0,0" });
            tables[12] = Table("DefId DataOrder StartPoint EndPoint Bulge",
                new[] { "S1", "1", "0,0,0", "6000,0,0", "0" }, new[] { "S1", "2", "6000,0,0", "0,4000,0", "0" }, new[] { "S1", "3", "0,4000,0", "0,0,0", "0" });
            RunDataCenter(uiapp, "T3ptSlabStoreys.zentanor", tables);

            Assert.Equal(new[] { 3000.0, 6000.0 }, doc.FilterElements<Floor>().Select(f => Math.Round(f.get_BoundingBox(null).Max.Z.ConvertFromAPI())).OrderBy(z => z));
        }

        /// <summary>数据中心 on a project file of these tables, under the temporary folder, taking every member it lists.</summary>
        private static void RunDataCenter(UIApplication uiapp, string name, List<System.Data.DataTable> tables)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            ZENTANOR.DotNetDll.SerializerHelper.SaveProjData(file, new ZENTANOR.DotNetDll.ProjectData { ListDtObj = tables });
            try
            {
                string message;
                HostRun.ExecuteAnswering(new ZentanorDataCenter(), uiapp, form =>
                {
                    if (T3ptImportTests.AnswerFileDialog(form, file)) return true;
                    if (!(form is DataCenterSelectForm)) return false;
                    HostRun.Click(form, "btnOK");
                    return true;
                }, out message);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
