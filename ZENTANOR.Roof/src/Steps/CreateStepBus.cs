/*
 * Places generic-model family instances on the active plan view, one round per pass through the
 * Step1 dialog, until the user cancels. Each round reads the chosen type, may pick a wall to get a
 * slope and a height, and builds instance parameters from the dialog's type parameters. One
 * transaction loads the family symbol and derives a new symbol from those parameters.
 * FreeLayerInstance then places instances, and each instance gets its elevation, level and "ramp"
 * tag in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;

namespace ZENTANOR.Roof.Steps
{
    public class CreateStepBus
    {
        ExternalDataWrapper wrapper;
        /// <summary>
        /// Set in each round before GetNewProfileSymbol runs, because that method derives the new
        /// type from this symbol's family.
        /// </summary>
        FamilySymbol familySymbol;
        FamilySymbol newFamilySymbol;

        public CreateStepBus(ExternalDataWrapper wrapper)
        {
            this.wrapper=wrapper;
        }

        public Result Create(ref string message, ElementSet elements, bool isTrue)
        {
            Transaction transaction=new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            try
            {
                // 3D views are rejected before any dialog opens, because placement later reads
                // ActiveView.GenLevel.
                if (wrapper.Doc.ActiveView.ViewType==ViewType.ThreeD)
                {
                    MessageShow.Show("请在平面上操作");
                    return Result.Cancelled;
                }
                IntPtr intPtr=RevitProcess.GetMainWindowHandle();
                Dictionary<string, object> typeParams=null;
                // These keep their values across rounds, but they are only read when the type is
                // "基于墙", and that branch refreshes them first.
                double wallHeight=0;
                double slope=0;
                Step1 frmSetup;
                if (isTrue)
                {
                    frmSetup=new Step1(intPtr, true);
                }
                else
                {
                    frmSetup=new Step1(intPtr, false);
                }

                bool repeat=true;
                // repeat is never cleared, so only Cancel, a failed wall pick or an exception ends
                // the loop.
                while (repeat)
                {
                    if (frmSetup.ShowDialog()==DialogResult.Cancel)
                    {
                        break;
                    }
                    else
                    {
                        // Read after each dialog round, so the wall-pick branch follows the type
                        // chosen in the dialog; the placement loop rereads frmSetup.typeName as well.
                        string typeName=frmSetup.typeName;
                        if (typeName=="基于墙")
                        {
                            // Cancelling the pick ends the whole command, not only this round;
                            // instances committed in earlier rounds stay in the model.
                            Reference reff=wrapper.UIApp.PickReference("请选择墙：<取消>", SelectionFilters.Wall, ObjectType.Element);
                            if (reff==null)
                            {
                                return Result.Cancelled;
                            }
                            Wall wall=wrapper.Doc.GetElement(reff) as Wall;
                            if (wall==null)
                            {
                                return Result.Cancelled;
                            }
                            // The slope is the return value and the wall height comes back through
                            // the out parameter.
                            slope=wrapper.Doc.GetWallSweepOrSteps(wall, out wallHeight);
                        }

                        //获取项目数据
                        frmSetup.GetTypeParams(out typeParams);
                        //查找类型相关的族参数
                        NamedParamSet namedParamSet=new NamedParamSet();
                        // Each dialog value goes through its string form, is parsed as a double
                        // and is converted to API units.
                        foreach (KeyValuePair<string, object> keyValuePair in typeParams)
                        {
                            namedParamSet.Add(keyValuePair.Key, keyValuePair.Value.ToString().ToDouble().ConvertToAPI());
                        }

                        if (typeName=="基于墙")
                        {
                            // For instances, "BH" carries the converted wall slope, while
                            // GetNewProfileSymbol gives the type's "BH" the unconverted wall
                            // height.
                            namedParamSet.Add("BH", slope.ConvertToAPI());
                        }

                        transaction.Start();
                        try
                        {
                            familySymbol=wrapper.Doc.GetFamilySymbol(frmSetup.RfaFile, BuiltInCategory.OST_GenericModel);
                            // Must follow the line above, since GetNewProfileSymbol reads
                            // familySymbol.Family.
                            newFamilySymbol=GetNewProfileSymbol(wallHeight, frmSetup);
                            transaction.Commit();
                            FamilyInstanceCreate familyInstanceCreate=new FamilyInstanceCreate(wrapper);
                            FamilyInstance[] familyInstances;
                            familyInstanceCreate.FreeLayerInstance(newFamilySymbol, namedParamSet, out familyInstances);


                            foreach (FamilyInstance instance in familyInstances)
                            {
                                transaction.Start();
                                double elet=wrapper.Doc.ActiveView.GenLevel.Elevation;
                                double elebase=frmSetup.BaseLevel.Elevation;
                                // Here the type is matched with Contains, while the branches above
                                // use an exact comparison.
                                if (frmSetup.typeName.Contains("基于墙"))
                                {
                                    // The wall-based offset is taken relative to the view's level,
                                    // e.g. base level 3.0, view level 0.0 and a converted offset
                                    // of 0.5 give 3.5.
                                    instance.SetParameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM, frmSetup.Offset.ConvertToAPI()+(elebase-elet));
                                }
                                else
                                {
                                    instance.SetParameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM, frmSetup.Offset.ConvertToAPI());
                                    // Other types are hosted on the chosen base level, so the
                                    // offset alone is enough.
                                    instance.SetParameter(BuiltInParameter.FAMILY_LEVEL_PARAM, frmSetup.BaseLevel.Id);
                                }

                                instance.SetElementData(DataEnum.TAG, "ramp");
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
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex.Message);
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }

        private FamilySymbol GetNewProfileSymbol(double height, Step1 setup)
        {
            Dictionary<string, object> typeParams=null;
            //获取当前主体轮廓族类型下的参数字典（这些参数值是用户修改过的，如果用户没修改，那么参数值等于族类型下各参数的值）
            setup.GetTypeParams(out typeParams);
            string typeName=setup.typeName;
            if (typeName.Contains("基于墙"))
            {
                // Dictionary.Add throws if the dialog parameters already contain "BH"; Create's
                // inner catch then rolls back and cancels.
                typeParams.Add("BH", height);
            }
            //从族模板基础上获取【新的族的类型】
            return familySymbol.Family.GetFamilySymbol(typeParams);
        }

    }
}
