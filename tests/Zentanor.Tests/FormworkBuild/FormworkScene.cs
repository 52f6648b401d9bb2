using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.FormworkBuild;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.FormworkBuild
{
    /// <summary>
    /// A new project as the host opens it, the plan of its first level open, with the formwork
    /// families loaded, as the formwork commands find it:
    /// panels (模板) are instances whose 构件类别 is FM or BM, sized by 宽度 and 高度.
    /// </summary>
    internal class FormworkScene : IDisposable
    {
        public readonly UIApplication UIApp;
        public readonly Document Doc;
        public readonly Level Level;

        public FormworkScene(string fileName)
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
            UIApp = HostRun.OpenNew(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            Level = UIApp.ActiveUIDocument.ActiveView.GenLevel;
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
        }

        /// <summary>A loaded family of the category with one type of the family's name.</summary>
        public FamilySymbol AddFamily(string name, BuiltInCategory category)
        {
            Family family = Doc.AddElement(new Family { Name = name, FamilyCategory = Doc.Settings.Categories.get_Item(category) });
            return Doc.AddElement(new FamilySymbol(family) { Name = name });
        }

        /// <summary>A panel of the kind, its width along X from the point, facing +Y (or as turned by the direction).</summary>
        public FamilyInstance AddPanel(XYZ point, double widthMm, double heightMm, string kind = "FM", XYZ direction = null)
        {
            FamilySymbol symbol = Doc.FilterElements<FamilySymbol>().FirstOrDefault(s => s.Name == "空板") ?? AddFamily("空板", BuiltInCategory.OST_SpecialityEquipment);
            using (Transaction t = new Transaction(Doc, "panel"))
            {
                t.Start();
                FamilyInstance panel = Doc.Create.NewFamilyInstance(point, symbol, direction ?? XYZ.BasisX, null, StructuralType.NonStructural);
                panel.AddParameter("构件类别", kind);
                panel.AddParameter("宽度", widthMm.ConvertToAPI());
                panel.AddParameter("高度", heightMm.ConvertToAPI());
                panel.AddParameter("水平穿墙孔", string.Empty);
                panel.AddParameter("垂直穿墙孔", string.Empty);
                t.Commit();
                return panel;
            }
        }

        public Wall AddWall(XYZ start, XYZ end, double heightMm = 3000)
        {
            WallType type = Doc.FilterElements<WallType>().First(t => t.Name == "常规 - 200mm");
            using (Transaction t = new Transaction(Doc, "wall"))
            {
                t.Start();
                Wall wall = Wall.Create(Doc, Line.CreateBound(start, end), type.Id, Level.Id, heightMm.ConvertToAPI(), 0, false, true);
                t.Commit();
                return wall;
            }
        }

        public static XYZ Mm(double x, double y, double z = 0)
        {
            return new XYZ(x.ConvertToAPI(), y.ConvertToAPI(), z.ConvertToAPI());
        }

        /// <summary>
        /// Runs the command with the picks queued, answering its dialogs; a pick past the queue
        /// cancels, as the user pressing Escape.
        /// </summary>
        public Result Run(IExternalCommand command, Func<Form, bool> answer, params object[] picks)
        {
            foreach (object pick in picks) Selection.Answers.Enqueue(pick);
            string message;
            Result result = HostRun.ExecuteAnswering(command, UIApp, answer, out message);
            Assert.True(result != Result.Failed, message);
            return result;
        }

        /// <summary>
        /// Runs a command that opens a modeless form, whose work runs on the host's next idle time
        /// with the picks queued; the form is closed when they run out.
        /// </summary>
        public void RunModeless<TForm>(IExternalCommand command, Func<Form, bool> answer, params object[] picks) where TForm : Form
        {
            RunModeless<TForm>(command, (Action<TForm>)null, answer, picks);
        }

        public void RunModeless<TForm>(IExternalCommand command, Action<TForm> setUp, Func<Form, bool> answer, params object[] picks) where TForm : Form
        {
            // The form this command opened, not one that an earlier run left open.
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, UIApp, out message));
            Application.DoEvents();
            TForm form = Application.OpenForms.OfType<TForm>().Single(f => !open.Contains(f));
            if (setUp != null) setUp(form);
            foreach (object pick in picks) Selection.Answers.Enqueue(pick);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(answer, () =>
            {
                Application.DoEvents();
                UIApp.RaiseIdling();
            });
            Assert.True(form.IsDisposed);
        }

        public FamilyInstance[] Instances(string familyName)
        {
            return Doc.FilterElements<FamilyInstance>().Where(fi => fi.Symbol.Family.Name == familyName).ToArray();
        }
    }
}
