using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.Roof.TigWindows
{
    /// <summary>
    /// 老虎窗设置：从族库选择老虎窗族及类型
    /// </summary>
    public class TigWindow1 : ModelessForm
    {
        /// <summary>
        /// parentHandle：主窗口句柄；isEdit：编辑状态
        /// </summary>
        public TigWindow1(IntPtr parentHandle, bool isEdit)
        {
            InitializeComponent();
            dbFamilyLoad1.LoadData(DbClassGroups.TigWindow);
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

        #region 界面
        private ZENTANOR.RevitBaseDll.UserControls.DBFamilyLoad dbFamilyLoad1;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.dbFamilyLoad1 = new ZENTANOR.RevitBaseDll.UserControls.DBFamilyLoad { Name = "dbFamilyLoad1", Location = new System.Drawing.Point(2, 2), Size = new System.Drawing.Size(469, 243) };
            this.btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(310, 252), Size = new System.Drawing.Size(75, 23) };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(391, 252), Size = new System.Drawing.Size(75, 23) };
            this.SuspendLayout();
            this.Controls.Add(this.dbFamilyLoad1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 283);
            this.Name = "TigWindow1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "老虎窗";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
