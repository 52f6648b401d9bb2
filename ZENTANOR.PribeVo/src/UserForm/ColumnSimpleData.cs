/*
 * Builds a read-only view of one column's data: the constructor stores the five identifying
 * strings, creates the form's controls and icon, fetches the matching rows from
 * ColumnDealData.GetColumnProject, and passes them to the inherited InitViewer.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm
{
    /// <summary>
    /// 柱简表
    /// </summary>
    public partial class ColumnSimpleData : EntitySimpleForm
    {
        private string strColumnId = "";       //柱编号
        private string strStructFloor = "";    //楼层
        private string strClearHigh = "";      //净高
        private string strPositionType = "";   //角柱类型
        private string strUpAZNo = "";         //上下柱节点信息

        public ColumnSimpleData(string ColumnID, string StructFloor,
            string ClearHeight, string PositionType, string UpAZNo)
        {
            this.strColumnId = ColumnID;
            this.strStructFloor = StructFloor;
            this.strClearHigh = ClearHeight;
            this.strPositionType = PositionType;
            this.strUpAZNo = UpAZNo;

            // Runs after the fields are set and before the icon and viewer calls, which need the
            // created form.
            InitializeComponent();
            Icon = AppBaseInfo.AppIcon;

            DataRow[] dsColumnList = ColumnDealData.GetColumnProject(this.strColumnId,
                this.strStructFloor, this.strClearHigh, this.strPositionType, this.strUpAZNo);

            // The two flags are passed unchanged to the base class's InitViewer.
            InitViewer(dsColumnList, false, true);
        }
    }
}
