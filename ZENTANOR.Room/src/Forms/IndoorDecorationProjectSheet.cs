/*
 * Shows every room of the active Revit document in an editable grid of decoration quantities. On
 * request, it writes edited values back to the rooms and then builds a decoration schedule. OnLoad
 * fills a DataTable from room parameters and binds it to the grid; after that, each user cell edit
 * is recorded as a row/column pair in genericPairList. The sheet button replays those pairs inside
 * one transaction, converting lengths and areas to internal units, and then passes the wrapper to
 * IndoorDecorationClass. Reading the room list deletes zero-area rooms as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using C1.Win.C1FlexGrid;
using Microsoft.VisualC.StlClr;
using ZENTANOR.DotNetDll;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.Room.Forms
{
    public class IndoorDecorationProjectSheet : ModelessForm
    {
        /// <summary>
        /// Area columns are shown and entered in square meters, while length columns use the
        /// conversion calls without a unit argument.
        /// </summary>
        private const DisplayUnitType unit = DisplayUnitType.DUT_SQUARE_METERS;
        private System.ComponentModel.IContainer components;
        private Button btnSheet;
        private Button btnClose;
        private C1FlexGrid flexGrid;
        private ToolTip toolTip1;
        /// <summary>
        /// Edited cells as (DataTable row index, DataTable column index) pairs. This stays null
        /// while LoadData binds the grid, so CellChanged events raised by binding are ignored.
        /// </summary>
        private List<GenericPair<int, int>> genericPairList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndoorDecorationProjectSheet));
            this.btnSheet = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.flexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSheet
            // 
            this.btnSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSheet.Location = new System.Drawing.Point(766, 640);
            this.btnSheet.Name = "btnSheet";
            this.btnSheet.Size = new System.Drawing.Size(75, 23);
            this.btnSheet.TabIndex = 1;
            this.btnSheet.Text = "创建明细表";
            this.btnSheet.UseVisualStyleBackColor = true;
            this.btnSheet.Click += new System.EventHandler(this.btnSheet_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(950, 640);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // flexGrid
            // 
            this.flexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flexGrid.BackColor = System.Drawing.Color.White;
            this.flexGrid.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.flexGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.flexGrid.ExtendLastCol = true;
            this.flexGrid.Location = new System.Drawing.Point(0, 0);
            this.flexGrid.Name = "flexGrid";
            this.flexGrid.Rows.DefaultSize = 18;
            this.flexGrid.Size = new System.Drawing.Size(1294, 625);
            this.flexGrid.StyleInfo = resources.GetString("flexGrid.StyleInfo");
            this.flexGrid.TabIndex = 3;
            this.toolTip1.SetToolTip(this.flexGrid, resources.GetString("flexGrid.ToolTip"));
            this.flexGrid.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGrid_CellChanged);
            // 
            // IndoorDecorationProjectSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1294, 665);
            this.Controls.Add(this.flexGrid);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSheet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "IndoorDecorationProjectSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "室内装修明细表";
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public IndoorDecorationProjectSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each read runs GetEffectiveRooms, which opens and commits its own transaction that
        /// deletes zero-area rooms. Read it only when no other transaction on the document is open.
        /// </summary>
        List<Autodesk.Revit.DB.Architecture.Room> RoomList
        {
            get
            {
                //获取项目中所有有效的房间
                return wrapper.GetEffectiveRooms();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // LoadData runs before the list is created because binding the DataTable fires
            // CellChanged; the null list makes the handler discard those events, so only user
            // edits get recorded.
            this.LoadData();
            genericPairList = new List<GenericPair<int, int>>();
        }

        /// <summary>
        /// 加载房间的信息
        /// </summary>
        private void LoadData()
        {
            // Column order is relied on elsewhere: UpdateRoomData treats indexes above 11 as areas
            // and reads the room ID from index 20, and the edit lock below covers grid columns
            // under index 10.
            string[] columnHeader = new string[] { "编号", "名称", "标高", "上限", "周长", "房间标示高度", "门宽度", "墙裙高度", "楼板厚度", "顶棚高度", "墙装高度", "踢脚线长度", "墙毛面积", "墙扣门洞", "墙扣窗洞", "裙扣门洞", "裙扣窗洞", "墙装面积", "裙毛面积", "裙装面积","ID" };
            System.Data.DataTable dataTable = new System.Data.DataTable();
            foreach (string item in columnHeader)
            {
                System.Data.DataColumn dataColumn = new System.Data.DataColumn(item);
                dataTable.Columns.Add(dataColumn);
            }
            foreach (Autodesk.Revit.DB.Architecture.Room room in this.RoomList)
            {
                System.Data.DataRow roomRow = dataTable.NewRow();
                roomRow[0] = room.GetParameterString(BuiltInParameter.ROOM_NUMBER);
                roomRow[1] = room.GetParameterString(BuiltInParameter.ROOM_NAME);
                roomRow[2] = room.GetParameterElement(BuiltInParameter.ROOM_LEVEL_ID).Name;
                roomRow[3] = room.GetParameterElement(BuiltInParameter.ROOM_UPPER_LEVEL).Name;
                roomRow[4] = room.GetParameterString(BuiltInParameter.ROOM_PERIMETER);
                roomRow[5] = room.GetParameterString(BuiltInParameter.ROOM_HEIGHT);
                // Custom parameters are read by name and formatted to two decimals, so 1.234 shows
                // as "1.23". Indexes 6 to 11 are lengths and 12 to 19 are areas in square meters.
                roomRow[6] = room.GetParameterDouble("门宽度").ConvertFromAPI().ToString("f2");
                roomRow[7] = room.GetParameterDouble("墙裙高度").ConvertFromAPI().ToString("f2");
                roomRow[8] = room.GetParameterDouble("楼板厚度").ConvertFromAPI().ToString("f2");
                roomRow[9] = room.GetParameterDouble("顶棚高度").ConvertFromAPI().ToString("f2");
                roomRow[10] = room.GetParameterDouble("墙装高度").ConvertFromAPI().ToString("f2");
                roomRow[11] = room.GetParameterDouble("踢脚线长度").ConvertFromAPI().ToString("f2");
                roomRow[12] = room.GetParameterDouble("墙毛面积").ConvertFromAPI(unit).ToString("f2");
                roomRow[13] = room.GetParameterDouble("墙扣门洞").ConvertFromAPI(unit).ToString("f2");
                roomRow[14] = room.GetParameterDouble("墙扣窗洞").ConvertFromAPI(unit).ToString("f2");
                roomRow[15] = room.GetParameterDouble("裙扣门洞").ConvertFromAPI(unit).ToString("f2");
                roomRow[16] = room.GetParameterDouble("裙扣窗洞").ConvertFromAPI(unit).ToString("f2");
                roomRow[17] = room.GetParameterDouble("墙装面积").ConvertFromAPI(unit).ToString("f2");
                roomRow[18] = room.GetParameterDouble("裙毛面积").ConvertFromAPI(unit).ToString("f2");
                roomRow[19] = room.GetParameterDouble("裙装面积").ConvertFromAPI(unit).ToString("f2");
                // The element ID is stored in the last column, which is hidden in the grid, so
                // UpdateRoomData can find the room again from a DataTable row.
                roomRow[20] = room.Id.IntegerValue.ToString();
                dataTable.Rows.Add(roomRow);
            }
            this.flexGrid.DataSource = dataTable;
            int cols = this.flexGrid.Cols.Count;
            // Hides the last grid column, which holds the room ID.
            this.flexGrid.Cols[cols - 1].Visible = false;
            for (int i = 0; i < cols; i++)
            {
                // Grid columns below index 10 are read-only; the rest are typed as double so that
                // edits are entered as numbers.
                if (i < 10)
                {
                    this.flexGrid.Cols[i].AllowEditing = false;
                }
                else
                {
                    this.flexGrid.Cols[i].DataType = typeof(double);

                }
                this.flexGrid.Cols[i].StyleNew.Border.Color = System.Drawing.Color.Black;
                this.flexGrid.Cols[i].StyleNew.Border.Style = BorderStyleEnum.Flat;
            }
        }
        /// <summary>
        /// 创建明细表
        /// </summary>
        /// <param name="sender">无用</param>
        /// <param name="e">无用</param>
        private void btnSheet_Click(object sender, EventArgs e)
        {
            //若房间信息有变更则更新之
            if (genericPairList.Count > 0)
            {
                // Pending grid edits are written to the rooms first, so the schedule is built from
                // the edited values.
                UpdateRoomData();
            }
            IndoorDecorationClass indoorDecoClass = new IndoorDecorationClass(wrapper);
            indoorDecoClass.CreateDecorationPojectSheet();
        }

        /// <summary>
        /// 更新房间信息
        /// </summary>
        private void UpdateRoomData()
        {
            System.Data.DataTable dt = this.flexGrid.DataSource as System.Data.DataTable;
            // The room list is fetched before trans.Start because RoomList opens its own
            // transaction, and Revit does not allow a second transaction to start while one is
            // open on the document.
            List<Autodesk.Revit.DB.Architecture.Room> list = RoomList;
            Transaction trans = new Transaction(wrapper.Doc, "UpdateRoomdata");
            trans.Start();
            try
            {
                // Every recorded pair is replayed, duplicates included. The value is read back
                // from the DataTable, so a cell edited twice is written twice with its final
                // value.
                foreach (GenericPair<int, int> pair in genericPairList)
                {
                    int rowIndex = pair.first;
                    int colIndex = pair.second;
                    //找到行对应的Room对象
                    Autodesk.Revit.DB.Architecture.Room room = list.Find(p => p.Id.IntegerValue.ToString() == dt.Rows[rowIndex][20].ToString());
                    // The DataTable column name is used as the Revit parameter name, so headers of
                    // editable columns must match the parameter names exactly.
                    string filed = dt.Columns[colIndex].ColumnName;
                    string value = dt.Rows[rowIndex][colIndex].ToString();
                    //第11列之后为面积列，按平方米换算，其余按长度换算
                    if (colIndex > 11)
                    {
                        room.SetParameter(filed, value.ToDouble().ConvertToAPI(unit));
                    }
                    else
                    {
                        room.SetParameter(filed, value.ToDouble().ConvertToAPI());
                    }
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back every recorded edit, not only the failing one, and the
                // exception is reported to the user.
                trans.RollBack();
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// FlexGrid中数据发生变化保存至集合中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flexGrid_CellChanged(object sender, RowColEventArgs e)
        {
            if (genericPairList == null)
            {
                return;
            }
            //这里要注意该数据行或数据列有隐藏的表格，需要相应处理
            System.Data.DataRow changedRow = ((System.Data.DataRowView)this.flexGrid.Rows[e.Row].DataSource).Row;
            // Grid columns sit one ahead of DataTable columns, so e.Col - 1 gives the DataTable
            // index. The row index comes from the bound DataRow rather than e.Row, because grid
            // rows and DataTable rows need not share indexes.
            GenericPair<int, int> pair = new GenericPair<int, int>(changedRow.Table.Rows.IndexOf(changedRow), e.Col - 1);
            genericPairList.Add(pair);
        }
    }

}
