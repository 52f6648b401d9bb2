/*
 * Runs commands that arrive as a number plus an ampersand-separated message, each against the
 * shared data connection. Types 1 and 2 differ only in the follow-up action after the Revit
 * project is created. Type 3 opens an existing project. The last field of every message decides
 * whether Revit is stopped once the command has finished.
 */
using System;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.XTManageTools.DataModel;
using ZENTANOR.XTManageTools.Business;
using ZENTANOR.XTCenter.Business;
using System.IO;

namespace ZENTANOR.XTManageTools
{
    public class XTCommandManageImpl : IXTCommand
    {
        public void Execute(int commandType,string message,ExternalDataWrapper wrapper)
        {
            // For example, "P01&D:\a.rvt&T01&1" splits into four parts: projectID P01, path
            // D:\a.rvt, templatePath T01 and stop flag 1.
            string[] arr = message.Split('&');
            // Initialization runs before every command, so each command uses the configured
            // connection string.
            InitializeData.Initialize(InitializeData.ConnectionString, true);
            bool isStopRevit = false;
            switch (commandType)
            {
                case 1:
                    // A message with the wrong number of parts is skipped without an error, and
                    // isStopRevit stays false.
                    if (arr.Length == 4)
                    {
                       string projectID=arr[0];
                       string path=arr[1];
                       string templatePath=arr[2];
                       isStopRevit = arr[3] == "1";
                       // path is passed in the first argument position and templatePath to the
                       // RevitMethod constructor, in the same order ZentanorXTNewProject uses for
                       // TemplatePath and ClassID.
                       bool success = CreateRevitProjBus.CreateRevitProj(path, projectID, wrapper);
                       if (success)
                       {
                           RevitMethod rm = new RevitMethod(templatePath);
                           rm.UploadFile(projectID, 3);
                       }
                       // The file at path is deleted whether or not creation succeeded, so it must
                       // be a disposable copy.
                       if (!string.IsNullOrEmpty(path))
                       {
                           FileInfo fileInfo = new FileInfo(path);
                           fileInfo.Delete();
                       }
                    }
                    break;

                case 2:
                    if (arr.Length == 4)
                    {
                      
                        string projectID = arr[0];
                        string path = arr[1];
                        string templatePath = arr[2];
                        isStopRevit = arr[3] == "1";
                        bool success = CreateRevitProjBus.CreateRevitProj(path, projectID, wrapper);
                        if (success)
                        {
                            RevitMethod rm = new RevitMethod(templatePath);
                            rm.CreateArchives(projectID, 2);
                        }
                        if (!string.IsNullOrEmpty(path))
                        {
                            FileInfo fileInfo = new FileInfo(path);
                            fileInfo.Delete();
                        }
                    }
                    break;
                case 3:
                    if (arr.Length == 2)
                    {

                        string path = arr[0];
                        isStopRevit = arr[1] == "1";
                        // Only the path and the stop flag are expected here, so this case needs
                        // exactly two parts.
                        bool success = CreateRevitProjBus.OpenRevitProj(path, wrapper);
                    }
                    break;


            }
            // The check runs after the switch so that Revit is stopped only after the command's
            // own work has completed.
            if(isStopRevit)
                RevitProjectBus.StopRevit();


        }
    }
}
