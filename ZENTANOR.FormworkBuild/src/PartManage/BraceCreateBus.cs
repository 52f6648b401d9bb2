/*
 * Places brace assemblies along formwork elements in a loop driven by the BraceCreate dialog. Each
 * time the user confirms, the brace part families are loaded and the formwork elements are fetched
 * by the chosen create type. For each element, a group of five family instances is then repeated
 * at that element's beileng spacings. The geometry for two brace variants (suffix 1 and 2) is
 * computed once per confirmation from ShelfHeight1, ShelfHeight2 and SeatSpace, and every element
 * uses it. All placement for one confirmation shares a single transaction that commits only after
 * the last element, so an exception rolls the whole batch back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.IO;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FormworkBuild.PartManage
{
    public class BraceCreateBus : PartBaseBus
    {
        public BraceCreateBus(ExternalDataWrapper wrapper)
            : base(wrapper)
        {

        }

        /// <summary>
        /// 创建架体
        /// </summary>
        public void CreateBrace()
        {
            // The loop ends only through a break: a cancelled dialog, a null element list, or a
            // family symbol that fails to load. A commit, an empty element list or a caught
            // exception shows the dialog again.
            while (true)
            {
                BraceCreate pForm = new BraceCreate();
                if (pForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // This runs before the transaction below starts, so rolling that transaction
                    // back does not undo it.
                    FormworkBaseBus.LoadPartRfa(DbClassGroups.Brace);

                    // A new GUID as the name gives each run's transaction a distinct name.
                    Transaction tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                    tran.Start();
                    try
                    {
                        // Null and empty are handled differently: null rolls back and leaves the
                        // loop, while an empty list rolls back and reopens the dialog.
                        List<Element> eles = GetFormworkElement(pForm.CreateType);
                        if (eles == null)
                        {
                            tran.RollBack();
                            break;
                        }
                        if (eles.Count < 1)
                        {
                            tran.RollBack();
                            continue;
                        }
                        // gao1 and dian1 are the legs of a right triangle, changdu1 is its
                        // hypotenuse plus 60, and jiaodu1 is its angle in radians. Example:
                        // ShelfHeight1 1148 and SeatSpace 1113 give gao1 1000, dian1 1000,
                        // changdu1 ≈ 1474.2 and jiaodu1 = π/4, so shang1 ≈ 58.8 and qian1 ≈ 66.2.
                        // If dian1 is 0 and gao1 is not, Math.Atan returns ±π/2.
                        double gao1 = pForm.ShelfHeight1 - 68 - 80;
                        double dian1 = pForm.SeatSpace - 30 - 128 + 45;
                        double changdu1 = Math.Sqrt(gao1 * gao1 + dian1 * dian1) + 60;
                        double jiaodu1 = Math.Atan(gao1 / dian1);
                        double shang1 = 80 - 30 * Math.Sin(jiaodu1);
                        double qian1 = 45 + 30 * Math.Cos(jiaodu1);

                        // Brace 2 uses SeatSpace reduced by 45 where brace 1 adds 45, and qian2
                        // subtracts the cosine term where qian1 adds it. With SeatSpace 1113,
                        // dian2 is 910.
                        double gao2 = pForm.ShelfHeight2 - 68 - 80;
                        double dian2 = pForm.SeatSpace - 30 - 128 - 45;
                        double changdu2 = Math.Sqrt(gao2 * gao2 + dian2 * dian2) + 60;
                        double jiaodu2 = Math.Atan(gao2 / dian2);
                        double shang2 = 80 - 30 * Math.Sin(jiaodu2);
                        double qian2 = 45 - 30 * Math.Cos(jiaodu2);



                        // All four symbols load from m_RfaPath, and any failure rolls back and
                        // ends the loop without reopening the dialog. dzj1 goes at pMiddle, dzj2
                        // at pMiddle2, xcl at pUp and xclj at both pDown points.
                        string path1 = Path.Combine(FormworkBaseBus.m_RfaPath, "上支撑.rfa");
                        FamilySymbol dzj1 = wrapper.Doc.LoadFamilySymbolExt(path1, BuiltInCategory.OST_SpecialityEquipment, "");
                        if (dzj1 == null)
                        {
                            tran.RollBack();
                            break;
                        }

                        string path2 = Path.Combine(FormworkBaseBus.m_RfaPath, "下支撑.rfa");
                        FamilySymbol dzj2 = wrapper.Doc.LoadFamilySymbolExt(path2, BuiltInCategory.OST_SpecialityEquipment, "");
                        if (dzj2 == null)
                        {
                            tran.RollBack();
                            break;
                        }

                        string path3 = Path.Combine(FormworkBaseBus.m_RfaPath, "斜撑支座.rfa");
                        FamilySymbol xcl = wrapper.Doc.LoadFamilySymbolExt(path3, BuiltInCategory.OST_SpecialityEquipment, "");
                        if (xcl == null)
                        {
                            tran.RollBack();
                            break;
                        }

                        string path4 = Path.Combine(FormworkBaseBus.m_RfaPath, "支撑连接件.rfa");
                        FamilySymbol xclj = wrapper.Doc.LoadFamilySymbolExt(path4, BuiltInCategory.OST_SpecialityEquipment, "");
                        if (xclj == null)
                        {
                            tran.RollBack();
                            break;
                        }

                        foreach (Element ele in eles)
                        {
                            // count is one less than the number of spacings. An element whose
                            // count is below StartBeiLeng gets a message and is skipped, while the
                            // other elements are still placed in the same transaction.
                            List<double> listSpace = GetBeilengSpaces(ele);
                            int count = listSpace.Count - 1;

                            if (count < pForm.StartBeiLeng)
                            {
                                MessageShowBase.Infomation("起始背楞大于模板的背楞数。");
                                continue;
                            }
                            double jiaodu;
                            // GetPoint returns the base point and the element's rotation in
                            // jiaodu. vPoint and wPoint are the X and Y axes turned by that angle,
                            // so every offset below is in the element's own frame: positions
                            // advance along vPoint and are set back along −wPoint.
                            XYZ pStart = ele.Location.GetPoint(out jiaodu);//基准点
                            XYZ vPoint = XYZ.BasisX.VectorRotate(jiaodu).Normalize();
                            XYZ wPoint = XYZ.BasisY.VectorRotate(jiaodu).Normalize();
                            int i = 0;
                            double jianju1 = listSpace[i];
                            // The first position lies listSpace[0] × StartBeiLeng along vPoint,
                            // and i starts at StartBeiLeng − 1 (never below 0) so each later step
                            // reads the next spacing. Example: spacings of 300 and StartBeiLeng 2
                            // give changdu 600 and i = 1.
                            double changdu = jianju1 * pForm.StartBeiLeng;
                            i = Math.Max(pForm.StartBeiLeng - 1, 0);
                            double dian = pForm.SeatSpace;

                            // all is the number of positions, which is count minus StartBeiLeng −
                            // 1 from each end. With count 10 and StartBeiLeng 2, all is 8. For
                            // LayWay 2 it is halved, rounding up, so 8 becomes 4 and 7 also
                            // becomes 4.
                            int all = count - (pForm.StartBeiLeng - 1) * 2;
                            if (pForm.LayWay == 2)//双排
                            {
                                int temp = all;
                                all = all / 2;
                                if (temp % 2 != 0)
                                {
                                    all++;
                                }
                            }

                            // All five points share the changdu offset along vPoint and differ
                            // only across and upward: the two middles are set back by dian ± qian
                            // and raised by shang, pUp is set back by dian, and the pDown points
                            // are set back 30 and raised to each shelf height.
                            XYZ pMiddle = pStart;
                            pMiddle += vPoint * changdu.ConvertToAPI();
                            pMiddle -= wPoint * (dian + qian1).ConvertToAPI();
                            pMiddle = pMiddle.AddZ(shang1.ConvertToAPI());

                            XYZ pMiddle2 = pStart;
                            pMiddle2 += vPoint * changdu.ConvertToAPI();
                            pMiddle2 -= wPoint * (dian - qian2).ConvertToAPI();
                            pMiddle2 = pMiddle2.AddZ(shang2.ConvertToAPI());

                            XYZ pUp = pStart;
                            pUp += vPoint * changdu.ConvertToAPI();
                            pUp -= wPoint * dian.ConvertToAPI();

                            XYZ pDown = pStart;
                            pDown += vPoint * changdu.ConvertToAPI();
                            pDown -= wPoint * (30d).ConvertToAPI();
                            pDown = pDown.AddZ(pForm.ShelfHeight1.ConvertToAPI());

                            XYZ pDown2 = pStart;
                            pDown2 += vPoint * changdu.ConvertToAPI();
                            pDown2 -= wPoint * (30d).ConvertToAPI();
                            pDown2 = pDown2.AddZ(pForm.ShelfHeight2.ConvertToAPI());

                            for (int j = 0; j < all; j++)
                            {
                                Line y;

                                // Each instance turns about a unit vertical line through its own
                                // insertion point. dzj1, dzj2 and xcl turn by jiaodu + π/2, and
                                // the xclj instances turn by jiaodu − π/2, so all of them follow
                                // the element's rotation.
                                y = pMiddle.NewLine(new XYZ(pMiddle.X, pMiddle.Y, pMiddle.Z + 1));
                                FamilyInstance ins1 = this.wrapper.DocCreater.NewFamilyInstance(pMiddle, dzj1, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                if (ins1 != null)
                                {
                                    // Length is passed through SetParameterMm while the angle goes
                                    // through SetParameter as the radian value from Math.Atan.
                                    ins1.SetParameterMm("L1", changdu1);
                                    ins1.SetParameter("A1", jiaodu1);
                                    ElementTransformUtils.RotateElement(wrapper.Doc, ins1.Id, y, jiaodu + Math.PI / 2);
                                }

                                y = pDown.NewLine(new XYZ(pDown.X, pDown.Y, pDown.Z + 1));
                                FamilyInstance ins2 = this.wrapper.DocCreater.NewFamilyInstance(pDown, xclj, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                if (ins2 != null)
                                {
                                    ElementTransformUtils.RotateElement(wrapper.Doc, ins2.Id, y, jiaodu - Math.PI / 2);
                                }

                                y = pMiddle2.NewLine(new XYZ(pMiddle2.X, pMiddle2.Y, pMiddle2.Z + 1));
                                FamilyInstance ins3 = this.wrapper.DocCreater.NewFamilyInstance(pMiddle2, dzj2, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                if (ins3 != null)
                                {
                                    ins3.SetParameterMm("L2", changdu2);
                                    ins3.SetParameter("A2", jiaodu2);
                                    ElementTransformUtils.RotateElement(wrapper.Doc, ins3.Id, y, jiaodu + Math.PI / 2);
                                }

                                y = pDown2.NewLine(new XYZ(pDown2.X, pDown2.Y, pDown2.Z + 1));
                                FamilyInstance ins4 = this.wrapper.DocCreater.NewFamilyInstance(pDown2, xclj, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                if (ins4 != null)
                                {
                                    ElementTransformUtils.RotateElement(wrapper.Doc, ins4.Id, y, jiaodu - Math.PI / 2);
                                }



                                y = pUp.NewLine(new XYZ(pUp.X, pUp.Y, pUp.Z + 1));
                                FamilyInstance ins5 = this.wrapper.DocCreater.NewFamilyInstance(pUp, xcl, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                if (ins5 != null)
                                {
                                    ElementTransformUtils.RotateElement(wrapper.Doc, ins5.Id, y, jiaodu + Math.PI / 2);
                                }


                                // The step reads the spacing after the current index. For LayWay 2
                                // it adds the following spacing too while i < Count − 1, skipping
                                // every other position; e.g. from i = 1 it moves listSpace[2] +
                                // listSpace[3].
                                i++;
                                jianju1 = listSpace[i];
                                if (pForm.LayWay == 2 && i < listSpace.Count - 1)//双排
                                {
                                    i++;
                                    jianju1 += listSpace[i];
                                }
                                pMiddle += vPoint * jianju1.ConvertToAPI();
                                pMiddle2 += vPoint * jianju1.ConvertToAPI();
                                pUp += vPoint * jianju1.ConvertToAPI();
                                pDown += vPoint * jianju1.ConvertToAPI();
                                pDown2 += vPoint * jianju1.ConvertToAPI();
                            }
                        }

                        // Commit happens once for all elements, so nothing from this confirmation
                        // is kept unless the whole loop completes.
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // After rolling back and showing the error, control returns to the top of
                        // the while loop and the dialog opens again.
                        tran.RollBack();
                        MessageShow.Show(ex.Message + ex.StackTrace + "创建失败!");
                    }
                }
                else
                {
                    break;
                }
            }
        }
    }
}
