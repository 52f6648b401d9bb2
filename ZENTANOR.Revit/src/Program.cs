using System;
using System.Windows.Forms;


namespace ZENTANOR.Revit
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Arguments go to FlashScreen, and the application exits when that form closes.
            Application.Run(new FlashScreen(args));
        }
    }
}
