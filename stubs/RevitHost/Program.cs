// Plain stand-in of the host program (Revit 2014): the short example that plays the host's part.
// It reads the .addin manifests in the install folder's AddIns/ (where the launcher writes them),
// starts each add-in application with its add-in id, opens a new project as from the template
// (two levels, their plan views and the template's types), shows the ribbon the add-ins built and runs a button's command on the active
// document when it is clicked; it raises Idling and calls OnShutdown on close. It keeps the user's
// keyboard shortcut file of its version (empty at first) where add-ins look for it.
// "Revit.exe ClassName" presses that button at start; "Revit.exe Family.rfa" opens that family
// file for editing in place of the new project.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI.Selection;

namespace RevitHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var host = new Host();
            string shortcuts = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Revit", host.UIApp.Application.VersionName, "KeyboardShortcuts.xml");
            if (!File.Exists(shortcuts))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(shortcuts));
                File.WriteAllText(shortcuts, "<Shortcuts />");
            }
            host.Start(Path.GetFullPath(Path.Combine(folder, "..", "AddIns")));
            // A family file named on the command line is opened for editing, else a new project.
            string family = args.FirstOrDefault(a => a.EndsWith(".rfa", StringComparison.OrdinalIgnoreCase));
            host.OpenDocument(family == null ? "Project1.rvt" : Path.GetFullPath(family));
            Selection.Prompt = (prompt, wanted) => PickDialog.Ask(host.UIApp, prompt, wanted);
            Application.Run(new HostWindow(host, args.FirstOrDefault(a => a != family)));
        }
    }
}
