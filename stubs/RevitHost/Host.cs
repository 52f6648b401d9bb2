// Plain stand-in of the host program: the session, the add-ins it starts from their manifests,
// and the commands it runs. What the host has to say goes to Log (the window shows it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public class Host
    {
        /// <summary>
        /// Where no real PresentationCore loads (under Mono), this program holds the WPF imaging
        /// types the ribbon code makes (WpfImaging.cs).
        /// </summary>
        static Host()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                new AssemblyName(args.Name).Name == "PresentationCore" ? typeof(Host).Assembly : null;
        }

        private readonly List<KeyValuePair<IExternalApplication, UIControlledApplication>> applications =
            new List<KeyValuePair<IExternalApplication, UIControlledApplication>>();
        private int dialogsReported;
        // A command is running: the host raises no Idling until it returns.
        private bool running;

        public Host()
        {
            UIApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
        }

        public UIApplication UIApp { get; private set; }

        /// <summary>What the host has reported so far.</summary>
        public readonly List<string> Lines = new List<string>();

        public event Action<string> Logged;

        public void Log(string text)
        {
            Console.WriteLine(text);
            Lines.Add(text);
            if (Logged != null) { Logged(text); }
        }

        /// <summary>Starts the application add-ins of every manifest in the folder.</summary>
        public void Start(string addInFolder)
        {
            string[] manifests = Directory.Exists(addInFolder) ? Directory.GetFiles(addInFolder, "*.addin") : new string[0];
            foreach (string manifest in manifests)
            {
                var xml = new XmlDocument();
                xml.Load(manifest);
                foreach (XmlElement addIn in xml.SelectNodes("/RevitAddIns/AddIn[@Type='Application']"))
                {
                    StartAddIn(Path.GetDirectoryName(manifest), addIn);
                }
            }
            if (manifests.Length == 0) { Log("No .addin manifest in " + addInFolder); }
            ReportDialogs();
        }

        /// <summary>
        /// Opens a new project, as the host makes one from its template: a level type, two levels
        /// with their floor plans, the first one open, and the template's types (Template). A
        /// family file (.rfa) is opened for editing instead: a family document of that file.
        /// </summary>
        public void OpenDocument(string documentName)
        {
            UIDocument uidoc = UIApp.OpenAndActivateDocument(documentName);
            if (uidoc.Document.IsFamilyDocument) { return; }
            Document doc = uidoc.Document;
            ViewFamilyType planType = doc.AddElement(new ViewFamilyType { Name = "楼层平面", ViewFamily = ViewFamily.FloorPlan });
            LevelType levelType = doc.AddElement(new LevelType { Name = "上标头" });
            ViewPlan plan = null;
            foreach (Level level in new[] { new Level { Name = "标高 1", Elevation = 0 }, new Level { Name = "标高 2", Elevation = 4000 / 304.8 } })
            {
                doc.AddElement(level).ChangeTypeId(levelType.Id);
                ViewPlan levelPlan = ViewPlan.Create(doc, planType.Id, level.Id);
                levelPlan.Name = level.Name;
                plan = plan ?? levelPlan;
            }
            Template.Fill(doc);
            uidoc.ActiveView = plan;
            ReportDialogs();
        }

        private void StartAddIn(string manifestFolder, XmlElement addIn)
        {
            string name = addIn.SelectSingleNode("Name").InnerText.Trim();
            string className = addIn.SelectSingleNode("FullClassName").InnerText.Trim();
            try
            {
                string path = Path.Combine(manifestFolder, addIn.SelectSingleNode("Assembly").InnerText.Trim());
                var application = (IExternalApplication)Assembly.LoadFrom(path).CreateInstance(className, false);
                var controlled = new UIControlledApplication(UIApp, new AddInId(new Guid(addIn.SelectSingleNode("AddInId").InnerText.Trim())));
                applications.Add(new KeyValuePair<IExternalApplication, UIControlledApplication>(application, controlled));
                Log(name + " (" + className + ") OnStartup: " + application.OnStartup(controlled));
            }
            catch (Exception ex)
            {
                Log(name + " (" + className + ") OnStartup failed: " + Describe(ex));
            }
        }

        /// <summary>The session's ribbon: tabs with their panels.</summary>
        public IEnumerable<KeyValuePair<string, List<RibbonPanel>>> Ribbon()
        {
            var ribbon = new UIControlledApplication(UIApp, null);
            return ribbon.GetRibbonTabNames().Select(t => new KeyValuePair<string, List<RibbonPanel>>(t, ribbon.GetRibbonPanels(t))).ToList();
        }

        /// <summary>Runs the button's command on the active document, as a click on it does.</summary>
        public void Run(PushButton button)
        {
            Log("> " + button.ItemText + " (" + button.ClassName + ")");
            running = true;
            try
            {
                // The menu joins "DLL\" to the install folder; its dependencies are looked for beside the assembly.
                var command = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName.Replace('\\', '/')).CreateInstance(button.ClassName, false);
                string message = string.Empty;
                Result result = command.Execute(new ExternalCommandData(UIApp), ref message, new ElementSet());
                ReportDialogs();
                Log(button.ClassName + ": " + result + (string.IsNullOrEmpty(message) ? "" : " - " + message));
            }
            catch (Exception ex)
            {
                ReportDialogs();
                Log(button.ClassName + " failed: " + Describe(ex));
            }
            finally
            {
                running = false;
            }
        }

        /// <summary>
        /// The host's own Area tool: in an area plan, places an area of the plan's scheme at the
        /// point picked, in the region its area boundary lines enclose there.
        /// </summary>
        public void PlaceArea()
        {
            Log("> 面积 (Area)");
            UIDocument uidoc = UIApp.ActiveUIDocument;
            var plan = uidoc.Document.ActiveView as ViewPlan;
            if (plan == null || plan.AreaScheme == null) { Log("面积: the active view is not an area plan"); return; }
            try
            {
                XYZ point = uidoc.Selection.PickPoint("Click inside a region enclosed by area boundary lines");
                using (var transaction = new Transaction(uidoc.Document, "面积"))
                {
                    transaction.Start();
                    Area area = uidoc.Document.Create.NewArea(plan, new UV(point.X, point.Y));
                    transaction.Commit();
                    Log("面积: area " + area.Number + " of " + plan.AreaScheme.Name + ", " + area.Area + " sq ft");
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                Log("面积: cancelled");
            }
        }

        /// <summary>
        /// Raises Idling, but not while a command runs (a dialog of the command turns the window's
        /// message loop); an add-in's failure there is reported and the host goes on.
        /// </summary>
        public void Idle()
        {
            if (running) { return; }
            try
            {
                UIApp.RaiseIdling();
            }
            catch (Exception ex)
            {
                Log("Idling failed: " + Describe(ex));
            }
            ReportDialogs();
        }

        public void Shutdown()
        {
            foreach (var application in applications)
            {
                try
                {
                    Log(application.Key.GetType().FullName + " OnShutdown: " + application.Key.OnShutdown(application.Value));
                }
                catch (Exception ex)
                {
                    Log(application.Key.GetType().FullName + " OnShutdown failed: " + Describe(ex));
                }
            }
        }

        /// <summary>The task dialogs shown since the last report (the stand-in's dialogs do not wait).</summary>
        private void ReportDialogs()
        {
            for (; dialogsReported < TaskDialog.Shown.Count; dialogsReported++)
            {
                Log("[TaskDialog] " + TaskDialog.Shown[dialogsReported]);
            }
        }

        internal static string Describe(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null) { ex = ex.InnerException; }
            return ex.GetType().Name + ": " + ex.Message;
        }
    }
}
