using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Xunit;
using Application = System.Windows.Forms.Application;
using View = Autodesk.Revit.DB.View;

namespace Zentanor.Tests.RevitBaseDll
{
    /// <summary>
    /// Runs commands as the host does: Execute on the active document of the host stand-in.
    /// Dialogs are answered from a timer, as a user would; modeless forms are looked at once
    /// shown and then closed.
    /// </summary>
    internal static class HostRun
    {
        /// <summary>
        /// The host's main window, as the host stand-in shows it; forms of the commands take it
        /// as their owner.
        /// </summary>
        private static readonly Form MainWindow = ShowMainWindow();

        private static Form ShowMainWindow()
        {
            Form form = new Form { Text = "Revit" };
            form.Show();
            return form;
        }

        public static UIApplication Open(string fileName)
        {
            MainWindow.Activate();
            UIApplication uiapp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            new ExternalApplication().OnStartup(new UIControlledApplication(uiapp, new AddInId(Guid.NewGuid())));
            uiapp.OpenAndActivateDocument(fileName);
            return uiapp;
        }

        /// <summary>A new project as the host stand-in opens one: the levels, plans and types of its template.</summary>
        public static UIApplication OpenNew(string fileName)
        {
            MainWindow.Activate();
            RevitHost.Host host = new RevitHost.Host();
            new ExternalApplication().OnStartup(new UIControlledApplication(host.UIApp, new AddInId(Guid.NewGuid())));
            host.OpenDocument(fileName);
            return host.UIApp;
        }

        public static Result Execute(IExternalCommand command, UIApplication uiapp, out string message)
        {
            message = string.Empty;
            return command.Execute(new ExternalCommandData(uiapp), ref message, new ElementSet());
        }

