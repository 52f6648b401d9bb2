using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 族的参数定义
    /// </summary>
    public class FamilyParams : BaseForm
    {
        private readonly DbFamilyData dbFamily;
        private readonly DataGridView gdvParams = new DataGridView();

        public FamilyParams(DbFamilyData dbFamily)
        {
            this.dbFamily = dbFamily;
            this.Text = "族参数：" + dbFamily.FamilyName;
            this.ClientSize = new System.Drawing.Size(520, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            gdvParams.Dock = DockStyle.Fill;
            gdvParams.ReadOnly = true;
            gdvParams.AllowUserToAddRows = false;
            gdvParams.Columns.Add("DefName", "参数名");
            gdvParams.Columns.Add("DisplayName", "显示名");
            gdvParams.Columns.Add("DefParameterType", "参数类型");
            gdvParams.Columns.Add("IsInstance", "实例参数");
            gdvParams.Columns.Add("DefaultValue", "默认值");
            this.Controls.Add(gdvParams);
        }

        protected override void InitializeData()
        {
            foreach (DbFamilyParamDefData p in ManageObjects.SqlDataBase.GetFamilyParamDefDatas(dbFamily.XDataType, dbFamily.Family_ID))
            {
                gdvParams.Rows.Add(p.DefName, p.DisplayName, p.DefParameterType, p.IsInstance ? "是" : "否", p.DefaultValue);
            }
        }
    }
}
