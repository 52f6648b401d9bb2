/*
 * Opens the ServerConfig window only when no other process is running the same executable;
 * otherwise it shows a message and ends. CheckProgramStarted makes this test by scanning every
 * running process before the message loop starts.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.FamilyDB.ServerConfig
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isStarted = CheckProgramStarted();
            if (!isStarted)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ServerConfig());
            }
            else
            {
                MessageBox.Show("一台机器只允许启动一个应用程序");
                Application.Exit();
            }
        }

        public static bool CheckProgramStarted()
        {
            System.Diagnostics.Process myProcess = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
            foreach (var process in processes)
            {
                // A match needs a different process ID, the same process name and the same main
                // module path, so a copy launched from another folder does not count as a
                // duplicate.
                if (process.Id != myProcess.Id && process.ProcessName == myProcess.ProcessName
                    && process.MainModule.FileName == myProcess.MainModule.FileName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
