/*
 * Upgrades every file under a chosen source folder tree and writes each result to the matching
 * path under a destination folder. Execute takes both paths from a FamilyFileUpdate dialog and
 * lists the files recursively with GetFolderFile. It then upgrades them one at a time, each inside
 * its own transaction, while a ProgressForm counts progress. The form's DoFreshParenForm event
 * sets m_Cancel, which the loop checks before each file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.AsistCommand.Forms;
using System.IO;

namespace ZENTANOR.AsistCommand
{
    /// <summary>
    /// 升级族文件
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorUpdateFamilyFile : ExternalCommand
    {
        ProgressForm m_ProgressForm = null;
        /// <summary>
        /// Shared with the progress form handler and reset before the loop, so a value left from an
        /// earlier call does not skip files.
        /// </summary>
        bool m_Cancel = false;
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }

            string sourcePath = "";
            string destionPath = "";

            FamilyFileUpdate form = new FamilyFileUpdate();
            if (form.ShowDialog() != DialogResult.OK)
            {
                return Result.Failed;
            }

            sourcePath = form.SourcePath;
            destionPath = form.DestionPath;

            try
            {
                List<string> files = GetFolderFile(sourcePath);

                m_Cancel = false;
                m_ProgressForm = new ProgressForm(files.Count, "正在升级族文件，请稍候...");

                m_ProgressForm.DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);
                // The progress form is built even for zero files but is only shown when there is
                // at least one.
                if (files.Count > 0)
                {
                    m_ProgressForm.Show();
                }
                foreach (string path in files)
                {
                    if (m_Cancel == true)
                    {
                        break;
                    }

                    // The output path mirrors the file's place in the tree by text replacement, so
                    // with source D:\Fam and destination E:\Out, D:\Fam\Doors\a.rfa becomes
                    // E:\Out\Doors\a.rfa.
                    string outPath = path.Replace(sourcePath, destionPath);
                    using (Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString()))
                    {
                        try
                        {
                            trans.Start();

                            bool bOk = wrapper.Doc.UpdateFamilyFile(path, outPath);
                            // A false result stops the whole batch after the message, leaving
                            // later files unprocessed. A thrown exception only reports the error
                            // and the path, and the loop moves on to the next file.
                            if (bOk == false)
                            {
                                trans.RollBack();
                                MessageShowBase.Infomation(string.Format("文件“{0}”升级失败，请手动处理。", path));
                                break;
                            }
                            this.m_ProgressForm.UpdateProgressBar();
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.RollBack();
                            ex.Show();
                            path.Show();
                        }
                    }
                }
                m_ProgressForm.CloseForm();
            }
            catch (Exception ex)
            {
                ex.Show();
            }
            MessageShowBase.Infomation("处理完成。");
            return Result.Succeeded;
        }
        void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            // Closing the form here does not interrupt the file in progress, because the loop sees
            // m_Cancel only before its next file.
            this.m_Cancel = true;
            if (this.m_ProgressForm != null)
            {
                this.m_ProgressForm.Close();
            }
        }

        /// <summary>
        /// Depth-first listing of full file paths: subfolder contents come before the folder's own
        /// files, and a tree with no files yields an empty list.
        /// </summary>
        List<string> GetFolderFile(string strDir)
        {
            List<string> files = new List<string>();
            //带路径目录
            DirectoryInfo searchFolder = new DirectoryInfo(strDir);

            foreach (DirectoryInfo dirs in searchFolder.GetDirectories())//遍历目录下的目录
            {
                files.AddRange(GetFolderFile(dirs.FullName));
            }
            foreach (FileInfo files1 in searchFolder.GetFiles())//遍历目录下的文件
            {
                files.Add(files1.FullName);
            }
            return files;
        }
    }
}
