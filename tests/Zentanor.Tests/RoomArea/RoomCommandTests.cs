using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using C1.Win.C1FlexGrid;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Room;
using ZENTANOR.Room.Forms;
using Zentanor.Tests.RevitBaseDll;
using View = Autodesk.Revit.DB.View;

namespace Zentanor.Tests.RoomArea
{
    /// <summary>
    /// A plan of 1F with 2F 10 ft above it and, on 1F, a 20 x 10 ft outline of walls split in two
    /// rooms' worth by a wall at x = 10, as the room commands find it. On a new project (the area
    /// commands take its area schemes) 1F and 2F are the template's two levels.
    /// </summary>
    internal class RoomScene
    {
        public UIApplication UIApp;
        public Document Doc;
        public Level Level;
        public Level Top;
        public ViewPlan Plan;
        public List<Wall> Walls = new List<Wall>();

        public RoomScene(string fileName, bool walls = true, bool newProject = false)
        {
            UIApp = newProject ? HostRun.OpenNew(fileName) : HostRun.Open(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            if (newProject)
            {
                Plan = (ViewPlan)UIApp.ActiveUIDocument.ActiveView;
                Level = Plan.GenLevel;
                Top = Doc.FilterElements<Level>().Single(l => l.Name == "标高 2");
            }
            else
            {
                Level = Doc.AddElement(new Level { Name = "1F", Elevation = 0 });
                Top = Doc.AddElement(new Level { Name = "2F", Elevation = 10 });
                Plan = Doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan, GenLevel = Level });
                UIApp.ActiveUIDocument.ActiveView = Plan;
            }
            // The session the helpers that a test calls directly act on, as a command sets it.
            new ExternalDataWrapper(UIApp);
            if (!walls) return;
            WallType type = Doc.AddElement(new WallType { Name = "外墙 200", Kind = WallKind.Basic });
            type.SetCompoundStructure(new CompoundStructure(new[] { new CompoundStructureLayer(200 / 304.8, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) }));
            type.AddParameter("功能", 1);
            using (Transaction t = new Transaction(Doc, "walls"))
            {
                t.Start();
                XYZ[] corners = { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(20, 10, 0), new XYZ(0, 10, 0) };
                for (int i = 0; i < 4; i++)
                {
                    Walls.Add(Wall.Create(Doc, Line.CreateBound(corners[i], corners[(i + 1) % 4]), type.Id, Level.Id, 10, 0, false, false));
                }
                Walls.Add(Wall.Create(Doc, Line.CreateBound(new XYZ(10, 0, 0), new XYZ(10, 10, 0)), type.Id, Level.Id, 10, 0, false, false));
                t.Commit();
            }
        }

        private RoomScene()
        {
        }

        /// <summary>A new project, its first level's plan open, with four walls of its template's exterior wall type round 20 x 10 ft.</summary>
        public static RoomScene NewProject(string fileName)
        {
            Zentanor.Tests.RevitSlab.SlabScene project = new Zentanor.Tests.RevitSlab.SlabScene(fileName);
            RoomScene scene = new RoomScene { UIApp = project.UIApp, Doc = project.Doc, Level = project.Level, Plan = (ViewPlan)project.UIApp.ActiveUIDocument.ActiveView };
            new ExternalDataWrapper(scene.UIApp);
            scene.Walls = project.AddRoomWalls(20, 10);
            return scene;
        }

