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
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitColumn;
using ZENTANOR.RevitColumn.ColList;
using ZENTANOR.RevitColumn.STS;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitColumn
{
    /// <summary>
    /// A plan of 1F with 2F 10 ft above it, as the column commands find it.
    /// </summary>
    internal class ColumnScene
    {
        public static readonly string FamilyRoot = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily");

        public UIApplication UIApp;
        public Document Doc;
        public Level Level;
        public Level Top;

        public ColumnScene(string fileName)
        {
            UIApp = HostRun.Open(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            Level = Doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            Top = Doc.AddElement(new Level { Name = "2F", Elevation = 10 });
            UIApp.ActiveUIDocument.ActiveView = Doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan, GenLevel = Level });
        }

        /// <summary>A loaded family of the category with one type.</summary>
        public FamilySymbol AddSymbol(string familyName, string typeName, BuiltInCategory category)
        {
            Family family = Doc.AddElement(new Family { Name = familyName, FamilyCategory = Doc.Settings.Categories.get_Item(category) });
            return Doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }

        public FamilyInstance AddColumn(XYZ point, FamilySymbol symbol, StructuralType structuralType)
        {
            using (Transaction t = new Transaction(Doc, "column"))
            {
                t.Start();
                FamilyInstance column = Doc.Create.NewFamilyInstance(point, symbol, Level, structuralType);
                column.SetTopLevel(Top);
                t.Commit();
                return column;
            }
        }

        /// <summary>
        /// Runs a command that opens a modeless form, then the form's job on the host's Idling
        /// until the picks run out (the user then closes the form); dialogs the job opens are
        /// answered by answer.
        /// </summary>
        public TForm RunPlacement<TForm>(IExternalCommand command, Func<Form, bool> answer = null, Action<TForm> setUp = null) where TForm : Form
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, UIApp, out message));
            TForm form = HostRun.Shown<TForm>();
            if (setUp != null) setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(answer ?? (f => false), () => UIApp.RaiseIdling());
            Assert.True(form.IsDisposed);
            return form;
        }
    }

    /// <summary>
    /// The column commands as the host runs them, on a plan of 1F with 2F above it; the column
    /// families come from the shipped local standard library.
    /// </summary>
    public class ColumnCommandTests : IDisposable
    {
        private const double Mm = 1 / 304.8;

        public ColumnCommandTests()
        {
            FamilyLibraryTests.Reset();
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
        }

        public void Dispose()
        {
            FamilyLibraryTests.Reset();
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
        }

        private static List<FamilyInstance> Columns(ColumnScene scene, string familyName)
        {
            return scene.Doc.FilterElements<FamilyInstance>().Where(f => f.Symbol.Family.Name == familyName).ToList();
        }

        [Fact]
        public void AcColumnCreatePlacesAConcreteColumnFromTheLevelToTheNextAtThePickedPoint()
        {
            ColumnScene scene = new ColumnScene("AcColumn.rvt");
            Selection.Answers.Enqueue(new XYZ(5, 5, 3));

            scene.RunPlacement<CreateTypeColumn>(new ZentanorAcColumnCreateCmd());

            // The first type of the first family of the shipped library's 建筑柱, from its family file.
            FamilyInstance column = Columns(scene, "矩形建筑柱").Single();
            Assert.Equal("400x400", column.Symbol.Name);
            Assert.Equal(400 / 304.8, column.Symbol.get_Parameter("b").AsDouble(), 6);
            Assert.Equal(BuiltInCategory.OST_Columns, (BuiltInCategory)column.Category.Id.IntegerValue);
            Assert.Equal(StructuralType.NonStructural, column.StructuralType);
            Assert.True(((LocationPoint)column.Location).Point.IsAlmostEqualTo(new XYZ(5, 5, 0)));
            Assert.Equal(scene.Level.Id, column.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId());
            Assert.Equal(scene.Top.Id, column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId());
            // A class with 砼 in its name is concrete: the grade on the form goes with the column.
            Assert.Equal("C30", column.GetConcreteGrade());
        }

        [Fact]
        public void StColumnCreateTurnsAndShiftsTheStructuralColumnByTheInsertValues()
        {
            ColumnScene scene = new ColumnScene("StColumn.rvt");
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));

            scene.RunPlacement<CreateTypeColumn>(new ZentanorStColumnCreateCmd(), setUp: form =>
            {
                InsertParameter insert = HostRun.Find<InsertParameter>(form, "insertParameter1");
                insert.XValue = 304.8;
                insert.YValue = -609.6;
                insert.AValue = 90;
            });

            FamilyInstance column = Columns(scene, "矩形柱").Single();
            Assert.Equal(StructuralType.Column, column.StructuralType);
            Assert.Equal(BuiltInCategory.OST_StructuralColumns, (BuiltInCategory)column.Category.Id.IntegerValue);
            LocationPoint location = (LocationPoint)column.Location;
            Assert.True(location.Point.IsAlmostEqualTo(new XYZ(6, 3, 0)));
            Assert.Equal(Math.PI / 2, location.Rotation, 6);
        }

        [Fact]
        public void StColumnCreateAfterFloorSetupPlacesTheColumnOnThePlanTheUserTakes()
        {
            // The floor setup replaces the new project's levels and their plans.
            UIApplication uiapp = HostRun.OpenNew("FloorSetupColumn.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string message;
            Assert.Equal(Result.Succeeded, Zentanor.Tests.RevitFloor.FloorCommandTests.RunFloorSetup(uiapp));
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));

            // The setup leaves its 3D view shown, so the command asks for a plan: the user takes the first one offered.
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorStColumnCreateCmd(), uiapp, f =>
            {
                if (!(f is ViewSelect)) return false;
                if (f.DialogResult == DialogResult.None) HostRun.Click(f, "btnConfirm");
                return true;
            }, out message));
            CreateTypeColumn shown = HostRun.Shown<CreateTypeColumn>();
            Selection.Prompt = (prompt, type) => { shown.Close(); return null; };
            HostRun.Answering(f => false, () => uiapp.RaiseIdling());

            FamilyInstance column = doc.FilterElements<FamilyInstance>().Single(f => f.StructuralType == StructuralType.Column);
            // On the level of the plan taken, the first storey the setup made.
            Autodesk.Revit.DB.View plan = uiapp.ActiveUIDocument.ActiveView;
            Assert.Equal("1F-1", plan.GenLevel.Name);
            Assert.Equal(plan.GenLevel.Id, column.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId());
            XYZ point = ((LocationPoint)column.Location).Point;
            Assert.Equal(new[] { 5.0, 5.0 }, new[] { Math.Round(point.X, 6), Math.Round(point.Y, 6) });
        }

        /// <summary>
        /// Runs an edit command on the column: the user picks it, and on the edit dialog turns it
        /// to 90°, raises its top by 500 mm and confirms.
        /// </summary>
        private static void EditColumn(ColumnScene scene, IExternalCommand command, FamilyInstance column)
        {
            Selection.Answers.Enqueue(column);
            scene.RunPlacement<ElementSelect>(command, f =>
            {
                if (!(f is ColumnModifyForm)) return false;
                HostRun.Find<InsertParameter>(f, "insertParameter1").AValue = 90;
                HostRun.Find<BaseTopLevel>(f, "ucLevel").TopOffset = 500;
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            });
        }

        [Fact]
        public void AcColumnEditTurnsTheColumnAndMovesItsTop()
        {
            ColumnScene scene = new ColumnScene("AcColumnEdit.rvt");
            FamilyInstance column = scene.AddColumn(new XYZ(5, 5, 0), scene.AddSymbol("矩形建筑柱", "400x600", BuiltInCategory.OST_Columns), StructuralType.NonStructural);

            EditColumn(scene, new ZentanorAcColumnEditCmd(), column);

            Assert.Equal(Math.PI / 2, ((LocationPoint)column.Location).Rotation, 6);
            Assert.Equal(500 * Mm, column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).AsDouble(), 6);
            Assert.Equal(scene.Top.Id, column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId());
            Assert.Equal("400x600", column.Symbol.Name);
        }

        [Fact]
        public void StColumnEditGivesTheStructuralColumnTheLibraryType()
        {
            ColumnScene scene = new ColumnScene("StColumnEdit.rvt");
            FamilyInstance column = scene.AddColumn(new XYZ(5, 5, 0), scene.AddSymbol("矩形柱", "300x300", BuiltInCategory.OST_StructuralColumns), StructuralType.Column);

            EditColumn(scene, new ZentanorStColumnEditCmd(), column);

            // The type chosen in the library: the family's first, the column's own being none of
            // the library's.
            Assert.Equal("400x400", column.Symbol.Name);
            Assert.Equal(BuiltInCategory.OST_StructuralColumns, (BuiltInCategory)column.Category.Id.IntegerValue);
            Assert.Equal(Math.PI / 2, ((LocationPoint)column.Location).Rotation, 6);
        }

        /// <summary>
        /// A structural column of the type, whose family stays out of the document (the
        /// stand-in's collectors would list the family among the category's elements).
        /// </summary>
        private static FamilyInstance AddStructuralColumn(ColumnScene scene, FamilySymbol symbol, XYZ point, Material material)
        {
            FamilyInstance column = scene.AddColumn(point, symbol, StructuralType.Column);
            column.AddParameter(BuiltInParameter.STRUCTURAL_MATERIAL_PARAM, material.Id);
            return column;
        }

        private static FamilySymbol FreeSymbol(ColumnScene scene, string familyName, string typeName)
        {
            Family family = new Family { Name = familyName, FamilyCategory = scene.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns) };
            return scene.Doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }

        /// <summary>
        /// Runs 柱表 on the scene's model and checks the grid of the form it shows, then closes it.
        /// </summary>
        private static void ColumnList(ColumnScene scene, Action<C1.Win.C1FlexGrid.C1FlexGrid> check)
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorColListCreat(), scene.UIApp, out message));
            ColListCreat form = HostRun.Shown<ColListCreat>();
            try
            {
                check(HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(form, "dgvView"));
            }
            finally
            {
                HostRun.Close(form);
            }
        }

        [Fact]
        public void ColumnListCountsTheStructuralColumnsOfOneKindInOneRow()
        {
            ColumnScene scene = new ColumnScene("ColList.rvt");
            FamilySymbol symbol = FreeSymbol(scene, "矩形柱", "400x600");
            // Its section, 0.4 x 0.6 m, as the library's family files give it; the host computes each column's volume over the 10 ft (3.048 m) storey.
            symbol.AddParameter("b", 400 * Mm);
            symbol.AddParameter("h", 600 * Mm);
            Material concrete = scene.Doc.AddElement(new Material { Name = "C30混凝土" });
            Material steel = scene.Doc.AddElement(new Material { Name = "Q345" });
            AddStructuralColumn(scene, symbol, new XYZ(0, 0, 0), concrete);
            AddStructuralColumn(scene, symbol, new XYZ(20, 0, 0), concrete);
            AddStructuralColumn(scene, symbol, new XYZ(40, 0, 0), steel);

            ColumnList(scene, grid =>
            {
                // Two header rows, then one row for the two like concrete columns and one for the
                // steel column.
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal(new object[] { 1, "1F", "2F", "混凝土", "矩形", 0.24, 3.05, 2 },
                    new[] { 0, 1, 2, 3, 5, 6, 9, 12 }.Select(c => grid.Rows[2][c]).ToArray());
                Assert.Equal(new object[] { 2, "Q345", "矩形", 0.24, 1 },
                    new[] { 0, 3, 7, 8, 12 }.Select(c => grid.Rows[3][c]).ToArray());
            });
        }

        [Fact]
        public void ColumnListGivesTheSteelAreaOfACompositeColumnFromItsSizesInMillimetres()
        {
            ColumnScene scene = new ColumnScene("ColListComposite.rvt");
            FamilySymbol symbol = FreeSymbol(scene, "圆形钢管砼", "400x10");
            // A steel tube of 400 mm outside and 380 mm inside diameter: π × (400² − 380²) / 4 mm²,
            // 0.012 m².
            symbol.AddParameter("B", 400 * Mm);
            symbol.AddParameter("H", 380 * Mm);
            scene.AddColumn(XYZ.Zero, symbol, StructuralType.Column);

            ColumnList(scene, grid =>
            {
                Assert.Equal(new object[] { "砼钢", "圆形", "圆形钢管", 0.012 },
                    new[] { 3, 5, 7, 8 }.Select(c => grid.Rows[2][c]).ToArray());
            });
        }

        [Fact]
        public void STSCorbelStandsBesideThePickedColumnTurnedWithIt()
        {
            ColumnScene scene = new ColumnScene("STSCorbel.rvt");
            // A column of the shipped portal column family, its section 400 mm deep.
            Family portal;
            scene.Doc.LoadFamily(Path.Combine(ColumnScene.FamilyRoot, "结构柱", "门式刚架柱", "等截面柱.rfa"), out portal);
            FamilySymbol section = portal.Symbols.Cast<FamilySymbol>().Single();
            FamilyInstance column = scene.AddColumn(new XYZ(10, 0, 0), section, StructuralType.Column);
            using (Transaction t = new Transaction(scene.Doc, "turn"))
            {
                t.Start();
                ElementTransformUtils.RotateElement(scene.Doc, column.Id, Line.CreateBound(new XYZ(10, 0, 0), new XYZ(10, 0, 1)), Math.PI / 2);
                t.Commit();
            }
            Selection.Answers.Enqueue(column);

            scene.RunPlacement<STSNTSetup>(new ZentanorSTSNTSetup());

            FamilyInstance corbel = scene.Doc.FilterElements<FamilyInstance>().Single(f => f.Symbol.Family.Name == "等截面柱牛腿");
            LocationPoint location = (LocationPoint)corbel.Location;
            // Half the section depth out from the column's point, along the column's turned X.
            Assert.True(location.Point.IsAlmostEqualTo(new XYZ(10, 200 / 304.8, 0)));
            Assert.Equal(Math.PI / 2, location.Rotation, 6);
            Assert.Equal(scene.Level.Id, corbel.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId());
        }
    }
}
