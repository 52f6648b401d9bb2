/*
 * Small panel, placed at the top right of the screen, for choosing a verandah beam style and its
 * section sizes. Picking a style uses reflection to create the class named after the style enum,
 * then fills the grid from that class's parameter table. DicSectionPara reads the grid back as
 * numbers, and CreateVerandahSub hands those numbers, with the slab edge references, to that class
 * to build beams. Form state is restored in the constructor and saved on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitSlab.Verandah
{
    public partial class VerandahSecBeam : BaseForm, IVerandahSub
    {
        /// <summary>
        /// Set by LoadSectionParam; it is null when no class matches the selected style, and
        /// CreateVerandahSub then returns null.
        /// </summary>
        IVerandahBeam m_VerandahBeam;

        public VerandahBeamStyle VerandahBeamStyle
        {
            get
            {
                // Relies on the combo items being listed in enum order.
                return (VerandahBeamStyle)(drpSection.SelectedIndex);
            }
        }

        public Dictionary<string, double> DicSectionPara
        {
            get
            {
                // Built fresh on every read; a duplicate parameter name throws on Add, and an
                // empty cell throws on ToString.
                Dictionary<string, double> parameters = new Dictionary<string, double>();
                for (int i = 0; i < dgvSectionPara.Rows.Count; i++)
                    parameters.Add(dgvSectionPara.Rows[i].Cells["ParamName"].Value.ToString(), dgvSectionPara.Rows[i].Cells["ParamValue"].Value.ToString().ToDouble());
                return parameters;
            }
        }

        public VerandahSecBeam()
        {
            InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;
            // Places the form 5 pixels from the right edge of the primary screen's working area
            // and 5 from the top.
            this.Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Right - this.Size.Width - 5,
                     5);

            OnLoad(null);
            // Order matters here. LoadSectionParam clears and rebuilds the rows, so the saved grid
            // values are loaded only after the restored style has rebuilt the grid. With no saved
            // data, the first style is selected, which fires the change handler.
            bool success = LoadFormData();
            if (!success)
                drpSection.SelectedIndex = 0;
            else
            {
                drpSection_SelectedIndexChanged(null,null);
                success = LoadFormData(drpSection.Name);
                if (success)
                {
                    drpSection_SelectedIndexChanged(null, null);
                    LoadFormData(dgvSectionPara.Name);
                }
            }           
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            SaveFormData();
        }

        public List<Element> CreateVerandahSub(Floor floor, CurveArray ca, int start, int end, Level level, double slabOffset, bool IsBeamVerandah)
        {
            // For beam verandahs the edge range is narrowed by one at each end; for example, start
            // 3 and end 5 become 4 to 4.
            ReferenceArray ra = IsBeamVerandah ? floor.GetEdgeReferenceArray(ca.Region(start + 1, end - 1), -XYZ.BasisZ) : floor.GetEdgeReferenceArray(ca.Region(start, end), -XYZ.BasisZ);
            if (m_VerandahBeam != null)
                return m_VerandahBeam.CreateBeam(floor.Document, ra, DicSectionPara);
            return null;
        }

        private void drpSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (drpSection.SelectedIndex > -1)
            {                
                LoadSectionParam();
            }
            else
            {
                picPlanView.Image = null;
            }
        }

        private void LoadSectionParam()
        {
            // EditOnEnter opens the value combo as soon as a cell is entered.
            if (dgvSectionPara.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                dgvSectionPara.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            picPlanView.Image = (System.Drawing.Bitmap)ResourceVerandah.ResourceManager.GetObject(this.VerandahBeamStyle.ToString(), ResourceVerandah.Culture);
            // The style name must match a class in this namespace inside the assembly holding
            // VerandahSetup. CreateInstance returns null for an unknown name, and the as cast
            // yields null for a class that is not an IVerandahBeam.
            string className = "ZENTANOR.RevitSlab.Verandah." + this.VerandahBeamStyle.ToString();
            m_VerandahBeam = Assembly.GetAssembly(typeof(VerandahSetup)).CreateInstance(className) as IVerandahBeam;
            DataTable table = m_VerandahBeam == null ? null : m_VerandahBeam.GetSectionPara();
            // With no table, the old rows stay even though m_VerandahBeam has changed.
            if (table != null && table.Rows.Count > 0)
            {
                dgvSectionPara.Rows.Clear();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow dr = table.Rows[i];
                    dgvSectionPara.Rows.Add();
                    DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dgvSectionPara.Rows[i].Cells["ParamName"];
                    cell1.Value = dr["ParamName"].ToString();
                    cell1.ToolTipText = dr["ParamName"].ToString();
                    DataGridViewComboBoxCellExtend cell = (DataGridViewComboBoxCellExtend)dgvSectionPara.Rows[i].Cells["ParamValue"];
                    cell.Items.Clear();
                    // The ParamValue column must hold an int[]; any other type throws on the cast.
                    cell.Items.AddRange((System.Collections.ICollection)(int[])dr["ParamValue"]);
                    cell.Value = dr["DefaultValue"].ToString();
                    cell.AutoComplete = false;
                    cell.Numeric = true;
                }
            }
        }

        private void VerandahWall_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the form ends any open cell edit, so the typed value is in the grid when
            // DicSectionPara reads it.
            DataGridView_MouseLeave(this.dgvSectionPara, EventArgs.Empty);
        }

        private void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell != null && dgv.CurrentCell.IsInEditMode && dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
            {
                // Moving the current cell to the first cell ends the edit in progress.
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
            }
        }
    }
}
