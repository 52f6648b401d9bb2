using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.T3ptToRevit.UserListDatas;

namespace ZENTANOR.T3ptToRevit.Forms
{
    /// <summary>
    /// 实况工作台：按构件类型列出模型中的构件统计（表头取自构件统计表.xml），可生成明细表，
    /// 也可暂时离开去查看图元（由“返回清单列表”回到这里）
    /// </summary>
    public class ViewScheduleList : Form
    {
        private ListBox lstType;
        private C1FlexGrid c1FlexGrid2;
        private Button btnSchedule;
        private Button btnView;
        private Button btnClose;
        private Panel pnlButtons;

        /// <summary>
        /// 统计类型：显示名称、表头名称（构件统计表.xml 中的 Paramter）与统计数据
        /// </summary>
        private readonly List<Tuple<string, string, Func<ExternalDataWrapper, BaseListData>>> types =
            new List<Tuple<string, string, Func<ExternalDataWrapper, BaseListData>>>
        {
            Tuple.Create<string, string, Func<ExternalDataWrapper, BaseListData>>("现浇混凝土柱", "CColumn", w => new CColumnData(w)),
            Tuple.Create<string, string, Func<ExternalDataWrapper, BaseListData>>("现浇混凝土梁", "CBeam", w => new CBeamData(w)),
            Tuple.Create<string, string, Func<ExternalDataWrapper, BaseListData>>("型钢柱", "PBColumn", w => new PBColumnData(w)),
            Tuple.Create<string, string, Func<ExternalDataWrapper, BaseListData>>("型钢梁", "PBBeam", w => new PBBeamData(w)),
            Tuple.Create<string, string, Func<ExternalDataWrapper, BaseListData>>("外墙", "ExteriorWall", w => new ExteriorWallData(w)),
            Tuple.Create<string, string, Func<ExternalDataWrapper, BaseListData>>("内墙", "InteriorWall", w => new InteriorWallData(w)),
            Tuple.Create<string, string, Func<ExternalDataWrapper, BaseListData>>("楼梯", "Stairs", w => new StairsData(w)),
        };

        private BaseListData current;

        public ViewScheduleList()
        {
            InitializeComponent();
            types.ForEach(p => lstType.Items.Add(p.Item1));
        }

        /// <summary>
        /// 当前列出的统计
        /// </summary>
        public C1FlexGrid Grid { get { return c1FlexGrid2; } }

        private void lstType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstType.SelectedIndex < 0)
            {
                return;
            }
            var type = types[lstType.SelectedIndex];
            try
            {
                current = type.Item3(ExternalDataWrapper.Current);
                current.Initial(c1FlexGrid2, type.Item2, string.Empty);
            }
            catch (Exception ex)
            {
                current = null;
                MessageShow.Show(ex);
            }
        }

        private void btnSchedule_Click(object sender, EventArgs e)
        {
            if (current == null)
            {
                return;
            }
            try
            {
                current.ScheduleCreat(types[lstType.SelectedIndex].Item1);
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
            }
        }

        /// <summary>
        /// 关闭列表（模态对话框隐藏即结束），打开“返回清单列表”窗口，查看完图元后由它再打开本窗口
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            IWin32Window owner = Owner;
            Hide();
            new ReturnList(this).Show(owner);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lstType = new ListBox();
            this.c1FlexGrid2 = new C1FlexGrid();
            this.pnlButtons = new Panel();
            this.btnSchedule = new Button();
            this.btnView = new Button();
            this.btnClose = new Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            this.lstType.Dock = DockStyle.Left;
            this.lstType.Name = "lstType";
            this.lstType.Width = 140;
            this.lstType.SelectedIndexChanged += new EventHandler(lstType_SelectedIndexChanged);
            this.c1FlexGrid2.Dock = DockStyle.Fill;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 36;
            this.pnlButtons.Controls.Add(this.btnSchedule);
            this.pnlButtons.Controls.Add(this.btnView);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.btnSchedule.Location = new System.Drawing.Point(8, 6);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(93, 23);
            this.btnSchedule.Text = "生成明细表";
            this.btnSchedule.Click += new EventHandler(btnSchedule_Click);
            this.btnView.Location = new System.Drawing.Point(107, 6);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(93, 23);
            this.btnView.Text = "查看图元";
            this.btnView.Click += new EventHandler(btnView_Click);
            this.btnClose.Location = new System.Drawing.Point(206, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 420);
            this.Controls.Add(this.c1FlexGrid2);
            this.Controls.Add(this.lstType);
            this.Controls.Add(this.pnlButtons);
            this.Name = "ViewScheduleList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "实况工作台";
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
