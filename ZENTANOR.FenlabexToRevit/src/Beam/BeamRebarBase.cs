/*
 * Static helpers filter the shared ProjectDeal.BeamRebarList by beam definition id, rebar function
 * and stride number to get through, hoop and bottom rebar records, and derive values from them:
 * the largest through-bar diameter, the narrowest two-limb hoop width and the stride-1 hoop
 * diameter. Other static methods collect beam family instances on one floor by beam number,
 * optionally by stride number, and group them by the exact beam number stored on each instance.
 * The instance members tie a progress form to the m_Cancel flag, so a long-running loop can check
 * the flag and stop when the form signals cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.BIMData;

using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    public class BeamRebarBase
    {
        /// <summary>
        /// NewProgressForm resets this to false and frmPF_DoFreshParenForm sets it to true; work
        /// loops read it to decide whether to stop.
        /// </summary>
        public bool m_Cancel = false;

        public static List<RebarData> GetThroughRebar(string strBeamId)
        {
            return ProjectDeal.BeamRebarList.FindAll(p => p.DefId == strBeamId && p.RebarFunction == ZentanorRebarFunType.BeamThroughRebar);
        }

        /// <summary>
        /// Takes the largest RebarDia among the beam's through bars, e.g. 20, 25 and 22 give 25;
        /// with no through bars the result stays 0.
        /// </summary>
        public static double GetThroughRebarDia(string strBeamId)
        {
            double dDia = 0;
            List<RebarData> rebarDataList = GetThroughRebar(strBeamId);
            foreach (RebarData rebarData in rebarDataList)
            {
                if (dDia < rebarData.RebarDia)
                {
                    dDia = rebarData.RebarDia;
                }
            }
            return dDia;
        }

        public static List<RebarData> GetHoopRebarData(string strBeamId, int intStrideNo)
        {
            return ProjectDeal.BeamRebarList.FindAll(p => p.DefId == strBeamId && p.StartStrideNo == intStrideNo && p.RebarFunction == ZentanorRebarFunType.BeamHoopRebar);
        }

        /// <summary>
        /// With no two-limb hoops in the stride this returns double.MaxValue, and with one it
        /// returns that hoop's HorizontalLength.
        /// </summary>
        public static double GetInterHoopWidth(string strBeamId, int intStrideNo)
        {
            double dInterHoopWidth = double.MaxValue;
            List<RebarData> HoopRebarDataList = GetHoopRebarData(strBeamId, intStrideNo)
                .FindAll(p => p.HoopLimbCount == 2);
            if (HoopRebarDataList.Count() == 0)
                return dInterHoopWidth;
            if (HoopRebarDataList.Count()==1)
            {
                dInterHoopWidth = HoopRebarDataList[0].HorizontalLength;
                return dInterHoopWidth;
            }
            // The larger of the first two lengths only seeds the loop. The loop then checks every
            // entry, so the result is the smallest length, e.g. 300 and 250 start at 300 and end
            // at 250.
            dInterHoopWidth = Math.Max(HoopRebarDataList[0].HorizontalLength, HoopRebarDataList[1].HorizontalLength);
            foreach (RebarData rebarData in HoopRebarDataList)
            {
                if (dInterHoopWidth > rebarData.HorizontalLength)
                {
                    dInterHoopWidth = rebarData.HorizontalLength;
                }
            }
            return dInterHoopWidth;
        }
        /// <summary>
        /// Looks only at stride 1 and takes the first matching hoop's diameter, or 0 when that
        /// stride has no hoop rebar.
        /// </summary>
        public static double GetHoopRebarDia(string strBeamId)
        {
            double dDia = 0;
            List<RebarData> rebarDataList = GetHoopRebarData(strBeamId, 1);
            if(rebarDataList.Count>0)
                dDia = rebarDataList[0].RebarDia;
            return dDia;
        }

        public static List<RebarData> GetDownRebarData(string strBeamId, int intStrideNo)
        {
            return ProjectDeal.BeamRebarList.FindAll(p => p.DefId == strBeamId && p.StartStrideNo == intStrideNo && p.RebarFunction == ZentanorRebarFunType.BeamDownRebar);
        }

        /// <summary>
        /// 获取某层梁
        /// </summary>
        /// <param name="strBeamNo">梁编号</param>
        /// <param name="intFloorNo">层号</param>
        /// <param name="strStrideNo">开间编号</param>
        /// <returns></returns>
        public static List<FamilyInstance> GetBeams(string strBeamNo, int intFloorNo, string strStrideNo = null)
        {
            List<FamilyInstance> familyInstancesOnFloor = DcpDataWrap.GetFamilyInstance(StructuralType.Beam, intFloorNo);
            List<FamilyInstance> beams = new List<FamilyInstance>();
            string strBeam;
            string strStride;
            foreach (FamilyInstance f in familyInstancesOnFloor)
            {
                strBeam = BeamDataWrap.GetBeamNo(f);
                if (!String.IsNullOrEmpty(strBeam))
                {
                    // Accepts an exact match or a number that starts with the given number
                    // followed by "&", e.g. "KL1" matches "KL1" and "KL1&2" but not "KL10".
                    if (strBeam.Equals(strBeamNo) || strBeam.IndexOf(strBeamNo + "&") == 0)
                    {
                        // The stride filter applies only when a non-empty stride number is passed;
                        // otherwise every matching beam on the floor is kept.
                        if (!string.IsNullOrEmpty(strStrideNo))
                        {
                            strStride = BeamDataWrap.GetBeamStrideNo(f);
                            if(!strStride.Equals(strStrideNo))
                                continue;
                        }
                        beams.Add(f);
                    }
                }
            }
            return beams;
        }

        /// <summary>
        /// 获取某层所有梁，分梁编号存放
        /// </summary>
        /// <param name="strBeamNo">梁编号</param>
        /// <param name="intFloorNo">层号</param>
        /// <param name="strStrideNo">开间编号</param>
        /// <returns></returns>
        public static Dictionary<string, List<FamilyInstance>> GetAllBeam(string strBeamNo, int intFloorNo, string strStrideNo = null)
        {
            // Keys are the full beam numbers read from each instance, so "KL1" and "KL1&2" end up
            // in separate lists.
            Dictionary<string, List<FamilyInstance>> allBeam = new Dictionary<string, List<FamilyInstance>>();
            List<FamilyInstance> beams = GetBeams(strBeamNo, intFloorNo, strStrideNo);
            string strBeam;
            foreach (FamilyInstance f in beams)
            {
                strBeam = BeamDataWrap.GetBeamNo(f);
                if (!String.IsNullOrEmpty(strBeam))
                {
                    if (allBeam.ContainsKey(strBeam))
                    {
                        allBeam[strBeam].Add(f);
                    }
                    else
                    {
                        allBeam.Add(strBeam, new List<FamilyInstance>() { f });
                    }
                }
            }
            return allBeam;
        }

        public void NewProgressForm(int intCount, string strMsg)
        {
            m_Cancel = false;
            m_ProgressForm = new ProgressForm(intCount, strMsg);
            m_ProgressForm.DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);
            // With a zero count the form is still created and the handler attached, but it is not
            // shown.
            if (intCount > 0)
                m_ProgressForm.Show();
        }

        /// <summary>
        /// Handler for the form's DoFreshParenForm event: marks the run as cancelled and closes the
        /// form.
        /// </summary>
        public void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            m_Cancel = true;
            if (m_ProgressForm != null)
                m_ProgressForm.Close();
        }

        /// <summary>
        /// Holds the form created by the latest NewProgressForm call.
        /// </summary>
        public ProgressForm m_ProgressForm = null;
    }
}
