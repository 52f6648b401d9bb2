using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitColumn;
using ZENTANOR.RevitColumn.Columns;
using ZENTANOR.RevitColumn.STS;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitColumn
{
    /// <summary>
    /// The 柱 panel's merge, type change, overlap check, slanting and portal frame commands, as
    /// the host runs them on a new project (标高 1 at 0, 标高 2 at 4000 mm).
    /// </summary>
    public class ColumnOperationTests : IDisposable
    {
        private readonly UIApplication uiapp = HostRun.OpenNew("ColumnOperations.rvt");
        private Document Doc { get { return uiapp.ActiveUIDocument.Document; } }

        public ColumnOperationTests()
        {
            FamilyLibraryTests.Reset();
            Selection.Answers.Clear();
        }

        public void Dispose()
        {
            FamilyLibraryTests.Reset();
            Selection.Answers.Clear();
            Selection.Prompt = null;
        }

        private Level Level(string name)
        {
            return Doc.FilterElements<Level>().Single(l => l.Name == name);
        }

        /// <summary>A column of the template's family between the two levels.</summary>
        private FamilyInstance AddColumn(string family, XYZ point, Level bottom, Level top, StructuralType type)
        {
            using (Transaction t = new Transaction(Doc, "column"))
            {
                t.Start();
                FamilySymbol symbol = Doc.FilterElements<FamilySymbol>().First(s => s.Family.Name == family);
                FamilyInstance column = Doc.Create.NewFamilyInstance(point, symbol, bottom, type);
                column.SetTopLevel(top);
                t.Commit();
                return column;
            }
        }

        private FamilyInstance AddStColumn(XYZ point)
        {
            return AddColumn("混凝土 - 矩形 - 柱", point, Level("标高 1"), Level("标高 2"), StructuralType.Column);
        }

        private List<FamilyInstance> Columns(BuiltInCategory category)
        {
            return Doc.FilterElements<FamilyInstance>().Where(f => f.Category.IsEqual(category)).ToList();
        }

        /// <summary>Runs a command that shows the pick form, picks the column, and answers the dialogs.</summary>
        private void RunPicked(IExternalCommand command, Element column, Func<Form, bool> answer)
        {
            Selection.Answers.Enqueue(column);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, uiapp, out message));
            ElementSelect form = HostRun.Shown<ElementSelect>();
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(answer, () => uiapp.RaiseIdling());
        }

        private static bool Confirm<TForm>(Form f)
        {
            if (!(f is TForm)) return false;
            if (f.DialogResult == DialogResult.None) HostRun.Find<Button>(f, "btnOK").PerformClick();
            return true;
        }

        [Fact]
        public void ColumnCombineMakesTwoStackedColumnsOne()
        {
            Level third;
            using (Transaction t = new Transaction(Doc, "level"))
            {
                t.Start();
                third = Doc.Create.NewLevel(8000 / 304.8);
                t.Commit();
            }
            FamilyInstance lower = AddStColumn(new XYZ(5, 5, 0));
            FamilyInstance upper = AddColumn("混凝土 - 矩形 - 柱", new XYZ(5, 5, 0), Level("标高 2"), third, StructuralType.Column);
            Selection.Answers.Enqueue(new List<Element> { lower, upper });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorColumnCombineCmd(), uiapp, out message));

            FamilyInstance column = Columns(BuiltInCategory.OST_StructuralColumns).Single();
            Assert.Equal(Level("标高 1").Id, column.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId());
            Assert.Equal(third.Id, column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId());
        }

        [Fact]
        public void ColumnCombineKeepsStackedColumnsOfTwoFamiliesWithOneTypeNameApart()
        {
            Level third;
            using (Transaction t = new Transaction(Doc, "level"))
            {
                t.Start();
                third = Doc.Create.NewLevel(8000 / 304.8);
                t.Commit();
            }
            // A second family whose type bears the template column's type name.
            Family round = Doc.AddElement(new Family { Name = "混凝土 - 圆形 - 柱", FamilyCategory = Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns) });
            FamilySymbol type = Doc.AddElement(new FamilySymbol(round) { Name = "300 x 450mm" });
            type.AddParameter("b", 300 / 304.8);
            type.AddParameter("h", 450 / 304.8);
            FamilyInstance lower = AddStColumn(new XYZ(5, 5, 0));
            FamilyInstance upper = AddColumn("混凝土 - 圆形 - 柱", new XYZ(5, 5, 0), Level("标高 2"), third, StructuralType.Column);
            Selection.Answers.Enqueue(new List<Element> { lower, upper });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorColumnCombineCmd(), uiapp, out message));

            // Both columns stay as they were, each of its own family.
            Assert.Equal(new[] { lower.Id, upper.Id }, Columns(BuiltInCategory.OST_StructuralColumns).Select(c => c.Id));
        }

        [Fact]
        public void ColumnTypeChangeTurnsAnArchitecturalColumnStructuralAndBack()
        {
            AddColumn("矩形柱", new XYZ(5, 5, 0), Level("标高 1"), Level("标高 2"), StructuralType.NonStructural);

            RunPicked(new ZentanorAcToStColumnCmd(), Columns(BuiltInCategory.OST_Columns).Single(), Confirm<ColumnModifyForm>);
            FamilyInstance structural = Columns(BuiltInCategory.OST_StructuralColumns).Single();
            Assert.Empty(Columns(BuiltInCategory.OST_Columns));
            Assert.Equal(StructuralType.Column, structural.StructuralType);

            RunPicked(new ZentanorStToAcColumnCmd(), structural, Confirm<ColumnModifyForm>);
            FamilyInstance architectural = Columns(BuiltInCategory.OST_Columns).Single();
            Assert.Empty(Columns(BuiltInCategory.OST_StructuralColumns));
            Assert.True(((LocationPoint)architectural.Location).Point.IsAlmostEqualTo(new XYZ(5, 5, 0)));
            Assert.Equal(Level("标高 2").Id, architectural.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId());
        }

        [Fact]
        public void ColumnOverlapCheckDeletesTheUncheckedOfTwoOverlappingColumns()
        {
            FamilyInstance first = AddStColumn(new XYZ(5, 5, 0));
            FamilyInstance second = AddStColumn(new XYZ(5.5, 5, 0));
            FamilyInstance apart = AddStColumn(new XYZ(30, 5, 0));

            string message = null;
            HostRun.Answering(f =>
            {
                if (!(f is ColumnOverlapCheckForm)) return false;
                DataGridView grid = HostRun.Find<DataGridView>(f, "dataGrid");
                Assert.Equal(2, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[1].Cells[0];
                grid.Rows[1].Cells[0].Value = false;
                typeof(ColumnOverlapCheckForm).GetMethod("dataGrid_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(0, 1) });
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, () => HostRun.Execute(new ZentanorStColumnOverlapCheck(), uiapp, out message));

            Assert.Equal(new[] { first.Id, apart.Id }, Columns(BuiltInCategory.OST_StructuralColumns).Select(c => c.Id));
            Assert.Null(Doc.GetElement(second.Id));
        }

        [Fact]
        public void ItalicColumnMovesTheColumnTopByTheOffsets()
        {
            RunPicked(new ZentanorItalicColumn(), AddStColumn(new XYZ(5, 5, 0)), f =>
            {
                if (!(f is ItalicColumn)) return false;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtXOffset").Text = "304.8";
                return Confirm<ItalicColumn>(f);
            });

            Curve axis = ((LocationCurve)Columns(BuiltInCategory.OST_StructuralColumns).Single().Location).Curve;
            Assert.True(axis.GetEndPoint(0).IsAlmostEqualTo(new XYZ(5, 5, 0)));
            Assert.True(axis.GetEndPoint(1).IsAlmostEqualTo(new XYZ(6, 5, 4000 / 304.8)));
        }

        [Fact]
        public void STSColumnThenItsBasePlaceThePortalColumnAndTheBaseAtThePickedPoint()
        {
            // A portal column goes where a model element stands: a point on a grid.
            using (Transaction t = new Transaction(Doc, "grid"))
            {
                t.Start();
                Doc.Create.NewGrid(Line.CreateBound(new XYZ(0, 5, 0), new XYZ(20, 5, 0)));
                t.Commit();
            }
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSTSColumn(), uiapp, out message));
            STSColumnSetup setup = HostRun.Shown<STSColumnSetup>();
            Selection.Prompt = (prompt, type) => { setup.Close(); return null; };
            HostRun.Answering(f => false, () => uiapp.RaiseIdling());
            FamilyInstance column = Columns(BuiltInCategory.OST_StructuralColumns).Single();
            Assert.Equal("等截面柱", column.Symbol.Family.Name);
            Assert.True(((LocationPoint)column.Location).Point.IsAlmostEqualTo(new XYZ(5, 5, 0)));

            Selection.Answers.Enqueue(column);
            HostRun.Answering(f =>
            {
                if (!(f is SelectZjDetailTypes)) return false;
                HostRun.Find<ZENTANOR.DotNetDll.WinForms.TableLayoutImages>(f, "tableLayoutImages1").SelectedKey = "J1";
                f.DialogResult = DialogResult.OK;
                return true;
            }, () => Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSTSZJJiaoJie(), uiapp, out message)));
            STSZJSetup zj = HostRun.Shown<STSZJSetup>();
            Selection.Prompt = (prompt, type) => { zj.Close(); return null; };
            HostRun.Answering(f => false, () => uiapp.RaiseIdling());

            FamilyInstance foot = Doc.FilterElements<FamilyInstance>().Single(f => f.Symbol.Family.Name.StartsWith("角柱1"));
            Assert.True(((LocationPoint)foot.Location).Point.IsAlmostEqualTo(new XYZ(5, 5, 0)));
        }

        [Fact]
        public void STSBaseOnALevelWithNoPlanKeepsTheViewShown()
        {
            Level third;
            using (Transaction t = new Transaction(Doc, "level"))
            {
                t.Start();
                third = Doc.Create.NewLevel(8000 / 304.8);
                t.Commit();
            }
            Autodesk.Revit.DB.View shown = Doc.ActiveView;
            string message;
            HostRun.Answering(f =>
            {
                if (!(f is SelectZjDetailTypes)) return false;
                HostRun.Find<ZENTANOR.DotNetDll.WinForms.TableLayoutImages>(f, "tableLayoutImages1").SelectedKey = "J1";
                f.DialogResult = DialogResult.OK;
                return true;
            }, () => Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSTSZJJiaoJie(), uiapp, out message)));
            STSZJSetup zj = HostRun.Shown<STSZJSetup>();
            try
            {
                // The user picks the level that has no plan of its own.
                HostRun.Find<ZENTANOR.DotNetDll.WinForms.MultiEditor>(zj, "multiEditor1").GetEditorItem("放置标高").Text = third.Name;
                Assert.Same(shown, Doc.ActiveView);
            }
            finally
            {
                HostRun.Close(zj);
            }
        }
    }
}
