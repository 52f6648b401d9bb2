/*
 * Dialog that chooses a parapet style and its plan parameters. The style index selects a preview
 * image and, by reflection, an IVerandahWall class whose GetSectionPara rows fill an editable
 * grid. CreateVerandahSub passes the grid's name-value pairs and the caller's outline to that
 * class. Form state is restored in the constructor and saved on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitSlab.Verandah
{
    // 栏板
    public partial class VerandahWall : BaseForm, IVerandahSub
    {
        /// <summary>
        /// Replaced on each style change. It is null when no class named after the style implements
        /// IVerandahWall, and then CreateVerandahSub returns null.
        /// </summary>
        private IVerandahWall m_VerandahSub = null;

        /// <summary>
        /// The combo position is cast straight to the enum, so the item order must match the enum's
        /// order.
        /// </summary>
        public VerandahWallStyle VerandahWallStyle
        { get { return (VerandahWallStyle)drpSection.SelectedIndex; } }

        public Dictionary<string, double> DicSectionPara
        {
            get
            {
                Dictionary<string, double> dic = new Dictionary<string, double>();
                // There is one entry per grid row, keyed by the ParamName text; for example, row a
                // showing 1000 gives a→1000. A repeated name would make Add throw.
                for (int i = 0; i < dgvSectionPara.Rows.Count; i++)
                {
                    dic.Add(
                        dgvSectionPara.Rows[i].Cells["ParamName"].Value.ToString(),
                        dgvSectionPara.Rows[i].Cells["ParamValue"].Value.ToString().ToDouble());
                }

                return dic;
            }
        }

        public VerandahWall()
            : base()
        {
            InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;
            // Places the form in the top-right corner of the primary screen's working area, with a
            // 5-pixel margin.
            this.Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - this.Size.Width - 5, 5);
            base.OnLoad(null);

            bool b = base.LoadFormData();
            // With no saved state, the first style is chosen, and the wired SelectedIndexChanged
            // handler builds the grid.
            if (!b)
            {
                drpSection.SelectedIndex = 0;
                return;
            }
            
            // The grid is built for the current style, then rebuilt once the saved style is
            // restored, so saved grid values load into that style's rows.
            drpSection_SelectedIndexChanged(null,null);
            b = base.LoadFormData(drpSection.Name);
            if (b)
            {
                drpSection_SelectedIndexChanged(null, null);
                base.LoadFormData(dgvSectionPara.Name);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            this.SaveFormData();
        }

        public List<Element> CreateVerandahSub(Floor floor, CurveArray ca, int start, int end, Level level, double slabOffset,bool IsBeamVerandah)
        {
            // Only the floor's document is passed on, together with the current grid values.
            if (m_VerandahSub != null)
                return m_VerandahSub.CreateVerandahSub(floor.Document, ca, start, end, level, slabOffset, DicSectionPara);
            else
                return null;
        }

        private void drpSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (drpSection.SelectedIndex > -1)
                LoadSectionParam();
            else
                picPlanView.Image = null;
        }

        private void LoadSectionParam()
        {
            if (dgvSectionPara.EditMode != DataGridViewEditMode.EditOnEnter)
                dgvSectionPara.EditMode = DataGridViewEditMode.EditOnEnter;

            // The image and the class are both looked up by the enum member's name.
            picPlanView.Image = (Bitmap)ResourceVerandah.ResourceManager.GetObject(VerandahWallStyle.ToString(), ResourceVerandah.Culture);

            string className = "ZENTANOR.RevitSlab.Verandah." + VerandahWallStyle.ToString();
            m_VerandahSub = Assembly.GetAssembly(typeof(VerandahSetup)).CreateInstance(className) as IVerandahWall;
            // If no class or no rows come back, the grid keeps its previous rows.
            DataTable dt = (m_VerandahSub == null) ? null : m_VerandahSub.GetSectionPara();
            if (dt != null && dt.Rows.Count > 0)
            {
                dgvSectionPara.Rows.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];

                    dgvSectionPara.Rows.Add();

                    DataGridViewTextBoxCell dgvtbx = ((DataGridViewTextBoxCell)dgvSectionPara.Rows[i].Cells["ParamName"]);
                    dgvtbx.Value = dr["ParamName"].ToString();
                    dgvtbx.ToolTipText = dr["ParamName"].ToString();

                    DataGridViewComboBoxCellExtend dgvcbx = (((DataGridViewComboBoxCellExtend)dgvSectionPara.Rows[i].Cells["ParamValue"]));
                    dgvcbx.Items.Clear();
                    dgvcbx.Items.AddRange((int[])dr["ParamValue"]);
                    dgvcbx.Value = dr["DefaultValue"].ToString();
                    dgvcbx.AutoComplete = false;
                    dgvcbx.Numeric = true;
                }
            }
        }

        private void VerandahWall_MouseLeave(object sender, EventArgs e)
        {
            DataGridView_MouseLeave(dgvSectionPara, EventArgs.Empty);
        }

        private void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (dgv.CurrentCell != null &&
                dgv.CurrentCell.IsInEditMode &&
                dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
            {
                // Moving the current cell to the read-only first column ends the edit, so a value
                // still being typed is committed when the pointer leaves the form.
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
            }
        }
    }
}