        /// <summary>
        /// Runs action while a timer hands the top window to answer, as a user would; message
        /// boxes that answer leaves are confirmed. The dialogs seen are disposed afterwards, as
        /// the host's process would before it ends.
        /// </summary>
        public static void Answering(Func<Form, bool> answer, Action action)
        {
            HashSet<Form> seen = new HashSet<Form>();
            Exception failed = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // A dialog waiting for its answer comes first: a modeless form that another test
                    // left open may stand after it.
                    List<Form> shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != MainWindow).ToList();
                    Form form = shown.LastOrDefault(f => f.Modal) ?? shown.LastOrDefault();
                    if (form == null) return;
                    seen.Add(form);
                    try
                    {
                        if (failed == null && answer(form)) return;
                    }
                    catch (Exception ex)
                    {
                        failed = ex;
                    }
                    // Once an answer has failed, each dialog is closed as a user would, so that the
                    // command ends and the next test starts on a sound message loop.
                    if (failed != null || form.GetType().Name == "MessageBoxForm") form.Close();
                };
                timer.Start();
                action();
            }
            foreach (Form form in seen)
            {
                if (!form.IsDisposed) form.Dispose();
            }
            if (failed != null) throw new InvalidOperationException("The answer failed.", failed);
        }

        public static Result ExecuteAnswering(IExternalCommand command, UIApplication uiapp, Func<Form, bool> answer, out string message)
        {
            Result result = Result.Failed;
            string text = null;
            Answering(answer, () => result = Execute(command, uiapp, out text));
            message = text;
            return result;
        }

        public static T Shown<T>() where T : Form
        {
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>
        /// Closes a modeless form, confirming any message its closing shows.
        /// </summary>
        public static void Close(Form form)
        {
            Answering(f => false, form.Close);
        }

        /// <summary>
        /// Clicks the button once the timer's tick is over, so that a dialog the click opens is
        /// answered in turn.
        /// </summary>
        public static void Click(Form form, string name)
        {
            Button button = Find<Button>(form, name);
            form.BeginInvoke((Action)button.PerformClick);
        }

        public static TControl Find<TControl>(Form form, string name) where TControl : Control
        {
            return (TControl)form.Controls.Find(name, true).Single();
        }
    }

    public class CommandTests
    {
        private static Level AddLevel(Document doc, string name, double elevation)
        {
            return doc.AddElement(new Level { Name = name, Elevation = elevation });
        }

        [Fact]
        public void ViewChangeReturnsToThePreviousView()
        {
            UIApplication uiapp = HostRun.Open("ViewChange.rvt");
            UIDocument uidoc = uiapp.ActiveUIDocument;
            ViewToolControler.Run(new UIControlledApplication(uiapp, new AddInId(Guid.NewGuid())));
            View first = uidoc.Document.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan });
            View second = uidoc.Document.AddElement(new ViewPlan { Name = "2F", ViewType = ViewType.FloorPlan });
            uidoc.ActiveView = first;
            uidoc.ActiveView = second;

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ViewChange(), uiapp, out message));
            Assert.Same(first, uidoc.ActiveView);
            ViewToolControler.Stop();
        }

        [Fact]
        public void ElementDisplayLevelListsTheStoreysBetweenLevels()
        {
            UIApplication uiapp = HostRun.Open("DisplayLevel.rvt");
            UIDocument uidoc = uiapp.ActiveUIDocument;
            AddLevel(uidoc.Document, "2F", 10);
            AddLevel(uidoc.Document, "1F", 0);
            AddLevel(uidoc.Document, "3F", 20);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorElementDisplayLevel(), uiapp, out message));
            ElementDisplayLevel form = HostRun.Shown<ElementDisplayLevel>();
            try
            {
                CheckedListBox list = HostRun.Find<CheckedListBox>(form, "chklbShow");
                Assert.Equal(new[] { "1F至2F", "2F至3F" }, list.Items.Cast<LevelComprosim>().Select(l => l.Name));
            }
            finally
            {
                HostRun.Close(form);
            }
        }

        [Fact]
        public void ElementListSelectsTheChosenElement()
        {
            UIApplication uiapp = HostRun.Open("ElementList.rvt");
            UIDocument uidoc = uiapp.ActiveUIDocument;
            AddLevel(uidoc.Document, "1F", 0);
            Level second = AddLevel(uidoc.Document, "2F", 10);

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorElementList(), uiapp, form =>
            {
                if (!(form is ElementList)) return false;
                HostRun.Find<ListBox>(form, "listBox1").SelectedItem = "2F";
                HostRun.Find<Button>(form, "btnConfirm").PerformClick();
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { second.Id }, uidoc.Selection.Elements.Cast<Element>().Select(e => e.Id));
        }

        [Fact]
        public void QuickFilterSelectShowsTheCategoriesOfTheView()
        {
            UIApplication uiapp = HostRun.Open("QuickFilter.rvt");
            UIDocument uidoc = uiapp.ActiveUIDocument;
            uidoc.Document.AddElement(new Wall { Name = "W1" });
            uidoc.Document.AddElement(new Wall { Name = "W2" });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorQuickFilterSelect(), uiapp, out message));
            QuickFilterSelect form = HostRun.Shown<QuickFilterSelect>();
            try
            {
                TreeView tree = HostRun.Find<TreeView>(form, "tvElement");
                TreeNode walls = tree.Nodes.Cast<TreeNode>().Single(n => ((Category)n.Tag).Id.IntegerValue == (int)BuiltInCategory.OST_Walls);
                Assert.Equal(new[] { "W1", "W2" }, walls.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            finally
            {
                HostRun.Close(form);
            }
        }

        [Fact]
        public void ElementManageAndCommandQueueFormsOpen()
        {
            UIApplication uiapp = HostRun.Open("Forms.rvt");
            UIDocument uidoc = uiapp.ActiveUIDocument;
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorElementManage(), uiapp, f => false, out message));
            HostRun.Close(HostRun.Shown<ElementManageForm>());
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorTestForm(), uiapp, out message));
            HostRun.Close(HostRun.Shown<CommandQueue.TestForm>());
        }

        [Fact]
        public void PartThreeDShowsTheBoxPickedInThePlanFromBelowToAboveItsLevel()
        {
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(PartThreeDForm).FullName);
            UIApplication uiapp = HostRun.OpenNew("PartThreeD.rvt");
            Autodesk.Revit.UI.Selection.Selection.Answers.Enqueue(new Autodesk.Revit.UI.Selection.PickedBox(new XYZ(10, 8, 0), new XYZ(0, 0, 0)));

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorPartThreeD(), uiapp, form =>
            {
                if (!(form is PartThreeDForm)) return false;
                if (form.DialogResult == DialogResult.None) HostRun.Click(form, "btnSure");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            // The form's default offsets, 3 m up and 3 m down.
            View3D view = (View3D)uiapp.ActiveUIDocument.ActiveView;
            Assert.Equal("Tsz局部3D视图 上偏移 3m 下偏移 3m", view.Name);
            Assert.True(view.SectionBox.Min.IsAlmostEqualTo(new XYZ(0, 0, -3000 / 304.8)));
            Assert.True(view.SectionBox.Max.IsAlmostEqualTo(new XYZ(10, 8, 3000 / 304.8)));
        }
    }
}
