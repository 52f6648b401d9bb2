/*
 * Holds a fixed dialog for editing the wall openings passed to SetElementList. Each opening's
 * shape, size, depth and height above its host can be changed. A five-row grid holds the values,
 * using the PARAM_* indices as row positions. The first opening's family and type parameters fill
 * the grid. On confirm, one transaction asks GetSymbol for a matching rectangular or circular
 * family type, assigns it to every opening, regenerates, then moves each opening vertically to the
 * requested bottom height. Radio and checkbox state decide which rows show, which family is used,
 * and whether depth comes from the grid or from each host wall's width.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitWall.Openings
{
    public class OpeningEdit : System.Windows.Forms.Form
    {
        /// <summary>
        /// Row indices into dgvSectionPara; they must match the order in which LoadInitData adds
        /// rows, since every read and write addresses rows by these numbers.
        /// </summary>
        const int PARAM_WIDTH = 0;
        const int PARAM_HEIGHT = 1;
        const int PARAM_R = 2;
        const int PARAM_LOWERHEIGHT = 3;
        const int PARAM_DEEPTH = 4;

        /// <summary>
        /// Openings being edited; assigned only by SetElementList and checked for null before the
        /// confirm handler touches the model.
        /// </summary>
        public List<FamilyInstance> m_Holes;
        /// <summary>
        /// Taken from the first opening, so it stays null until SetElementList receives a non-empty
        /// list, and GetOpenSymbol then returns null.
        /// </summary>
        Document m_Doc;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rbCircle;
        public System.Windows.Forms.RadioButton rbRect;
        private System.Windows.Forms.GroupBox gbPara;
        public System.Windows.Forms.DataGridView dgvSectionPara;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamName;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend ParamValue;
        public System.Windows.Forms.CheckBox chkDCWall;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnYes;

        public OpeningEdit()
        {
            InitializeComponent();
            ////////////////数据定位
            this.LoadInitData();
            //点击取消选择“矩形洞口”
            this.rbRect.Checked = false;
            // With both shapes unchecked, the following ChangeSelect hides all five rows until a
            // shape is chosen or SetElementList checks one.
            this.rbCircle.Checked = false;

            //datagridview去掉选中颜色
            this.dgvSectionPara.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.dgvSectionPara.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.ChangeSelect();
        }

        /// <summary>
        /// 设置编辑列表以及显示现在值
        /// </summary>
        /// <param name="lists"></param>
        public void SetElementList(List<FamilyInstance> lists)
        {
            m_Holes = lists;
            // Only the first opening is read, so with a mixed selection the grid shows that
            // opening's shape and sizes and the edit is applied to all of them.
            if (lists.Count > 0)
            {
                FamilyInstance first = lists[0];
                m_Doc = first.Document;
                Family fy = first.GetFamily();
                // Setting Checked raises rbRect_CheckedChanged, so row visibility updates here. A
                // family named neither literal leaves both radios unchecked, and GetSymbol then
                // returns null.
                this.rbRect.Checked = fy.Name == "矩形洞口";
                if (this.rbRect.Checked)
                {
                    this.GetRectSymbolValue(first.Symbol);
                }

                this.rbCircle.Checked = fy.Name == "圆形洞口";
                if (this.rbCircle.Checked)
                {
                    this.GetCircleSymbolValue(first.Symbol);
                }
                // Row 3 is PARAM_LOWERHEIGHT; the offset is filled for both shapes.
                this.dgvSectionPara.Rows[3].Cells["ParamValue"].Value = GetLowerHeight(first).ConvertFromAPI().Round();
            }
        }

        double GetLowerHeight(FamilyInstance fiHole)
        {
            // Offset of the opening's bounding-box bottom above its host's bounding-box bottom, in
            // API units. For example, a bottom at Z 3.0 on a host whose bottom is 1.0 gives 2.0.
            return fiHole.get_BoundingBox(null).Min.Z - fiHole.Host.get_BoundingBox(null).Min.Z;
        }
        /// <summary>
        /// 获取矩形洞口尺寸
        /// </summary>
        /// <param name="fs"></param>
        void GetRectSymbolValue(FamilySymbol fs)
        {
            this.dgvSectionPara.Rows[PARAM_WIDTH].Cells["ParamValue"].Value = fs.GetParameterDoubleMm("长度L");
            this.dgvSectionPara.Rows[PARAM_HEIGHT].Cells["ParamValue"].Value = fs.GetParameterDoubleMm("宽度B");
            this.dgvSectionPara.Rows[PARAM_DEEPTH].Cells["ParamValue"].Value = fs.GetParameterDoubleMm("洞深h");
        }

        /// <summary>
        /// 获取圆形洞口尺寸
        /// </summary>
        /// <param name="fs"></param>
        void GetCircleSymbolValue(FamilySymbol fs)
        {
            this.dgvSectionPara.Rows[PARAM_R].Cells["ParamValue"].Value = fs.GetParameterDoubleMm("洞口半径r");//这是半径
            this.dgvSectionPara.Rows[PARAM_DEEPTH].Cells["ParamValue"].Value = fs.GetParameterDoubleMm("洞口深度h");//族的参数名称不一样 墙上洞口的洞深度为 “洞口深度h”，这是深度
        }

        /// <summary>
        /// 获取圆形预留洞口族
        /// </summary>
        /// <param name="r">直径值</param>
        /// <param name="deep">深度</param>
        /// <returns></returns>
        FamilySymbol GetRoundWallOpenSymbol(double r, double deep)//预留洞口圆
        {
            string familyName = "圆形洞口";
            // Type name is built from the numbers, so each size pair maps to one type name; 400
            // and 100 give "400mm直径 100mm深度". The r argument here is the diameter that
            // SetSymbolDeepth computes as twice the radius row.
            string typeName = r + "mm直径 " + deep + "mm深度";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("洞口直径D", r.ConvertToAPI());
            param.Add("洞口深度h", deep.ConvertToAPI());
            return GetOpenSymbol(familyName, typeName, param);
        }

        /// <summary>
        /// 获取矩形预留洞口族
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        FamilySymbol GetRectWallOpenSymbol(double width, double height, double deep)//预留洞口方
        {
            string familyName = "矩形洞口";
            // Order is height, width, depth: width 900, height 2100 and depth 100 give
            // "2100x900x100".
            string typeName = height + "x" + width + "x" + deep;

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("长度L", width.ConvertToAPI());
            param.Add("宽度B", height.ConvertToAPI());
            param.Add("洞深h", deep.ConvertToAPI());

            return GetOpenSymbol(familyName, typeName, param);
        }

        FamilySymbol GetOpenSymbol(string strFamilyName, string strTypeName, Dictionary<string, object> param)
        {
            //查找族
            string familyPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\洞口\" + strFamilyName + ".rfa");
            BuiltInCategory bCat = BuiltInCategory.OST_GenericModel;//公制常规模型
            FamilySymbol fysb = null;
            if (m_Doc != null)
            {
                fysb = m_Doc.GetFamilySymbol(familyPath, bCat, strTypeName, param);
            }
            return fysb;
        }

        // 窗体初始化数据填充
        private void LoadInitData()
        {
            // DataTable only stages name, default and choice list for each row before they are
            // copied into the grid cells.
            DataTable table = new DataTable();
            table.Columns.Add("ParamName", typeof(string));
            table.Columns.Add("DefaultValue", typeof(string));
            table.Columns.Add("ParamValue", typeof(object));
            //!!!!!!!!!!!!!!应该为OnEnter
            if (this.dgvSectionPara.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                // EditOnEnter opens the combo editor as soon as a cell is entered, so one click is
                // enough to pick a value.
                this.dgvSectionPara.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            //洞宽
            int[] holePlaneWidth = new[] { 400, 500, 600, 700, 800, 900, 1000, 1200, 1400, 1600, 1800, 2000 };
            //洞高
            int[] holeRawHeight = new[] { 400, 500, 600, 700, 800, 900, 1000, 1200, 1400, 1600, 1800, 2000, 2100, 2200, 2300, 2400 };
            //洞半径
            int[] holeRadius = new[] { 50, 100, 150, 200, 250, 300, 350, 400 };
            int[] lowH = new int[] { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1200, 1400, 1600, 1800 };//洞底高度
            int[] deep = new int[] { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1200, 1400, 1600, 1800 };//洞口深度

            //0 宽度             1 高度                 2半径    3洞底距离        4深度
            table.Rows.Add("洞宽(mm)", 900, holePlaneWidth);
            table.Rows.Add("洞高(mm)", 2100, holeRawHeight);
            table.Rows.Add("半径", 200, holeRadius);
            table.Rows.Add("底高(mm)", 0, lowH);
            table.Rows.Add("深度(mm)", 100, deep);

            // Rows are added in table order, which is the order the PARAM_* constants depend on.
            this.dgvSectionPara.Rows.Clear();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                this.dgvSectionPara.Rows.Add();
                //截面参数名称
                DataGridViewTextBoxCell cellPName = (DataGridViewTextBoxCell)this.dgvSectionPara.Rows[i].Cells["ParamName"];
                cellPName.Value = row["ParamName"].ToString();
                cellPName.ToolTipText = row["ParamName"].ToString();
                //截面参数值
                DataGridViewComboBoxCellExtend cellPVal = (DataGridViewComboBoxCellExtend)this.dgvSectionPara.Rows[i].Cells["ParamValue"];
                cellPVal.Items.Clear();
                // The int array is stored as an object in the row and cast back to fill the combo
                // choices.
                cellPVal.Items.AddRange((ICollection)(int[])row["ParamValue"]);
                cellPVal.Value = row["DefaultValue"].ToString();
                cellPVal.AutoComplete = false;
                // Numeric with AutoComplete off lets a typed number be kept as well as the listed
                // choices.
                cellPVal.Numeric = true;
            }
        }
        /// <summary>
        /// Width and height rows show only for rectangles and the radius row only for circles. The
        /// depth row is hidden when chkDCWall is checked, because depth then comes from the wall
        /// width. This runs only from the constructor and the radio handlers, so toggling the
        /// checkbox alone does not refresh it.
        /// </summary>
        private void ChangeSelect()
        {
            this.dgvSectionPara.Rows[PARAM_WIDTH].Visible = this.rbRect.Checked;
            this.dgvSectionPara.Rows[PARAM_HEIGHT].Visible = this.rbRect.Checked;
            this.dgvSectionPara.Rows[PARAM_R].Visible = this.rbCircle.Checked;
            bool isShowLower = this.rbCircle.Checked || this.rbRect.Checked;
            this.dgvSectionPara.Rows[PARAM_LOWERHEIGHT].Visible = isShowLower;
            this.dgvSectionPara.Rows[PARAM_DEEPTH].Visible = isShowLower && !this.chkDCWall.Checked;
        }
        /// <summary>
        /// Wired to both radio buttons, so a shape switch runs ChangeSelect twice, once for the
        /// unchecking and once for the checking button.
        /// </summary>
        private void rbRect_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeSelect();

        }

        void SetSymbolDeepth()
        {
            // Every row is read, including hidden ones; hidden rows keep their defaults or values
            // filled by SetElementList.
            double paramWidth = this.ParamWidth;
            double paramHeight = this.ParamHeight;
            double paramD = this.ParamR * 2;
            double paramDeepth = this.ParamDeepth;

            FamilySymbol fs;
            if (this.chkDCWall.Checked)
            {
                foreach (FamilyInstance fiHole in m_Holes)
                {
                    // Through-wall depth is taken per opening from its host's Width, so openings
                    // in walls of different thickness get different types.
                    fs = GetSymbol(paramWidth, paramHeight, paramD, (fiHole.Host as Wall).Width.ConvertFromAPI());
                    if (fs != null)
                    {
                        fiHole.Symbol = fs;
                    }
                }
            }
            else
            {
                fs = GetSymbol(paramWidth, paramHeight, paramD, paramDeepth);
                if (fs != null)
                {
                    // Without the through-wall option one type is shared by all openings; a null
                    // type leaves every opening unchanged.
                    m_Holes.ForEach(p => p.Symbol = fs);
                }
            }
        }

        void SetSymbolLowerHeight()
        {
            // Target and current offsets are both in API units before subtracting.
            double newHeight = this.ParamLowerHeight.ConvertToAPI();
            double oldHeight;
            XYZ hv;

            foreach (FamilyInstance fiHole in m_Holes)
            {
                oldHeight = GetLowerHeight(fiHole);
                // Only a Z shift is applied: a current offset of 1.0 and a target of 1.5 move the
                // opening up by 0.5.
                hv = new XYZ(0, 0, newHeight - oldHeight);
                ElementTransformUtils.MoveElement(fiHole.Document, fiHole.Id, hv);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            if (m_Holes != null && m_Doc != null)
            {
                using (Transaction trans = new Transaction(m_Doc, "WallOpeningEdit"))
                {
                    try
                    {
                        trans.Start();

                        // Type changes come first and Regenerate follows, so the bounding boxes
                        // read by SetSymbolLowerHeight reflect the new geometry.
                        this.SetSymbolDeepth();
                        this.m_Doc.Regenerate();
                        this.SetSymbolLowerHeight();
                        trans.Commit();
                    }
                    catch
                    {
                        trans.RollBack();
                    }
                }
            }
            this.Close();
        }

        public FamilySymbol GetSymbol(double paramWidth, double paramHeight, double paramD, double paramDeepth)
        {
            FamilySymbol fs = null;
            // The rectangle takes precedence; with neither shape checked no type is produced.
            if (this.rbRect.Checked)
            {
                fs = GetRectWallOpenSymbol(paramWidth, paramHeight, paramDeepth);
            }
            else if (this.rbCircle.Checked)
            {
                fs = GetRoundWallOpenSymbol(paramD, paramDeepth);
            }
            return fs;
        }

        public double ParamWidth
        {
            // The cell value can be a string from LoadInitData or a number written by
            // SetElementList; converting through ToString covers both.
            get { return this.dgvSectionPara.Rows[PARAM_WIDTH].Cells["ParamValue"].Value.ToString().ToDouble(); }
        }
        public double ParamHeight
        {
            get { return this.dgvSectionPara.Rows[PARAM_HEIGHT].Cells["ParamValue"].Value.ToString().ToDouble(); }
        }
        public double ParamR
        {
            get { return this.dgvSectionPara.Rows[PARAM_R].Cells["ParamValue"].Value.ToString().ToDouble(); }
        }
        public double ParamDeepth
        {
            get { return this.dgvSectionPara.Rows[PARAM_DEEPTH].Cells["ParamValue"].Value.ToString().ToDouble(); }
        }

        public double ParamLowerHeight
        {
            get { return this.dgvSectionPara.Rows[PARAM_LOWERHEIGHT].Cells["ParamValue"].Value.ToString().ToDouble(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout for the dialog. The column Names "ParamName" and "ParamValue" are the keys used
        /// to address cells throughout the class.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle nameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbCircle = new System.Windows.Forms.RadioButton();
            this.rbRect = new System.Windows.Forms.RadioButton();
            this.gbPara = new System.Windows.Forms.GroupBox();
            this.dgvSectionPara = new System.Windows.Forms.DataGridView();
            this.ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamValue = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.chkDCWall = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gbPara.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbCircle);
            this.groupBox1.Controls.Add(this.rbRect);
            this.groupBox1.Location = new System.Drawing.Point(8, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(177, 53);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "洞口形状";
            // 
            // rbCircle
            // 
            this.rbCircle.AutoSize = true;
            this.rbCircle.Location = new System.Drawing.Point(81, 23);
            this.rbCircle.Name = "rbCircle";
            this.rbCircle.Size = new System.Drawing.Size(47, 16);
            this.rbCircle.TabIndex = 34;
            this.rbCircle.Text = "圆形";
            this.rbCircle.UseVisualStyleBackColor = true;
            this.rbCircle.CheckedChanged += new System.EventHandler(this.rbRect_CheckedChanged);
            // 
            // rbRect
            // 
            this.rbRect.AutoSize = true;
            this.rbRect.Location = new System.Drawing.Point(11, 23);
            this.rbRect.Name = "rbRect";
            this.rbRect.Size = new System.Drawing.Size(47, 16);
            this.rbRect.TabIndex = 33;
            this.rbRect.Text = "矩形";
            this.rbRect.UseVisualStyleBackColor = true;
            this.rbRect.CheckedChanged += new System.EventHandler(this.rbRect_CheckedChanged);
            // 
            // gbPara
            // 
            this.gbPara.Controls.Add(this.dgvSectionPara);
            this.gbPara.Location = new System.Drawing.Point(8, 3);
            this.gbPara.Name = "gbPara";
            this.gbPara.Padding = new System.Windows.Forms.Padding(5, 3, 5, 8);
            this.gbPara.Size = new System.Drawing.Size(278, 160);
            this.gbPara.TabIndex = 11;
            this.gbPara.TabStop = false;
            this.gbPara.Text = "截面参数";
            // 
            // dgvSectionPara
            // 
            this.dgvSectionPara.AllowUserToAddRows = false;
            this.dgvSectionPara.AllowUserToDeleteRows = false;
            this.dgvSectionPara.AllowUserToResizeRows = false;
            this.dgvSectionPara.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSectionPara.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSectionPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSectionPara.ColumnHeadersVisible = false;
            this.dgvSectionPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParamName,
            this.ParamValue});
            this.dgvSectionPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSectionPara.Location = new System.Drawing.Point(5, 17);
            this.dgvSectionPara.MultiSelect = false;
            this.dgvSectionPara.Name = "dgvSectionPara";
            this.dgvSectionPara.RowHeadersVisible = false;
            this.dgvSectionPara.RowTemplate.Height = 23;
            this.dgvSectionPara.Size = new System.Drawing.Size(268, 135);
            this.dgvSectionPara.TabIndex = 0;
            // 
            // ParamName
            // 
            nameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            nameCellStyle.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            nameCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ParamName.DefaultCellStyle = nameCellStyle;
            this.ParamName.HeaderText = "参数名";
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            // 
            // ParamValue
            // 
            this.ParamValue.AutoComplete = false;
            this.ParamValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ParamValue.DataSource = null;
            this.ParamValue.DisplayMember = null;
            this.ParamValue.HeaderText = "参数值";
            this.ParamValue.Name = "ParamValue";
            this.ParamValue.Numeric = null;
            this.ParamValue.ValueMember = null;
            // 
            // chkDCWall
            // 
            this.chkDCWall.AutoSize = true;
            this.chkDCWall.Location = new System.Drawing.Point(191, 192);
            this.chkDCWall.Name = "chkDCWall";
            this.chkDCWall.Size = new System.Drawing.Size(84, 16);
            this.chkDCWall.TabIndex = 16;
            this.chkDCWall.Text = "洞口穿透墙";
            this.chkDCWall.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(191, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(122, 228);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(63, 23);
            this.btnYes.TabIndex = 53;
            this.btnYes.Text = "确定(&Y)";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // OpeningEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 254);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.chkDCWall);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbPara);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpeningEdit";
            this.Text = "墙上洞口编辑";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbPara.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
