/*
 * Shows a dialog for editing one beam family instance held by a BeamModifySetupBus and exposes the
 * user's choices through read-only properties that read the controls at call time. On load,
 * InitData fills the component types, LoadLevel fills the concrete grades, levels and offsets, and
 * SetParam selects the beam's component and section type. Those selections fire change events that
 * rebuild the section type list, the picture and the parameter grid. SetParam then overwrites the
 * grid with the symbol's own parameter values. For the "标准型钢" component type, the section comes
 * from a separate dialog opened by btnNew instead of the section list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Linq;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;
using MessageBox = System.Windows.Forms.MessageBox;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitBeam.Beams
{
    public partial class BeamModifySetup : ModelessForm
    {
        #region 属性
        /// <summary>
        /// Source of the beam's current state (element, names, offsets, grade) used to prefill the
        /// controls; set once in the constructor and only read afterwards.
        /// </summary>
        private BeamModifySetupBus beamModifyOper;

        public double BaseOffSet
        {
            get { return txtBaseOffSet.Text.Trim().ToDouble(); }
        }

        public string s
        {
            
            // Concrete grade as free text: drpList keeps the default DropDown style, so the text
            // may be one of C15 to C80 or anything typed or set from the bus.
            get { return drpList.Text; }
        }

        public double TopOffSet
        {
            // Unlike BaseOffSet, the text is not trimmed before parsing.
            get { return txtTopOffSet.Text.ToDouble(); }
        }

        public int LevelIndex
        {
            // Index into drpPlanePlace, whose items follow the order of LevelInfos.Levels; -1 when
            // no level is selected.
            get { return drpPlanePlace.SelectedIndex; }
        }

        public bool Flag
        {
            get
            {
                // True only for the "标准型钢" entry; a component type must be selected, since
                // SelectedItem is dereferenced directly.
                if (this.drpComponetTypes.SelectedItem.ToString() == "标准型钢")
                {
                    return true;
                }
                return false;
            }
        }

        public SectionEnum BeamType
        {
            get
            {
                // With no section type selected, an empty string is passed to ToEnum.
                string type = this.drpPlanTypes.SelectedItem == null ? string.Empty :
                              this.drpPlanTypes.SelectedItem.ToString();
                return SectionDefinition.ToEnum(type);
            }
        }

        public Dictionary<string, object> SectionParas
        {
            get
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                // One entry per grid row, with the name from column 0 and the value as a string
                // from column 1; both cells need values, and a repeated name makes Dictionary.Add
                // throw ArgumentException.
                foreach (DataGridViewRow row in dgvSectionPara.Rows)
                {
                    dic.Add(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString());
                }
                return dic;
            }
        }
        #endregion

        public BeamModifySetup(BeamModifySetupBus beamModifyOper)
        {
            InitializeComponent();
            this.beamModifyOper = beamModifyOper;
            this.AutoConfigForm();
        }

        #region 基本方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        #endregion

        #region UI事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BeamModifyForm_Load(object sender, EventArgs e)
        {
            //初始化
            InitData();
            //加载标高
            LoadLevel();
            // LoadLevel must run before SetParam: the component type selection in SetParam fires
            // drpComponetTypes_SelectedIndexChanged, which may set drpList.SelectedIndex to 0 and
            // needs the grades already added; that handler also decides the final visibility of
            // the grade controls, overriding what LoadLevel set from isSeteel.
            SetParam();
        }
        private void LoadLevel()
        {
            object[] list = { "C15", "C20", "C25", "C30", "C35", "C40", "C45", "C50", "C55", "C60", "C65", "C70", "C75", "C80" };
            foreach (var item in list)
            {
                drpList.Items.Add(item);

            }
            // For non-steel beams the stored grade is assigned as text, so a grade missing from
            // the list still shows; with no stored grade the first entry, C15, is selected.
            if (!beamModifyOper.isSeteel)
            {
                if (beamModifyOper.hard != null)
                {
                    drpList.Text = beamModifyOper.hard;
                }
                else
                {

                    drpList.SelectedIndex = 0;
                }
            }
            else
            {
                label6.Visible = false;
                drpList.Visible = false;
            }

            // The bus element must be a FamilyInstance, because fi is dereferenced below without a
            // null check.
            FamilyInstance fi = beamModifyOper.element as FamilyInstance;
            LevelInfos levelInfo = LevelExtend.GetLevelInfos(base.wrapper.Doc);
            // With no levels in the document, both the level list and the offset boxes stay empty.
            if (levelInfo.Levels.Length > 0)
            {
                foreach (Level level in levelInfo.Levels)
                {
                    drpPlanePlace.Items.Add(level.Name);
                }
                // Selection priority: the host's name when hosted; otherwise LevelInfos.GenLevel;
                // otherwise the instance's reference level; if none applies, the list stays
                // unselected.
                if (fi.Host == null)
                {
                    if (levelInfo.GenLevel == null)
                    {
                        Level refLevel = FamilyInstanceExtend.GetRefLevel(fi);
                        if (refLevel != null)
                        {
                            drpPlanePlace.SelectedItem = refLevel.Name;
                        }
                    }
                    else
                    {
                        drpPlanePlace.SelectedItem = levelInfo.GenLevel.Name;
                    }
                }
                else
                {
                    drpPlanePlace.SelectedItem = fi.Host.Name;
                }
                txtBaseOffSet.Text = beamModifyOper.baseOffset;
                txtTopOffSet.Text = beamModifyOper.topOffset;
            }
        }

        private void drpPlanTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            //加载截面相对应的图片
            LoadRelationPlanIamge();

            //加载截面相对应的参数
            LoadRelationPlanParam();
        }
        #endregion

        #region 加载梁截面类型以及梁截面参数
        //初始化数据
        private void InitData()
        {

            // Adding the items leaves the selection at -1, so no change event fires here; SetParam
            // picks the entry later.
            this.drpComponetTypes.Items.Clear();
            this.drpComponetTypes.Items.AddRange(FrameSections.ComponetItems);
             

            // Ends an in-cell edit when the pointer leaves the grid; OnMouseLeave does the same
            // when it leaves the form.
            this.dgvSectionPara.MouseLeave += this.DataGridView_MouseLeave;

            // Selected cells are painted black on white instead of in the system highlight
            // colours.
            dgvSectionPara.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            dgvSectionPara.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        }

        private void SetParam()
        {
            FamilyInstance fi = beamModifyOper.element as FamilyInstance;
            // IndexOf gives -1 for a name not in the list, which clears the selection. Setting the
            // index fires drpComponetTypes_SelectedIndexChanged, which reloads the section types,
            // picks the first one and rebuilds the grid with that section's defaults.
            this.drpComponetTypes.SelectedIndex = this.drpComponetTypes.Items.IndexOf(beamModifyOper.compentName);
            // Switching to the beam's own section type fires drpPlanTypes_SelectedIndexChanged
            // again only if it differs from the first entry; either way, the grid then holds the
            // section table's default rows.
            this.drpPlanTypes.SelectedIndex = this.drpPlanTypes.Items.IndexOf(beamModifyOper.beamName);
            if (this.dgvSectionPara.Visible == true)
            {
                // Names are matched as case-sensitive substrings. "W", "H1" and "H2" are exclusive
                // branches tested first, so a row named "H1" never reaches the plain "H" test. In
                // the else branch every test runs and the last match wins: a row named "r1" first
                // gets parameter "r" and then "r1", and a name containing both "B" and "H" ends
                // with the "H" value.
                foreach (DataGridViewRow dr in this.dgvSectionPara.Rows)
                {


                    if (dr.Cells[0].Value.ToString().Contains("W"))
                    {
                        // Convert.ToInt32 rounds to the nearest integer, with halves going to
                        // even: 250.4 gives 250, 250.6 gives 251 and 250.5 gives 250. The
                        // lowercase parameters below keep their fractions.
                        dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "W").ConvertFromAPI());
                    }
                    else if (dr.Cells[0].Value.ToString().Contains("H1"))
                    {
                        dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "H1").ConvertFromAPI());
                    }
                    else if (dr.Cells[0].Value.ToString().Contains("H2"))
                    {
                        dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "H2").ConvertFromAPI());
                    }
                    else
                    {
                        if (dr.Cells[0].Value.ToString().Contains("型号"))
                        {
                            // The type name from the bus survives only if no later letter test
                            // matches the same row.
                            dr.Cells[1].Value = beamModifyOper.symbolName;
                        }
                        if (dr.Cells[0].Value.ToString().Contains("B"))
                        {
                            dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "B").ConvertFromAPI());
                        }
                        if (dr.Cells[0].Value.ToString().Contains("H"))
                        {
                            dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "H").ConvertFromAPI());
                        }
                        if (dr.Cells[0].Value.ToString().Contains("U"))
                        {
                            dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "U").ConvertFromAPI());
                        }

                        if (dr.Cells[0].Value.ToString().Contains("T"))
                        {
                            dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "T").ConvertFromAPI());
                        }
                        if (dr.Cells[0].Value.ToString().Contains("D"))
                        {
                            dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "D").ConvertFromAPI());
                        }
                        if (dr.Cells[0].Value.ToString().Contains("F"))
                        {
                            dr.Cells[1].Value = Convert.ToInt32(ParameterExtend.GetParameterDouble(fi.Symbol, "F").ConvertFromAPI());
                        }
                        if (dr.Cells[0].Value.ToString().Contains("h"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "h").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("tw"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "tw").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("tf"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "tf").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("r"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "r").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("r1"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "r1").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("t1"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "t1").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("t2"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "t2").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("a"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "a").ConvertFromAPI();
                        }
                        if (dr.Cells[0].Value.ToString().Contains("d"))
                        {
                            dr.Cells[1].Value = ParameterExtend.GetParameterDouble(fi.Symbol, "d").ConvertFromAPI();
                        }
                    }
                }
            }

        }
        
        private void drpComponetTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloading the types selects the first one, which rebuilds the picture and grid
            // before the visibility rules below apply.
            this.LoadRelationPlanTypes();
            // For standard steel the section list is locked, and the section is chosen through the
            // dialog opened by btnNew.
            if (this.drpComponetTypes.SelectedItem.ToString() == "标准型钢")
            {
                this.btnNew.Visible = true;
                this.drpPlanTypes.Enabled = false;
            }
            else
            {
                this.btnNew.Visible = false;
                this.drpPlanTypes.Enabled = true;
            }



            // The grade list is enabled and shown only for "砼", falling back to the first grade
            // when nothing is selected. Other types only hide it; Enabled is not reset here.
            if (this.drpComponetTypes.SelectedItem.ToString() == "砼")
            {
                drpList.Enabled = true;
                label6.Visible = true;
                drpList.Visible = true;
                if (this.drpList.SelectedItem == null)
                {
                    drpList.SelectedIndex = 0;
                }
            }
            else
            {
                label6.Visible = false;
                drpList.Visible = false;
            }
        }

        private void LoadRelationPlanTypes()
        {
            this.drpPlanTypes.Items.Clear();
            this.drpPlanTypes.Items.AddRange(ZENTANOR.FrameSection.FrameSections.GetBeamSectItems(this.drpComponetTypes.SelectedItem.ToString()));
            // Index 0 on an empty list throws ArgumentOutOfRangeException, so GetBeamSectItems
            // must return at least one item. Setting the index fires
            // drpPlanTypes_SelectedIndexChanged.
            this.drpPlanTypes.SelectedIndex = 0;
        }

        private void LoadRelationPlanIamge()
        {
            string planType = this.drpPlanTypes.SelectedItem == null ? string.Empty :
                              this.drpPlanTypes.SelectedItem.ToString();
            // The picture is keyed by the section type name, or by an empty string when nothing is
            // selected.
            Image img = ImageResourceHelper.GetImage(planType);
            this.picPlanView.Image = img;
        }

        private void LoadRelationPlanParam()
        {
            // EditOnEnter starts editing as soon as a cell becomes current, so a value cell takes
            // input without an extra click.
            if (this.dgvSectionPara.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                this.dgvSectionPara.EditMode = DataGridViewEditMode.EditOnEnter;
            }

            DataTable dt = ZENTANOR.FrameSection.FrameSections.GetSectionTable(this.BeamType);
            // A null or empty table leaves the previous rows in place.
            if (dt != null && dt.Rows.Count > 0)
            {
                this.dgvSectionPara.Rows.Clear();
                // Clears the whole-grid read-only flag that btnNew_Click may have set.
                this.dgvSectionPara.ReadOnly = false;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    this.dgvSectionPara.Rows.Add();

                    // Cells are looked up by the designer column names ParamName and ParamValue,
                    // so renaming those columns breaks this lookup.
                    DataGridViewTextBoxCell paramName = this.dgvSectionPara.Rows[i].Cells["ParamName"] as DataGridViewTextBoxCell;
                    paramName.Value = dr["ParamName"].ToString();
                    paramName.ToolTipText = dr["ParamName"].ToString();

                    DataGridViewComboBoxCellExtend paramValue = this.dgvSectionPara.Rows[i].Cells["ParamValue"] as DataGridViewComboBoxCellExtend;
                    paramValue.Items.Clear();
                    if (this.drpComponetTypes.SelectedItem.ToString() != "标准型钢")
                    {
                        // The table's ParamValue column must hold an int[] of choices; the cell
                        // accepts numbers without autocomplete and starts at DefaultValue as text.
                        paramValue.Items.AddRange((int[])dr["ParamValue"]);
                        paramValue.ReadOnly = false;
                        paramValue.Value = dr["DefaultValue"].ToString();
                        paramValue.AutoComplete = false;
                        paramValue.Numeric = true; 

                        // The widths total 217 in both branches (150 + 67 and 108 + 109); only the
                        // split changes.
                        this.dgvSectionPara.Columns[0].Width = 150;
                        this.dgvSectionPara.Columns[1].Width = 67;
                    }
                    else
                    {
                        paramValue.Value = dr["DefaultValue"].ToString();
                        // Standard steel values cannot be edited in the grid; they change only
                        // through btnNew_Click.
                        paramValue.ReadOnly = true;
                        this.dgvSectionPara.Columns[0].Width = 108;
                        this.dgvSectionPara.Columns[1].Width = 109;
                    }
                }//end for
            }
        }

        /// <summary>
        /// 鼠标离开DataGridView时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSectionPara_MouseLeave(object sender, EventArgs e)
        {
            var dgv = sender as DataGridView;
            if (dgv.CurrentCell != null && dgv.CurrentCell.IsInEditMode &&
                dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
            {
                dgv.CurrentCell = dgv.Rows[dgv.CurrentCell.RowIndex].Cells[0];
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Routes the form-level mouse leave to the grid handler, so an edit also ends when the
            // pointer leaves the whole form.
            this.DataGridView_MouseLeave(this.dgvSectionPara, EventArgs.Empty);
        }

        private void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            var dgv = sender as DataGridView;
            if (dgv.CurrentCell != null && dgv.CurrentCell.IsInEditMode &&
                dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
            {
                // Moving the current cell to column 0 of the same row ends the in-place edit of
                // the value cell, so SectionParas reads the typed value.
                dgv.CurrentCell = dgv.Rows[dgv.CurrentCell.RowIndex].Cells[0];
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The dialog takes the first row's value cell, so the grid needs at least one row; the
            // dialog is built before the fallback selection below.
            StandrdSteelDatailForm form = new StandrdSteelDatailForm(StandardSteelType.WForm, dgvSectionPara.Rows[0].Cells[1].Value.ToString());
            if (this.drpPlanTypes.SelectedIndex == -1)
            {
                // Selecting index 0 fires drpPlanTypes_SelectedIndexChanged and rebuilds the grid
                // after the dialog has already taken the old first value.
                this.drpPlanTypes.SelectedIndex = 0;
                form.SteelTypeName = this.drpPlanTypes.SelectedItem.ToString();
            }
            else
            {
                form.SteelTypeName = this.drpPlanTypes.SelectedItem.ToString();
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                Dictionary<string, object> dics = form.modelType;
                if (dics != null)
                {
                    // The grid is rebuilt from the chosen dictionary, one row per entry in
                    // enumeration order. The grid is then made read-only as a whole until the
                    // parameter rows are next rebuilt from a section table.
                    this.drpPlanTypes.SelectedItem = form.SteelTypeName;
                    // Selecting the type above fires drpPlanTypes_SelectedIndexChanged, which
                    // refills the grid from the section table; clearing after that keeps the
                    // refill from replacing the dialog's values.
                    this.dgvSectionPara.Rows.Clear();
                    var i = 0;
                    foreach (var dic in dics)
                    {
                        this.dgvSectionPara.Rows.Add();
                        dgvSectionPara.Rows[i].Cells[0].Value = dic.Key;
                        dgvSectionPara.Rows[i].Cells[1].Value = dic.Value;
                        i++;
                    }
                    dgvSectionPara.ReadOnly = true;
                }
            }
        }
        #endregion
    }

}
