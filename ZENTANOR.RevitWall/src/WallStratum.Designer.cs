using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.FrameSection.CommonForm;

namespace ZENTANOR.RevitWall
{
    public class WallStratum : ModelessForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码

        private string[] functionList = new string[] { "结构 [1]",
                                                        "衬底 [2]",
                                                        "保温层/空气层 [3]",
                                                        "面层 1 [4]",
                                                        "面层 2 [5]",
                                                        "涂膜层",
                                                         };

        private double[] thickList = new double[] { 3,5,7,9,12,15,18,20,25,30 };

        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnConcel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labWallWidth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdbAdd;
        private System.Windows.Forms.RadioButton rdbModify;
        private C1.Win.C1FlexGrid.C1FlexGrid cfgMaterial;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Label labWallTypeName;
        private System.Windows.Forms.CheckBox ckbReName;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Data.DataTable table;
        private WallType w_WallType;
        private double w_wallWidth;

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallStratum));
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnConcel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.labWallWidth = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbAdd = new System.Windows.Forms.RadioButton();
            this.rdbModify = new System.Windows.Forms.RadioButton();
            this.cfgMaterial = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.labName = new System.Windows.Forms.Label();
            this.labWallTypeName = new System.Windows.Forms.Label();
            this.ckbReName = new System.Windows.Forms.CheckBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cfgMaterial)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(67, 260);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(55, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(5, 260);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(55, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "插入";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnConcel
            // 
            this.btnConcel.Location = new System.Drawing.Point(314, 260);
            this.btnConcel.Name = "btnConcel";
            this.btnConcel.Size = new System.Drawing.Size(55, 23);
            this.btnConcel.TabIndex = 6;
            this.btnConcel.Text = "取消";
            this.btnConcel.UseVisualStyleBackColor = true;
            this.btnConcel.Click += new System.EventHandler(this.btnConcel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(253, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(55, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labWallWidth
            // 
            this.labWallWidth.AutoSize = true;
            this.labWallWidth.Location = new System.Drawing.Point(290, 47);
            this.labWallWidth.Name = "labWallWidth";
            this.labWallWidth.Size = new System.Drawing.Size(11, 12);
            this.labWallWidth.TabIndex = 12;
            this.labWallWidth.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(237, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "总厚度：";
            // 
            // rdbAdd
            // 
            this.rdbAdd.AutoSize = true;
            this.rdbAdd.Location = new System.Drawing.Point(70, 46);
            this.rdbAdd.Name = "rdbAdd";
            this.rdbAdd.Size = new System.Drawing.Size(47, 16);
            this.rdbAdd.TabIndex = 14;
            this.rdbAdd.Text = "新增";
            this.rdbAdd.UseVisualStyleBackColor = true;
            this.rdbAdd.CheckedChanged += new System.EventHandler(this.rdbAdd_CheckedChanged);
            // 
            // rdbModify
            // 
            this.rdbModify.AutoSize = true;
            this.rdbModify.Checked = true;
            this.rdbModify.Location = new System.Drawing.Point(17, 45);
            this.rdbModify.Name = "rdbModify";
            this.rdbModify.Size = new System.Drawing.Size(47, 16);
            this.rdbModify.TabIndex = 15;
            this.rdbModify.TabStop = true;
            this.rdbModify.Text = "修改";
            this.rdbModify.UseVisualStyleBackColor = true;
            // 
            // cfgMaterial
            // 
            this.cfgMaterial.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
            this.cfgMaterial.ColumnInfo = resources.GetString("cfgMaterial.ColumnInfo");
            this.cfgMaterial.Location = new System.Drawing.Point(-2, 67);
            this.cfgMaterial.Name = "cfgMaterial";
            this.cfgMaterial.Rows.Count = 1;
            this.cfgMaterial.Rows.DefaultSize = 18;
            this.cfgMaterial.Size = new System.Drawing.Size(380, 190);
            this.cfgMaterial.StyleInfo = resources.GetString("cfgMaterial.StyleInfo");
            this.cfgMaterial.TabIndex = 16;
            this.cfgMaterial.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2007Blue;
            this.cfgMaterial.SelChange += new System.EventHandler(this.cfgMaterial_SelChange);
            this.cfgMaterial.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgMaterial_CellButtonClick);
            this.cfgMaterial.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgMaterial_CellChanged);
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labName.Location = new System.Drawing.Point(38, 13);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(70, 14);
            this.labName.TabIndex = 17;
            this.labName.Text = "名称(N)：";
            // 
            // labWallTypeName
            // 
            this.labWallTypeName.AutoSize = true;
            this.labWallTypeName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labWallTypeName.Location = new System.Drawing.Point(114, 13);
            this.labWallTypeName.Name = "labWallTypeName";
            this.labWallTypeName.Size = new System.Drawing.Size(0, 14);
            this.labWallTypeName.TabIndex = 18;
            // 
            // ckbReName
            // 
            this.ckbReName.AutoSize = true;
            this.ckbReName.Location = new System.Drawing.Point(124, 47);
            this.ckbReName.Name = "ckbReName";
            this.ckbReName.Size = new System.Drawing.Size(84, 16);
            this.ckbReName.TabIndex = 19;
            this.ckbReName.Text = "是否重命名";
            this.ckbReName.UseVisualStyleBackColor = true;
            this.ckbReName.CheckedChanged += new System.EventHandler(this.ckbReName_CheckedChanged);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(129, 260);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(55, 23);
            this.btnUp.TabIndex = 20;
            this.btnUp.Text = "向上";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(190, 260);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(55, 23);
            this.btnDown.TabIndex = 21;
            this.btnDown.Text = "向下";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // WallStratum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 292);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.ckbReName);
            this.Controls.Add(this.labWallTypeName);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.cfgMaterial);
            this.Controls.Add(this.rdbModify);
            this.Controls.Add(this.rdbAdd);
            this.Controls.Add(this.labWallWidth);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnConcel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WallStratum";
            this.Text = "面层设定";
            ((System.ComponentModel.ISupportInitialize)(this.cfgMaterial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region  构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="wallType"></param>
        /// <param name="layerInfoList"></param>
        public WallStratum(WallType wallType, List<LayerInfo> layerInfoList)
        {
            InitializeComponent();

            AutoConfigForm();

            w_WallType = wallType;
            this.labWallTypeName.Text = wallType.Name;
            table = GetWallStructure(layerInfoList);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadData();
        }
        private void LoadData()
        {
            int index = 0;
            double overallThickness = 0;
            foreach (System.Data.DataRow r in table.Rows)
            {
                var row = this.cfgMaterial.Rows.Add();
                index = row.Index;
                this.cfgMaterial.Rows[index][0] = index.ToString();
                this.cfgMaterial.Rows[index][1] = r[1];
                if (r[1].ToString() == "核心边界")
                {
                    row.AllowEditing = false;
                }
                if (!string.IsNullOrEmpty(r[2].ToString()))
                {
                    this.cfgMaterial.Rows[index][2] = r[2];
                }
                else
                {
                    this.cfgMaterial.Rows[index][2] = "按类别";
                }
                this.cfgMaterial.Rows[index][3] = r[3];
                overallThickness += Convert.ToDouble(r[3]);
            }
            w_wallWidth = overallThickness;
            this.labWallWidth.Text = overallThickness.ToString();
        }

        public double WallWidth
        {
            get { return w_wallWidth; }
        }
        public bool IsWallTypeAdd
        {
            get
            {
                if (false == rdbAdd.Checked)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public string WallTypeName
        {
            get { return labWallTypeName.Text; }
        }
        #endregion
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (table != null && this.cfgMaterial.RowSel > 0)
            {
                int selIndex = this.cfgMaterial.RowSel;
                if ((this.cfgMaterial.Rows[selIndex][1]).ToString() == "核心边界")
                {
                    if (this.cfgMaterial.Rows.Count > selIndex + 1)
                    {
                        selIndex++;
                    }
                    else
                    {
                        if (selIndex > 0)
                        {
                            selIndex--;
                        }
                    }
                }
                this.cfgMaterial.Rows.Insert(selIndex);
                this.cfgMaterial.Rows[selIndex][0] = this.cfgMaterial.Rows[selIndex + 1][0];
                if (this.cfgMaterial.Rows[selIndex + 1][1].ToString() == "核心边界")
                {
                    this.cfgMaterial.Rows[selIndex][1] = "结构 [1]";
                    this.cfgMaterial.Rows[selIndex][2] = "按类别";
                    this.cfgMaterial.Rows[selIndex][3] = "100";
                }
                else
                {
                    this.cfgMaterial.Rows[selIndex][1] = this.cfgMaterial.Rows[selIndex + 1][1];
                    this.cfgMaterial.Rows[selIndex][2] = this.cfgMaterial.Rows[selIndex + 1][2];
                    this.cfgMaterial.Rows[selIndex][3] = this.cfgMaterial.Rows[selIndex + 1][3];
                }
                for (int i = selIndex; i < this.cfgMaterial.Rows.Count; i++)
                {
                    this.cfgMaterial.Rows[i][0] = i;
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.cfgMaterial.RowSel > 0 && this.cfgMaterial.Rows.Count > 2)
            {
                int selIndex = this.cfgMaterial.RowSel;
                if ((this.cfgMaterial.Rows[selIndex][1]).ToString() == "核心边界")
                {
                    Autodesk.Revit.UI.TaskDialog.Show("提示", "核心边界层不能被删除");
                    return;
                }
                w_wallWidth -= Convert.ToDouble(this.cfgMaterial.Rows[selIndex][3]);
                var row = this.cfgMaterial.Rows[selIndex];
                this.cfgMaterial.Rows.Remove(row);
                for (int i = selIndex; i < this.cfgMaterial.Rows.Count; i++)
                {
                    this.cfgMaterial.Rows[i][0] = i;
                }
                this.labWallWidth.Text = w_wallWidth.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnConcel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void rdbAdd_CheckedChanged(object sender, EventArgs e)
        {
            if (false == rdbModify.Checked)
            {
                this.ckbReName.Visible = false;
                var reNameFrom = new ReNameForm(this.labWallTypeName.Text);
                if (reNameFrom.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.labWallTypeName.Text = reNameFrom.ReturnName;
                }
            }
            else
            {
                this.ckbReName.Visible = true;
            }
        }

        private void cfgMaterial_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this.cfgMaterial.Cols[e.Col].Caption == "厚度")
            {
                if (this.cfgMaterial.Rows.Count > 1)
                {
                    double wallWidthCount = 0;
                    for (int i = 1; i < this.cfgMaterial.Rows.Count; i++)
                    {
                        try
                        {
                            double thick = Convert.ToDouble(this.cfgMaterial.Rows[i][e.Col]);
                            wallWidthCount += thick;
                        }
                        catch
                        {
                        }
                    }
                    this.w_wallWidth = wallWidthCount;
                    this.labWallWidth.Text = this.w_wallWidth.ToString();
                }
            }
        }

        private void cfgMaterial_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this.cfgMaterial.Cols[e.Col].Caption == "材质")
            {
                if (this.cfgMaterial.Rows.Count > 1)
                {
                    var materialForm = new MaterialsForm(this.cfgMaterial.Rows[e.Row][e.Col].ToString());
                    if (materialForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.cfgMaterial.Rows[e.Row][e.Col] = materialForm.Material.Name;
                    }
                }
            }
        }
        string saveWallTypeName;

        private void ckbReName_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbReName.Checked)
            {
                var reNameFrom = new ReNameForm(this.labWallTypeName.Text);
                if (reNameFrom.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    saveWallTypeName = this.labWallTypeName.Text;
                    this.labWallTypeName.Text = reNameFrom.ReturnName;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(saveWallTypeName))
                {
                    this.labWallTypeName.Text = saveWallTypeName;
                }
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (table == null)
            {
                return;
            }
            if (this.cfgMaterial.RowSel < this.cfgMaterial.Rows.Count && this.cfgMaterial.RowSel > 1)
            {
                this.cfgMaterial.Rows.Move(this.cfgMaterial.RowSel, this.cfgMaterial.RowSel - 1);
                this.cfgMaterial.Rows[this.cfgMaterial.RowSel][0] = this.cfgMaterial.RowSel;
                this.cfgMaterial.Rows[this.cfgMaterial.RowSel + 1][0] = this.cfgMaterial.RowSel + 1;
            }

        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (table == null)
            {
                return;
            }
            if (this.cfgMaterial.RowSel > 0 && this.cfgMaterial.RowSel < (this.cfgMaterial.Rows.Count - 1))
            {
                this.cfgMaterial.Rows.Move(this.cfgMaterial.RowSel, this.cfgMaterial.RowSel + 1);
                this.cfgMaterial.Rows[this.cfgMaterial.RowSel][0] = this.cfgMaterial.RowSel;
                this.cfgMaterial.Rows[this.cfgMaterial.RowSel - 1][0] = this.cfgMaterial.RowSel - 1;
            }
        }
        /// <summary>
        /// 获取墙结构
        /// </summary>
        /// <param name="layerInfoList"></param>
        /// <returns></returns>
        private System.Data.DataTable GetWallStructure(List<LayerInfo> layerInfoList)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("Index");
            table.Columns.Add("Function");
            table.Columns.Add("Material");
            table.Columns.Add("Thick");
            if (layerInfoList != null && layerInfoList.Count > 0)
            {
                for (int i = 0; i < layerInfoList.Count; i++)
                {
                    table.Rows.Add(i + 1, layerInfoList[i].Function, layerInfoList[i].Material, layerInfoList[i].Thick);
                }
            }
            else
            {
                CompoundStructure compoundStructure = w_WallType.GetCompoundStructure();
                if (compoundStructure != null)
                {
                    IList<CompoundStructureLayer> layerList = compoundStructure.GetLayers();
                    if (layerList.Count > 0)
                    {
                        for (int i = 0; i < layerList.Count; i++)
                        {
                            var material = GetMaterial(layerList[i].MaterialId);
                            string materialName;
                            if (material == null)
                            {
                                materialName = "按类别";
                            }
                            else
                            {
                                materialName = material.Name;
                            }
                            table.Rows.Add(i + 1, GetNameForFunction(layerList[i].Function), materialName, layerList[i].Width.FromAPI());
                        }
                    }
                    //添加外核心边界层
                    int exOffset = compoundStructure.GetNumberOfShellLayers(ShellLayerType.Exterior);
                    var row = table.NewRow();
                    row[0] = "1";
                    row[1] = "核心边界";
                    row[2] = "包络上层";
                    row[3] = "0";
                    table.Rows.InsertAt(row, exOffset);

                    //添加内核心边界层
                    int inOffset = compoundStructure.GetNumberOfShellLayers(ShellLayerType.Interior);
                    row = table.NewRow();
                    row[0] = "1";
                    row[1] = "核心边界";
                    row[2] = "包络下层";
                    row[3] = "0";
                    table.Rows.InsertAt(row, table.Rows.Count - inOffset);
                }
            }
            return table;
        }

        private Material GetMaterial(ElementId elementId)
        {
            FilteredElementCollector filterEle = new FilteredElementCollector(wrapper.Doc);
            filterEle.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Materials));
            var results = filterEle.Where(element => element.Id == elementId);
            if (results.GetCount() > 0)
                return results.First() as Material;
            return null;
        }
        private string GetNameForFunction(MaterialFunctionAssignment function)
        {
            switch (function)
            {
                case MaterialFunctionAssignment.Finish1:
                    return "面层 1 [4]";
                case MaterialFunctionAssignment.Finish2:
                    return "面层 2 [5]";
                case MaterialFunctionAssignment.Membrane:
                    return "涂膜层";
                case MaterialFunctionAssignment.Insulation:
                    return "保温层/空气层 [3]";
                case MaterialFunctionAssignment.Structure:
                    return "结构 [1]";
                case MaterialFunctionAssignment.Substrate:
                    return "衬底 [2]";
                default:
                    return "";
            }
        }


        public List<LayerInfo> GetNamedParams()
        {
            var namedParamList = new List<LayerInfo>();
            if (this.cfgMaterial.Rows.Count > 0)
            {
                for (int i = 1; i < this.cfgMaterial.Rows.Count; i++)
                {
                    LayerInfo namedParam = new LayerInfo();
                    var row = cfgMaterial.Rows[i];
                    namedParam.Function = row[1].ToString();
                    namedParam.Material = row[2].ToString();
                    namedParam.Thick = Convert.ToDouble(row[3]);
                    namedParamList.Add(namedParam);
                }
            }
            return namedParamList;
        }

        private void cfgMaterial_SelChange(object sender, EventArgs e)
        {
            if (cfgMaterial.RowSel == 1)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = true;
            }
            else if (cfgMaterial.RowSel == cfgMaterial.Rows.Count - 1)
            {
                btnDown.Enabled = false;
                btnUp.Enabled = true;
            }
            else
            {
                btnUp.Enabled = true;
                btnDown.Enabled = true;
            }
            if (cfgMaterial.Rows[cfgMaterial.RowSel][1] != null && cfgMaterial.Rows[cfgMaterial.RowSel][1].ToString() == "核心边界")
            {
                btnDelete.Enabled = false;
            }
            else
            {
                btnDelete.Enabled = true;
            }
        }
    }
}
