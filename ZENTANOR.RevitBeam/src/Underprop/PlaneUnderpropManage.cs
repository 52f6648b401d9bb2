/*
 * Places roof supports from a point the user picks: beams found at that point yield a level and
 * four curves, and each pair of curves becomes one support run. For each pair, plate curves are
 * derived first, the support curves are lowered, the CreateZC instances are created and committed,
 * and the CreateLJB plates are then placed in a second commit using those instances.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBeam.Underprop
{
    public class PlaneUnderpropManage : BaseManage
    {
        public PlaneUnderpropManage(ExternalDataWrapper _wrapper, BaseUnderpropForm _form)
            : base(_wrapper, _form)
        {
        }

        public Result Create()
        {
            // A null point means the pick ended and returns Cancelled; every other path returns
            // Succeeded, even after a not-found message.
            XYZ pt = wrapper.UIApp.PickPointT("在布置屋面支撑单元内点取一点<结束>:");
            if (pt != null)
            {
                if (!linkForm.IsOpen)
                {
                    linkForm.Initial();
                }

                var beams = GetBeamByPoint(pt);
                if (beams != null && beams.Count > 0)
                {
                    Curve c1;
                    Curve c2;
                    Curve c3;
                    Curve c4;
                    // All five results must be non-null; c1 with c2 and c3 with c4 are handled as
                    // two separate pairs.
                    Level level = GetPlaneZCCurve(beams, out c1, out c2, out c3, out c4);
                    if (level != null && c1 != null && c2 != null && c3 != null && c4 != null)
                    {
                        CreateWMZZ(c1, c2, level);
                        CreateWMZZ(c3, c4, level);
                    }
                    else
                    {
                        MessageShow.Show("没有找到创建屋面支撑区域。");
                    }
                }
                else
                {
                    MessageShow.Show("没有找到钢架梁。");
                }
                return Result.Succeeded;
            }
            else
            {
                return Result.Cancelled;
            }
        }

        private void CreateWMZZ(Curve one, Curve two, Level level)
        {
            if (one != null && two != null)
            {
                Curve ljbOne = null;
                Curve ljbTwo = null;
                // The LJB curves are taken here, before the 120 offset below, so the plates use
                // the unlowered points while the CreateZC curves are lowered.
                ChangeRoofCurveZ(ref one, ref two, out ljbOne, out ljbTwo);
                double zOff = 120.0.ConvertToAPI();//下移距离
                one = one.AddZ(-zOff);
                two = two.AddZ(-zOff);
                // The same transaction is started and committed twice; if the second half throws,
                // only that half rolls back and the committed CreateZC instances remain.
                Transaction ta = new Transaction(wrapper.Doc, "ZentanorCreateRoofZC");

                try
                {
                    ta.Start();
                    SetZCWidth();
                    List<FamilyInstance> list = CreateZC(one, two, level, BeamTypeEnum.BZZC, false);
                    if (list != null && list.Count > 0)
                    {
                        // Only the first returned instance gets the 90-degree bend and
                        // justification 2.
                        list[0].SetBendAngle(90.0.ToRadian());
                        list[0].SetHJustification(2);
                    }
                    ta.Commit();
                    ta.Start();
                    if (list != null && list.Count > 0)
                    {
                        CreateLJB(ljbOne, ljbTwo, level, list);
                    }
                    ta.Commit();
                }
                catch (Exception ex)
                {
                    MessageShow.Show(ex);
                    if (ta.HasStarted())
                    {
                        ta.RollBack();
                    }
                }
            }
        }

        /// <summary>
        /// Places a plate at each end of both curves, each call given its own end and the opposite
        /// end; the slope angle of curve one is reused for curve two.
        /// </summary>
        private void CreateLJB(Curve one, Curve two, Level level, System.Collections.Generic.List<FamilyInstance> list)
        {
            FamilySymbol upSymbol = GetLinkSymbol(LinkType.Top);
            FamilySymbol downSymbol = GetLinkSymbol(LinkType.Down);
            double angle = one.StartPoint().GetSlopeAngle(one.EndPoint()).ToRadian();

            FamilySymbol startSymbol = upSymbol;
            FamilySymbol endSymbol = downSymbol;
            // The lower end gets the Top symbol, e.g. start Z 3 and end Z 5 puts Top at the start;
            // at equal Z, curve one puts Top at its start while curve two puts Down at its start.
            if (one.StartPoint().Z > one.EndPoint().Z)
            {
                startSymbol = downSymbol;
                endSymbol = upSymbol;
            }
            CreateLJB(list, one.StartPoint(), one.EndPoint(), startSymbol, angle);
            CreateLJB(list, one.EndPoint(), one.StartPoint(), endSymbol, angle);

            if (two.StartPoint().Z < two.EndPoint().Z)
            {
                startSymbol = upSymbol;
                endSymbol = downSymbol;
            }
            else
            {
                startSymbol = downSymbol;
                endSymbol = upSymbol;
            }
            CreateLJB(list, two.StartPoint(), two.EndPoint(), startSymbol, angle);
            CreateLJB(list, two.EndPoint(), two.StartPoint(), endSymbol, angle);
        }

        /// <summary>
        ///改变屋面线Z值并按Z值排序
        /// </summary>
        private void ChangeRoofCurveZ(ref Curve one, ref Curve two, out Curve ljbOne, out Curve ljbTwo)
        {
            XYZ pt1;
            XYZ pt2;
            XYZ pt3;
            XYZ pt4;
            // The out order is pt3, pt4, pt1, pt2, so ljbOne runs pt1 to pt4 and ljbTwo runs pt2
            // to pt3; MoveCurve then rebuilds one and two from the same points.
            SortPointAndMove(one, two, out pt3, out pt4, out pt1, out pt2);
            ljbOne = PubMethodR.CreateBound(pt1, pt4);
            ljbTwo = PubMethodR.CreateBound(pt2, pt3);
            MoveCurve(ref one, ref two, pt3, pt4, pt1, pt2);
        }
    }
}
