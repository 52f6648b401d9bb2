using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.Roof.Steps
{
    /// <summary>
    /// 坡道设置：从族库选择坡道族及类型，设置底部标高与偏移
    /// </summary>
    public class Step1 : ModelessForm
    {
        /// <summary>
        /// parentHandle：主窗口句柄；isEdit：编辑状态
        /// </summary>
        public Step1(IntPtr parentHandle, bool isEdit)
        {
            InitializeComponent();
            dbFamilyLoad1.LoadData(DbClassGroups.Step);
            LoadLevel(cmbLevel, true);
        }

        /// <summary>
        /// 所选族的分类，如“基于墙”
        /// </summary>
        public string typeName
        {
            get { return dbFamilyLoad1.ClassName; }
        }

        /// <summary>
        /// 所选族的文件
        /// </summary>
        public string RfaFile
        {
            get { return dbFamilyLoad1.RfaFile; }
        }

        /// <summary>
        /// 所选族类型的参数
        /// </summary>
        public string GetTypeParams(out Dictionary<string, object> dicPara)
        {
            return dbFamilyLoad1.GetTypeParams(out dicPara);
        }

        /// <summary>
        /// 底部标高
        /// </summary>
        public Level BaseLevel
        {
            get { return cmbLevel.GetTagItemT<Level>(); }
        }

        /// <summary>
        /// 相对底部标高的偏移（毫米）
        /// </summary>
        public double Offset
        {
            get
            {
                double value;
                return double.TryParse(txtOffset.Text, out value) ? value : 0;
            }
        }

        #region 界面
        private ZENTANOR.RevitBaseDll.UserControls.DBFamilyLoad dbFamilyLoad1;
        private ComboBox cmbLevel;
        private TextBox txtOffset;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.dbFamilyLoad1 = new ZENTANOR.RevitBaseDll.UserControls.DBFamilyLoad { Name = "dbFamilyLoad1", Location = new System.Drawing.Point(2, 2), Size = new System.Drawing.Size(469, 243) };
            this.cmbLevel = new ComboBox { Name = "cmbLevel", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(64, 252), Size = new System.Drawing.Size(140, 20) };
            this.txtOffset = new TextBox { Name = "txtOffset", Text = "0", Location = new System.Drawing.Point(286, 252), Size = new System.Drawing.Size(100, 21) };
            this.Controls.Add(new Label { Text = "底部标高", Location = new System.Drawing.Point(8, 255), AutoSize = true });
            this.Controls.Add(new Label { Text = "偏移", Location = new System.Drawing.Point(250, 255), AutoSize = true });
            this.Controls.Add(this.cmbLevel);
            this.Controls.Add(this.txtOffset);
            this.btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(310, 282), Size = new System.Drawing.Size(75, 23) };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(391, 282), Size = new System.Drawing.Size(75, 23) };
            this.SuspendLayout();
            this.Controls.Add(this.dbFamilyLoad1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 313);
            this.Name = "Step1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "坡道";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