        /// <summary>The rooms the create command places in the two enclosed halves.</summary>
        public List<Autodesk.Revit.DB.Architecture.Room> CreateRooms()
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorCreateRooms(), UIApp, out message));
            return Rooms();
        }

        public List<Autodesk.Revit.DB.Architecture.Room> Rooms()
        {
            return Doc.GetElements(new RoomFilter()).Cast<Autodesk.Revit.DB.Architecture.Room>().OrderBy(r => ((LocationPoint)r.Location).Point.X).ToList();
        }

        /// <summary>Runs a command whose modal form is read by look, then closed.</summary>
        public void ShowModal<TForm>(IExternalCommand command, Action<TForm> look) where TForm : Form
        {
            bool seen = false;
            string message;
            Result result = HostRun.ExecuteAnswering(command, UIApp, form =>
            {
                if (!(form is TForm)) return false;
                if (!seen)
                {
                    seen = true;
                    look((TForm)form);
                }
                form.Close();
                return true;
            }, out message);
            Assert.Equal(Result.Succeeded, result);
            Assert.True(seen);
        }

        /// <summary>
        /// Runs a command that opens a modeless form, then the form's job on the host's Idling
        /// until the picks run out (the user then closes the form).
        /// </summary>
        public TForm RunPlacement<TForm>(IExternalCommand command, Action<TForm> setUp = null) where TForm : Form
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, UIApp, out message));
            TForm form = HostRun.Shown<TForm>();
            if (setUp != null) setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, () => UIApp.RaiseIdling());
            Assert.True(form.IsDisposed);
            return form;
        }

        /// <summary>The local atlas database of practices, as the install folder holds it.</summary>
        public static void InstallAtlas()
        {
            string target = Path.Combine(AppBaseInfo.AppRunPath, "DB", "ZENTANOR.Atlas.db");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(AppBaseInfo.AppRunPath, "..", "..", "ZENTANOR.Room", "DB", "ZENTANOR.Atlas.db"), target, true);
        }

        /// <summary>A generic model instance of a family of that name on the level.</summary>
        public FamilyInstance AddGenericModel(string familyName, XYZ point)
        {
            Family family = Doc.AddElement(new Family { Name = familyName, FamilyCategory = Doc.Settings.Categories.get_Item(BuiltInCategory.OST_GenericModel) });
            FamilySymbol symbol = Doc.AddElement(new FamilySymbol(family) { Name = familyName });
            using (Transaction t = new Transaction(Doc, "instance"))
            {
                t.Start();
                FamilyInstance instance = Doc.Create.NewFamilyInstance(point, symbol, Level, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                t.Commit();
                return instance;
            }
        }

        /// <summary>An area of the scheme on the level over the rectangle, as the user places it in an area plan.</summary>
        public Area AddArea(AreaScheme scheme, Level level, string name, double width, double depth)
        {
            Area area = Doc.AddElement(new Area { Name = name, LevelId = level.Id, AreaScheme = scheme, Location = new LocationPoint(new XYZ(width / 2, depth / 2, level.Elevation)) });
            XYZ[] corners = { new XYZ(0, 0, level.Elevation), new XYZ(width, 0, level.Elevation), new XYZ(width, depth, level.Elevation), new XYZ(0, depth, level.Elevation) };
            area.SetBoundary(new[] { Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(corners[i], corners[(i + 1) % 4])) });
            return area;
        }

        /// <summary>An area plan of the scheme for 1F, made the active view.</summary>
        public ViewPlan OpenAreaPlan(AreaScheme scheme)
        {
            ViewPlan plan;
            using (Transaction t = new Transaction(Doc, "area plan"))
            {
                t.Start();
                plan = ViewPlan.CreateAreaPlan(Doc, scheme.Id, Level.Id);
                t.Commit();
            }
            UIApp.ActiveUIDocument.ActiveView = plan;
            return plan;
        }

        public static DataTable Table(Form form, string gridName)
        {
            return (DataTable)HostRun.Find<DataGridView>(form, gridName).DataSource;
        }
    }

    /// <summary>
    /// The room and area commands as the host runs them, on the two-room plan.
    /// </summary>
    public class RoomCommandTests : IDisposable
    {
        private const double SquareMetre = 1 / (0.3048 * 0.3048);

        public RoomCommandTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
            // Only the atlas: the folder also holds the local standard library's family files.
            File.Delete(Path.Combine(AppBaseInfo.AppRunPath, "DB", "ZENTANOR.Atlas.db"));
        }

        [Fact]
        public void CreateRoomsFillsEachClosedWallLoopUpToTheNextLevel()
        {
            RoomScene scene = new RoomScene("CreateRooms.rvt");
            Family tagFamily = scene.Doc.AddElement(new Family { Name = "房间标记" });
            RoomTagType plain = scene.Doc.AddElement(new RoomTagType(tagFamily) { Name = "标准" });
            RoomTagType withArea = scene.Doc.AddElement(new RoomTagType(tagFamily) { Name = "有面积" });
            RoomTag tag = scene.Doc.AddElement(new RoomTag());
            tag.RoomTagType = plain;

            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();

            Assert.Equal(2, rooms.Count);
            Assert.All(rooms, r => Assert.Equal(100, r.Area, 6));
            Assert.All(rooms, r => Assert.Equal("房间", r.Name));
            Assert.All(rooms, r => Assert.Equal(scene.Top.Id, r.get_Parameter(BuiltInParameter.ROOM_UPPER_LEVEL).AsElementId()));
            Assert.Same(withArea, tag.RoomTagType);
            // A second run finds both regions taken.
            Assert.Equal(2, scene.CreateRooms().Count);
        }

        [Fact]
        public void CreateRoomsFillsTheWallLoopOnTheHighestLevel()
        {
            RoomScene scene = new RoomScene("CreateRoomsTop.rvt", false);
            WallType type = scene.Doc.AddElement(new WallType { Name = "外墙 200", Kind = WallKind.Basic });
            using (Transaction t = new Transaction(scene.Doc, "walls"))
            {
                t.Start();
                XYZ[] corners = { new XYZ(0, 0, 10), new XYZ(20, 0, 10), new XYZ(20, 10, 10), new XYZ(0, 10, 10) };
                for (int i = 0; i < 4; i++)
                {
                    Wall.Create(scene.Doc, Line.CreateBound(corners[i], corners[(i + 1) % 4]), type.Id, scene.Top.Id, 10, 0, false, false);
                }
                t.Commit();
            }
            scene.UIApp.ActiveUIDocument.ActiveView = scene.Doc.AddElement(new ViewPlan { Name = "2F", ViewType = ViewType.FloorPlan, GenLevel = scene.Top });

            Assert.Equal(scene.Top.Id, scene.CreateRooms().Single().LevelId);
        }

        [Fact]
        public void RoomNoteTagsEachRoomOfTheLevelOnce()
        {
            RoomScene scene = new RoomScene("RoomNote.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorRoomNote(), scene.UIApp, out message));
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorRoomNote(), scene.UIApp, out message));

            List<RoomTag> tags = scene.Doc.GetElements(new RoomTagFilter()).Cast<RoomTag>().ToList();
            Assert.Equal(rooms.Select(r => r.Id).OrderBy(i => i.IntegerValue), tags.Select(t => t.TaggedLocalRoomId).OrderBy(i => i.IntegerValue));
            Assert.All(tags, t => Assert.Equal(scene.Plan.Id, t.OwnerViewId));
        }

        [Fact]
        public void RoomAreaSheetsSumTheRoomsByNameForTheLevelAndTheBuilding()
        {
            RoomScene scene = new RoomScene("RoomAreaSheet.rvt");
            scene.CreateRooms();
            scene.Doc.AddElement(new Autodesk.Revit.DB.Architecture.Room { Name = "房间", LevelId = scene.Top.Id })
                .SetBoundary(new[] { new Curve[] { Line.CreateBound(new XYZ(0, 0, 10), new XYZ(5, 0, 10)), Line.CreateBound(new XYZ(5, 0, 10), new XYZ(5, 4, 10)), Line.CreateBound(new XYZ(5, 4, 10), new XYZ(0, 4, 10)), Line.CreateBound(new XYZ(0, 4, 10), new XYZ(0, 0, 10)) } });

            scene.ShowModal<RoomAreaForm>(new ZentanorCurrentRoomAreaSheet(), form =>
            {
                Assert.Equal("1F层房间面积汇总表", form.Text);
                DataTable table = RoomScene.Table(form, "roomAreaView");
                Assert.Equal(new object[] { 1, "房间", (200 / SquareMetre).ToString("0.000"), "2", DBNull.Value }, table.Rows[0].ItemArray);
                Assert.Equal("合计", table.Rows[1][1]);
            });
            scene.ShowModal<RoomAreaForm>(new ZentanorRoomAreaSheet(), form =>
            {
                DataTable table = RoomScene.Table(form, "roomAreaView");
                Assert.Equal((220 / SquareMetre).ToString("0.000"), table.Rows[0][2]);
                Assert.Equal("3", table.Rows[0][3]);
            });
        }

        [Fact]
        public void RoomDetailSheetNumbersTheRoomsAndOpensTheSchedule()
        {
            RoomScene scene = new RoomScene("RoomDetail.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorRoomDetailSheet(), scene.UIApp, out message));

            ViewSchedule schedule = Assert.IsType<ViewSchedule>(scene.UIApp.ActiveUIDocument.ActiveView);
            Assert.Equal("房间明细表", schedule.Name);
            Assert.Equal(new[] { "1", "2" }, rooms.Select(r => r.Number).OrderBy(n => n));
        }

        [Fact]
        public void RoomDetailSheetFailsWithoutRooms()
        {
            RoomScene scene = new RoomScene("NoRooms.rvt", false);
            string message;
            Result result = Result.Succeeded;
            HostRun.Answering(f => false, () => result = HostRun.Execute(new ZentanorRoomDetailSheet(), scene.UIApp, out message));
            Assert.Equal(Result.Failed, result);
        }

        [Fact]
        public void SetRoomParamWritesAreaKindFactorAndEffectiveAreaOnThePickedRoom()
        {
            RoomScene scene = new RoomScene("SetRoomParam.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            Selection.Answers.Enqueue(rooms[0]);

            scene.RunPlacement<RoomParmSetForm>(new ZentanorSetRoomParam(), form =>
            {
                HostRun.Find<ComboBox>(form, "cmbQuotiety").SelectedItem = "0.5";
            });

            Assert.Equal("使用", rooms[0].GetParameterString("面积区分"));
            Assert.Equal(0.5, rooms[0].GetParameterDouble("折减系数"));
            Assert.Equal(50, rooms[0].GetParameterDouble("有效面积"), 6);
            Assert.Null(rooms[1].GetParameterString("面积区分"));
        }
        [Fact]
        public void IndoorDecorationSettingWritesThePracticesOnThePickedRoom()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = new RoomScene("IndoorSetting.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            Selection.Answers.Enqueue(rooms[1]);

            scene.RunPlacement<IndoorDecorationForm>(new ZentanorIndoorDecorationSetting());

            Assert.Equal("内墙1", rooms[1].GetParameterString("墙面作法"));
            Assert.Equal("顶1", rooms[1].GetParameterString("顶棚作法"));
            // The ground floor takes the ground practice of the floor's.
            Assert.Equal("地1", rooms[1].GetParameterString("楼地面作法"));
            Assert.Null(rooms[0].GetParameterString("墙面作法"));
        }

        [Fact]
        public void IndoorDecorationSettingTakesTheDoorWidthFromTheRoomOnTheDoorsFacingSide()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = new RoomScene("IndoorDoor.rvt", true, true);
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            // The template's 750 mm door in the middle wall, facing the right-hand room.
            FamilySymbol symbol = scene.Doc.FilterElements<FamilySymbol>().Single(s => s.Name == "750 x 2000mm");
            using (Transaction t = new Transaction(scene.Doc, "door"))
            {
                t.Start();
                FamilyInstance door = scene.Doc.Create.NewFamilyInstance(new XYZ(10, 5, 0), symbol, scene.Walls[4], scene.Level, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                door.AddParameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, scene.Level.Id);
                door.AddParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM, 0.0);
                t.Commit();
            }
            Selection.Answers.Enqueue(rooms[1]);

            scene.RunPlacement<IndoorDecorationForm>(new ZentanorIndoorDecorationSetting());

            Assert.Equal(750, rooms[1].GetParameterDouble("门宽度").ConvertFromAPI(), 6);
        }

        [Fact]
        public void IndoorDecorationSheetListsTheRoomsPracticesAndWantsThemSetFirst()
        {
            RoomScene scene = new RoomScene("IndoorSheet.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            string message;
            Result result = Result.Succeeded;
            HostRun.Answering(f => false, () => result = HostRun.Execute(new ZentanorIndoorDecorationSheet(), scene.UIApp, out message));
            Assert.Equal(Result.Cancelled, result);

            ZENTANOR.Room.HelperClass.AsistClass.CreateSharedParameters(ZENTANOR.Room.HelperClass.AsistClass.indoorDecorationParas, new List<BuiltInCategory> { BuiltInCategory.OST_Rooms });
            using (Transaction t = new Transaction(scene.Doc, "practices"))
            {
                t.Start();
                rooms[0].SetParameter("墙面作法", "内墙1");
                t.Commit();
            }
            scene.ShowModal<IndoorDecorationSheetForm>(new ZentanorIndoorDecorationSheet(), form =>
            {
                DataTable table = RoomScene.Table(form, "decorationView");
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("内墙1", table.Select("编号 = '1'")[0]["墙面作法"]);
                Assert.Equal("1F", table.Rows[0]["标高"]);
            });
        }

        [Fact]
        public void IndoorDecorationProjectSheetListsEachRoomWithItsLimits()
        {
            RoomScene scene = new RoomScene("IndoorProject.rvt");
            scene.CreateRooms();
            scene.ShowModal<IndoorDecorationProjectSheet>(new ZentanorIndoorDecorationProjectSheet(), form =>
            {
                DataTable table = (DataTable)HostRun.Find<C1FlexGrid>(form, "flexGrid").DataSource;
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal(new[] { "1F", "2F" }, new[] { table.Rows[0]["标高"], table.Rows[0]["上限"] });
            });
        }

        [Fact]
        public void IndoorDecorationProjectSheetShowsTheSkirtingLengthTheSettingWrote()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = new RoomScene("IndoorSkirting.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            Selection.Answers.Enqueue(rooms[1]);
            scene.RunPlacement<IndoorDecorationForm>(new ZentanorIndoorDecorationSetting());

            scene.ShowModal<IndoorDecorationProjectSheet>(new ZentanorIndoorDecorationProjectSheet(), form =>
            {
                DataTable table = (DataTable)HostRun.Find<C1FlexGrid>(form, "flexGrid").DataSource;
                DataRow row = table.Select("ID = '" + rooms[1].Id.IntegerValue + "'").Single();
                // No door in the room: the skirting runs round the whole perimeter.
                Assert.Equal(rooms[1].Perimeter.ConvertFromAPI().ToString("f2"), row["踢脚线长度"]);
                Assert.NotEqual("0.00", row["踢脚线长度"]);
            });
        }

        [Fact]
        public void IndoorDecorationProjectSheetWritesAnEditInASortedGridToTheRoomOfItsRow()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = new RoomScene("IndoorProjectEdit.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            Selection.Answers.Enqueue(rooms[1]);
            scene.RunPlacement<IndoorDecorationForm>(new ZentanorIndoorDecorationSetting());

            string id = null;
            scene.ShowModal<IndoorDecorationProjectSheet>(new ZentanorIndoorDecorationProjectSheet(), form =>
            {
                C1FlexGrid grid = HostRun.Find<C1FlexGrid>(form, "flexGrid");
                DataTable table = (DataTable)grid.DataSource;
                // Sorted by number, last first, the top row is the table's last room; its wall
                // finish height typed in, then the schedule asked for.
                grid.Sort(SortFlags.Descending, grid.GetCellRange(1, 1, grid.Rows.Count - 1, 1));
                id = Convert.ToString(grid.Rows[1]["ID"]);
                Assert.Equal(table.Rows[1]["ID"], id);
                grid.Rows[1]["墙装高度"] = 1234.0;
                HostRun.Find<Button>(form, "btnSheet").PerformClick();
            });

            Autodesk.Revit.DB.Architecture.Room edited = rooms.Single(r => r.Id.IntegerValue.ToString() == id);
            Assert.Equal(1234, edited.GetParameterDouble("墙装高度").ConvertFromAPI(), 6);
        }

        [Fact]
        public void ExteriorWallSettingsWriteTheLevelsExteriorWallsAndOpenTheSchedule()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = RoomScene.NewProject("ExteriorSetting.rvt");
            scene.ShowModal<ExteriorWallDecorationForm>(new ZentanorExteriorWallDecorationSettings(), form =>
            {
                Assert.Equal("标高 1", HostRun.Find<ComboBox>(form, "cmbLevel").Text);
                HostRun.Find<Button>(form, "btnOK").PerformClick();
                HostRun.Find<Button>(form, "btnCancel").PerformClick();
            });

            Assert.All(scene.Walls, w => Assert.Equal("外墙1", w.GetParameterString("外墙面作法")));
            Assert.All(scene.Walls, w => Assert.Equal("外保温1", w.GetParameterString("外墙保温作法")));
            Assert.Equal("外墙装修表", scene.UIApp.ActiveUIDocument.ActiveView.Name);
        }

        [Fact]
        public void ExteriorWallSheetsListAndSumTheExteriorWallsByPractice()
        {
            RoomScene scene = RoomScene.NewProject("ExteriorSheet.rvt");
            ZENTANOR.Room.HelperClass.AsistClass.CreateSharedParameters(ZENTANOR.Room.HelperClass.AsistClass.externalWallParas, new List<BuiltInCategory> { BuiltInCategory.OST_Walls });
            using (Transaction t = new Transaction(scene.Doc, "practices"))
            {
                t.Start();
                foreach (Wall wall in scene.Walls)
                {
                    wall.SetParameter("外墙面作法", "外墙1");
                }
                t.Commit();
            }

            scene.ShowModal<ExteriorWallProjectSheetForm>(new ZentanorExteriorWallProjectSheet(), form =>
            {
                DataTable table = RoomScene.Table(form, "wallView");
                Assert.Equal(4, table.Rows.Count);
                Assert.All(table.Rows.Cast<DataRow>(), r => Assert.Equal("外墙1", r["外墙面作法"]));
                // The first wall: 20 ft long, 200 mm thick, 10 ft high.
                Assert.Equal(new object[] { "6096", "200", "18.58", "3.72" }, new[] { "长度", "厚度", "面积", "体积" }.Select(c => table.Rows[0][c]));
            });
            foreach (IExternalCommand command in new IExternalCommand[] { new ZentanorExteriorTotalWallProjectSheet(), new ZentanorExteriorWallProjectSheetTotal() })
            {
                scene.ShowModal<ProjectSummarySheetForm>(command, form =>
                {
                    C1FlexGrid grid = HostRun.Find<C1FlexGrid>(form, "decorationGrid");
                    int practice = Enumerable.Range(1, grid.Rows.Count - 1).First(r => "外墙1".Equals(grid[r, grid.Cols.Count == 7 ? 2 : 1]));
                    Assert.Equal((600 / SquareMetre).ToString("0.000"), grid[practice, grid.Cols.Count == 7 ? 5 : 4]);
                });
            }
        }

        [Fact]
        public void IndoorSummarySheetsAreTitledForTheLevelOrTheBuilding()
        {
            RoomScene scene = new RoomScene("IndoorSummary.rvt");
            scene.CreateRooms();
            scene.ShowModal<ProjectSummarySheetForm>(new ZentanorCurrentProjectSheet(), form => Assert.Equal("1F室内装修工程量表", form.Text));
            scene.ShowModal<ProjectSummarySheetForm>(new ZentanorTotalProjectSheet(), form => Assert.Equal("全楼室内工程量汇总表", form.Text));
        }

        [Fact]
        public void IndoorSummarySheetShowsTheGroundPracticeTheSettingWrote()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = new RoomScene("IndoorGround.rvt", true, true);
            Selection.Answers.Enqueue(scene.CreateRooms()[1]);
            scene.RunPlacement<IndoorDecorationForm>(new ZentanorIndoorDecorationSetting());

            scene.ShowModal<ProjectSummarySheetForm>(new ZentanorCurrentProjectSheet(), form =>
            {
                C1FlexGrid grid = HostRun.Find<C1FlexGrid>(form, "decorationGrid");
                Assert.Contains(Enumerable.Range(1, grid.Rows.Count - 1), r => "地面".Equals(grid[r, 1]) && "地1".Equals(grid[r, 2]));
            });
        }

        [Fact]
        public void OutdoorSettingAndSheetFindTheApronThatBrimGroovePlaced()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = RoomScene.NewProject("OutdoorApron.rvt");
            Selection.Answers.Enqueue(scene.Walls[0]);
            scene.RunPlacement<ZENTANOR.RevitWall.WallPlinth>(new ZENTANOR.RevitWall.ZentanorBrimGroove());
            WallSweep apron = scene.Doc.FilterElements<WallSweep>().Single();
            Selection.Answers.Enqueue(apron);

            scene.RunPlacement<OutDoorSectionSetForm>(new ZentanorOutdoorSetionSetting(), form => HostRun.Find<CheckBox>(form, "chkSS").Checked = true);

            Assert.Equal("散水1", apron.GetParameterString("散水作法"));
            scene.ShowModal<OutDoorSheetForm>(new ZentanorOutDoorSheet(), form =>
                Assert.Equal("散水1", RoomScene.Table(form, "ssGrid").Rows.Cast<DataRow>().Single()["工程作法"]));
        }

        [Fact]
        public void OutdoorSettingWritesTheRampPracticeOnThePickedRamp()
        {
            RoomScene.InstallAtlas();
            RoomScene scene = new RoomScene("OutdoorSetting.rvt", false);
            FamilyInstance ramp = scene.AddGenericModel("坡道", new XYZ(5, -3, 0));
            Selection.Answers.Enqueue(ramp);

            scene.RunPlacement<OutDoorSectionSetForm>(new ZentanorOutdoorSetionSetting());

            Assert.Equal("坡道1", ramp.GetParameterString("坡道作法"));
        }

        [Fact]
        public void OutdoorSheetListsTheRampsWithTheirPractice()
        {
            RoomScene scene = new RoomScene("OutdoorSheet.rvt", false);
            FamilyInstance ramp = scene.AddGenericModel("坡道", new XYZ(5, -3, 0));
            ZENTANOR.Room.HelperClass.AsistClass.CreateSharedParameters(new[] { "坡道作法" }, new List<BuiltInCategory> { BuiltInCategory.OST_GenericModel });
            using (Transaction t = new Transaction(scene.Doc, "practice"))
            {
                t.Start();
                ramp.SetParameter("坡道作法", "坡道1");
                t.Commit();
            }
            scene.ShowModal<OutDoorSheetForm>(new ZentanorOutDoorSheet(), form =>
            {
                DataTable table = RoomScene.Table(form, "pDGrid");
                Assert.Equal("坡道1", table.Rows.Cast<DataRow>().Single()["工程作法"]);
                Assert.Empty(RoomScene.Table(form, "tjGrid").Rows);
            });
        }

        [Fact]
        public void RoomSeparateLineDrawsALineBetweenTheTwoPickedPoints()
        {
            RoomScene scene = new RoomScene("RoomSeparate.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 5, 0));
            Selection.Answers.Enqueue(new XYZ(10, 5, 0));

            scene.RunPlacement<BoundaryLineForm>(new ZentanorRoomSeparateLine(), form => HostRun.Find<RadioButton>(form, "radioLine").Checked = true);

            ModelCurve line = scene.Doc.FilterElements<ModelCurve>().Single();
            Assert.Equal((int)BuiltInCategory.OST_RoomSeparationLines, line.Category.Id.IntegerValue);
            Assert.True(line.GeometryCurve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(10, 5, 0)));
            // The left half is now two rooms.
            Assert.Equal(3, scene.CreateRooms().Count);
        }

        [Fact]
        public void AreaSeparateLineTracesTheOuterFaceOfTheBoxedWalls()
        {
            RoomScene scene = new RoomScene("AreaSeparate.rvt", true, true);
            AreaScheme scheme = scene.Doc.FilterElements<AreaScheme>().Single(s => s.Name == "总建筑面积");
            ViewPlan plan = scene.OpenAreaPlan(scheme);
            Selection.Answers.Enqueue(scene.Walls.Cast<Element>().ToList());

            scene.RunPlacement<BoundaryLineForm>(new ZentanorAreaSeparateLine(), form => HostRun.Find<RadioButton>(form, "radioLine").Checked = true);

            List<ModelCurve> lines = scene.Doc.FilterElements<ModelCurve>();
            Assert.NotEmpty(lines);
            Assert.All(lines, l => Assert.Equal(plan.Id, l.OwnerViewId));
            // The outline 100 mm outside the 20 x 10 ft wall lines.
            double outside = 100 / 304.8;
            Assert.Equal((20 + 2 * outside) * 2 + (10 + 2 * outside) * 2, lines.Sum(l => l.GeometryCurve.Length), 6);
        }

        [Fact]
        public void CreateAreaPlanMakesAPlanOfTheSchemeForEachCheckedLevel()
        {
            RoomScene scene = new RoomScene("AreaPlan.rvt", false, true);
            scene.ShowModal<AreaPlaneForm>(new ZentanorCreateAreaPlan(), form =>
            {
                HostRun.Find<CheckedListBox>(form, "chkLevels").SetItemChecked(1, true);
                HostRun.Find<Button>(form, "btnOK").PerformClick();
            });

            // The template's first scheme, the gross building area.
            ViewPlan plan = scene.Doc.FilterElements<ViewPlan>().Single(v => v.ViewType == ViewType.AreaPlan);
            Assert.Equal("总建筑面积", plan.AreaScheme.Name);
            Assert.Same(scene.Top, plan.GenLevel);
        }

        [Fact]
        public void ViewSelectOpensEachOfTheTwoAreaPlansOfALevel()
        {
            RoomScene scene = new RoomScene("AreaPlans.rvt", false, true);
            foreach (int scheme in new[] { 0, 1 })
            {
                scene.ShowModal<AreaPlaneForm>(new ZentanorCreateAreaPlan(), form =>
                {
                    HostRun.Find<ComboBox>(form, "cmbScheme").SelectedIndex = scheme;
                    HostRun.Find<CheckedListBox>(form, "chkLevels").SetItemChecked(0, true);
                    HostRun.Find<Button>(form, "btnOK").PerformClick();
                });
            }
            View3D view3D;
            using (Transaction t = new Transaction(scene.Doc, "3D"))
            {
                t.Start();
                view3D = View3D.CreateIsometric(scene.Doc, scene.Doc.FilterElements<ViewFamilyType>().First(v => v.ViewFamily == ViewFamily.ThreeDimensional).Id);
                t.Commit();
            }
            foreach (ViewPlan plan in scene.Doc.FilterElements<ViewPlan>().Where(v => v.ViewType == ViewType.AreaPlan).ToList())
            {
                // From the 3D view 面积标注 asks for a plan: the user takes this one by its name.
                scene.UIApp.ActiveUIDocument.ActiveView = view3D;
                string message;
                Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorAreaNote(), scene.UIApp, f =>
                {
                    if (!(f is ViewSelect)) return false;
                    if (f.DialogResult != DialogResult.None) return true;
                    HostRun.Find<ComboBox>(f, "drpType").SelectedItem = "面积平面";
                    HostRun.Find<ListBox>(f, "lstView").SelectedItem = plan.Name;
                    HostRun.Click(f, "btnConfirm");
                    return true;
                }, out message));
                Assert.Same(plan, scene.UIApp.ActiveUIDocument.ActiveView);
            }
        }

        [Fact]
        public void AreaNoteTagsTheAreasOfTheAreaPlan()
        {
            RoomScene scene = new RoomScene("AreaNote.rvt", false, true);
            AreaScheme scheme = scene.Doc.FilterElements<AreaScheme>().Single(s => s.Name == "总建筑面积");
            Area area = scene.AddArea(scheme, scene.Level, "A", 20, 10);
            ViewPlan plan = scene.OpenAreaPlan(scheme);
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorAreaNote(), scene.UIApp, out message));

            AreaTag tag = scene.Doc.FilterElements<AreaTag>().Single();
            Assert.Same(area, tag.Area);
            Assert.Equal(plan.Id, tag.OwnerViewId);
        }

        [Fact]
        public void AreaSheetsSumTheSchemesAreasPerLevel()
        {
            RoomScene scene = new RoomScene("AreaSheet.rvt", true, true);
            scene.CreateRooms();
            AreaScheme gross = scene.Doc.FilterElements<AreaScheme>().Single(s => s.Name == "总建筑面积");
            AreaScheme cell = scene.Doc.FilterElements<AreaScheme>().Single(s => s.Name == "套内面积");
            scene.AddArea(gross, scene.Level, "A", 20, 10);
            scene.AddArea(cell, scene.Level, "A", 20, 10);
            scene.ShowModal<ArcAreaForm>(new ZentanorCreateAreaSheet(), form =>
            {
                Assert.Equal("建筑面积明细表", form.Text);
                DataTable table = RoomScene.Table(form, "AreaGridView");
                Assert.Equal("标高 1", table.Rows[0]["标高"]);
                Assert.Equal((200 / SquareMetre).ToString("0.000"), table.Rows[0]["面积"].ToString());
            });
            scene.ShowModal<ArcAreaForm>(new ZentanorCreateCellAreaSheet(), form => Assert.Equal("套内面积明细表", form.Text));
        }

        [Fact]
        public void AreaSheetStopsWithoutTheGrossAreaScheme()
        {
            RoomScene scene = new RoomScene("AreaSheetNoScheme.rvt", false);
            string message;
            Result result = Result.Succeeded;
            HostRun.Answering(f => false, () => result = HostRun.Execute(new ZentanorCreateAreaSheet(), scene.UIApp, out message));
            Assert.Equal(Result.Failed, result);
        }

        [Fact]
        public void RoomAreaSumsUseTheEffectiveAreaWhereItIsSet()
        {
            RoomScene scene = new RoomScene("EffectiveArea.rvt");
            List<Autodesk.Revit.DB.Architecture.Room> rooms = scene.CreateRooms();
            ZENTANOR.Room.HelperClass.AsistClass.CreateSharedParameters(ZENTANOR.Room.HelperClass.AsistClass.roomSetParams, new List<BuiltInCategory> { BuiltInCategory.OST_Rooms });
            using (Transaction t = new Transaction(scene.Doc, "effective"))
            {
                t.Start();
                rooms[0].SetParameter("有效面积", 50.0);
                rooms[1].Name = "卧室";
                t.Commit();
            }

            DataTable table = new ZENTANOR.Room.HelperClass.RoomAreaStaticClass(new ExternalDataWrapper(scene.UIApp)).Execute(1);

            Assert.Equal(new object[] { "房间", "卧室", "合计" }, table.Rows.Cast<DataRow>().Select(r => r[1]));
            Assert.Equal((50 / SquareMetre).ToString("0.000"), table.Rows[0][2]);
            Assert.Equal((150 / SquareMetre).ToString("0.000"), table.Rows[2][2]);
        }
    }
}
