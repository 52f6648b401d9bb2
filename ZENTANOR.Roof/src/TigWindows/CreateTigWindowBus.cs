/*
 * Places sloped family instances on roofs in repeated rounds. Each round shows the TigWindow1
 * dialog over the Revit main window, picks a point on a roof face, measures the face's slope and
 * builds instance parameters from the dialog's type parameters plus that slope. A first
 * transaction fills the shared familySymbol and newFamilySymbol fields from the dialog's RfaFile
 * and the slope. FamilyInstanceWatch then creates instances, and a second transaction applies the
 * parameters and tags each instance.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using WinForms = System.Windows.Forms;

namespace ZENTANOR.Roof.TigWindows
{
    /// <summary>
    /// 创建bus
    /// </summary>
    public class CreateTigWindowBus
    {
        private ExternalDataWrapper wrapper;
        private FamilySymbol familySymbol = null;//原来的族类型
        private FamilySymbol newFamilySymbol = null;//新的坡度族类型

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wrapper">wrapper</param>
        public CreateTigWindowBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 根据窗口窗体参数创建窗口
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="elements">元素集</param>
        /// <param name="isTrue">编辑状态</param>
        /// <returns>result</returns>
        public Result Create(ref string message, ElementSet elements, bool isTrue)
        {
            try
            {
                IntPtr mainHandel = RevitProcess.GetMainWindowHandle();

                TigWindow1 setup;
                if (isTrue)
                {
                    setup = new TigWindow1(mainHandel, true);
                }
                else
                {
                    setup = new TigWindow1(mainHandel, false);
                }

                bool flage = true;
                // The flag never changes, so rounds end only through the break on Cancel or a
                // return.
                while (flage)
                {
                    if (setup.ShowDialog() == WinForms.DialogResult.Cancel)
                    {
                        break;
                    }

                    //拾取屋面
                    Reference reference = this.wrapper.UIApp.PickPointReference("请选择放置的屋面：<取消>", new SelectionFilter<RoofBase>());
                    // A cancelled pick ends the whole command with Cancelled, not just the current
                    // round.
                    if (reference == null)
                    {
                        return Result.Cancelled;
                    }

                    Face face = this.wrapper.UIDoc.Document.GetElement(reference).GetGeometryObjectFromReference(reference) as Face;
                    if (face == null)
                    {
                        return Result.Cancelled;
                    }

                    // A flat face shows a message and ends the method with Succeeded instead of
                    // starting another round.
                    if (face.IsHorizontalFace())
                    {
                        MessageShow.Show("请选择带坡度的面");
                        return Result.Succeeded;
                    }

                    PlanarFace pf = face as PlanarFace;
                    // A plane tilted by some angle from horizontal has its normal tilted by the
                    // same angle from the Z axis, so this angle is the roof slope, rounded to two
                    // decimals after ToAngle.
                    double faceAngle = Math.Round((XYZExtend.GetAngle(pf.Normal, XYZ.BasisZ)).ToAngle(), 2);

                    Dictionary<string, object> typeParams = null;
                    setup.GetTypeParams(out typeParams);

                    //实例参数
                    NamedParamSet newParams = new NamedParamSet();
                    // Each value goes through its string form to a double and then through
                    // ConvertToAPI before it is stored.
                    foreach (KeyValuePair<string, object> p in typeParams)
                    {
                        newParams.Add(p.Key, p.Value.ToString().ToDouble().ConvertToAPI());
                    }

                    //合并屋顶坡度
                    if (faceAngle != 0)
                    {
                        newParams.Add("屋顶坡度", faceAngle);
                    }

                    // The same Transaction object is started again below for the second phase; its
                    // name is a fresh GUID in every round.
                    Transaction ta = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
                    ta.Start();
                    try
                    {
                        //获取原来的族
                        this.familySymbol = this.wrapper.Doc.GetFamilySymbol(setup.RfaFile, BuiltInCategory.OST_GenericModel);
                        //根据参数创建新的族类型
                        this.newFamilySymbol = this.GetNewProfileSymbol(faceAngle, setup);
                        ta.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any failure while finding or creating the type rolls back and ends the
                        // command with Cancelled.
                        ta.RollBack();
                        MessageShow.Show(ex.Message);
                        return Result.Cancelled;
                    }

                    //根据族创建新族
                    FamilyInstanceWatch fiw = new FamilyInstanceWatch(this.wrapper, this.newFamilySymbol);
                    {
                        FamilyInstance[] instances = null;

                        //创建一个
                        instances =  fiw.CreateInstancesWatch();

                        // When no instances come back, no second transaction runs and the loop
                        // shows the dialog again.
                        if (instances != null && instances.Length > 0)
                        {
                            ta.Start();
                            try
                            {
                                //应用形状表达
                                FamilyInstanceCreate.ConfigInstanceParams(instances, newParams);

                                foreach (FamilyInstance fi in instances)
                                {
                                    // Marks every created instance with "tigWindows" under
                                    // plateFormType.
                                    fi.SetElementData<string>(DataEnum.plateFormType, "tigWindows");
                                }

                                ta.Commit();
                            }
                            catch (Exception exc)
                            {
                                ta.RollBack();
                                MessageShow.Show(exc.Message);
                                return Result.Cancelled;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the two transactions show the exception and still return
                // Succeeded.
                MessageShow.Show(ex);
                return Result.Succeeded;
            }

            return Result.Succeeded;
        }

        //根据原来的族类型，创建新的类型
        private FamilySymbol GetNewProfileSymbol(double Angle, TigWindow1 setup)
        {
            // Reads the dialog's type parameters again and relies on familySymbol having been set
            // by the caller; if the dictionary already holds the slope name, Dictionary.Add throws
            // and the caller's transaction rolls back.
            Dictionary<string, object> typeParams = null;
            setup.GetTypeParams(out typeParams);
            if (Angle != 0)
            {
                //根据坡度生成新类型名称
                typeParams.Add("屋顶坡度", Angle);
            }

            //根据名称创建新类型
            return this.familySymbol.Family.GetFamilySymbol( typeParams);
        }
    }
}
