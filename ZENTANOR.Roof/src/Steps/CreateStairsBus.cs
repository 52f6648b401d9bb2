/*
 * Runs a repeating dialog loop that places step family instances on the plan. In each round the
 * user picks a step type in the Stairs1 dialog, and for wall-based types also picks a wall to read
 * an opening height. That height gives the family type to use, and the dialog's type values give
 * the parameter set for placement. Each placed instance is then given its elevation and base level
 * and tagged as a step. The loop ends when the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;
namespace ZENTANOR.Roof.Steps
{
    /// <summary>
    /// 创建台阶
    /// </summary>
    public class CreateStairsBus
    {
        /// <summary>
        /// Supplies the active document and UI application that every step of the placement uses.
        /// </summary>
        ExternalDataWrapper wrapper;
        ///<summary>族类型</summary>
       FamilySymbol familySymbol;
        ///<summary>族类型</summary>
        FamilySymbol newFamilySymbol;
        public CreateStairsBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        /// <summary>
        /// isTrue only chooses the dialog's mode. Cancelling the dialog ends the loop with
        /// Succeeded, while a 3D view, an empty pick, a non-wall pick or any exception returns
        /// Cancelled.
        /// </summary>
        public Result Create(ref string message, ElementSet elements, bool isTrue)
        {
            Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            try
            {
                // The family is placed relative to the active view's level, so the command needs a
                // plan view.
                if (wrapper.Doc.ActiveView.ViewType == ViewType.ThreeD)
                {
                    MessageShow.Show("请在平面上操作");
                    return Result.Cancelled;
                }
                IntPtr m_parenthWnd = RevitProcess.GetMainWindowHandle();//获取revit主窗口句柄
                Dictionary<string, object> typePara = null;
                double height = 0;
                Stairs1 setup=null;
                if (isTrue)
                {
                    setup = new Stairs1(m_parenthWnd, true);
                }
                else
                {
                    setup = new Stairs1(m_parenthWnd, false);
                }
                bool repeat = true;
                // Each pass places one batch, and the dialog reopens until the user cancels it.
                while (repeat)
                {
                    DialogResult result = setup.ShowDialog();
                    if (result == DialogResult.Cancel) { break; }
                    // Read after each dialog round, so the wall-pick branch follows the type
                    // chosen in the dialog.
                    string type=setup.typeName;//族类型名称
                    if (type.Contains("基于墙"))
                    {
                        Reference r = wrapper.UIApp.PickReference("请选择墙：<取消>", SelectionFilters.Wall, ObjectType.Element);
                        if (r == null)
                        {
                            return Result.Cancelled;
                        }
                        Wall wall = wrapper.Doc.GetElement(r) as Wall;
                        if (wall == null) { return Result.Cancelled; }
                        // Fills height from the picked wall. In rounds without a wall pick, height
                        // keeps its value from an earlier round, or 0 in the first round.
                        wrapper.Doc.GetWallSweepOrSteps(wall, out height);
                    }
                    setup.GetTypeParams(out typePara);
                    transaction.Start();
                    try
                    {
                        // familySymbol must be set here before GetNewProfileSymbol runs, because
                        // that method reads this field's Family.
                        familySymbol = wrapper.Doc.GetFamilySymbol(setup.RfaFile, BuiltInCategory.OST_GenericModel);//获取族类型
                        newFamilySymbol=GetNewProfileSymbol(height, setup);//根据洞口高生成新的族类型
                        NamedParamSet namedParamSet = GetParameterSet(typePara, newFamilySymbol, type, height);//族参数
                        // The type lookup and parameter set are committed before any instance is
                        // placed, and each placed instance then gets its own start and commit.
                        transaction.Commit();
                        FamilyInstance[] familys;
                        FamilyInstanceCreate familyInstanceCreate = new FamilyInstanceCreate(wrapper);
                        familyInstanceCreate.FreeLayerInstance(newFamilySymbol, namedParamSet, out familys);
                        foreach (FamilyInstance fam in familys)
                        {
                            transaction.Start();
                            // For wall-based steps the offset is shifted by the base level's
                            // height above the active level: an offset of 0.5 with the base level
                            // at 10 and the active level at 0 gives an elevation of 10.5. Other
                            // steps get only the offset and take the base level as their reference
                            // level.
                            double activelevelAltitude = wrapper.Doc.ActiveView.GenLevel.Elevation;
                            double levelAltitude = setup.BaseLevel.Elevation;
                            if (setup.typeName.Contains("基于墙"))
                            {
                                fam.SetParameter( BuiltInParameter.INSTANCE_ELEVATION_PARAM, setup.Offset.ConvertToAPI()+(levelAltitude-activelevelAltitude));
                            }
                            else
                            {
                                fam.SetParameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM, setup.Offset.ConvertToAPI());
                                fam.SetParameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, setup.BaseLevel.Id);
                            }
                            // Tags the instance with DataEnum.Step so later code can recognise it
                            // as a step.
                            ElementDataStorage.SetElementData<string>(fam, DataEnum.Step, "step");
                            transaction.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.RollBack();
                        MessageShow.Show(ex.Message);
                        return Result.Cancelled;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex.Message);
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 添加族参数
        /// </summary>
        /// <param name="dicPara"></param>
        /// <param name="familySymbol"></param>
        /// <param name="type">族类型名称</param>
        /// <param name="bh">洞口高度</param>
        /// <returns></returns>
        private NamedParamSet GetParameterSet(Dictionary<string, object> dicPara, FamilySymbol familySymbol, string type,double bh)
        {
            NamedParamSet namedParamSet = new NamedParamSet();
            // Throws if a dialog key has no matching parameter on the symbol. Double values go
            // through ConvertToAPI, Integer values are stored as plain doubles without conversion,
            // and other storage types are skipped.
            foreach (var v in dicPara)
            {
                Parameter parameter = ParameterSetExtend.FindParameter(familySymbol.Parameters, v.Key);
                switch (parameter.StorageType)
                {
                    case StorageType.Double:
                        namedParamSet.Add(v.Key, v.Value.ToString().ToDouble().ConvertToAPI());
                        break;
                    case StorageType.Integer:
                        namedParamSet.Add(v.Key, v.Value.ToString().ToDouble());
                        break;
                }
            }
            // This uses exact equality, so a type name that only contains 基于墙 gets no 洞口高 entry
            // here, even though the other checks use Contains.
            if (type == "基于墙")
            {
                namedParamSet.Add("洞口高", bh.ConvertToAPI());
            }
            return namedParamSet;
        }
        /// <summary>
        /// 根据洞口高生成新的族类型
        /// </summary>
        /// <param name="height"></param>
        /// <param name="setup"></param>
        /// <returns></returns>
        private FamilySymbol GetNewProfileSymbol(double height,Stairs1 setup)
        {
            // Reads the dialog's type values a second time. For wall-based types the raw,
            // unconverted height is added under 洞口高, and the combined values pick the type from
            // the family of the symbol stored in familySymbol.
            Dictionary<string, object> dic = null;
            setup.GetTypeParams(out dic);
            string type = setup.typeName;
            if (type.Contains("基于墙"))
            {
                dic.Add("洞口高", height);
            }
            return familySymbol.Family.GetFamilySymbol(dic);
        }
    }
}
