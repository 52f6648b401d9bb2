using System.Data;
using System.Linq;
using ZENTANOR.PribeVo.DataModel;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 标准层梁钢筋汇总表：每个梁号一行，按级别直径分列；由SetData生成
    /// </summary>
    public class BeamCDataForm : EntityCDataForm
    {
        private int m_StandardFloor;
        private int m_IsAdd;

        public BeamCDataForm()
        {
            Text = "标准层梁钢筋汇总表";
            StatisticsPages.Add(this, "钢筋长度", "钢筋重量");
            ReportType = ReportTypeOptions.BeamReport;
        }

        public void SetData(int StandardFloor, int IsAdd)
        {
            m_StandardFloor = StandardFloor;
            m_IsAdd = IsAdd;
            DataRow[] drProjects = BeamDealData.getBeamProject(StandardFloor, IsAdd);
            InitReportViewer(drProjects, TotalType.Length);
            InitReportViewer(drProjects, TotalType.Weight);
        }

        public override SerialDataBase.BeamRebarCLengthDataRow GetNewRow(DataRow ProjectRow, SerialDataBase SerialDb)
        {
            string strSerialNo = ProjectRow["SerialNo"].ToString();
            SerialDataBase.BeamRebarCLengthDataRow row = SerialTable[strSerialNo] as SerialDataBase.BeamRebarCLengthDataRow;
            if (row == null)
            {
                row = SerialDb.BeamRebarCLengthData.NewBeamRebarCLengthDataRow();
                row["StandardFloor"] = StatisticsPages.BeamFloor(m_StandardFloor, m_IsAdd);
                row["SerialNo"] = strSerialNo;
                row["SerialCount"] = (int)ProjectRow["Count"];
                // 各跨混凝土量之和
                DataRow[] drStrides = BeamDealData.GetBeam(m_StandardFloor, strSerialNo, m_IsAdd);
                double dVolume = drStrides.Sum(r => (double)r["ConcreteVolume"]);
                row["StrideCount"] = drStrides.Length;
                row["ConcreteVolume"] = dVolume;
                row["TotalConcreteVolume"] = dVolume * (int)ProjectRow["Count"];
                SerialDb.BeamRebarCLengthData.Rows.Add(row);
                SerialTable[strSerialNo] = row;
            }
            return row;
        }

        /// <summary>
        /// 同号梁的合计：单梁用量乘以同号梁数
        /// </summary>
        public override double GetTotalValue(DataRow ProjectRow, string strSourceDataField)
        {
            return (double)ProjectRow[strSourceDataField] * (int)ProjectRow["Count"];
        }
    }
}
