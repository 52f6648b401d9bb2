/*
 * Lets the user place through-wall bolt families at the hole positions of chosen formwork panels,
 * one round per confirmed dialog. Each round loads the part family, opens a transaction, picks
 * panels through GetFormworkElement and looks up the bolt symbol. Positions come from each panel's
 * comma-separated horizontal and vertical hole spacings, measured from the panel location shifted
 * by half the thickness of the wall found by GetFormworkWall. Every position is stored with its
 * wall at the same index, then an instance is created there, turned to the wall's angle and given
 * the wall width. Any exception rolls back the whole round and shows the message.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Componets;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.PartManage
{
    /// <summary>
    /// 穿墙螺栓创建
    /// </summary>
    public class WallBoltCreateBus : PartBaseBus
    {
        public WallBoltCreateBus(ExternalDataWrapper wrapper)
            : base(wrapper)
        { }

        public void CreateWallBolt()
        {
            // Repeats until the dialog is cancelled, the pick is cancelled or the bolt symbol
            // cannot be found.
            while (true)
            {
                WallBoltCreate wbc = new WallBoltCreate();
                if (wbc.ShowDialog() == DialogResult.OK)
                {
                    FormworkBaseBus.LoadPartRfa(DbClassGroups.WallBolt);
                    // The transaction opens before picking, so every exit path below must roll
                    // back or commit it.
                    Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                    trans.Start();
                    try
                    {
                        #region
                        //选择元素
                        List<Element> pickElements = GetFormworkElement(wbc.CreateType);
                        // Null means the pick was cancelled, which ends the command.
                        if (pickElements == null) 
                        {
                            trans.RollBack();
                            break;
                        }
                        // An empty list (all picked panels were flipped) rolls back and shows the
                        // dialog again.
                        if (pickElements.Count < 1)
                        {
                            trans.RollBack();
                            continue;
                        }
                        //获取穿墙螺栓构建
                        string rfaPath = Path.Combine(m_RfaPath, "成套穿墙螺栓.rfa");
                        FamilySymbol fs = wrapper.Doc.GetFamilySymbol(rfaPath, (BuiltInCategory)RevitCategory.GenericModel);
                        if (fs == null)
                        {
                            trans.RollBack();
                            break;
                        }
                        //获取墙
                        List<Element> walls = wrapper.Doc.GetElements(wrapper.ActiveView, ElementFilters.Wall);
                        // xyz and walllist grow together, so index k in one always matches index k
                        // in the other.
                        List<XYZ> xyz = new List<XYZ>();
                        List<Element> walllist = new List<Element>();
                        foreach (Element ele in pickElements)
                        {
                            string hang = ele.GetParameterString("水平穿墙孔");
                            string shu = ele.GetParameterString("垂直穿墙孔");
                            // An empty spacing parameter stops the loop over the remaining panels,
                            // but points already collected are still created below.
                            if (hang.Length == 0 || shu.Length == 0)
                            {
                                MessageShowBase.Infomation("模板的“水平穿墙孔”、“垂直穿墙孔”为空！");
                                break;
                            }
                            //模板处理
                            string[] hs = hang.Split(',');
                            string[] vs = shu.Split(',');
                            // A panel with no matching wall contributes no bolts.
                            Wall fiwall = GetFormworkWall(ele, walls);
                            if (fiwall == null)
                                continue;
                            //位置处理
                            double wallangle = 0;
                            // The panel's rotation angle turns BasisX into the direction along the
                            // panel and BasisY into the direction across it.
                            XYZ wallp = ele.Location.GetPoint(out wallangle);
                            XYZ wallvector = XYZ.BasisX.VectorRotate(wallangle).Normalize();
                            XYZ wallvector2 = XYZ.BasisY.VectorRotate(wallangle).Normalize();
                            // Moves the origin across the panel by half the wall width, which is
                            // already in Revit internal units.
                            wallp += wallvector2 * fiwall.Width / 2;
                            XYZ nowp = null;
                            double contunal = 0;
                            bool isB = false;
                            // The last entry of each spacing list is never used as an offset.
                            // Example: "300,600,300" gives columns at cumulative 300 and 900, each
                            // converted with ConvertToAPI.
                            for (int i = 0; i < hs.Length - 1; i++)
                            {
                                string h = hs[i];
                                double hdis = StringExt.ToDouble(h);
                                contunal += hdis;
                                nowp = wallp + wallvector * contunal.ConvertToAPI();//得到当前水平的点
                                // Each column restarts at the panel's base height before the
                                // vertical offsets are added.
                                nowp = nowp.NewZ(wallp.Z);
                                for (int j = 0; j < vs.Length - 1; j++)
                                {
                                    string v = vs[j];
                                    double vdis = StringExt.ToDouble(v);
                                    // Heights accumulate too: "200,400,200" gives points at +200
                                    // and +600 above the base.
                                    nowp = nowp.AddZ(vdis.ConvertToAPI());//得到当前垂直的点
                                    // A point matching one already collected, for example from an
                                    // overlapping panel, stops all further points for this panel.
                                    if (nowp.ExsitsInlist(xyz))
                                    {
                                        isB = true;
                                        break;
                                    }
                                    walllist.Add(fiwall);
                                    xyz.Add(nowp);
                                }
                                if (isB)
                                    break;
                            }
                        }
                        for (int k = 0; k < xyz.Count; k++)
                        {
                            XYZ indexp = xyz[k];
                            Wall index = walllist[k] as Wall;
                            double indexAngle = 0;
                            XYZ indexP = index.Location.GetPoint(out indexAngle);
                            // A unit-length vertical line through the point serves as the rotation
                            // axis.
                            Line lineYZ = indexp.NewLine(new XYZ(indexp.X, indexp.Y, indexp.Z + 1));
                            //创建元素
                            FamilyInstance inst = wrapper.DocCreater.NewFamilyInstance(indexp, fs, StructuralType.NonStructural);
                            if (inst != null)
                            {
                                // Turns the instance to the wall's angle minus 90 degrees.
                                ElementTransformUtils.RotateElement(wrapper.Doc, inst.Id, lineYZ, indexAngle - Math.PI / 2);
                                // "墙厚" is set to the wall width so the bolt spans the wall
                                // thickness.
                                inst.SetParameter("墙厚", index.Width);
                            }
                        }
                        #endregion
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The round's created instances are discarded, and the loop goes on to
                        // show the dialog again.
                        trans.RollBack();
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
