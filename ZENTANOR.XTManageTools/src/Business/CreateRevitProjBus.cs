using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Castle.ActiveRecord;
using ZENTANOR.XTManageTools.DataModel;
using NHibernate.Criterion;
using System.Windows.Forms;
using System.IO;

namespace ZENTANOR.XTManageTools.Business
{
    /// <summary>
    /// 创建rvt项目文件的业务逻辑
    /// </summary>
    public class CreateRevitProjBus
    {

        /// <summary>
        /// 创建项目文件
        /// </summary>
        /// <param name="templatePath">模板路径</param>
        /// <param name="savePath">保存路径</param>
        /// <returns>是否创建成功</returns>
        public static bool CreateRevitProj(string templatePath, string savePath, ExternalDataWrapper wrapper)
        {
            try
            {
                // The new document is built from the template before the old file is touched, so a
                // bad template leaves any existing file at savePath in place.
                Document newProjectDoc = wrapper.App.NewProjectDocument(templatePath);
                FileInfo fileInfo = new FileInfo(savePath);
                string backupPath = null;
                try
                {
                    // An existing file is deleted first so SaveAs can write to the same path;
                    // a copy is kept until SaveAs succeeds.
                    if (fileInfo.Exists)
                    {
                        string copyPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                        File.Copy(savePath, copyPath);
                        // Only a finished copy is restored from.
                        backupPath = copyPath;
                        fileInfo.Delete();
                    }
                    newProjectDoc.SaveAs(savePath);
                    if (backupPath != null)
                    {
                        File.Delete(backupPath);
                    }
                }
                catch (Exception)
                {
                    if (backupPath != null)
                    {
                        File.Copy(backupPath, savePath, true);
                        File.Delete(backupPath);
                    }
                    throw;
                }
                finally
                {
                    // Closed without saving again, whether or not SaveAs succeeded; the document
                    // is not left open.
                    newProjectDoc.Close(false);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// 打开项目文件
        /// </summary>
        /// <param name="filePath">项目文件路径</param>
        /// <param name="wrapper">调用revit的扩展类</param>
        /// <returns>是否打开成功</returns>
        public static bool OpenRevitProj(string filePath, ExternalDataWrapper wrapper)
        {
            try
            {
                wrapper.UIApp.OpenAndActivateDocument(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
