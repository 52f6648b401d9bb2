/*
 * Drives AutoCAD through late-bound COM calls. Installed releases come from registry subkeys, and
 * the code either attaches to a running acad with Marshal.GetActiveObject or launches or creates a
 * new one from its ProgID, then sends a command string to the active document. SendCadCommand
 * starts OnWaitProcess on a pool thread to show progress forms and runs GetAutoCAD and
 * ExecuteCadCmd. It then stops that loop through the shared m_Cancel flag and waits with
 * EndInvoke. Other members read a DWG file's version digits, map them to an installed release, and
 * end acad processes by name, after a wait, or after idle CPU samples.
 */
namespace ZENTANOR.DotNetDll.AutoCAD
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class ADNInterface
    {
        /// <summary>
        /// The progress form now on screen. OnWaitProcess replaces it for each message entry, and
        /// either OnWaitProcess or frmPF_DoFreshParenForm closes it.
        /// </summary>
        private ProgressForm m_ProgressForm;
        /// <summary>
        /// Stop signal read by the OnWaitProcess loop on its pool thread. SendCadCommand sets it
        /// when it is done or fails, and so does the progress form's event handler, so a true value
        /// right after ExecuteCadCmd means the form asked to stop.
        /// </summary>
        private bool m_Cancel;
        /// <summary>
        /// Periodic timer created by StartTimer; it calls KillCad(object) every AcadPeriod
        /// milliseconds until EndTimer disposes it.
        /// </summary>
        private System.Threading.Timer m_Timer;
        /// <summary>
        /// Number of KillCad(object) calls since StartTimer reset it. It is static, so all
        /// instances and their timers share it.
        /// </summary>
        private static int m_TimeExecCount;
        /// <summary>
        /// Process CPU-time counter; its instance name is set to acad only when KillCad(object)
        /// samples it.
        /// </summary>
        private PerformanceCounter m_PC = new PerformanceCounter();
        /// <summary>
        /// Cache for AcadPeriod; an empty value means it has not yet been loaded from the registry.
        /// </summary>
        private string m_strAcadPeriod = string.Empty;

        public ADNInterface()
        {
            this.m_PC.CategoryName = "Process";
            this.m_PC.CounterName = "% Processor Time";
        }

        /// <summary>
        /// Returns the subkey names under HKLM SOFTWARE\Autodesk\AutoCAD for which
        /// ResWinMethod.GetAcadLocation finds a location, in the order RegistryHelper returns them.
        /// An empty list means no usable release.
        /// </summary>
        private List<string> GetLocalCADVers()
        {
            List<string> list = new List<string>();
            string[] allSubKeys = RegistryHelper.GetAllSubKeys(RegistryKeyOption.HKEY_LOCAL_MACHINE, @"SOFTWARE\Autodesk\AutoCAD");
            foreach (string release in allSubKeys)
            {
                if (ResWinMethod.GetAcadLocation(release).Length > 0)
                {
                    list.Add(release);
                }
            }
            return list;
        }

        /// <summary>
        /// Maps a version number string to an install location. "18", "21" and "24" try the .2, .1
        /// and then .0 release of R16, R17 and R18 and keep the first non-empty path. "14", "15"
        /// and "28" try one release each. Anything else, such as "R17.1" passed from GetAutoCAD, is
        /// looked up as a release name itself. An empty result means nothing was found.
        /// </summary>
        public string GetAutoCADPath(string strVersion)
        {
            string acadPath = string.Empty;
            switch (strVersion)
            {
                case "14":
                    acadPath = ResWinMethod.GetAcadLocation("R14.0");
                    break;

                case "15":
                    acadPath = ResWinMethod.GetAcadLocation("R15.0");
                    break;

                case "18":
                    acadPath = ResWinMethod.GetAcadLocation("R16.2");
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R16.1");
                    }
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R16.0");
                    }
                    break;

                case "21":
                    acadPath = ResWinMethod.GetAcadLocation("R17.2");
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R17.1");
                    }
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R17.0");
                    }
                    break;

                case "24":
                    acadPath = ResWinMethod.GetAcadLocation("R18.2");
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R18.1");
                    }
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R18.0");
                    }
                    break;

                case "28":
                    acadPath = ResWinMethod.GetAcadLocation("R19.0");
                    break;

                default:
                    acadPath = ResWinMethod.GetAcadLocation(strVersion);
                    break;
            }
            return acadPath;
        }

        /// <summary>
        /// Late-bound call of ActiveDocument.SendCommand(strCmd); when AutoCAD has no active
        /// document the command is not sent and nothing signals it.
        /// </summary>
        private void ExecuteCadCmd(Type typeCAD, object objCAD, string strCmd)
        {
            object target = typeCAD.InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, objCAD, null);
            if (target != null)
            {
                target.GetType().InvokeMember("SendCommand", BindingFlags.InvokeMethod, null, target, new object[] { strCmd });
            }
        }

        /// <summary>
        /// Reads the COM Visible property; a failure is logged through PubMethod.WriteOpearte and
        /// then rethrown to the caller.
        /// </summary>
        public bool GetAutoCADVisible(Type typeCAD, object objCAD)
        {
            bool visible = true;
            try
            {
                visible = (bool)typeCAD.InvokeMember("Visible", BindingFlags.GetProperty, null, objCAD, null);
            }
            catch (Exception exception)
            {
                PubMethod.WriteOpearte(exception.ToString());
                throw exception;
            }
            return visible;
        }

        /// <summary>
        /// Sets the late-bound Visible property of the application object to blnVisible.
        /// </summary>
        public void ShowAutoCAD(Type typeCAD, object objCAD, bool blnVisible)
        {
            typeCAD.InvokeMember("Visible", BindingFlags.SetProperty, null, objCAD, new object[] { blnVisible });
        }

        /// <summary>
        /// Picks the greatest installed release by string comparison into strTopCADVer. With blnR16
        /// set, only releases above R14.0 and up to R18.0 count: R15.0, R16.2 and R18.0 qualify,
        /// but R18.1 and R19.0 do not. Throws after logging when no release is installed. Otherwise
        /// it returns true even if no release passed the filter, leaving strTopCADVer empty.
        /// </summary>
        private bool CheckAutoCAD(out string strTopCADVer, bool blnR16)
        {
            strTopCADVer = string.Empty;
            List<string> localCADVers = this.GetLocalCADVers();
            if ((localCADVers == null) || (localCADVers.Count == 0))
            {
                PubMethod.WriteOpearte("检查到本机没有安装AutoCAD！");
                throw new Exception();
            }
            foreach (string release in localCADVers)
            {
                if (!blnR16 || ((release.CompareTo("R18.0") <= 0) && (release.CompareTo("R14.0") > 0)))
                {
                    if (strTopCADVer.Length == 0)
                    {
                        strTopCADVer = release;
                    }
                    else if (release.CompareTo(strTopCADVer) > 0)
                    {
                        strTopCADVer = release;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gets an AutoCAD application object for release strVersion in up to three stages: attach
        /// to a running acad, else launch the executable and poll for its COM object, else create
        /// one from the ProgID. Returns false only when no executable path is found for the launch;
        /// throws when 20 creation attempts fail. strVersion is not reassigned here.
        /// </summary>
        public bool GetAutoCAD(ref string strVersion, bool blnVisible, out Type typeCAD, out object objCAD, out string strCadProgId, string strArg)
        {
            objCAD = null;
            typeCAD = null;
            strCadProgId = string.Empty;
            // Release names map to major ProgIDs, e.g. R17.1 gives AutoCAD.Application.17. Any
            // other value, including R14.0, leaves the ProgID empty.
            switch (strVersion)
            {
                case "R15.0":
                    strCadProgId = "AutoCAD.Application.15";
                    break;

                case "R16.0":
                case "R16.1":
                case "R16.2":
                    strCadProgId = "AutoCAD.Application.16";
                    break;

                case "R17.0":
                case "R17.1":
                case "R17.2":
                    strCadProgId = "AutoCAD.Application.17";
                    break;

                case "R18.0":
                case "R18.1":
                case "R18.2":
                    strCadProgId = "AutoCAD.Application.18";
                    break;

                case "R19.0":
                case "R19.1":
                    strCadProgId = "AutoCAD.Application.19";
                    break;
            }
            // CheckCad may end acad processes before the process count below; its return value is
            // not used.
            this.CheckCad();
            Process[] processesByName = Process.GetProcessesByName("acad");
            // If any acad process runs, the code attaches to its registered object. An exception
            // from GetActiveObject here is not caught in this method.
            if (processesByName.Length > 0)
            {
                objCAD = Marshal.GetActiveObject(strCadProgId);
                typeCAD = objCAD.GetType();
            }
            else
            {
                objCAD = null;
            }
            int attempt = 0;
            // Launch path, taken only when nothing was attached.
            if (objCAD == null)
            {
                // strVersion is a release name such as R16.2, which GetAutoCADPath resolves in its
                // default case.
                string strAcad = this.GetAutoCADPath(strVersion);
                if (strAcad.Length == 0)
                {
                    return false;
                }
                ProcessStartInfo info = new ProcessStartInfo {
                    FileName = strAcad,
                    Arguments = strArg
                };
                // blnVisible only sets the launched window style; the COM Visible property is not
                // changed here.
                if (!blnVisible)
                {
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                }
                if (new Process { StartInfo = info }.Start())
                {
                    // Polls once per second for the new process to register its object and gives
                    // up after 20 tries, about 20 seconds. Failures before registration are
                    // ignored.
                    while (objCAD == null)
                    {
                        try
                        {
                            Thread.Sleep(0x3e8);
                            objCAD = Marshal.GetActiveObject(strCadProgId);
                            typeCAD = objCAD.GetType();
                        }
                        catch
                        {
                        }
                        attempt++;
                        if (attempt == 20)
                        {
                            break;
                        }
                    }
                }
            }
            attempt = 0;
            // Fallback when the launch failed, Start returned false, or polling timed out: create
            // the object from the ProgID, retrying each second. The continue ends the loop because
            // objCAD is no longer null, and the 20th failure throws.
            if (objCAD == null)
            {
                while (objCAD == null)
                {
                    try
                    {
                        typeCAD = Type.GetTypeFromProgID(strCadProgId);
                        objCAD = Activator.CreateInstance(typeCAD);
                        if (objCAD != null)
                        {
                            continue;
                        }
                    }
                    catch (Exception exception)
                    {
                        PubMethod.WriteOpearte(exception.ToString());
                        objCAD = null;
                    }
                    Thread.Sleep(0x3e8);
                    attempt++;
                    if (attempt == 20)
                    {
                        throw new Exception();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs CloseAcad when more than one acad process exists, then always calls KillCad(). Any
        /// exception gives false instead of propagating.
        /// </summary>
        private bool CheckCad()
        {
            bool succeeded = true;
            try
            {
                Process[] processesByName = Process.GetProcessesByName("acad");
                if (processesByName.Length > 1)
                {
                    this.CloseAcad();
                }
                this.KillCad();
                return succeeded;
            }
            catch
            {
                succeeded = false;
                return succeeded;
            }
        }

        /// <summary>
        /// Runs on a pool thread through WaitProcess.BeginInvoke. Each entry has the form
        /// count-message, where count is the number of 100 ms ticks, so "30-Loading" shows
        /// "Loading..." for about 3 seconds. The whole list is replayed until m_Cancel is set or
        /// the round counter reaches Count × 5000.
        /// </summary>
        private void OnWaitProcess(List<string> slTimeMsg)
        {
            try
            {
                try
                {
                    int round = 1;
                    while (true)
                    {
                        foreach (string entry in slTimeMsg)
                        {
                            // Only the text between the first and second '-' becomes the message.
                            // An entry without '-' makes fields[1] throw, which ends the loop
                            // through the MessageBox handler below.
                            string[] fields = entry.Split(new char[] { '-' });
                            int nWaite = StringExt.ToInt(fields[0]);
                            string msg = fields[1];
                            // Stop before the next entry once SendCadCommand or the user has set
                            // the flag.
                            if (this.m_Cancel)
                            {
                                break;
                            }
                            // A new form is made for each entry; the previous one is closed first,
                            // and the last one is closed in finally.
                            if (this.m_ProgressForm != null)
                            {
                                this.m_ProgressForm.Close();
                            }
                            this.m_ProgressForm = new ProgressForm(nWaite, msg + "...");
                            this.m_ProgressForm.DoFreshParenForm += new DTranEventHandler(this.frmPF_DoFreshParenForm);
                            this.m_ProgressForm.Show();
                            for (int i = 0; i < nWaite; i++)
                            {
                                if (this.m_Cancel)
                                {
                                    break;
                                }
                                this.m_ProgressForm.UpdateProgressBar();
                                Thread.Sleep(100);
                            }
                            if (this.m_Cancel)
                            {
                                break;
                            }
                        }
                        // With an empty list the limit is 0, which round (starting at 1) never
                        // equals, so only m_Cancel ends the loop.
                        if (this.m_Cancel || (round == (slTimeMsg.Count * 0x1388)))
                        {
                            break;
                        }
                        round++;
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message + exception.StackTrace);
                }
            }
            finally
            {
                // Closes the last form whether the loop ended by cancel, by the round limit or by
                // an exception.
                if (this.m_ProgressForm != null)
                {
                    this.m_ProgressForm.Close();
                }
            }
        }

        /// <summary>
        /// Returns true when AutoCAD was obtained and the command sent before anything set
        /// m_Cancel. Returns false when GetAutoCAD found no executable or the progress form's
        /// handler cancelled during the work. An exception sets m_Cancel so the progress loop
        /// stops, then propagates without waiting for that loop.
        /// </summary>
        public bool SendCadCommand(bool blnShow, string strStartVer, string strArg, string strCmd, List<string> slTimeMsg)
        {
            try
            {
                Type typeCAD = null;
                object objCAD = null;
                // Reset before the progress loop starts, because a previous call leaves it true.
                this.m_Cancel = false;
                WaitProcess process = new WaitProcess(this.OnWaitProcess);
                // The progress loop runs at the same time as the COM work below.
                IAsyncResult iar = process.BeginInvoke(slTimeMsg, null, null);
                string strCadProgId = string.Empty;
                // On an early return the progress loop is stopped and ended first.
                if (!this.GetAutoCAD(ref strStartVer, blnShow, out typeCAD, out objCAD, out strCadProgId, strArg))
                {
                    this.m_Cancel = true;
                    process.EndInvoke(iar);
                    return false;
                }
                this.ExecuteCadCmd(typeCAD, objCAD, strCmd);
                // True here only if frmPF_DoFreshParenForm fired during GetAutoCAD or
                // ExecuteCadCmd.
                if (this.m_Cancel)
                {
                    process.EndInvoke(iar);
                    return false;
                }
                // Signals the loop to stop; EndInvoke then blocks until it has returned and closed
                // its form.
                this.m_Cancel = true;
                process.EndInvoke(iar);
                return true;
            }
            catch (Exception exception)
            {
                this.m_Cancel = true;
                throw exception;
            }
        }

        /// <summary>
        /// Handler for the progress form's DoFreshParenForm event. It stops the whole progress
        /// loop, not just the current entry, and closes the current form.
        /// </summary>
        private void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            this.m_Cancel = true;
            if (this.m_ProgressForm != null)
            {
                this.m_ProgressForm.Close();
            }
        }

        /// <summary>
        /// Same as GetAutoCAD with blnVisible fixed to true, so a launched acad gets a normal
        /// window.
        /// </summary>
        public bool StartAutoCAD(ref string strVersion, out Type typeCAD, out object objCAD, out string strCADProgID, string strArg)
        {
            typeCAD = null;
            objCAD = null;
            strCADProgID = string.Empty;
            bool started = false;
            try
            {
                started = this.GetAutoCAD(ref strVersion, true, out typeCAD, out objCAD, out strCADProgID, strArg);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return started;
        }

        /// <summary>
        /// Waits one second, then ends acad processes through PubMethod.KillProcess; every
        /// exception is swallowed.
        /// </summary>
        public void CloseAcad()
        {
            try
            {
                try
                {
                    Thread.Sleep(0x3e8);
                }
                catch
                {
                }
                PubMethod.KillProcess("acad");
            }
            catch
            {
            }
        }

        public bool GetAutoCADVisible()
        {
            try
            {
                return true;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Scans installed releases from last to first and returns the first one that starts with
        /// strVersion or compares below it. E.g. with [R16.2, R17.1], "R17" gives R17.1 by prefix,
        /// and "R18" also gives R17.1 because "R18" compares greater. "R15" gives an empty string.
        /// The result depends on the order GetLocalCADVers returns.
        /// </summary>
        public string GetAuotCADVersion(string strVersion)
        {
            List<string> localCADVers = this.GetLocalCADVers();
            if ((localCADVers == null) || (localCADVers.Count == 0))
            {
                return string.Empty;
            }
            for (int i = localCADVers.Count - 1; i > -1; i--)
            {
                string strText = localCADVers[i];
                if (strText.StartsWith(strVersion))
                {
                    return strText;
                }
                if (strVersion.CompareTo(strText) > 0)
                {
                    return strText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the first six bytes as UTF-8 and parses the fifth and sixth characters as an int;
        /// a header ending in "18" gives 18. A missing file throws with the file name. A short or
        /// non-numeric header makes the parse throw, and that exception is rethrown.
        /// </summary>
        public int GetAcadVersion(string strDwgFileName)
        {
            if (!File.Exists(strDwgFileName))
            {
                throw new Exception(string.Format("{0}文件不正确。", Path.GetFileName(strDwgFileName)));
            }
            try
            {
                using (FileStream stream = new FileStream(strDwgFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] buffer = new byte[6];
                    stream.Read(buffer, 0, buffer.Length);
                    string header = new UTF8Encoding(true).GetString(buffer);
                    stream.Close();
                    return int.Parse(header.Substring(4, 2));
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public void CloseOtherHiddenAcad()
        {
        }

        /// <summary>
        /// Maps a DWG version number from GetAcadVersion to an installed release name. 14 and 15
        /// check one release each. 18 and 21 take the newest installed .2, .1 or .0 release of R16
        /// or R17, and 24 checks only R18.0. Other numbers, or releases that are not installed,
        /// give an empty string.
        /// </summary>
        public string GetAutoCADVersion(int intDwgVersion)
        {
            string release = string.Empty;
            string acadPath = string.Empty;
            switch (intDwgVersion)
            {
                case 14:
                    acadPath = ResWinMethod.GetAcadLocation("R14.0");
                    if (acadPath.Length <= 0)
                    {
                        break;
                    }
                    release = "R14.0";
                    break;

                case 15:
                    acadPath = ResWinMethod.GetAcadLocation("R15.0");
                    if (acadPath.Length > 0)
                    {
                        release = "R15.0";
                    }
                    break;

                case 18:
                    acadPath = ResWinMethod.GetAcadLocation("R16.2");
                    if (acadPath.Length > 0)
                    {
                        release = "R16.2";
                    }
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R16.1");
                        if (acadPath.Length > 0)
                        {
                            release = "R16.1";
                        }
                    }
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R16.0");
                        if (acadPath.Length > 0)
                        {
                            release = "R16.0";
                        }
                    }
                    break;

                case 0x15:
                    acadPath = ResWinMethod.GetAcadLocation("R17.2");
                    if (acadPath.Length > 0)
                    {
                        release = "R17.2";
                    }
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R17.1");
                        if (acadPath.Length > 0)
                        {
                            release = "R17.1";
                        }
                    }
                    if (acadPath.Length == 0)
                    {
                        acadPath = ResWinMethod.GetAcadLocation("R17.0");
                        if (acadPath.Length > 0)
                        {
                            release = "R17.0";
                        }
                    }
                    break;

                case 0x18:
                    acadPath = ResWinMethod.GetAcadLocation("R18.0");
                    if (acadPath.Length > 0)
                    {
                        release = "R18.0";
                    }
                    break;
            }
            return release;
        }

        public void OpenDwgFile(string strDwgFileName)
        {
            try
            {
                int acadVersion = this.GetAcadVersion(strDwgFileName);
                this.GetAutoCADVersion(acadVersion);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Resets the shared call count and starts KillCad(object), with both the first delay and
        /// the period set to AcadPeriod in milliseconds. A non-numeric registry value makes
        /// long.Parse throw.
        /// </summary>
        private void StartTimer()
        {
            m_TimeExecCount = 0;
            TimerCallback callback = new TimerCallback(this.KillCad);
            this.m_Timer = new System.Threading.Timer(callback, null, long.Parse(this.AcadPeriod), long.Parse(this.AcadPeriod));
        }

        private void EndTimer()
        {
            if (this.m_Timer != null)
            {
                this.m_Timer.Dispose();
            }
        }

        /// <summary>
        /// Timer callback that ends acad when it looks idle. Before sampling, the fifth call since
        /// StartTimer (count 4) ends acad unconditionally. Later calls skip that step because the
        /// count keeps rising.
        /// </summary>
        private void KillCad(object sender)
        {
            if (m_TimeExecCount == 4)
            {
                PubMethod.KillProcess("acad");
                PubMethod.WriteOpearte("Kill CAD After 4 Time detect");
            }
            try
            {
                m_TimeExecCount++;
                this.m_PC.InstanceName = "acad";
                // The first NextValue of a PerformanceCounter only sets the baseline, so its
                // result is discarded.
                this.m_PC.NextValue();
                int idleSamples = 0;
                // Takes ten samples 500 ms apart; acad is ended when more than 8 of them, that is
                // 9 or 10, read exactly 0. Any error is swallowed.
                for (int i = 0; i < 10; i++)
                {
                    Thread.Sleep(500);
                    if (this.m_PC.NextValue().ToString() == "0")
                    {
                        idleSamples++;
                    }
                }
                if (idleSamples > 8)
                {
                    PubMethod.WriteOpearte("Kill CAD " + DateTime.Now);
                    PubMethod.KillProcess("acad");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls PubMethod.KillProcess with an extra numeric argument. If it reports success, the
        /// method waits one second before returning.
        /// </summary>
        private bool KillCad()
        {
            bool killed = PubMethod.KillProcess("acad", 0x32000000L);
            if (killed)
            {
                Thread.Sleep(0x3e8);
            }
            return killed;
        }

        /// <summary>
        /// Waits for acad to exit, checking once per second for up to 19 checks. At the 10th check
        /// it forces acad down and waits 2 more seconds. It always ends with a 3-second pause, so
        /// it takes 3 s when no acad runs and about 24 s when acad never exits.
        /// </summary>
        public void WaiteCadExit()
        {
            int second = 1;
            while (true)
            {
                if (second == 20)
                {
                    break;
                }
                Process[] processesByName = Process.GetProcessesByName("acad");
                if (processesByName.Length <= 0)
                {
                    break;
                }
                Thread.Sleep(0x3e8);
                if (second == 10)
                {
                    PubMethod.KillProcess("acad");
                    Thread.Sleep(0x7d0);
                }
                second++;
            }
            Thread.Sleep(0xbb8);
        }

        /// <summary>
        /// Timer period in milliseconds as text, read once from the AcadPeriod registry value. If
        /// that value is empty, 1200000 (20 minutes) is used and written back so later instances
        /// read it.
        /// </summary>
        public string AcadPeriod
        {
            get
            {
                if (this.m_strAcadPeriod.Length == 0)
                {
                    this.m_strAcadPeriod = RegistryHelper.GetZentanorKeyValue("AcadPeriod");
                    if (this.m_strAcadPeriod.Length == 0)
                    {
                        this.m_strAcadPeriod = "1200000";
                        RegistryHelper.SetZentanorKeyValue("AcadPeriod", "1200000");
                    }
                }
                return this.m_strAcadPeriod;
            }
        }

        /// <summary>
        /// Signature used to run OnWaitProcess asynchronously with BeginInvoke and EndInvoke.
        /// </summary>
        private delegate void WaitProcess(List<string> slTimeMsg);
    }
}
