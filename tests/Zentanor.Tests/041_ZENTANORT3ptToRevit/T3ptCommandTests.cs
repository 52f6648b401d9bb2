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
    }
}
