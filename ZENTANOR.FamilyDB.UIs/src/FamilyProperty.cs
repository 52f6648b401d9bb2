using System.Windows.Forms;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 族或族类型的属性；IsHistoryProperty时只读
    /// </summary>
    public class FamilyProperty : UserControl
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid();

        public FamilyProperty()
        {
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.ToolbarVisible = false;
            this.Controls.Add(propertyGrid);
        }

        /// <summary>是否为历史族的属性</summary>
        public bool IsHistoryProperty { get; set; }

        /// <summary>
        /// 显示族类型的属性，没有类型时显示族的属性
        /// </summary>
        public void LoadData(DbFamilyData dbFamily, DbFamilyTypeData dbFamilyType)
        {
            propertyGrid.Enabled = !IsHistoryProperty;
            propertyGrid.SelectedObject = dbFamilyType != null ? (object)dbFamilyType : dbFamily;
        }
    }
}
