/*
 * Shows a two-row grid in which each usage row picks a font family, text height and width ratio
 * from drop-down cells, and exchanges those choices with a dictionary through the IDataProvide
 * members. The Load event fills the grid with fixed lists and defaults. SaveData turns each row
 * into a four-string array keyed by its usage text, and LoadData reads such arrays back into the
 * rows. LoadData also writes row 0 into the Text_Normer settings and row 1 into the Text_Measure
 * settings of TConfigrations.Default, so the grid must already hold both rows, which
 * LoadSetupParams adds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RevitInitSetup.InitSetup
{
    public partial class NavFonts : UserControl, IDataProvide
    {
        /// <summary>
        /// Builds the empty grid and its columns only; no rows exist until the Load handler runs.
        /// </summary>
        public NavFonts()
        {
            InitializeComponent();
        }
        private void NavFonts_Load(object sender, EventArgs e)
        {
            // Rows are filled here rather than in the constructor, so anything reading
            // dgvFonts.Rows before the first Load sees an empty grid.
            LoadSetupParams();
        }
        private void LoadSetupParams()
        {
            // A DataTable stages one record per grid row: each string[] column holds the items for
            // one drop-down cell, and the matching DV column holds the value selected at start.
            DataTable setupParams = new DataTable();
            setupParams.Columns.Add("UsedType", typeof(string));
            setupParams.Columns.Add("FontFamily", typeof(string[]));
            setupParams.Columns.Add("FontFamilyDV", typeof(string));
            setupParams.Columns.Add("FontSize", typeof(string[]));
            setupParams.Columns.Add("FontSizeDV", typeof(string));
            setupParams.Columns.Add("FontScale", typeof(string[]));
            setupParams.Columns.Add("FontScaleDV", typeof(string));
            #region 添加数据
            //字体族
            string[] fontFamilyValues = PubMethod.GetFontFamilyNames();
            //字高
            string[] fontSizeValues = new string[] { "1.0", "1.5", "2.0", "2.5", "3.0", "3.5", "4.0", "5.0", "6.0", "7.0", "8.0", "9.0", "10.0" };
            //宽高比
            string[] fontScaleValues = new string[] { "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.0", "1.2", "1.5", "2.0", "3.0" };

            // EditOnEnter puts a cell into edit mode as soon as it is entered, so a combo cell can
            // open its list on the first click.
            if (dgvFonts.EditMode != System.Windows.Forms.DataGridViewEditMode.EditOnEnter)
                dgvFonts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            // Both rows share the same item arrays and start as 宋体, height 3.0 and ratio
            // fontScaleValues[0], which is 0.4.
            setupParams.Rows.Add(new object[]
            {
                "通用",fontFamilyValues,"宋体",fontSizeValues, "3.0",fontScaleValues,fontScaleValues[0]
            });
            setupParams.Rows.Add(new object[]
            {
                "尺寸",fontFamilyValues,"宋体",fontSizeValues, "3.0",fontScaleValues,fontScaleValues[0]
            });
            #endregion
            if (setupParams != null && setupParams.Rows.Count > 0)
            {
                // Clearing first makes grid row i match setupParams row i, which the Rows[i]
                // lookups below rely on.
                dgvFonts.Rows.Clear();
                for (int i = 0; i < setupParams.Rows.Count; i++)
                {
                    DataRow setupParam = setupParams.Rows[i];
                    dgvFonts.Rows.Add();
                    //getUsedType
                    DataGridViewTextBoxCell cell0 = (DataGridViewTextBoxCell)dgvFonts.Rows[i].Cells["usedType"];
                    cell0.Value = setupParam["UsedType"].ToString();
                    cell0.ToolTipText = setupParam["UsedType"].ToString();

                    // Items are set on each cell rather than on the column, so each row carries
                    // its own list; the value is assigned after the items are added.
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvFonts.Rows[i].Cells["fontFamily"];
                    cell.Items.Clear();
                    cell.Items.AddRange((string[])setupParam["FontFamily"]);
                    cell.Value = setupParam["FontFamilyDV"].ToString();
                    // Turns off type-ahead matching in this cell's drop-down editor.
                    cell.AutoComplete = false;

                    cell= (DataGridViewComboBoxCell)dgvFonts.Rows[i].Cells["fontSize"];
                    cell.Items.Clear();
                    cell.Items.AddRange((string[])setupParam["FontSize"]);
                    cell.Value = setupParam["FontSizeDV"].ToString();
                    cell.AutoComplete = false;

                    cell = (DataGridViewComboBoxCell)dgvFonts.Rows[i].Cells["fontScale"];
                    cell.Items.Clear();
                    cell.Items.AddRange((string[])setupParam["FontScale"]);
                    cell.Value = setupParam["FontScaleDV"].ToString();
                    cell.AutoComplete = false;
                }
            }
        }

        #region IDataProvide
        /// <summary>
        /// Returns the full type name, for example ZENTANOR.RevitInitSetup.InitSetup.NavFonts, so
        /// each settings page reports a distinct name.
        /// </summary>
        public string ConfigName
        {
            get
            {
                return this.GetType().FullName;
            }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns>验证正确 - true</returns>
        public bool ValidateData()
        {
            Dictionary<string, object> datas = new Dictionary<string, object>();
            // Cells are read by index in the column order set in InitializeComponent: 0 usage, 1
            // font family, 2 height, 3 ratio.
            foreach (DataGridViewRow row in dgvFonts.Rows)
            {
                string[] scaleValue = new string[4];
                // Stops at the first row with no font; because the value is empty, the message
                // shows only the suffix text.
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString().Length <= 0)
                {
                    
                    //验证字体
                    MessageShow.Show(Convert.ToString(row.Cells[1].Value) + " 不能为空值");
                    return false;
                }
                scaleValue[0] = row.Cells[0].Value.ToString();
                scaleValue[1] = row.Cells[1].Value.ToString();
                for (int i = 2; i <= 3; i++)
                {
                    double value;
                    // Height and ratio must parse as double under the current culture; for example
                    // "3.0" passes and an empty string fails, ending the check at that row.
                    if (!double.TryParse(row.Cells[i].Value.ToString(),out value))
                    {
                        //验证比例值
                        MessageShow.Show(row.Cells[i].Value.ToString() + " 不是有效数字");
                        return false;
                    }
                    scaleValue[i]=row.Cells[i].Value.ToString();
                }
                datas.Add(row.Cells[0].Value.ToString(), scaleValue);
            }
            return true;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public bool SaveData(Dictionary<string, object> datas)
        {
            // SaveData runs the same checks as ValidateData itself, so it does not depend on a
            // prior ValidateData call.
            if (datas == null)
            {
                throw new ArgumentNullException("datas");
            }
            foreach (DataGridViewRow row in dgvFonts.Rows)
            {
                // Array layout is [0] usage, [1] font, [2] height, [3] ratio; LoadData reads
                // indices 1 to 3 back in the same order.
                string[] scaleValue = new string[4];
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString().Length <= 0)
                {

                    //验证字体
                    MessageShow.Show(Convert.ToString(row.Cells[1].Value) + " 不能为空值");
                    return false;
                }
                scaleValue[0] = row.Cells[0].Value.ToString();
                scaleValue[1] = row.Cells[1].Value.ToString();
                for (int i = 2; i <= 3; i++)
                {
                    double value;
                    if (!double.TryParse(row.Cells[i].Value.ToString(), out value))
                    {
                        //验证比例值
                        MessageShow.Show(row.Cells[i].Value.ToString() + " 不是有效数字");
                        // Rows processed before the failing one have already been added to datas
                        // when false is returned.
                        return false;
                    }
                    scaleValue[i] = row.Cells[i].Value.ToString();
                }
                // Dictionary.Add throws ArgumentException if datas already holds this usage text,
                // so datas should arrive without these keys.
                datas.Add(row.Cells[0].Value.ToString(), scaleValue);
            }            
            return true;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="datas"></param>
        public bool LoadData(Dictionary<string, object> datas)
        {
            // Exactly two entries are required, one per grid row; any other count returns false
            // and leaves both the grid and the settings unchanged.
            if (datas == null || datas.Count  != 2)
            {
                return false;
            }
            foreach (DataGridViewRow row in dgvFonts.Rows)
            {
                // Looks up by the usage text in cell 0; a key absent from datas makes the indexer
                // throw KeyNotFoundException, while a value that is not a string[] leaves the row
                // as it is.
                string[] scaleValue=datas[row.Cells[0].Value.ToString()] as string[];
                if (scaleValue != null)
                {
                    // Index 0 is skipped so the read-only usage column keeps its own text.
                    for (int i = 1; i <= 3; i++)
                    {
                        row.Cells[i].Value = scaleValue[i];
                    }
                }
            }
            // Row 0 feeds the Text_Normer entries and row 1 the Text_Measure entries, so the row
            // order set by LoadSetupParams decides which usage each setting receives.
            TConfigrations tes = TConfigrations.Default;
            tes[TConfigNames.Text_Normer_FontFamily] =
                new TConfigEntity(dgvFonts.Rows[0].Cells[1].Value.ToString());
            tes[TConfigNames.Text_Normer_FontSize] =
                new TConfigEntity(dgvFonts.Rows[0].Cells[2].Value.ToString());
            tes[TConfigNames.Text_Normer_FontScale] =
                new TConfigEntity(dgvFonts.Rows[0].Cells[3].Value.ToString());

            tes[TConfigNames.Text_Measure_FontFamily] =
                new TConfigEntity(dgvFonts.Rows[1].Cells[1].Value.ToString());
            tes[TConfigNames.Text_Measure_FontSize] =
                new TConfigEntity(dgvFonts.Rows[1].Cells[2].Value.ToString());
            tes[TConfigNames.Text_Measure_FontScale] =
                new TConfigEntity(dgvFonts.Rows[1].Cells[3].Value.ToString());
            return true;     
        }
        #endregion
    }
}
