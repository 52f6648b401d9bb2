/*
 * Four commands that hide or show joint nodes, each ending in one call to
 * JointDataProcess.HideJointNode with a flag and either a list of joint numbers or null. Each call
 * runs inside that command's own manual transaction, which is committed on success; when anything
 * throws, it is rolled back and the error is shown. Two commands build the list from a user
 * selection: one reads each element's stored joint-component number and drops repeats, while the
 * other joins the joints' XData IDs with ";" and then parses them back to integers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// Hides the joints that the selected elements belong to, with each joint number counted once.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorHideJoint : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The base call must succeed before wrapper is used, because every later step reads
            // the document or UI application from it.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // The transaction is created outside the try so the catch block can check it; here it
            // is started only after a non-empty selection, so an empty selection returns Succeeded
            // without opening it.
            Transaction trans = new Transaction(this.wrapper.Doc, "ZentanorHideJoint");
            try
            {
                List<Element> elementList = this.wrapper.UIApp.WindowSelectElement("请选择要隐藏的节点构件", new JointGroupFilter());
                if (elementList != null && elementList.Count > 0)
                {
                    trans.Start();
                    List<int> jointIdList = new List<int>();
                    foreach (var item in elementList)
                    {
                        int jointId = item.GetElementData<int>(DataEnum.jointComponentID);
                        // Exists with Equals keeps each number once; for example, selected
                        // elements numbered 5, 5 and 8 give the list [5, 8].
                        if (!jointIdList.Exists(p => p.Equals(jointId)))
                        {
                            jointIdList.Add(jointId);
                        }
                    }
                    if (jointIdList.Count > 0)
                    {
                        JointDataProcess joint = new JointDataProcess(wrapper);
                        // Passing true hides the joints in the list.
                        joint.HideJointNode(true, jointIdList);
                    }
                    // Commit runs whether or not any joint was changed.
                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // HasStarted guards the rollback, because the exception may come from selection
                // before Start was reached.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                ex.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        
    }
    /// <summary>
    /// A null list with true applies the hide to every joint.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorHideAllJoint: ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            Transaction trans = new Transaction(this.wrapper.Doc, "ZentanorHideAllJoint");
            try
            {
                // No selection is made here; the transaction starts at once and the single call
                // covers all joints.
                trans.Start();
                var last = new JointDataProcess(wrapper);
                last.HideJointNode(true, null);
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                ex.Show();
                return Result.Failed;
            }
            return Result.Succeeded; 
        }
    }
    /// <summary>
    /// A null list with false shows every joint again.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorShowHideJoint : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            Transaction trans = new Transaction(this.wrapper.Doc, "ZentanorShowHideJoint");
            try
            {
                trans.Start();
                var last = new JointDataProcess(wrapper);
                // Same shape as the hide-all command, with only the flag set to false.
                last.HideJointNode(false, null);
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                ex.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }


    }
    /// <summary>
    /// The transaction starts before selection, so cancelling the selection rolls it back through
    /// the catch block.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSelectShowHideJoint : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            Transaction trans = new Transaction(this.wrapper.Doc, "ZentanorShowHideJoint");
            try
            {
                trans.Start();
                List<Element> list = this.wrapper.UIApp.WindowSelectElement("选择要显示的节点", SelectionFilters.Joint);
                if (list != null && list.Count > 0)
                {
                    // IDs are joined with ";"; for example, XData IDs "3" and "9" give "3;9", and
                    // elements with no XData add nothing.
                    string ids = null;
                    foreach (var item in list)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        string jointId = ZentanorLevel.GetJointXData(item);
                        if (string.IsNullOrEmpty(jointId))
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(ids))
                        {
                            ids = ids + ";" + jointId;
                        }
                        else
                        {
                            ids = jointId;
                        }

                    }
                    // ids stays null when no selected element had XData; no call is made then, and
                    // the empty transaction is still committed.
                    if (ids != null)
                    {
                        // RemoveEmptyEntries drops empty pieces, so arrJoint holds only the
                        // collected IDs.
                        string[] arrJoint = ids.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (arrJoint.Length > 0)
                        {
                            List<int> jointIdList = new List<int>();
                            // Converts the collected XData IDs to integers with ToInt, then shows
                            // only those joints.
                            arrJoint.ToList<string>().ForEach(p=>jointIdList.Add(p.ToInt()));
                            var last = new JointDataProcess(wrapper);
                            last.HideJointNode(false, jointIdList);
                        }
                    }
                }
                // Reached on an empty selection as well, committing a transaction that made no
                // changes.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                ex.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
