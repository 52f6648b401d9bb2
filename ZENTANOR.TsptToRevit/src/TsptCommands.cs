/*
 * Revit external commands that read structural drawing data from DWG files into the open document,
 * plus commands that edit the beam annotations this produces. The import commands share one loop.
 * The user picks one or more DWG files, and a floor number is taken from each file name. The file
 * is loaded into a single reused DwgMgdbWrapp, a layer check confirms it holds the expected
 * entities, and a processor class writes the results into the document. The other commands either
 * let the user pick beams or first require a plan view, then hand the work to a Beam or Slab
 * helper. Every command first runs the base class's Execute and stops with Cancelled when that
 * returns Cancelled.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptInterfaceWrap;

#endregion

namespace ZENTANOR.TsptToRevit
{
    /// <summary>
    /// Imports, from each selected DWG file, the data found on layer "20000" through
    /// WpjDataProcess. Unlike the column, beam, wall and slab imports, it does not call
    /// DcpDataWrap.InitDcpData, read a drawing scale or go to a view plan. Instead it assigns the
    /// static TddEntityConvert.DwgScale before processing.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class ZentanorTsptWpjDataCmd : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            // wrapper, used throughout below, is a member of the base class. The base Execute runs
            // before any dialog opens, and a Cancelled result from it ends the command at once.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            // Multiselect lets one run import several floors, and FileNames is iterated in the
            // order the dialog returns it.
            dialog.Multiselect = true;
            dialog.Filter = "dwg 文件 (*.dwg)|*.dwg";
            // Closing or cancelling the dialog skips all work, but the command still returns
            // Succeeded.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // One DWG wrapper, and one TsptBaseDeal built on it, are created once and reused
                // for every file. Each iteration loads the next file into dwg with ReadDwgFile
                // instead of creating new objects.
                DwgMgdbWrapp dwg = new DwgMgdbWrapp();
                TsptBaseDeal baseDeal = new TsptBaseDeal(dwg, wrapper);
                foreach (string fileName in dialog.FileNames)
                {
                    // GetFloorNumber works from the file name alone. A result of 0 skips the file
                    // silently, before it is read.
                    int floorNumber = TsptBaseDeal.GetFloorNumber(fileName);
                    if (floorNumber == 0)
                    {
                        continue;
                    }

                    dwg.ReadDwgFile(fileName);
                    // Only files with entities on layer "20000" go on. Otherwise an information
                    // message naming the file is shown and the loop moves to the next file.
                    bool hasData = baseDeal.LayerExistEnt("20000");
                    if (!hasData)
                    {
                        MessageShowBase.Infomation("“" + System.IO.Path.GetFileName(fileName) + "”没有找到配筋数据！");
                        continue;
                    }

                    // DwgScale is a static setting that stays in effect after this command. Here
                    // it is fixed at 1000 for every file rather than taken from
                    // GetDwgDrawingScale.
                    TddEntityConvert.DwgScale = 1000d;
                    // TransactionMode.Manual means Revit accepts document changes only inside a
                    // transaction this command opens. Each file gets its own transaction, named
                    // with a new GUID. A failure therefore undoes only that file's changes, and
                    // the loop continues with the next file.
                    Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                    transaction.Start();
                    try
                    {
                        WpjDataProcess process = new WpjDataProcess(dwg, wrapper);
                        process.CreatePjData();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // RollBack discards whatever CreatePjData had already written for this
                        // file. The message shows both the exception text and its stack trace.
                        transaction.RollBack();
                        MessageShow.Show(ex.Message + ex.StackTrace + "导入失败!");
                    }
                    // Reached after both commit and rollback, because the catch does not leave the
                    // loop.
                    dwg.DeleteTempFile();
                }
                // Shown once, after all files, even when some were skipped or failed.
                MessageShowBase.Infomation("生成完成。");
            }
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Imports column data from DWG files whose layer "柱集中标注" has entities. ColumnNoteClass writes
    /// it for each floor after the matching view plan has been reached.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorTsptColumnCmd : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // Column import needs InitDcpData to succeed. Otherwise the command reports an
            // unrecognized project and returns Failed before any file dialog opens.
            if (!DcpDataWrap.InitDcpData())
            {
                MessageShow.Show("无法识别的项目！");
                return Result.Failed;
            }

            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Filter = "dwg 文件 (*.dwg)|*.dwg";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DwgMgdbWrapp dwg = new DwgMgdbWrapp();
                TsptBaseDeal baseDeal = new TsptBaseDeal(dwg, wrapper);
                foreach (string fileName in dialog.FileNames)
                {
                    int floorNumber = TsptBaseDeal.GetFloorNumber(fileName);
                    if (floorNumber == 0)
                    {
                        continue;
                    }

                    dwg.ReadDwgFile(fileName);
                    bool hasData = baseDeal.LayerExistEnt("柱集中标注");
                    if (!hasData)
                    {
                        MessageShowBase.Infomation("“" + System.IO.Path.GetFileName(fileName) + "”没有找到柱的数据！");
                        continue;
                    }

                    // A drawing scale below 1, for example 0, ends the whole command with
                    // Succeeded. Files after this one are not processed, and the completion
                    // message is not shown.
                    double scale = baseDeal.GetDwgDrawingScale(floorNumber);
                    if (scale < 1d)
                    {
                        return Result.Succeeded;
                    }

                    // Receives the floor, a name string and -300. When it returns false, this file
                    // is skipped without a message and nothing is written for it.
                    if (!baseDeal.JumpCreatedViewPlan(floorNumber, "柱施工图", -300d))
                    {
                        continue;
                    }

                    // Called outside the transaction opened below, once per file, before
                    // ColumnNoteClass runs.
                    baseDeal.CreateOpeningCurve();
                    Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                    transaction.Start();
                    try
                    {
                        // Built after this file has been read into dwg, and given the floor number
                        // obtained from the file name.
                        Column.ColumnNoteClass columnNote = new Column.ColumnNoteClass(dwg, wrapper, floorNumber);
                        columnNote.SetColumnData();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.RollBack();
                        // Only the exception text is shown, without the stack trace that the Wpj
                        // import includes.
                        MessageShow.Show(ex.Message + "导入失败!");
                    }
                    dwg.DeleteTempFile();
                }
                MessageShowBase.Infomation("生成完成。");
            }
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Beam counterpart of the column import. It uses the same per-file steps and view offset, with
    /// a different name string, and BeamNoteClass.Execute does the writing inside a per-file
    /// transaction.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorTsptBeamCmd : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!DcpDataWrap.InitDcpData())
            {
                MessageShow.Show("无法识别的项目！");
                return Result.Failed;
            }

            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Filter = "dwg 文件 (*.dwg)|*.dwg";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DwgMgdbWrapp dwg = new DwgMgdbWrapp();
                TsptBaseDeal baseDeal = new TsptBaseDeal(dwg, wrapper);
                foreach (string fileName in dialog.FileNames)
                {
                    int floorNumber = TsptBaseDeal.GetFloorNumber(fileName);
                    if (floorNumber == 0)
                    {
                        continue;
                    }

                    dwg.ReadDwgFile(fileName);
                    // A file counts as having beam data when any of three layers has entities. The
                    // || chain stops at the first layer that does, so when "梁集中标注" has entities
                    // the other two layers are not queried.
                    bool hasData = baseDeal.LayerExistEnt("梁集中标注")
                        || baseDeal.LayerExistEnt("S_BEAMDIMMASS")
                        || baseDeal.LayerExistEnt("HIDE_BEAMDIMMASS");
                    if (!hasData)
                    {
                        MessageShowBase.Infomation("没有找到梁的数据！");
                        continue;
                    }

                    double scale = baseDeal.GetDwgDrawingScale(floorNumber);
                    // As in the column import, a scale below 1 ends the whole command with
                    // Succeeded, leaving any remaining files unprocessed.
                    if (scale < 1d)
                    {
                        return Result.Succeeded;
                    }

                    if (!baseDeal.JumpCreatedViewPlan(floorNumber, "梁施工图", -300d))
                    {
                        continue;
                    }

                    baseDeal.CreateOpeningCurve();
                    Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                    transaction.Start();
                    try
                    {
                        Beam.BeamNoteClass beamNote = new Beam.BeamNoteClass(dwg, wrapper, floorNumber);
                        beamNote.Execute();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.RollBack();
                        MessageShow.Show(ex.Message + "导入失败!");
                    }
                    dwg.DeleteTempFile();
                }
                MessageShowBase.Infomation("生成完成。");
            }
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Lets the user pick several beams and passes them to BeamStrideRectify, returning its Result
    /// unchanged.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class ZentanorTsptBeamStrideCmd : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            List<Element> beams = UIApplicationExtend.PickElements(
                wrapper.UIApp, "请多选梁：", SelectionFilters.Beam);
            // An empty selection ends the command as Cancelled before BeamStrideRectify is
            // created.
            if (beams.Count == 0)
            {
                return Result.Cancelled;
            }

            Beam.BeamStrideRectify rectify = new Beam.BeamStrideRectify(wrapper, beams);
            return rectify.Execute();
        }
    }

    /// <summary>
    /// Marks one picked beam by storing the integer 1 under DataEnum.TsptFlag in its element data.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class TsptFlag : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            Element beam = UIApplicationExtend.PickElement(
                wrapper.UIApp, "选择梁:", SelectionFilters.Beam, ObjectType.Element);
            // A null pick is treated as the user backing out and returns Cancelled.
            if (beam == null)
            {
                return Result.Cancelled;
            }

            // Writing element data changes the document, so it needs a transaction of its own
            // under TransactionMode.Manual.
            Transaction transaction = new Transaction(wrapper.Doc, "qeqw");
            transaction.Start();
            try
            {
                ElementDataStorage.SetElementData<int>(beam, DataEnum.TsptFlag, 1);
                transaction.Commit();
            }
            catch
            {
                // Any exception rolls back the write and returns Cancelled without showing a
                // message or filling message.
                transaction.RollBack();
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Requires a plan view, then runs BeamNoteModify on the document held by wrapper.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class TsptBeamAttribute : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // When GoToPlanView returns false, the command ends as Cancelled and the helper is
            // never created.
            if (!ViewExtend.GoToPlanView(wrapper.Doc))
            {
                return Result.Cancelled;
            }

            Beam.BeamAttribute.BeamNoteModify modify = new Beam.BeamAttribute.BeamNoteModify(wrapper);
            // Whatever BeamNoteModify.Execute produces is not passed back. This command returns
            // Succeeded once it returns, unlike the plan-view commands below, which return their
            // helper's Result.
            modify.Execute();
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Requires a plan view, then returns the Result of BeamSimpleTransform.Execute.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class TsptSimpleToComplex : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!ViewExtend.GoToPlanView(wrapper.Doc))
            {
                return Result.Cancelled;
            }

            Beam.BeamSimpleTransform transform = new Beam.BeamSimpleTransform(wrapper);
            return transform.Execute();
        }
    }

    /// <summary>
    /// Requires a plan view, then returns the Result of BeamQuickNote.Execute.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class TsptBeamQuickNote : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!ViewExtend.GoToPlanView(wrapper.Doc))
            {
                return Result.Cancelled;
            }

            Beam.BeamQuickNote quickNote = new Beam.BeamQuickNote(wrapper);
            return quickNote.Execute();
        }
    }

    /// <summary>
    /// Requires a plan view, then returns the Result of BeamNoArrange.Execute from the BeamNoEdit
    /// namespace.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class TsptBeamNoArrange : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!ViewExtend.GoToPlanView(wrapper.Doc))
            {
                return Result.Cancelled;
            }

            Beam.BeamNoEdit.BeamNoArrange arrange = new Beam.BeamNoEdit.BeamNoArrange(wrapper);
            return arrange.Execute();
        }
    }

    /// <summary>
    /// Requires a plan view, then returns the Result of BeamTagMovement.Execute.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class TsptBeamTagMoveMent : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!ViewExtend.GoToPlanView(wrapper.Doc))
            {
                return Result.Cancelled;
            }

            Beam.BeamTagMovement movement = new Beam.BeamTagMovement(wrapper);
            return movement.Execute();
        }
    }

    /// <summary>
    /// Requires a plan view, then returns the Result of HideOrShowTag.Execute.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class TsptHideShowBeamTags : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!ViewExtend.GoToPlanView(wrapper.Doc))
            {
                return Result.Cancelled;
            }

            Beam.HideOrShowTag hideOrShow = new Beam.HideOrShowTag(wrapper);
            return hideOrShow.Execute();
        }
    }

    /// <summary>
    /// Imports wall data from DWG files with entities on "墙柱文字". Three plans are built in order
    /// through AzDataDeal, QDataDeal and LlDataDeal, and no transaction is opened in this method.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class ZentanorTsptWallCmd : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // The return value is not checked, so the wall import goes on even when InitDcpData
            // returns false, unlike the column and beam imports.
            DcpDataWrap.InitDcpData();
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Filter = "dwg 文件 (*.dwg)|*.dwg";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DwgMgdbWrapp dwg = new DwgMgdbWrapp();
                TsptBaseDeal baseDeal = new TsptBaseDeal(dwg, wrapper);
                foreach (string fileName in dialog.FileNames)
                {
                    // The try covers the whole per-file body. Any exception shows its text and
                    // stack trace and ends the command with Cancelled, so later files are not
                    // processed and the completion message is not shown.
                    try
                    {
                        int floorNumber = TsptBaseDeal.GetFloorNumber(fileName);
                        if (floorNumber == 0)
                        {
                            continue;
                        }

                        dwg.ReadDwgFile(fileName);
                        bool hasData = baseDeal.LayerExistEnt("墙柱文字");
                        if (!hasData)
                        {
                            MessageShowBase.Infomation("没有找到墙的数据！");
                            continue;
                        }

                        double scale = baseDeal.GetDwgDrawingScale(floorNumber);
                        if (scale < 1d)
                        {
                            // Same rule as the column import: a scale below 1 stops the loop for
                            // all remaining files.
                            return Result.Succeeded;
                        }

                        if (!baseDeal.JumpCreatedViewPlan(floorNumber, "墙施工图", -300d))
                        {
                            continue;
                        }

                        baseDeal.CreateOpeningCurve();
                        // The three processors run in this fixed order on the same loaded drawing.
                        // If one throws, those after it do not run for this file.
                        Wall.AzDataDeal azDeal = new Wall.AzDataDeal(dwg, wrapper);
                        azDeal.CreateAzPlan();
                        Wall.QDataDeal qDeal = new Wall.QDataDeal(dwg, wrapper);
                        qDeal.CreateQPlan();
                        Wall.LlDataDeal llDeal = new Wall.LlDataDeal(dwg, wrapper);
                        llDeal.CreateLlPlan();
                        dwg.DeleteTempFile();
                    }
                    catch (Exception ex)
                    {
                        MessageShow.Show(ex.Message + ex.StackTrace);
                        return Result.Cancelled;
                    }
                }
                MessageShowBase.Infomation("生成完成。");
            }
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Imports slab reinforcement from DWG files with entities on "楼板正筋钢筋" through
    /// SlabDataTrim.CreatFloorSteel. Error handling matches the wall import: the first exception
    /// ends the command.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class ZentanorTsptSlabCmd : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // As in the wall import, a false result here does not stop the command.
            DcpDataWrap.InitDcpData();
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Filter = "dwg 文件 (*.dwg)|*.dwg";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DwgMgdbWrapp dwg = new DwgMgdbWrapp();
                TsptBaseDeal baseDeal = new TsptBaseDeal(dwg, wrapper);
                foreach (string fileName in dialog.FileNames)
                {
                    try
                    {
                        int floorNumber = TsptBaseDeal.GetFloorNumber(fileName);
                        if (floorNumber == 0)
                        {
                            continue;
                        }

                        dwg.ReadDwgFile(fileName);
                        bool hasData = baseDeal.LayerExistEnt("楼板正筋钢筋");
                        if (!hasData)
                        {
                            MessageShowBase.Infomation("没有找到板的数据！");
                            continue;
                        }

                        double scale = baseDeal.GetDwgDrawingScale(floorNumber);
                        if (scale < 1d)
                        {
                            return Result.Succeeded;
                        }

                        // Passes -250 where the column, beam and wall imports pass -300. No
                        // CreateOpeningCurve call precedes the slab processor.
                        if (!baseDeal.JumpCreatedViewPlan(floorNumber, "板配筋图", -250d))
                        {
                            continue;
                        }

                        Slab.SlabDataTrim slabTrim = new Slab.SlabDataTrim(dwg, wrapper);
                        // The floor number goes to CreatFloorSteel itself, whereas ColumnNoteClass
                        // and BeamNoteClass take it in their constructors.
                        slabTrim.CreatFloorSteel(floorNumber);
                        dwg.DeleteTempFile();
                    }
                    catch (Exception ex)
                    {
                        MessageShow.Show(ex.Message + ex.StackTrace);
                        return Result.Cancelled;
                    }
                }
                MessageShowBase.Infomation("生成完成。");
            }
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Creates a Slab.RanSteel with two true flags, passes winImpl to Show, and returns Succeeded
    /// once Show returns.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorRanSteel : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            Slab.RanSteel ranSteel = new Slab.RanSteel(true, true);
            ranSteel.Show(winImpl);
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Runs Slab.DrawOutSteel with the flag set to true. Exceptions thrown by Excute are not caught
    /// here.
    /// </summary>
    [RegenerationAttribute(RegenerationOption.Manual)]
    [TransactionAttribute(TransactionMode.Manual)]
    public class ZentanorDrawOutPSteel : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // The flag passed in is the only difference from ZentanorDrawOutNSteel, which passes
            // false.
            Slab.DrawOutSteel drawOut = new Slab.DrawOutSteel(wrapper, true);
            // Any result Excute produces is discarded, and the command returns Succeeded once the
            // call returns.
            drawOut.Excute();
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Runs Slab.DrawOutSteel with the flag set to false and returns Succeeded once Excute returns.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorDrawOutNSteel : ExternalCommand
    {
        public override Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            Slab.DrawOutSteel drawOut = new Slab.DrawOutSteel(wrapper, false);
            drawOut.Excute();
            return Result.Succeeded;
        }
    }
}
