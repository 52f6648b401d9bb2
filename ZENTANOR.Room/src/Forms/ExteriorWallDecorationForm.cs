using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Room.HelperClass;

namespace ZENTANOR.Room.Forms
{
    /// <summary>
    /// 外墙装修设置：为所选标高上的外墙设置外墙面作法与外墙保温作法；关闭时生成外墙装修表
    /// </summary>
    public class ExteriorWallDecorationForm : ModelessForm
    {
        private SqlHelper sqlHelper;

        public ExteriorWallDecorationForm()
        {
            sqlHelper = new SqlHelper();
            InitializeComponent();
        }

        /// <summary>
        /// 标高名称
        /// </summary>
        public string LevelName
        {
            get { return cmbLevel.Text; }
        }

        /// <summary>
        /// 外墙面作法
        /// </summary>
        public string WallFacePractice
        {
            get { return cmbWallFace.Text; }
        }

        /// <summary>
        /// 外墙保温作法
        /// </summary>
        public string WallHeatPractice
        {
            get { return cmbWallHeat.Text; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (Level level in wrapper.Doc.GetLevels())
            {
                cmbLevel.Items.Add(level.Name);
            }
            if (wrapper.Doc.ActiveView.GenLevel != null)
            {
                cmbLevel.SelectedItem = wrapper.Doc.ActiveView.GenLevel.Name;
            }
            LoadPractise(cmbWallFace, "外墙面作法");
            LoadPractise(cmbWallHeat, "外墙保温作法");
        }

        private void LoadPractise(ComboBox comboBox, string practiseName)
        {
            foreach (DataRow row in sqlHelper.GetParctiseTable(practiseName).Rows)
            {
                comboBox.Items.Add(row[0].ToString());
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 确定添加
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ExteriorWallDecorationClass exterior = new ExteriorWallDecorationClass(wrapper, this);
            exterior.Execute();
        }

        /// <summary>
        /// 生成外墙装修表并关闭
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ExteriorWallDecorationClass exterior = new ExteriorWallDecorationClass(wrapper);
            exterior.CreateViewSchedule();
            DialogResult = DialogResult.Cancel;
        }

        #region 界面
        private ComboBox cmbLevel;
        private ComboBox cmbWallFace;
        private ComboBox cmbWallHeat;
        private Button btnOK;
        private Button btnCancel;

        private ComboBox AddRow(string name, string label, int row)
        {
            Controls.Add(new Label { Text = label, Location = new System.Drawing.Point(12, 17 + row * 30), AutoSize = true });
            ComboBox comboBox = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(96, 14 + row * 30), Size = new System.Drawing.Size(180, 20) };
            Controls.Add(comboBox);
            return comboBox;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            cmbLevel = AddRow("cmbLevel", "标高", 0);
            cmbWallFace = AddRow("cmbWallFace", "外墙面作法", 1);
            cmbWallHeat = AddRow("cmbWallHeat", "外墙保温作法", 2);
            btnOK = new Button { Name = "btnOK", Text = "确定", Location = new System.Drawing.Point(120, 108), Size = new System.Drawing.Size(75, 23) };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button { Name = "btnCancel", Text = "生成装修表", Location = new System.Drawing.Point(201, 108), Size = new System.Drawing.Size(75, 23) };
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(290, 143);
            Name = "ExteriorWallDecorationForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "外墙装修设置";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
