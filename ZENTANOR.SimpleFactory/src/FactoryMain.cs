using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.SimpleFactory
{
    /// <summary>
    /// 简单厂房主界面：左侧选择零件页（标高、墙、屋顶、门），右侧面板显示该页；上方填写厂房主体尺寸。
    /// “放置”以 OK 关闭，由命令调用 Initial 放置当前页的零件；门页的“创建”以 Retry 关闭，由命令调用
    /// CreateDoor。命令在每次放置后重新显示同一实例。
    /// </summary>
    public class FactoryMain : Form
    {
        private ExternalDataWrapper wrapper;
        private FactoryData factoryData = new FactoryData();
        private LevelForm levelForm;
        private WallForm wallForm;
        private RoofForm roofForm;
        private DoorForm doorForm;

        public FactoryMain(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            InitializeComponent();
            IsDialog = true;
            UpdateData();
            lstParts.SelectedIndex = 0;
        }

        /// <summary>
        /// 是否以对话框显示（命令在放置零件前置为 false）
        /// </summary>
        public bool IsDialog { get; set; }

        /// <summary>
        /// 创建的是窗（true）还是门（false）
        /// </summary>
        public bool IsWindow { get; set; }

        /// <summary>
        /// 放置当前页的零件：刷新共用数据，检测页面数据，删除已有零件后创建
        /// </summary>
        public void Initial()
        {
            UpdateData();
            ISimpleFactory part = pnlPart.Controls.Count > 0 ? pnlPart.Controls[0] as ISimpleFactory : null;
            if (part == null || !part.CheckFormData())
            {
                return;
            }
            if (part.DeleteExist())
            {
                part.Create();
            }
        }

        /// <summary>
        /// 按门页的设置在所选墙上创建门
        /// </summary>
        public void CreateDoor()
        {
            if (doorForm != null)
            {
                doorForm.Create();
            }
        }

        /// <summary>
        /// 创建窗：零件页中没有窗页，没有页面以 Ignore 关闭对话框，这里没有可创建的内容
        /// </summary>
        public void CreateWindow()
        {
        }

        /// <summary>
        /// 主体尺寸写入共用数据，已打开的页把各自的数据写入
        /// </summary>
        private void UpdateData()
        {
            factoryData.KaiJianCount = (int)txtKaiJianCount.Text.ToDouble();
            factoryData.KaiJianLen = txtKaiJianLen.Text.ToDouble();
            factoryData.JinShenCount = (int)txtJinShenCount.Text.ToDouble();
            factoryData.JinShenLen = txtJinShenLen.Text.ToDouble();
            factoryData.SlopeAngle = txtSlope.Text.ToDouble().ToRadian();
            factoryData.BeamSum = txtBeamSum.Text.ToDouble();
            factoryData.BeamOffset = txtBeamOffset.Text.ToDouble();
            if (levelForm != null && levelForm.Created)
            {
                levelForm.UpdateFactoryData(factoryData);
            }
            if (roofForm != null)
            {
                roofForm.UpdateFactoryData(factoryData);
            }
            if (wallForm != null)
            {
                wallForm.UpdateFactoryData(factoryData);
            }
        }

        private void lstParts_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateData();
            Control part = null;
            switch (lstParts.SelectedIndex)
            {
                case 0:
                    part = levelForm ?? (levelForm = new LevelForm(wrapper));
                    break;
                case 1:
                    part = wallForm ?? (wallForm = new WallForm(wrapper, factoryData));
                    break;
                case 2:
                    part = roofForm ?? (roofForm = new RoofForm(wrapper, factoryData));
                    break;
                case 3:
                    part = doorForm ?? (doorForm = new DoorForm(wrapper));
                    break;
            }
            pnlPart.Controls.Clear();
            if (part != null)
            {
                pnlPart.Controls.Add(part);
            }
        }

        #region 界面
        private ListBox lstParts;
        private Panel pnlPart;
        private TextBox txtKaiJianCount;
        private TextBox txtKaiJianLen;
        private TextBox txtJinShenCount;
        private TextBox txtJinShenLen;
        private TextBox txtSlope;
        private TextBox txtBeamSum;
        private TextBox txtBeamOffset;
        private Button btnOK;
        private Button btnCancel;

        private TextBox AddField(string name, string label, string text, int index)
        {
            int x = 8 + (index % 4) * 140;
            int y = 8 + (index / 4) * 28;
            Controls.Add(new Label { Text = label, Location = new Point(x, y + 3), Size = new Size(70, 12) });
            TextBox box = new TextBox { Name = name, Text = text, Location = new Point(x + 72, y), Size = new Size(60, 21) };
            Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtKaiJianCount = AddField("txtKaiJianCount", "开间数量", "6", 0);
            txtKaiJianLen = AddField("txtKaiJianLen", "开间长度", "6000", 1);
            txtJinShenCount = AddField("txtJinShenCount", "进深数量", "1", 2);
            txtJinShenLen = AddField("txtJinShenLen", "进深长度", "24000", 3);
            txtSlope = AddField("txtSlope", "屋面角度", "5", 4);
            txtBeamSum = AddField("txtBeamSum", "檐口梁顶", "8000", 5);
            txtBeamOffset = AddField("txtBeamOffset", "外天沟墙顶", "1000", 6);

            lstParts = new ListBox { Name = "lstParts", Location = new Point(8, 68), Size = new Size(100, 395) };
            lstParts.Items.AddRange(new object[] { "标高", "墙", "屋顶", "门" });
            lstParts.SelectedIndexChanged += new EventHandler(lstParts_SelectedIndexChanged);
            pnlPart = new Panel { Name = "pnlPart", Location = new Point(114, 68), Size = new Size(410, 395) };
            btnOK = new Button { Name = "btnOK", Text = "放置", DialogResult = DialogResult.OK, Location = new Point(368, 470), Size = new Size(75, 23) };
            btnCancel = new Button { Name = "btnCancel", Text = "关闭", DialogResult = DialogResult.Cancel, Location = new Point(449, 470), Size = new Size(75, 23) };
            Controls.Add(lstParts);
            Controls.Add(pnlPart);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(532, 501);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "FactoryMain";
            Text = "简单厂房";
            ResumeLayout(false);
        }
        #endregion
    }
}
