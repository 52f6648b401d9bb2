/*
 * Controls a local Revit install. It finds the executable among installed products, starts it,
 * finds or kills the running process, and sends messages over a pipe client. sendMessageToRevit
 * ties these together: when the first send fails, it launches Revit through StartRevit and retries
 * until a send succeeds or the retries run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using ZENTANOR.DotNetDll.RUtility;

namespace ZENTANOR.XTCenter.Business
{
    public class RevitProjectBus
    {
        public static bool StartRevit()
        {
            ProcessStartInfo processStart = new ProcessStartInfo();
            // Versions are tried newest first: 2015, then 2014, then 2013. The first one with an
            // install location is launched, and false means none is installed.
            string revitLocation = GetRevitLocation(RevitVersion.Rv2015);

            if (string.IsNullOrEmpty(revitLocation))
            {
                revitLocation = GetRevitLocation(RevitVersion.Rv2014);
                if (string.IsNullOrEmpty(revitLocation))
                {
                    revitLocation = GetRevitLocation(RevitVersion.Rv2013);
                    if (string.IsNullOrEmpty(revitLocation))
                    {
                        return false;
                    }
                }
            }

            processStart.FileName = revitLocation;
            Process process = new Process() { StartInfo = processStart };
            return process.Start();
        }

        public static bool StopRevit()
        {
            try
            {
                Process revitProcess = GetRevitProcess();
                if (revitProcess != null)
                {
                    revitProcess.Kill();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static String GetRevitLocation(RevitVersion Ver)
        {
            RevitProduct[] temp = RevitProductUtility.GetAllInstalledRevitProducts().ToArray();

            List<RevitProduct> m_RevitProduct = temp.Where(m => m.Version == Ver).ToList();
            if (m_RevitProduct.Count > 0)
            {
                // Only the first matching product is used, and Revit.exe is appended directly, so
                // InstallLocation must end with a path separator.
                return m_RevitProduct[0].InstallLocation + "Revit.exe";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取Revit过程
        /// </summary>
        /// <returns></returns>
        public static Process GetRevitProcess()
        {
            Process[] processlist = Process.GetProcessesByName("Revit");
            // Only a process whose main module has file major version 2015 matches; reading
            // MainModule can throw, which StopRevit catches and turns into false.
            return processlist.Where(m => m.MainModule.FileVersionInfo.FileMajorPart == 2015).FirstOrDefault();
        }

        public static void sendMessageToRevit(int sType, string message)
        {
            string netbarId = "0";
            DotNetDll.Shared.PipeMessageClient pipeClient = new DotNetDll.Shared.PipeMessageClient();
            pipeClient.Start(8006);

            // The payload is the message with &0 appended, e.g. "open" is sent as "open&0"; after
            // a launch, message types other than 3 switch to &1.
            bool sendStatus = pipeClient.SendMessage(sType, message + "&" + netbarId);
            if (sendStatus == false)
            {
                int sendCount = 0;
                if (RevitProjectBus.StartRevit())
                {
                    while (sendStatus == false)
                    {
                        if (sType != 3)
                        {
                            netbarId = "1";
                        }
                        pipeClient.Start(8006);
                        // Each retry reconnects and waits one second, and after 20 failed attempts
                        // the method returns without any notice.
                        System.Threading.Thread.Sleep(1000);
                        sendStatus = pipeClient.SendMessage(sType, message + "&" + netbarId);
                        if (sendStatus == true)
                        {
                            // A connected client is handed to ObjectDisposeManager rather than
                            // disposed here.
                            DotNetDll.Component.ObjectDisposeManager.Default.Add(pipeClient, 30);
                            return;
                        }

                        sendCount += 1;
                        if (sendCount == 20)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    DotNetDll.MessageShowBase.Infomation("无法打开Revit程序，请确认是否安装Revit!");
                }
            }
            else
            {
                DotNetDll.Component.ObjectDisposeManager.Default.Add(pipeClient, 30);
            }
        }
    }
}
