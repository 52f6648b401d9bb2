using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.StStairies.StairsCheck
{
    /// <summary>
    /// 楼梯校核：逐个检查文档中楼梯的梯段和休息平台，列出每项结果。
    /// StairRun: a run has 3 to 18 risers. LandingHeight: a landing lies at the top of a run of
    /// the same stairs. LandingWidth: the landing's depth (the shorter side of its outline) is at
    /// least the widest run and at least 1200.
    /// </summary>
    public class StairsRambleCheckForm : Form
    {
        /// <summary>
        /// 每个梯段的踢面数范围
        /// </summary>
        public const int MinRisersOfRun = 3;
        public const int MaxRisersOfRun = 18;

        /// <summary>
        /// 休息平台的最小进深(mm)
        /// </summary>
        public const double MinLandingDepth = 1200;

        private readonly ExternalDataWrapper wrapper;
        private DataGridView dgvResult;
        private Button btnClose;

        public StairsRambleCheckForm(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (var stairs in wrapper.Doc.FilterElements<Stairs>())
            {
                foreach (var item in CheckStairs(stairs))
                {
                    dgvResult.Rows.Add(stairs.Id.IntegerValue, PositionText(item.Key), item.Value == null ? "合格" : "不合格", item.Value);
                }
            }
        }

        /// <summary>
        /// 检查一个楼梯：每个梯段一项StairRun，每个休息平台一项LandingHeight和一项LandingWidth；
        /// 值为不合格的说明，合格时为null
        /// </summary>
        public static List<KeyValuePair<StairCheckPosition, string>> CheckStairs(Stairs stairs)
        {
            var doc = stairs.Document;
            var result = new List<KeyValuePair<StairCheckPosition, string>>();
            var runs = doc.GetElementsT<StairsRun>(stairs.GetStairsRuns());
            foreach (var run in runs)
            {
                var risers = run.ActualRisersNumber;
                result.Add(new KeyValuePair<StairCheckPosition, string>(StairCheckPosition.StairRun,
                    risers < MinRisersOfRun || risers > MaxRisersOfRun
                        ? string.Format("梯段踢面数{0}，应在{1}至{2}之间", risers, MinRisersOfRun, MaxRisersOfRun) : null));
            }
            var runWidth = runs.Count > 0 ? runs.Max(r => r.ActualRunWidth).ConvertFromAPI() : 0;
            foreach (var landing in doc.GetElementsT<StairsLanding>(stairs.GetStairsLandings()))
            {
                var atRunTop = runs.Any(r => Math.Abs(r.TopElevation - landing.BaseElevation) < 1e-6);
                result.Add(new KeyValuePair<StairCheckPosition, string>(StairCheckPosition.LandingHeight,
                    atRunTop ? null : string.Format("休息平台标高{0}不在梯段顶部", Math.Round(landing.BaseElevation.ConvertFromAPI()))));

                var depth = LandingDepth(landing.GetFootprintBoundary()).ConvertFromAPI();
                var minDepth = Math.Max(runWidth, MinLandingDepth);
                result.Add(new KeyValuePair<StairCheckPosition, string>(StairCheckPosition.LandingWidth,
                    depth + 1e-6 < minDepth ? string.Format("休息平台进深{0}，应不小于{1}", Math.Round(depth), Math.Round(minDepth)) : null));
            }
            return result;
        }

        /// <summary>
        /// 平台轮廓外接矩形（沿第一条边方向）的短边
        /// </summary>
        private static double LandingDepth(CurveLoop boundary)
        {
            var curves = boundary.ToList();
            var along = (curves[0].StartPoint() - curves[0].EndPoint()).NewZ(0).Normalize();
            var across = XYZ.BasisZ.CrossProduct(along);
            var points = curves.Select(c => c.StartPoint()).ToList();
            var length = points.Max(p => p.DotProduct(along)) - points.Min(p => p.DotProduct(along));
            var width = points.Max(p => p.DotProduct(across)) - points.Min(p => p.DotProduct(across));
            return Math.Min(length, width);
        }

        private static string PositionText(StairCheckPosition position)
        {
            switch (position)
            {
                case StairCheckPosition.LandingHeight:
                    return "休息平台高度";
                case StairCheckPosition.StairRun:
                    return "梯段";
                case StairCheckPosition.LandingWidth:
                    return "休息平台进深";
                default:
                    return string.Empty;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dgvResult = new DataGridView();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.ReadOnly = true;
            this.dgvResult.Columns.Add("colStairs", "楼梯");
            this.dgvResult.Columns.Add("colPosition", "校核项");
            this.dgvResult.Columns.Add("colResult", "结果");
            this.dgvResult.Columns.Add("colMessage", "说明");
            this.dgvResult.Location = new System.Drawing.Point(12, 12);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.Size = new System.Drawing.Size(460, 300);
            this.dgvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(397, 320);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // StairsRambleCheckForm
            // 
            this.ClientSize = new System.Drawing.Size(484, 355);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.btnClose);
            this.Name = "StairsRambleCheckForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "楼梯校核";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
