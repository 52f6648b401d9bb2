/*
 * Revit external application. At startup it starts error handling and a message channel whose
 * messages run on idle, reads the licensed feature list from stored configuration, and builds the
 * ribbon through MenuConfig. It then starts the view tools, shortcut keys and page registration.
 * Shutdown stops and disposes these services.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.DotNetDll.Security2;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.ErrorSupports;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitMenu.Configuration;
using ZENTANOR.FenlabexToRevit;

namespace ZENTANOR.RevitMenu
{
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class MenuApp : ZENTANOR.RevitBaseDll.Extends.ExternalApplication
    {
        public override Result OnStartup(UIControlledApplication application)
        {
            ErrorHandlers.Start();
            // installpath is the parent of the folder that holds this assembly; for example, an
            // assembly in ...\App\Bin gives ...\App, under which the DLL and RibbonImage folders
            // are looked up.
            string installpath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(MenuApp)).Location);
            installpath = Directory.GetParent(installpath).FullName;
            base.OnStartup(application);
            // 管理中心的消息在空闲时交给协同管理(ZENTANOR.XTManageTools)的外部命令执行
            TIdlingExternalEvent messageEvent = TIdlingExternalEvent.Create(new TIdlingExternalEventHandler());
            // For each message, the callback passed to Raise loads the command assembly by path
            // and creates a new command instance.
            ProcMessageManage.MessageArrived += (sender, e) => messageEvent.Raise(e, a =>
                ((IXTCommand)Assembly.LoadFrom(Path.Combine(installpath, "DLL", "ZENTANOR.XTManageToolsR14.dll")).CreateInstance("ZENTANOR.XTManageTools.XTCommandManageImpl"))
                    .Execute(e.MessageType, e.Message, ExternalDataWrapper.Current));
            ProcMessageManage.Start();
            bool isBIM = false;
            string key = "StartConfig0523";
            List<string> listFeature = new List<string>();
            if (ZENTANOR.DotNetDll.ConfigSupport.Default.ContainsKey(key))
            {
                Dictionary<string, object> dic = ZENTANOR.DotNetDll.ConfigSupport.Default[key] as Dictionary<string, object>;
                // Throws when the stored entry lacks the "ZentanorPro" or "Revit" key, or when
                // "Revit" is not a bool.
                listFeature.AddRange(dic["ZentanorPro"].ToString().Split(new char[] { ',' }));
                isBIM = (bool)dic["Revit"];
            }
            // With no stored features, every Features name is licensed. An empty stored string
            // still splits into one empty entry, so this fallback does not apply in that case.
            if(listFeature.Count==0)
            {
                listFeature.AddRange(System.Enum.GetNames(typeof(Features)));
            }
            MenuConfig.LoadMenus(application, installpath, listFeature);
            // isBIM stays false when no stored entry exists, so ClearAddInFile runs in that case
            // too.
            if (isBIM == false)
            {
                MenuConfig.ClearAddInFile(application);
            }
            ViewToolControler.Run(application);
            ShortcutKeyManage.LoadKeyShortcut(application);
            Globals.RegisterPage(application);
            return Result.Succeeded;
        }

        public override Result OnShutdown(UIControlledApplication application)
        {
            ErrorHandlers.Stop();
            ProcMessageManage.Stop();
            ManageObjects.Dispose();
            base.OnShutdown(application);
            return Result.Succeeded;
        }
    }
}
