/*
 * Two Revit commands act on selected structural joints. ZentanorCreateJoint reads the joint id
 * stored in each picked element's XData and joins the ids with semicolons. It splits them back
 * into a list and passes it to ImportT3PTEntity.CreateJoint inside one transaction, keeping the
 * changes only when that call returns true. ZentanorCreateJointPartThreeD collects distinct
 * jointComponentID values and briefly groups the family instances that share each id to get one
 * bounding box. It builds a partial 3D view from that box, ungroups again, and after commit
 * activates the first view built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorCreateJoint : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // If the base command reports Cancelled, the command ends before any transaction is
            // created.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorSaveT3PTData");
            try
            {
                List<Element> list = this.wrapper.UIApp.WindowSelectElement("选择节点", SelectionFilters.Joint);
                if (list != null && list.Count > 0)
                {
                    string ids = null;
                    foreach (var item in list)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        string jointId = ZentanorLevel.GetJointXData(item);
                        // Elements with no joint XData are skipped instead of failing the command.
                        if (string.IsNullOrEmpty(jointId))
                        {
                            continue;
                        }
                        // Builds a semicolon-separated string, e.g. ids "12" and "15" give
                        // "12;15".
                        if (!string.IsNullOrEmpty(ids))
                        {
                            ids = ids + ";" + jointId;
                        }
                        else
                        {
                            ids = jointId;
                        }

                    }
                    trans.Start();
                    ImportT3PTEntity import = new ImportT3PTEntity(wrapper);
                    // RemoveEmptyEntries drops empty pieces, so "12;;15" still yields the two ids
                    // 12 and 15.
                    if (import.CreateJoint(ids.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList<string>()))
                    {
                        trans.CommitTrans();
                        MessageShow.Show("示例软件", "创建完成。");
                    }
                    else
                    {
                        trans.RollBack();
                        // A false result from CreateJoint discards the transaction's changes but
                        // still reports success, so Revit shows no error.
                        return Result.Succeeded;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception whose message is exactly "Stop" ends the command without a message
                // box; any other message is shown as the failure text.
                if (!ex.Message.Equals("Stop"))
                {
                    MessageBox.Show("创建失败！" + ex.Message);
                }
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                return Result.Failed;
            }
            finally
            {
                try
                {
                    // Any transaction still open when the method leaves is committed here, and an
                    // exception from that commit is swallowed.
                    if (trans.HasStarted())
                    {
                        trans.CommitTrans();
                    }
                }
                catch { }
            }
            return Result.Succeeded;
        }
        
    }
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorCreateJointPartThreeD : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            Transaction trans = new Transaction(this.wrapper.Doc, "ZentanorSaveT3PTData");
            try
            {
                List<Element> list = this.wrapper.UIApp.WindowSelectElement("请选择要创建局部视图的节点构件", new JointGroupFilter());
                if (list != null && list.Count > 0)
                {
                    View onlyView = null;
                    trans.Start();
                    List<int> listJointId = new List<int>();
                    foreach (var item in list)
                    {
                        int jointId = item.GetElementData<int>(DataEnum.jointComponentID);
                        // Keeps each id once: picks with ids 5, 5 and 7 give the list 5, 7, so
                        // each joint gets a single view.
                        if (!listJointId.Exists(p => p.Equals(jointId)))
                        {
                            listJointId.Add(jointId);
                        }
                    }
                    if (listJointId.Count > 0)
                    {
                        // All family instances are fetched once and then filtered per joint id
                        // below.
                        List<FamilyInstance> eleList = 
                            this.wrapper.Doc.GetElements<FamilyInstance>();
                        foreach (var jointId in listJointId)
                        {
                            List<FamilyInstance> eleListJoint = eleList.FindAll(p => p.GetElementData<int>(DataEnum.jointComponentID).Equals(jointId));
                            if (eleListJoint != null && eleListJoint.Count > 0)
                            {
                                ElementSet groupSet = new ElementSet();
                                eleListJoint.ForEach(p => groupSet.Insert(p));
                                this.wrapper.Doc.Regenerate();
                                // The temporary group gives one bounding box, taken in the active
                                // view, that covers every instance of the joint and sizes the
                                // partial 3D view; the group is dissolved right after the view is
                                // made.
                                Group group = this.wrapper.DocCreater.NewGroupVer(groupSet);
                                string viewName = string.Format("节点局部视图 {0}", jointId);
                                View view = this.wrapper.Doc.GetPartThreeDView(group.get_BoundingBox(this.wrapper.ActiveView), viewName, false);
                                // Only the first non-null view is remembered; later views are
                                // still created but not activated.
                                if (view != null && onlyView == null)
                                {
                                    onlyView = view;
                                }
                                group.UngroupMembers();
                            }

                        }
                    }
                    trans.Commit();
                    if (onlyView != null)
                    {
                        // Revit does not allow the active view to change while a transaction is
                        // open, so the switch happens after Commit.
                        this.wrapper.UIDoc.ActiveView = onlyView;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the whole batch of groups and views is rolled back and the
                // exception is shown.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                MessageShow.Show(ex);
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
