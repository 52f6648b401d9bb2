using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace ZENTANOR.FrameSection
{
    /// <summary>
    /// 标准型钢规格选择：按钢型列出钢型标准库中的规格，确定后给出所选钢型、型号和规格参数。
    /// </summary>
    public class StandrdSteelDatailForm : Form
    {
        private ComboBox cboSteelType;
        private DataGridView dgvModel;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="steelType">调用的构件类型</param>
        /// <param name="strModelNo">当前的型号，打开时选中</param>
        public StandrdSteelDatailForm(StandardSteelType steelType, string strModelNo)
        {
            this.SteelType = steelType;
            this.SteelModelNo = strModelNo;
            InitializeComponent();
        }

        /// <summary>
        /// 构件类型
        /// </summary>
        public StandardSteelType SteelType { get; private set; }

        /// <summary>
        /// 钢型名称（如 热轧普通工字钢）
        /// </summary>
        public string SteelTypeName { get; set; }

        /// <summary>
        /// 型号（如 GB-I10）
        /// </summary>
        public string SteelModelNo { get; set; }

        /// <summary>
        /// 所选型号的规格参数，取消时为null
        /// </summary>
        public Dictionary<string, object> modelType;

        private void InitializeComponent()
        {
            this.cboSteelType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 12, Width = 260 };
            this.dgvModel = new DataGridView
            {
                Left = 12, Top = 42, Width = 460, Height = 300,
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            this.btnOK = new Button { Name = "btnOK", Text = "确定", Left = 316, Top = 352, Width = 75 };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 397, Top = 352, Width = 75, DialogResult = DialogResult.Cancel };
            this.cboSteelType.SelectedIndexChanged += new EventHandler(cboSteelType_SelectedIndexChanged);
            this.dgvModel.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnOK_Click(s, e); };
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.AddRange(new Control[] { this.cboSteelType, this.dgvModel, this.btnOK, this.btnCancel });
            this.Text = "标准型钢规格";
            this.ClientSize = new System.Drawing.Size(484, 387);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Load += new EventHandler(StandrdSteelDatailForm_Load);
        }

        private void StandrdSteelDatailForm_Load(object sender, EventArgs e)
        {
            // 钢型取自钢型标准库各钢型结点的Name属性
            foreach (XmlNode node in StandardSteelHelper.SteelXmlData.DocumentElement.ChildNodes)
            {
                if (node.Attributes != null && node.Attributes["Name"] != null)
                    this.cboSteelType.Items.Add(node.Attributes["Name"].Value);
            }
            int index = string.IsNullOrEmpty(this.SteelTypeName) ? -1 : this.cboSteelType.FindStringExact(this.SteelTypeName);
            this.cboSteelType.SelectedIndex = index >= 0 ? index : (this.cboSteelType.Items.Count > 0 ? 0 : -1);
        }

        private void cboSteelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable table = StandardSteelHelper.GetModelTable(this.cboSteelType.SelectedItem.ToString());
            this.dgvModel.DataSource = table;
            foreach (DataGridViewRow row in this.dgvModel.Rows)
            {
                if (Equals(row.Cells[0].Value, this.SteelModelNo))
                {
                    row.Selected = true;
                    this.dgvModel.CurrentCell = row.Cells[0];
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cboSteelType.SelectedIndex < 0 || this.dgvModel.CurrentRow == null)
            {
                MessageBox.Show("请选择型号！", this.Text);
                return;
            }
            this.SteelTypeName = this.cboSteelType.SelectedItem.ToString();
            this.SteelModelNo = this.dgvModel.CurrentRow.Cells[0].Value.ToString();
            this.modelType = StandardSteelHelper.GetModelParameter(this.SteelTypeName, this.SteelModelNo);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
