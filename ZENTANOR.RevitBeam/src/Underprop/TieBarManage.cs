/*
 * Builds tie bars between beams that run along the Y axis and places them as tagged structural
 * beam instances. Create checks that default-tagged beams exist and calls GetXYZ, which collects
 * each such beam's end points and sets the shared offset fields from the first one. It then asks
 * the user to pick two beams bounding an X range and draws three lines per bay between
 * neighbouring beams in that range. Section type and size come from the TieBarForm passed in, and
 * all instances are made in one transaction that is rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.FrameSection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBeam.ClassDef;
using ZENTANOR.RevitBeam.Properties;

namespace ZENTANOR.RevitBeam.Underprop
{
    
    class TieBarManage
    {
        ExternalDataWrapper wrapper;
        TieBarForm setup;
        double beamTW;//工字钢腹板厚度
        double beamTF;//工字钢翼缘厚度
        double angle;//工字钢倾角弧度值
        double prt_zOffset;
        double zOff;
        double middleOff;

        public TieBarManage(ExternalDataWrapper wrapper, TieBarForm setup)
        {
            this.wrapper = wrapper;
            this.setup = setup;
            // Fallback tw and tf, used when no default-tagged beam exists to read them from; angle
            // and the Z offsets then stay 0.
            this.beamTW = 10;
            this.beamTF = 10;
        }
        /// <summary>
        /// 获取钢梁与钢柱相交处的坐标
        /// </summary>
        /// <returns></returns>
        public Dictionary<XYZ, XYZ> GetXYZ()
        {
            // Keys are the higher-Y ends and values the lower-Y ends of beams whose start and end
            // X match, that is, beams parallel to the Y axis.
            Dictionary<XYZ, XYZ> dic = new Dictionary<XYZ, XYZ>();
            List<FamilyInstance> bLst = new List<FamilyInstance>();
            List<FamilyInstance> cLst = wrapper.Doc.GetStructColumn();
            List<FamilyInstance> lLst = wrapper.Doc.GetBeam();
            foreach (FamilyInstance item in lLst)
            {
                BeamTypeEnum type = item.GetBeamXData();
                if (type==BeamTypeEnum.Default)
                {
                    bLst.Add(item);
                }
            }
            // Section sizes, slope and Z offset are taken from the first default beam only and
            // applied to every bar.
            if (bLst.Count > 0)
            {
                var f = bLst[0];
                this.beamTF = f.Symbol.GetParameterDouble("翼缘厚度tf");
                this.beamTW = f.Symbol.GetParameterDouble("腹板厚度tw");
                this.angle = f.Symbol.GetParameterDouble("斜梁倾角");
                this.prt_zOffset = f.GetZOffset();
                var loc = f.Location as LocationCurve;
                var curve = loc.GetCurve();
                // Rise over half the beam's Y span: for a span of 12 in Y and tan(angle) = 0.1, jj
                // = 6 × 0.1 = 0.6.
                double jj = Math.Abs(curve.StartPoint().Y - curve.EndPoint().Y) / 2 * Math.Tan(angle);
                // Vertical depth of a flange of thickness tf on a beam sloped by angle; at angle 0
                // it equals tf, so zOff and middleOff both equal tf.
                double newOff = beamTF / Math.Cos(angle);
                this.zOff = jj + newOff;
                this.middleOff = newOff;
            }
            foreach (FamilyInstance item in bLst)
            {
                var loc = item.Location as LocationCurve;
                Curve curve = loc.Curve;
                if (curve.StartPoint().X.IsEqual(curve.EndPoint().X))
                {
                    XYZ pt2 = curve.StartPoint().Y.IsThan(curve.EndPoint().Y) ? curve.StartPoint() : curve.EndPoint();
                    XYZ pt1 = curve.StartPoint().Y.IsLess(curve.EndPoint().Y) ? curve.StartPoint() : curve.EndPoint();
                    dic.Add(pt2, pt1);
                }
            }
            return dic;
        }

        public Result Create()
        {
            List<FamilyInstance> testcol = wrapper.Doc.GetBeam();
            if (testcol ==  null ||testcol.Count == 0)
            {
                MessageShow.Show("项目中未发现梁");
                return Result.Cancelled;
            }

            // New bars are tagged TieBar below, so they are left out of this filter and out of
            // GetXYZ on later runs.
            List<FamilyInstance> tempcol = testcol.FindAll(p => p.GetBeamXData() == BeamTypeEnum.Default);
            if (tempcol == null||tempcol.Count == 0)
            {
                MessageShow.Show("未找到符合要求的柱！");
                return Result.Cancelled;
            }
            Dictionary<XYZ, XYZ> dic = GetXYZ();
            List<XYZ> L1 = dic.Keys.ToList();
            List<XYZ> L2 = dic.Values.ToList();
            // The loop below pairs L1[i] with L2[i] by position, so both sorted lists must keep
            // the two ends of each beam at the same index.
            L1.Sort(new XYZComparer());
            L2.Sort(new XYZComparer());
            List<XYZ> lstNewPoint = new List<XYZ>();
            Element firstBeam = wrapper.UIApp.PickElement("请选择第一根梁：",
                             SelectionFilters.Beam,
                             ObjectType.Element);
            if (firstBeam == null)
            {
                return Result.Cancelled;
            }
            Element secondBeam = wrapper.UIApp.PickElement("请选择第二根梁：",
                             SelectionFilters.Beam,
                             ObjectType.Element);
            if (secondBeam == null)
            {
                return Result.Cancelled;
            }
            var p1 = (firstBeam as FamilyInstance).GetLocationCurve().StartPoint();
            var p2 = (secondBeam as FamilyInstance).GetLocationCurve().StartPoint();
            // Only the start X values are compared: the picks define an X range, and two beams
            // with the same start X leave no range to fill.
            if (p1.X.IsEqual(p2.X))
            {
                MessageShow.Show("所选梁在同一直线，无法创建系杆！");
                return Result.Cancelled;
            }
            double XMax1 = p1.X > p2.X ? p1.X : p2.X;
            double XMIn1 = p1.X < p2.X ? p1.X : p2.X;
            // Keeps the beams whose ends lie within the picked X range, including the picked beams
            // themselves; IsLess and IsThan decide the bounds.
            L1.RemoveAll(p => p.X.IsLess(XMIn1) || p.X.IsThan(XMax1));
            L2.RemoveAll(p => p.X.IsLess(XMIn1) || p.X.IsThan(XMax1));
            for (int i = 0; i < L1.Count; i++)
            {
                // Midpoint of each beam's two ends, which is where the middle row of bars runs.
                var newPoint = (L1[i] + L2[i]) / 2;
                lstNewPoint.Add(newPoint);
            }
            List<Line> lstLine = new List<Line>();
            // Each pair of neighbouring points forms one bay with three bars, so four beams in
            // range give three bays and nine bars.
            for (int i = 0; i < lstNewPoint.Count - 1; i++)
            {
                // Starts tw/2 right of point i and ends tw/2 left of point i+1, so the bar spans
                // between web faces when the points ascend in X. End bars drop by zOff and the
                // middle bar only by middleOff, and all are shifted by the parent beam's Z offset.
                var line1 = L1[i].AddZ(-zOff + prt_zOffset).AddX(beamTW / 2).NewLine(L1[1 + i].AddZ(-zOff + prt_zOffset).AddX(-beamTW / 2));
                var line2 = L2[i].AddZ(-zOff + prt_zOffset).AddX(beamTW / 2).NewLine(L2[i + 1].AddZ(-zOff + prt_zOffset).AddX(-beamTW / 2));
                var lineC = lstNewPoint[i].AddZ(-middleOff + prt_zOffset).AddX(beamTW / 2).NewLine(lstNewPoint[i + 1].AddZ(-middleOff + prt_zOffset).AddX(-beamTW / 2));

                lstLine.Add(line1);
                lstLine.Add(line2);
                lstLine.Add(lineC);
            }

            Transaction trans = new Transaction(wrapper.Doc, "CreateTieBar");
            trans.Start();
            try
            {
                // Resolves one family symbol for all bars from the form's category name and
                // section text.
                SectionEnum t = SectionDefinition.ToEnum(setup.TieBarSteelType);
                FamilySymbol symbol = BeamSection.GetBeamType(wrapper.Doc, t, setup.SectionType);
                foreach (var line in lstLine)
                {
                    FamilyInstance newBeam = wrapper.DocCreater.NewFamilyInstance(line, symbol, null, StructuralType.Beam);
                    // The TieBar tag and the XG subtype set these instances apart from the default
                    // beams this tool reads.
                    newBeam.SetBeamXData(BeamTypeEnum.TieBar);
                    ElementDataStorage.SetElementData(newBeam, DataEnum.SubTypeEnum, (int)SubtypeEnum.XG);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any failure, including one on the first instance, rolls back every bar created
                // so far and returns Cancelled.
                MessageShow.Show(ex.Message);
                trans.RollBack();
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
