/*
 * Defines four Revit external commands that bring external structural drawing data into the model
 * or prepare the CAD side. The file-import command picks a file and routes it by extension to one
 * of several importers. Two setup commands launch a hidden CAD process and send it a mode switch
 * followed by a setup command. The data-import command reads fixed XML paths, lets the user choose
 * sections, builds them and then deletes the levels that existed beforehand. Each command first
 * calls the base Execute and stops with Failed if that fails.
 */
using System.Collections.Generic;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.T3ptToRevit.BusinessDeal;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.AutoCAD;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter;
using System.Windows.Forms;
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;
using ZENTANOR.T3ptToRevit.Forms;


namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorDataCenter : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The loop returns on its first pass, so it acts as a single check.
            while (base.Execute(commandData, ref message, elements) == Result.Failed) { return Result.Failed; }

            try
            {
                // Import proceeds only once a 3D view is set up; otherwise the command fails.
                bool bSet3DView = wrapper.Doc.Set3DView();//设置3D视图
                if (!bSet3DView)
                {
                    return Result.Failed;
                }
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                ofd.Filter = "数据文件(*.zentanor，*.rit，*.xml，*.TsXml)|*.zentanor;*.rit;*.xml;*.TsXml|All files (*.*)|*.*";
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = ofd.FileName;
                    // Lowercasing lets ".TsXml" and ".TSXML" reach the same case.
                    string ext = Path.GetExtension(path).ToLower();
                    ImportEntity entity = new ImportEntity(wrapper);
                    switch (ext)
                    {
                        case ".tsxml":
                            //已Document的根节点名称进行判断
                            string tssdFile = DataFileDeal.DescZentanorXML(path, false);
                            // The converted file, not the picked one, is loaded to inspect its
                            // root element.
                            XDocument xdocument = XDocument.Load(tssdFile);
                            // A root with no attributes is treated as a detail file and goes
                            // through section selection. A root with any attributes goes to the
                            // generic importer with the original path.
                            if (xdocument.Root.Attributes().ToList().Count == 0)
                            {
                                //是tssd详图文件
                                TssdDataClass tssd = new TssdDataClass(tssdFile, null, tssdFile, null);
                                // The converted path is passed in the first and third positions
                                // with nulls in the other two, unlike the four separate files used
                                // by ZentanorImportTsptData.
                                List<EntityData> list = tssd.GetEntity();
                                SectionSelectForm form = new SectionSelectForm(list);
                                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    TsptHandleClass thc = new TsptHandleClass(form.NewList, tssd);
                                    // Create is called with true here, while
                                    // ZentanorImportTsptData passes false.
                                    return thc.Create(true);
                                }
                            }
                            else
                            {
                                return entity.CreateData(path);
                            }
                            // Reached only when the section dialog is not confirmed.
                            MessageShow.Show("导入取消！");
                            return Result.Failed;
                        case ".rit":
                            ImportT3PTEntity t3Entity = new ImportT3PTEntity(wrapper);
                            // .rit files use a separate importer, called with null as its second
                            // argument.
                            return t3Entity.CreateData(path, null);
                        default:
                            // .xml, .zentanor and any other extension all use the generic
                            // importer.
                            return entity.CreateData(path);
                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception from the dialogs or importers is shown and reported as Failed.
                MessageShow.Show(ex);
                return Result.Failed;
            }

            // Cancelling the file dialog also ends here, so it reports Succeeded.
            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorTsptWallColumnSet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed) { return Result.Failed; }
            // With no detected installations there is nothing to launch, so the command fails.
            Dictionary<string, string> tssdDict = TssdDetectionClass.GetVersionDict();
            if (tssdDict.Count == 0)
            {
                return Result.Failed;
            }
            // Takes the entry at the last index; its value is used as the CAD executable path.
            KeyValuePair<string, string> keyvalue = tssdDict.GetByIndexT(tssdDict.Count - 1);
            string cadPath = keyvalue.Value;
            try
            {
                ADNInterface adn = new ADNInterface();
                string arg = "/nologo /p Tssd2014";
                bool isVisual = false;

                // Running acad processes are ended before a new session is started.
                PubMethod.KillProcess("acad");
                List<string> list = new List<string>(); list.Add("100-正在准备环境");
                // Two commands are sent in order, the mode switch to "tspt" and then the setup
                // command, and the same progress message list is reused for both. isVisual set to
                // false keeps the session hidden.
                adn.SendCadCommand(isVisual, cadPath, arg, "(ChgMod \"tspt\") ", list);
                adn.SendCadCommand(isVisual, cadPath, arg, "(QRVSETUP) ", list);
                // Blocks until the CAD process exits, then reports completion.
                adn.WaiteCadExit();
                MessageBox.Show("设置完成！");
            }
            catch (Exception ex)
            {
                // Any failure while launching or sending is shown with its message and returns
                // Failed.
                MessageBox.Show("设置失败！" + ex.Message);
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorTsptBeamSet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed) { return Result.Failed; }
            Dictionary<string, string> tssdDict = TssdDetectionClass.GetVersionDict();
            if (tssdDict.Count == 0)
            {
                return Result.Failed;
            }
            KeyValuePair<string, string> keyvalue = tssdDict.GetByIndexT(tssdDict.Count - 1);
            string cadPath = keyvalue.Value;
            try
            {
                ADNInterface adn = new ADNInterface();
                string arg = "/nologo /p Tssd2014";
                bool isVisual = false;

                PubMethod.KillProcess("acad");
                List<string> list = new List<string>(); list.Add("100-正在准备环境");
                adn.SendCadCommand(isVisual, cadPath, arg, "(ChgMod \"tspt\") ", list);
                // Identical to ZentanorTsptWallColumnSet except for this second command.
                adn.SendCadCommand(isVisual, cadPath, arg, "(BMRVSETUP) ", list);
                adn.WaiteCadExit();
                MessageBox.Show("设置完成！");
            }
            catch (Exception ex)
            {
                MessageBox.Show("设置失败！" + ex.Message);
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorImportTsptData : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Failed) { return Result.Failed; }

            // 获取施工图墙梁以及对应的平面视图信息
            string wallData = @"d:\\walldata.xml";
            // These verbatim strings hold doubled backslashes, and the Replace calls below
            // collapse them, so the text d:\\walldata.xml becomes d:\walldata.xml.
            string wallDwg = @"d:\\walldwg.xml";

            string beamData = @"d:\\beamdata.xml";
            string beamDwg = @"d:\\beamdwg.xml";
            // Here the detected versions are only checked for being non-empty.
            Dictionary<string, string> tssdDict = TssdDetectionClass.GetVersionDict();
            if (tssdDict.Count == 0)
            {
                return Result.Failed;
            }

            CadVersionForm cvForm = new CadVersionForm();
            // The dialog must not be cancelled and must return a non-empty Path; the Path itself
            // is not used further in this method.
            if (cvForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel || string.IsNullOrEmpty(cvForm.Path))
            {
                return Result.Failed;
            }
            wallData = wallData.Replace("\\\\", "\\");
            wallDwg = wallDwg.Replace("\\\\", "\\");
            beamData = beamData.Replace("\\\\", "\\");
            beamDwg = beamDwg.Replace("\\\\", "\\");
            // Levels are captured before the import, so only these pre-existing levels are removed
            // after a successful build.
            List<Level> levels = wrapper.Doc.GetLevels();
            //get section tssd xml data
            TssdDataClass tssd = new TssdDataClass(wallData, wallDwg, beamData, beamDwg);
            List<EntityData> list = tssd.GetEntity();
            SectionSelectForm form = new SectionSelectForm(list);
            // Stays Failed if the section dialog is not confirmed, which reports an import failure
            // below.
            Result rsult = Result.Failed; ;
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                TsptHandleClass thc = new TsptHandleClass(form.NewList, tssd);
                rsult = thc.Create(false);
            }

            switch (rsult)
            {
                case Result.Succeeded:
                    Transaction transaction = new Transaction(wrapper.Doc, "DleteLevels");
                    transaction.Start();
                    try
                    {
                        // All level deletions run in one transaction. If any deletion throws, all
                        // of them are rolled back, and the success message still shows.
                        levels.ForEach(p => { wrapper.Doc.DeleteVer(p); });
                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.RollBack();
                    }
                    MessageShow.Show("导入成功!");
                    break;
                case Result.Failed:
                    MessageShow.Show("导入失败!");
                    break;
                case Result.Cancelled:
                    MessageShow.Show("导入已取消!");
                    break;
            }
            // The result of Create is returned unchanged.
            return rsult;
        }

        void DeleteLevel(Level p) { wrapper.Doc.DeleteVer(p); }
    }
}
