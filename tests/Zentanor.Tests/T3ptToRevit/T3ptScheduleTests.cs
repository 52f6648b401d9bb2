using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using C1.Win.C1FlexGrid;
using Xunit;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit;
using ZENTANOR.T3ptToRevit.Forms;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.T3ptToRevit
{
    /// <summary>
    /// The live workbench (实况工作台): the statistics of the model's members, on the table
    /// headers that the part ships in 构件统计表.xml.
    /// </summary>
    public class T3ptScheduleTests : IDisposable
    {
        private const string HeaderFile = "构件统计表.xml";

        private static string RunPath
        {
            get { return Path.GetDirectoryName(Path.GetDirectoryName(typeof(ViewScheduleList).Assembly.Location)); }
        }

        /// <summary>The header templates as the part ships them, beside the add-in.</summary>
        private static void InstallHeaders([CallerFilePath] string testFile = "")
        {
            string part = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(testFile)))), "ZENTANOR.T3ptToRevit");
            File.Copy(Path.Combine(part, HeaderFile), Path.Combine(RunPath, HeaderFile), true);
        }

        public T3ptScheduleTests()
        {
            InstallHeaders();
            TaskDialog.Answers.Clear();
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(RunPath, HeaderFile));
            TaskDialog.Answers.Clear();
        }

        /// <summary>A cast-in-place column of the import (T3Type 1) from 0 to 3 m, 0.48 m³.</summary>
        private static void AddColumn(Document doc, Level bottom, Level top)
        {
            Family family = doc.AddElement(new Family { Name = "矩形柱", FamilyCategory = doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns) });
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(family) { Name = "400x400" });
            using (Transaction t = new Transaction(doc, "column"))
            {
                t.Start();
                FamilyInstance column = doc.Create.NewFamilyInstance(XYZ.Zero, symbol, bottom, StructuralType.Column);
                column.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, top.Id);
                column.AddParameter(BuiltInParameter.HOST_VOLUME_COMPUTED, 0.48 / Math.Pow(0.3048, 3));
                column.AddParameter("砼等级", "C30");
                column.SetElementData(DataEnum.T3Type, 1);
                t.Commit();
            }
        }

        [Fact]
        public void TheWorkbenchCountsTheColumnsAndLeavesForTheModelOnViewElements()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("Schedule.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            new ExternalDataWrapper(new ExternalCommandData(uiapp));
            Level bottom = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            Level top = doc.AddElement(new Level { Name = "2F", Elevation = 3000.0.ConvertToAPI() });
            AddColumn(doc, bottom, top);
            AddColumn(doc, bottom, top);
            object[] row = null;

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorViewSchedule(), uiapp, form =>
            {
                ViewScheduleList list = form as ViewScheduleList;
                if (list == null) return false;
                HostRun.Find<ListBox>(form, "lstType").SelectedItem = "现浇混凝土柱";
                C1FlexGrid grid = list.Grid;
                row = Enumerable.Range(0, grid.Cols.Count).Select(c => grid.Rows[grid.Rows.Count - 1][c]).ToArray();
                HostRun.Click(form, "btnView");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            // The two equal columns are one row: 0 to 3 m, C30, 0.16 m², 0.48 m³ each, 2 of them.
            Assert.Equal(new object[] { 1, 0.0, 3.0, 3.0, "C30", "矩形", 0.16, "", 0, 0.48, 2, 0.96 }, row);
            ReturnList back = HostRun.Shown<ReturnList>();
            HostRun.Close(back);
        }

        [Fact]
        public void TheWorkbenchTopsAnUnconnectedExteriorWallFromItsLevel()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("ScheduleWall.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            new ExternalDataWrapper(new ExternalCommandData(uiapp));
            Level upper = doc.AddElement(new Level { Name = "2F", Elevation = 3000.0.ConvertToAPI() });
            WallType type = doc.AddElement(new WallType { Name = "外墙", Kind = WallKind.Basic });
            type.AddParameter(BuiltInParameter.FUNCTION_PARAM, (int)WallFunction.Exterior);
            using (Transaction t = new Transaction(doc, "wall"))
            {
                t.Start();
                Wall.Create(doc, Line.CreateBound(XYZ.Zero, new XYZ(6000.0.ConvertToAPI(), 0, 0)), type.Id, upper.Id, 2800.0.ConvertToAPI(), 100.0.ConvertToAPI(), false, false);
                t.Commit();
            }
            object[] row = null;

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorViewSchedule(), uiapp, form =>
            {
                ViewScheduleList list = form as ViewScheduleList;
                if (list == null) return false;
                HostRun.Find<ListBox>(form, "lstType").SelectedItem = "外墙";
                C1FlexGrid grid = list.Grid;
                row = Enumerable.Range(0, grid.Cols.Count).Select(c => grid.Rows[grid.Rows.Count - 1][c]).ToArray();
                HostRun.Click(form, "btnClose");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            // Based 100 above the 3 m level and 2.8 m high: from 3.1 m up to 5.9 m.
            Assert.Equal(new object[] { "外墙", 3.1, 5.9 }, row.Skip(1).Take(3));
        }

        /// <summary>The steel and concrete beam schedule when a beam carries a whole number 编号 of the user's own, which takes no text: the failure is passed on and no schedule is made.</summary>
        [Fact]
        public void TheSteelConcreteBeamScheduleStopsWhenTheBeamValuesCannotBeWritten()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("SteelConcreteBeamFailed.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            ExternalDataWrapper wrapper = new ExternalDataWrapper(new ExternalCommandData(uiapp));
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            Family family = doc.AddElement(new Family { Name = "矩形梁", FamilyCategory = doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming) });
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(family) { Name = "300x600" });
            using (Transaction t = new Transaction(doc, "beam"))
            {
                t.Start();
                doc.Create.NewFamilyInstance(Line.CreateBound(XYZ.Zero, new XYZ(20, 0, 0)), symbol, level, StructuralType.Beam).AddParameter("编号", 7);
                t.Commit();
            }

            // This list binds 位置 as a length in the shared parameter file that the beam list binds it in as text.
            WithOwnSharedParameters(shared =>
            {
                Assert.ThrowsAny<Exception>(() => new ZENTANOR.T3ptToRevit.UserListDatas.PBCBeamData(wrapper).ScheduleCreat("型钢混凝土梁"));
                Assert.Empty(doc.FilterElements<ViewSchedule>());
            });
        }

        /// <summary>The slab schedule when the shared parameter file cannot be made: the failure is passed on and no schedule of missing fields is made.</summary>
        [Fact]
        public void TheSlabScheduleStopsWhenItsSharedParametersCannotBeBound()
        {
            UIApplication uiapp = T3ptCommandTests.OpenDocument("SlabScheduleUnbound.rvt");
            ExternalDataWrapper wrapper = new ExternalDataWrapper(new ExternalCommandData(uiapp));
            WithOwnSharedParameters(shared =>
            {
                // A folder where the file should be made, as in an install folder the user may not write to.
                Directory.CreateDirectory(shared);
                Assert.ThrowsAny<Exception>(() => new ZENTANOR.T3ptToRevit.UserListDatas.CSlabData(wrapper).ScheduleCreat("现浇板"));
                Assert.Empty(uiapp.ActiveUIDocument.Document.FilterElements<ViewSchedule>());
            });
        }

        /// <summary>Runs run on the path of the shared parameter file that the tests share, with none there: what run leaves there is put away after it, and the file there before put back.</summary>
        private static void WithOwnSharedParameters(Action<string> run)
        {
            string shared = Path.Combine(ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath, "ZentanorSharedParameters.txt");
            if (File.Exists(shared)) File.Move(shared, shared + ".kept");
            try
            {
                run(shared);
            }
            finally
            {
                if (Directory.Exists(shared)) Directory.Delete(shared); else File.Delete(shared);
                if (File.Exists(shared + ".kept")) File.Move(shared + ".kept", shared);
            }
        }
    }
}
