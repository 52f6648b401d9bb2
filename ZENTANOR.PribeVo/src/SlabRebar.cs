using System;
using System.Collections.Generic;
using System.Data;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    /// <summary>
    /// 板钢筋算量：由板配筋表（ProjectDeal.DtSlabRebar）的每条钢筋算出每根长度、根数、长度与重量，
    /// 写入板工程量表（ProjectDeal.DtSlabProject），并给出供生成钢筋用的钢筋列表。
    /// 正筋（底筋）两端伸入支座 max(5d, 支座宽/2)，HPB300 两端加180°弯钩 6.25d；
    /// 负筋（面筋）水平段为净长，两端下弯 15d。
    /// </summary>
    public class SlabRebar : MemberRebar
    {
        private List<RebarData> m_SlabRebarList = new List<RebarData>();

        public List<RebarData> SlabRebarList
        {
            get { return m_SlabRebarList; }
        }

        public void SlabProjectCount()
        {
            ProjectDeal.DtSlabProject = ProjTableDef.MakeSlabProjectTb();
            m_SlabRebarList = new List<RebarData>();
            foreach (DataRow drRebar in ProjectDeal.DtSlabRebar.Rows)
            {
                RebarData objRebar = GetRebarData(drRebar);
                m_SlabRebarList.Add(objRebar);
                AddSlabProject(objRebar, (int)drRebar["RefCount"]);
            }
        }

        /// <summary>
        /// 一条板钢筋的算量
        /// </summary>
        private static RebarData GetRebarData(DataRow drRebar)
        {
            RebarData objRebar = new RebarData();
            objRebar.DefId = drRebar["DefId"].ToString();
            objRebar.StructFloor = drRebar["FloorRange"].ToString().ToInt();
            objRebar.SerialNo = drRebar["SerialNo"].ToString();
            objRebar.RebarDivision = drRebar["ReinClass"].ToString();
            // 配筋上的级别符号（如C），生成钢筋时由它取钢筋类型
            objRebar.RebarGrade = drRebar["RebarGrade"].ToString();
            objRebar.RebarDia = (double)drRebar["ReinDia"];
            objRebar.RebarSpace = (double)drRebar["ReinSpace"];
            objRebar.RefBoard = drRebar["RefBoard"].ToString();
            objRebar.Remark = drRebar["RebarChar"].ToString();
            objRebar.StartPosition = drRebar["StartPoint"].ToString();
            objRebar.EndPosition = drRebar["EndPoint"].ToString();
            objRebar.layLength = (double)drRebar["LayLength"];
            objRebar.RebarCount = (int)drRebar["LayCount"];
            objRebar.ClearHigh = (double)drRebar["CleanLength"];
            objRebar.T1 = (double)drRebar["LeftHc"];
            objRebar.T3 = (double)drRebar["RightHc"];
            objRebar.RebarType = "SlabRebar";

            double d = objRebar.RebarDia;
            if (objRebar.RebarDivision == "负筋")
            {
                objRebar.RebarShape = "NegativeRebar";
                objRebar.HorizontalLength = objRebar.ClearHigh;
                objRebar.LeftVertical = 15 * d;
                objRebar.RightVertical = 15 * d;
                objRebar.PerLength = objRebar.HorizontalLength + objRebar.LeftVertical + objRebar.RightVertical;
                objRebar.CountImage = CommonBusData.BuildRebarImage(objRebar.HorizontalLength, objRebar.LeftVertical, objRebar.RightVertical);
            }
            else
            {
                objRebar.RebarShape = "PositiveRebar";
                objRebar.HorizontalLength = objRebar.ClearHigh + Math.Max(5 * d, objRebar.T1 / 2) + Math.Max(5 * d, objRebar.T3 / 2);
                double dHook = CommonBusData.GetGradeByFlag(objRebar.RebarGrade) == "HPB300" ? 6.25 * d : 0;
                objRebar.PerLength = objRebar.HorizontalLength + 2 * dHook;
                objRebar.CountImage = CommonBusData.BuildRebarImage(objRebar.HorizontalLength, 0, 0);
            }
            objRebar.TotalLength = objRebar.PerLength * objRebar.RebarCount;
            objRebar.TotalWeight = CommonBusData.GetRebarWeight(d, objRebar.TotalLength);
            return objRebar;
        }

        /// <summary>
        /// 写入板工程量表：单块板的合计，及乘以引用板数的总合计
        /// </summary>
        private static void AddSlabProject(RebarData objRebar, int intRefCount)
        {
            string strGrade = CommonBusData.GetGradeByFlag(objRebar.RebarGrade);
            DataRow drNew = ProjectDeal.DtSlabProject.NewRow();
            drNew["DefId"] = objRebar.SerialNo;
            drNew["StructFloor"] = objRebar.StructFloor;
            drNew["SerialNo"] = objRebar.SerialNo;
            drNew["RebarOrder"] = SlabDealData.GetProjRebarOrder(objRebar.StructFloor, objRebar.SerialNo);
            drNew["RebarGrade"] = strGrade.Length > 0 ? strGrade : objRebar.RebarGrade;
            drNew["RebarDia"] = objRebar.RebarDia;
            drNew["RefBoard"] = objRebar.RefBoard;
            drNew["CountImage"] = ComMethod.ImageToByte(objRebar.CountImage);
            drNew["RebarCount"] = objRebar.RebarCount;
            drNew["PerLength"] = objRebar.PerLength;
            drNew["HorizontalLength"] = objRebar.HorizontalLength;
            drNew["LeftVertical"] = objRebar.LeftVertical;
            drNew["RightVertical"] = objRebar.RightVertical;
            drNew["TotalLength"] = objRebar.TotalLength;
            drNew["TotalLength2"] = objRebar.TotalLength * intRefCount;
            drNew["TotalWeight"] = objRebar.TotalWeight;
            drNew["TotalWeight2"] = objRebar.TotalWeight * intRefCount;
            drNew["RebarDivision"] = objRebar.RebarDivision;
            drNew["Remark"] = objRebar.Remark;
            drNew["RebarShape"] = objRebar.RebarShape;
            drNew["SubtractLen"] = 0;
            drNew["TieinLen"] = 0;
            drNew["TieinCount"] = 0;
            drNew["RebarType"] = objRebar.RebarType;
            drNew["RefRebarId"] = "(" + objRebar.DefId + ")";
            ProjectDeal.DtSlabProject.Rows.Add(drNew);
        }
    }
}
