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
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitText
{
    /// <summary>
    /// A new project as the host opens it, the plan of its first level open: its work plane, and the
    /// template's text, wall, beam and column types, as the text and sign commands find them. Walls,
    /// beams and columns reach from 0 to 3 in height.
    /// </summary>
    internal class PlanScene
    {
        public UIApplication UIApp;
        public Document Doc;
        public Level Level;
        public ViewPlan Plan;
        public FamilySymbol BeamSymbol;
        public FamilySymbol ColumnSymbol;

        /// <summary>The errors the commands showed (the host's error form, closed at once).</summary>
        public readonly List<string> Errors = new List<string>();

        public PlanScene(string fileName)
        {
            UIApp = HostRun.OpenNew(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            Plan = (ViewPlan)UIApp.ActiveUIDocument.ActiveView;
            Level = Plan.GenLevel;
            BeamSymbol = Doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "混凝土 - 矩形梁");
            ColumnSymbol = Doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "混凝土 - 矩形 - 柱");
        }

        public FamilySymbol AddSymbol(string familyName, string typeName, BuiltInCategory category)
        {
            Family family = Doc.AddElement(new Family { Name = familyName, FamilyCategory = Doc.Settings.Categories.get_Item(category) });
            return Doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }

        private T InTransaction<T>(Func<T> make)
        {
            using (Transaction t = new Transaction(Doc, "scene"))
            {
                t.Start();
                T made = make();
                t.Commit();
                return made;
            }
        }

        public FamilyInstance AddBeam(XYZ start, XYZ end)
        {
            FamilyInstance beam = InTransaction(() => Doc.Create.NewFamilyInstance(Line.CreateBound(start, end), BeamSymbol, Level, StructuralType.Beam));
            beam.AddGeometry(Line.CreateBound(new XYZ(start.X, start.Y, 0), new XYZ(end.X, end.Y, 3)));
            return beam;
        }

        /// <summary>A column at the point, its body reaching one unit around it.</summary>
        public FamilyInstance AddColumn(XYZ point)
        {
            FamilyInstance column = InTransaction(() => Doc.Create.NewFamilyInstance(point, ColumnSymbol, Level, StructuralType.Column));
            column.AddGeometry(Line.CreateBound(point + new XYZ(-1, -1, 0), point + new XYZ(1, 1, 3)));
            return column;
        }

        /// <summary>A wall along the line, its body reaching one unit to each side.</summary>
        public Wall AddWall(XYZ start, XYZ end)
        {
            Wall wall = InTransaction(() => Wall.Create(Doc, Line.CreateBound(start, end), Level.Id, false));
            XYZ side = (end - start).Normalize().CrossProduct(XYZ.BasisZ);
            wall.AddGeometry(Line.CreateBound(start - side, end + side + new XYZ(0, 0, 3)));
            return wall;
        }

        public TextNote AddNote(string text, XYZ point)
        {
            return InTransaction(() => Doc.Create.NewTextNote(Plan, point, XYZ.BasisX, XYZ.BasisY, 1, TextAlignFlags.TEF_ALIGN_LEFT, text));
        }

        /// <summary>Answers the dialogs as answer does; the host's error form is noted in Errors and closed.</summary>
        public Func<Form, bool> Answer(Func<Form, bool> answer)
        {
            return form =>
            {
                if (form.GetType().Name == "TErrorSupport")
                {
                    Errors.Add(string.Join(" | ", form.Controls.OfType<Control>().Select(c => c.Text)));
                    form.Close();
                    return true;
                }
                return answer != null && answer(form);
            };
        }

        /// <summary>Runs a command whose dialogs answer answers.</summary>
        public Result Execute(IExternalCommand command, Func<Form, bool> answer)
        {
            string message;
            Result result = HostRun.ExecuteAnswering(command, UIApp, Answer(answer), out message);
            Assert.Empty(Errors);
            return result;
        }

        /// <summary>
        /// Runs a command that opens a modeless form, then the form's job on the host's Idling
        /// until the picks run out (the user then closes the form).
        /// </summary>
        public TForm RunForm<TForm>(IExternalCommand command, Action<TForm> setUp = null, Func<Form, bool> answer = null) where TForm : Form
        {
            string message;
            Result result = Result.Failed;
            HostRun.Answering(Answer(null), () => result = HostRun.Execute(command, UIApp, out message));
            Assert.Equal(Result.Succeeded, result);
            TForm form = HostRun.Shown<TForm>();
            if (setUp != null) setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(Answer(answer), () => UIApp.RaiseIdling());
            Assert.Empty(Errors);
            Assert.True(form.IsDisposed);
            return form;
        }

        public List<T> All<T>() where T : Element
        {
            return Doc.FilterElements<T>();
        }
    }
}
