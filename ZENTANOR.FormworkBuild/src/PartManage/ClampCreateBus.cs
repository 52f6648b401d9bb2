/*
 * Places clamp family instances at the points where pairs of selected formwork panels meet,
 * repeating a dialog, select and place cycle until the user cancels. CreateClamp shows
 * ClampCreate, gets panels through GetFormworkElement, tests every panel against each later one
 * with GetFormworkInterPt, then stacks clamps up each found point at the spacing from the dialog.
 * Each cycle's changes run in one transaction that is committed after all clamps are placed, or
 * rolled back on an early exit or an exception.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.IO;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FormworkBuild.PartManage
{
    public class ClampCreateBus:PartBaseBus
    {
        public ClampCreateBus(ExternalDataWrapper wrapper):base(wrapper)
        {

        }

        public void CreateClamp()
        {
            // Each pass is one dialog round: a cancelled dialog or a null selection ends the loop,
            // while fewer than two panels or no meeting points roll back and show the dialog
            // again.
            while (true)
            { 
                ClampCreate form=new ClampCreate();
                if (form.ShowDialog()==DialogResult.OK)
                {
                    string rfaPath = LoadPartRfa(DbClassGroups.Clamp);
                    var tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                    tran.Start();

                    try
                    { 
                        var formworkElements = GetFormworkElement(form.CreateType);
                        if (formworkElements == null)
                        {
                            tran.RollBack();
                            break;
                        }
                        if (formworkElements.Count < 2)
                        {
                            tran.RollBack();
                            continue;
                        }
                        var rfaFile=Path.Combine(m_RfaPath, "夹具.rfa");
                        // If the clamp family symbol cannot be obtained, the method returns
                        // outright and ends the whole command instead of reopening the dialog.
                        var civilBeamBolt=wrapper.Doc.GetFamilySymbol(rfaFile, BuiltInCategory.OST_SpecialityEquipment);
                        if (civilBeamBolt==null)
                        {
                            tran.RollBack();
                            return;
                        }

                        List<XYZ> xyzs=new List<XYZ>();
                        List<double> angles=new List<double>();

                        // Each unordered pair (i, j) with j > i is tested once, and a point
                        // already in xyzs is skipped, so a point shared by several pairs gets one
                        // clamp column, oriented by the first pair that found it.
                        for (int i = 0; i < formworkElements.Count; i++)
                        {
                            Element element1=formworkElements[i];
                            for (int j = i + 1; j < formworkElements.Count; j++)
                            {
                                Element element2=formworkElements[j];
                                var interPt=GetFormworkInterPt(element1,element2);
                                if (interPt != null && !xyzs.ExsitsInlist(interPt))
                                {
                                    var angle = 0.0;
                                    // The angle comes from element1's location and is stored at
                                    // the same index as its point, which keeps xyzs and angles
                                    // aligned for the placement loop.
                                    element1.Location.GetPoint(out angle);
                                    xyzs.Add(interPt);
                                    angles.Add(angle);                                    
                                }
                            }
                        }

                        if (xyzs.Count==0)
                        {
                            tran.RollBack();
                            continue;
                        }

                        var firstFormwrokElement = formworkElements[0]; //默认所有模板高度一致
                        var beilengsInSpacesHor= GetHorBeilengSpaces(firstFormwrokElement);
                        var beilengsInSpacesVer = GetXiaoBeilengSpaces(firstFormwrokElement);
                        var interHeight = GetFormworkSize(
                            firstFormwrokElement, "高度").ConvertFromAPI();
                        // Example: a 高度 of 3000 with StartHeight 200 and ClampSpace 600 gives
                        // (3000 - 400) / 600 = 4.33, which the cast truncates to 4, plus 1 = 5
                        // clamps at 200, 800, 1400, 2000 and 2600.
                        var countSpaces =
                            (int)((interHeight - 2 * form.StartHeight) /
                            form.ClampSpace) + 1;//计算几个间距
						//创建夹具
						for (int i = 0; i < xyzs.Count; i++)
                        {
                            var startPt = xyzs[i];
                            var angle = angles[i];
                            var perXyz = XYZExtend.VectorRotate(XYZ.BasisY, angle).Normalize();

                            var pt = startPt.AddZ(form.StartHeight.ConvertToAPI()); //初始中心点                                                                       
                            pt -= perXyz * 105d.ConvertToAPI();//移动到最边上
                            for (int j = 0; j < countSpaces; j++)
                            {
                                //生成中心点，然后打成旋转状态
                                var line = pt.NewLine(new XYZ(pt.X, pt.Y, pt.Z + 1));
                                var fami = wrapper.DocCreater.NewFamilyInstance(pt,civilBeamBolt, StructuralType.NonStructural );
                                //旋转
                                if (fami != null)
                                {
                                    // Each clamp is turned by the panel angle about a vertical
                                    // line through its own centre, so its local axes follow the
                                    // panel direction.
                                    ElementTransformUtils.RotateElement(wrapper.Doc, fami.Id, line, angle);
                                }
                                pt = pt.AddZ(form.ClampSpace.ConvertToAPI());
                            }
                        }
                        tran.Commit();
                    }
                    catch (Exception e)
                    {
                        // A failure undoes every clamp placed in this round and shows the message
                        // with its stack trace; the loop then shows the dialog again.
                        tran.RollBack();
                        MessageShow.Show(e.Message+e.StackTrace + "创建失败!");
                    }
                }
                else
                {
                    break;
                }
            }
        }
		/// <summary>
		/// 获得两个元素的交点
		/// </summary>
		public XYZ GetFormworkInterPt(Element element1,Element element2)
        {
            // Returns null unless IsParallel(line2, false) reports the two panel lines as
            // parallel; otherwise it returns what GetIntersection gives for the two lines.
            var line1= GetFormworkLine(element1);
            var line2 = GetFormworkLine(element2);
            if (!line1.IsParallel(line2, false))
            {
                return null;
            }
            return line1.GetIntersection(line2);
        }
    }

}
