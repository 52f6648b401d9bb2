/*
 * Builds a balcony floor, plus optional parapet, beam and edge-beam elements, in Revit from a
 * modeless form. The plan style picked in drpSection selects an IVerandah object, created by
 * reflection. That object fills the parameter grid and later turns the grid values into the slab
 * outline. On load the form restores saved inputs, rebuilds the grid and then runs Execute at
 * once. Execute creates the floor with a floor type named after the style and its parameters, then
 * asks each checked and visible option's IVerandahSub to add its elements. It groups everything
 * and stores the volumes on the floor. LoadSectionParam must have run before Execute, because it
 * is what sets m_Verandah.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

using Application = Autodesk.Revit.ApplicationServices.Application;
using Line = Autodesk.Revit.DB.Line;

namespace ZENTANOR.RevitSlab.Verandah
{
    public partial class VerandahSetup : ModelessForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Ui
        private ComboBoxEx drpSection;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private DataGridView dgvSectionPara;
        private DataGridViewTextBoxColumn ParamName;
        private DataGridViewComboBoxColumnExtend ParamValue;
        private Label label1;
        private PictureBox picPlanView;
        public ComboBoxEx drpPlanePlace;
        private Label label3;
        private Label lblLevelOff;
        public TextBox txtLevelOffset;
        private Label label2;
        public ComboBoxEx cboSlabThick;
        private Label label4;
        public ComboBoxEx cboFinishThick;
        public ComboBoxEx cboC;
        private Label label5;
        public ComboBoxEx cboFinishMaterial;
        private Label labelFinish1;
        public CheckBox chkWall;
        public CheckBox chkRailing;
        public CheckBox chkBeam;
        private Button Wall;
        private Button Beam;
        private Button Railing;
        private Button Window;
        public CheckBox chkWindow;
        private Button SecBeam;
        public CheckBox chkSecBeam;
        private GroupBox groupBox3;
        private Label label8;
        public ComboBoxEx comboBoxEx3;
        private RadioButton rbBeam;
        private RadioButton rbWall;
        #endregion

        /// <summary>
        /// Sub-element objects keyed by option name, such as "Wall", "Beam" or "SecBeam". A setup
        /// button's Name and a checkbox's name without "chk" give the same key. So an instance
        /// configured through a setup button is the one Execute later uses, and its settings carry
        /// over.
        /// </summary>
        private Dictionary<string, IVerandahSub> m_DicSub = new Dictionary<string, IVerandahSub>();
        /// <summary>
        /// Execute walks this list in order, so this order is the order in which sub-elements are
        /// created. It skips boxes that are unchecked or hidden.
        /// </summary>
        private List<CheckBox> m_CheckBoxs = new List<CheckBox>();
        /// <summary>
        /// IsBeam shows or hides the beam option and its setup button. The beam checkbox is still
        /// in m_CheckBoxs either way, and Execute's Visible test keeps it out for a slab-type
        /// balcony.
        /// </summary>
        public VerandahSetup(bool IsBeam)
        {
            this.InitializeComponent();
            this.IsBeamVerandah = IsBeam;
            this.chkBeam.Visible = IsBeam;
            this.Beam.Visible = IsBeam;
            this.Text = this.IsBeamVerandah ? "梁式阳台" : "板式阳台";

            m_CheckBoxs.AddRange(new CheckBox[] { chkWall, chkWindow, chkBeam, chkSecBeam, chkRailing });
            this.AutoConfigForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Property
        private IVerandah m_Verandah;
        private bool m_IsStruct;
        /// <summary>
        /// When this is false, Layers adds the finish and membrane layers and NewFloor is asked for
        /// a non-structural floor.
        /// </summary>
        public bool IsStructFloor
        {
            get
            {
                return m_IsStruct;
            }
        }

        /// <summary>
        /// Reads the offset text in form units, and Execute converts it with ConvertToAPI. Any text
        /// that fails to parse gives 0 rather than an error.
        /// </summary>
        public double FloorLevelOffset
        {
            get
            {
                double offset = 0;
                try
                {
                    offset = txtLevelOffset.Text.Trim().ToDouble();
                }
                catch
                {
                    offset = 0;
                }
                return offset;
            }
        }

        /// <summary>
        /// Reading this property can change the form. Any value below 10, including unparseable
        /// text that becomes 0, is replaced by 100 and written back to the combo. For example, "5"
        /// turns into 100.
        /// </summary>
        public double FloorThick
        {
            get
            {
                double thick = 0;
                try
                {
                    thick = this.cboSlabThick.Text.Trim().ToDouble();
                }
                catch
                {
                    thick = 0;
                }
                if (thick < 10)
                {
                    thick = 100;
                    this.cboSlabThick.Text = "100";
                }
                return thick;
            }
        }

        /// <summary>
        /// Values below 1 become 0 and the combo text is reset to "0". For example, "0.5" or "-3"
        /// both give 0, which leaves a zero-thickness finish layer in Layers.
        /// </summary>
        public double FinishThick
        {
            get
            {
                double fthick = 0;
                try
                {
                    fthick = this.cboFinishThick.Text.Trim().ToDouble();
                }
                catch
                {
                    fthick = 0;
                }
                if (fthick < 1)
                {
                    fthick = 0;
                    this.cboFinishThick.Text = "0";
                }
                return fthick;
            }
        }

        /// <summary>
        /// Joins the style name and every grid row's name and value onto a fixed prefix, with no
        /// separators. For example, rows A=120 and B=1500 append "A120B1500". FloorType looks up
        /// this name, so each distinct configuration gets its own type.
        /// </summary>
        public string FloorTypeName
        {
            get
            {
                string typeName = "阳台板 " + VerandahStyle.ToString() + "-";
                for (int i = 0; i < this.dgvSectionPara.Rows.Count; i++)
                {
                    typeName += this.dgvSectionPara.Rows[i].Cells["ParamName"].Value.ToString();
                    typeName += this.dgvSectionPara.Rows[i].Cells["ParamValue"].Value.ToString();
                }
                return typeName;
            }
        }

        /// <summary>
        /// For non-structural floors the layers are finish, a zero-thickness membrane, then
        /// structure. The structure layer gets the slab thickness minus the finish, with a floor of
        /// 0.01 internal units. A 100 slab with a 30 finish gives a 70 structure layer. With a 120
        /// finish the structure clamps to 0.01.
        /// </summary>
        public List<CompoundStructureLayer> Layers
        {
            get
            {
                List<CompoundStructureLayer> layers = new List<CompoundStructureLayer>();
                double sfthick = this.FloorThick.ConvertToAPI();
                if (!this.IsStructFloor)
                {
                    Material fMaterial = wrapper.Doc.GetMaterial(this.cboFinishMaterial.Text);
                    double finishthick = this.FinishThick.ConvertToAPI();
                    sfthick = Math.Max(sfthick - finishthick, 0.01);
                    layers.Add(new CompoundStructureLayer(finishthick, MaterialFunctionAssignment.Finish1, fMaterial.Id));
                    layers.Add(new CompoundStructureLayer(0, MaterialFunctionAssignment.Membrane, ElementId.InvalidElementId));
                }
                // The concrete material is found by a fixed name prefix plus the grade text, for
                // example ending in "C25".
                Material sMaterial = wrapper.Doc.GetMaterial("混凝土，现场浇注 - " + this.cboC.Text);
                layers.Add(new CompoundStructureLayer(sfthick, MaterialFunctionAssignment.Structure, sMaterial.Id));
                return layers;
            }
        }

        public bool IsBeamVerandah { get; set; }

        /// <summary>
        /// Reuses a floor type whose name matches FloorTypeName exactly; otherwise it duplicates
        /// the first floor type in the document. Either way the layers are overwritten with the
        /// current form values. This writes to the document, so it is only read inside Execute's
        /// open transaction.
        /// </summary>
        public FloorType FloorType
        {
            get
            {
                FloorType floorType = null;
                string typeName = this.FloorTypeName;

                var fts = wrapper.Doc.GetFloorTypes();
                foreach (var p in fts)
                {
                    if (p.Name == typeName)
                    {
                        floorType = p;
                        break;
                    }
                }
                if (floorType == null)
                {
                    floorType = fts[0].DuplicateT<FloorType>(typeName);
                }
                CompoundStructure cs = floorType.GetCompoundStructure();
                cs.SetLayers(this.Layers);

                // With three layers, two exterior shell layers are set (finish and membrane),
                // leaving structure as the core. A single structure layer gets no shell layers.
                if (cs.LayerCount > 1)
                {
                    cs.SetNumberOfShellLayers(ShellLayerType.Exterior, cs.LayerCount - 1);
                }
                floorType.SetCompoundStructure(cs);
                wrapper.Doc.Regenerate();
                return floorType;
            }
        }

        /// <summary>
        /// A direct cast of the selected index. The drpSection item order must therefore match the
        /// enum order, and no selection gives -1.
        /// </summary>
        public VerandahStyle VerandahStyle
        {
            get
            {
                return (VerandahStyle)this.drpSection.SelectedIndex;
            }
        }

        /// <summary>
        /// Keys are the grid's parameter names and values are parsed as double. Two rows with the
        /// same name would make Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, double> DicSectionPara
        {
            get
            {
                Dictionary<string, double> dic = new Dictionary<string, double>();
                for (int i = 0; i < this.dgvSectionPara.Rows.Count; i++)
                {
                    dic.Add(this.dgvSectionPara.Rows[i].Cells["ParamName"].Value.ToString(),
                       this.dgvSectionPara.Rows[i].Cells["ParamValue"].Value.ToString().ToDouble());
                }
                return dic;
            }
        }

        /// <summary>
        /// drpPlanePlace is hidden, and Execute takes the level from the active view's GenLevel
        /// rather than from here.
        /// </summary>
        public Level BaseLevel
        {
            get
            {
                return this.drpPlanePlace.GetTagItemT<Level>();
            }

        }
        #endregion

        #region Event
        protected override void OnLoad(EventArgs e)
        {
            if (wrapper != null)
            {
                wrapper.OwnerFormClosed = false;
            }
            base.OnLoad(e);
            // The finish and grade lists lie outside their group box, so the user never picks
            // them: they start from the slab forms' defaults, which saved values then replace.
            this.cboFinishMaterial.SelectedIndex = 0;
            // Index 2 in the grade list is "C25"; index 0 is the first finish material.
            this.cboC.SelectedIndex = 2;
            // Restores in stages. If the general data loads, the style's grid is built, the saved
            // style is restored, and the grid is rebuilt for that style before its saved values
            // are applied. The grid rows must exist before their values can be set. If the general
            // data does not load, selecting index 0 builds the default grid.
            bool load = LoadFormData();
            if (!load)
            {
                this.drpSection.SelectedIndex = 0;
            }
            else
            {
                this.drpSection_SelectedIndexChanged(null, null);
                load = LoadFormData(this.drpSection.Name);
                if (load)
                {
                    this.drpSection_SelectedIndexChanged(null, null);
                    LoadFormData(this.dgvSectionPara.Name);
                }
            }
            LoadLevel(drpPlanePlace);
            // The balcony is created as soon as the form loads, using the restored or default
            // inputs.
            ExecuteCommand(() => { return this.Execute(); });
        }

        /// <summary>
        /// Runs in one transaction. A null profile returns Cancelled without committing. An
        /// exception rolls back and is shown, and the method still returns Succeeded.
        /// </summary>
        public Result Execute()
        {
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            try
            {
                trans.Start();
                try
                {
                    // The Wall mode takes the offset typed in the form. The Beam mode derives it
                    // from the profile's height.
                    LocationWay way = this.rbWall.Checked ? LocationWay.Wall : LocationWay.Beam;
                    CurveArray profile = m_Verandah.GetCurveArray(way, wrapper, this.DicSectionPara);
                    if (profile == null)
                    {
                        return Result.Cancelled;
                    }
                    List<Element> eles = new List<Element>();
                    Level level = wrapper.ActiveView.GenLevel;
                    // Needs more than one curve and a level. Otherwise nothing is created, but the
                    // empty transaction is still committed.
                    if (profile.GetCount() > 1 && level != null)
                    {
                        // In Beam mode the offset puts the slab top at the profile, plus the slab
                        // thickness. For example, a profile at Z 10.5 on a level at 10 with a slab
                        // of 0.3 internal units gives an offset of 0.8.
                        double offset = way == LocationWay.Wall ? this.FloorLevelOffset.ConvertToAPI() : (profile[0].StartPoint().Z - level.Elevation + this.FloorThick.ConvertToAPI());
                        // The outline is flattened to the level elevation, and the real height
                        // comes from the offset parameter set below.
                        CurveArray curveArray = profile.NewZ(level.Elevation);
                        double thick = 0;
                        Floor floor = wrapper.DocCreater.NewFloor(curveArray, this.FloorType, level, IsStructFloor);
                        if (floor != null)
                        {
                            floor.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, offset);
                            wrapper.Doc.Regenerate();
                            // Despite its name, thick holds the floor's computed volume in cubic
                            // metres, rounded to 2 decimals. It is stored later as the element
                            // volume.
                            thick = Math.Round(floor.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 2);
                            eles.Add(floor);
                        }

                        Dictionary<string, double> dicVolumn = new Dictionary<string, double>();
                        foreach (var p in m_CheckBoxs)
                        {
                            // Visible excludes options hidden by the constructor or by
                            // LoadSectionParam, even if their box is still checked.
                            if (p.Checked && p.Visible)
                            {
                                // Dropping the three-letter "chk" prefix gives the key shared with
                                // the setup buttons and the type suffix, e.g. "chkSecBeam" becomes
                                // "SecBeam" and creates
                                // "ZENTANOR.RevitSlab.Verandah.VerandahSecBeam".
                                string subName = p.Name.Substring(3);

                                IVerandahSub pFrm;
                                // Uses the instance configured through a setup button if there is
                                // one; otherwise it creates one by reflection with its own
                                // defaults.
                                if (!m_DicSub.TryGetValue(subName, out pFrm))
                                {
                                    pFrm = this.CreateVerandahSub(subName) as IVerandahSub;
                                    m_DicSub.Add(subName, pFrm);
                                }
                                // Each sub-element receives the floor (null if NewFloor returned
                                // none), the flattened outline, the style's outside-edge start and
                                // end, the level and the same offset.
                                var list = m_DicSub[subName].CreateVerandahSub(floor, curveArray, m_Verandah.OutSideStart, m_Verandah.OutSideEnd, level, offset, this.IsBeamVerandah);
                                wrapper.Doc.Regenerate();
                                double volumn = 0;
                                // Each element's volume is rounded before summing. For example,
                                // 0.123 and 0.456 give 0.12 + 0.46 = 0.58.
                                list.ForEach(l =>
                                {
                                    volumn += Math.Round(l.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 2);
                                });
                                dicVolumn.Add(subName, volumn);
                                eles.AddRange(list);
                            }
                        }
                        // Everything created in this run goes into one group.
                        if (eles.Count > 0)
                        {
                            ElementSet elems = new ElementSet();
                            eles.ForEach(p =>
                            {
                                elems.Insert(p);
                            });
                            wrapper.DocCreater.NewGroupVer(elems);

                            if (floor != null)
                            {
                                // Missing keys default to 0, so all four volume entries are always
                                // written. The mapping as written is Wall to plate, SecBeam to
                                // beam, and Beam to corner.
                                if (!dicVolumn.ContainsKey("Wall"))
                                {
                                    dicVolumn.Add("Wall", 0);
                                }
                                if (!dicVolumn.ContainsKey("SecBeam"))
                                {
                                    dicVolumn.Add("SecBeam", 0);
                                }
                                if (!dicVolumn.ContainsKey("Beam"))
                                {
                                    dicVolumn.Add("Beam", 0);
                                }

                                floor.SetElementData(DataEnum.ElementVolumeForReinforcement, thick.ToString());
                                floor.SetElementData(DataEnum.PlateVolumeForReinforcement, dicVolumn["Wall"].ToString());
                                floor.SetElementData(DataEnum.BeamVolumeForReinforcement, dicVolumn["SecBeam"].ToString());
                                floor.SetElementData(DataEnum.CornerVolumeForReinforcement, dicVolumn["Beam"].ToString());
                                floor.SetElementData(DataEnum.BeamBalcony, this.IsBeamVerandah);
                            }
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.RollBack();
                    ex.Show();
                }

            }
            finally
            {
                // Releases the transaction on every path, including the early Cancelled return
                // that leaves it uncommitted.
                if (trans != null)
                {
                    (trans as IDisposable).Dispose();
                }
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Also called directly with null arguments from OnLoad to rebuild the grid for the current
        /// style.
        /// </summary>
        private void drpSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.drpSection.SelectedIndex > -1)
            {
                this.LoadSectionParam();
            }
            else
            {
                this.picPlanView.Image = null;
            }
        }

        /// <summary>
        /// Each style name must have a matching image resource and a class named "Verandah" plus
        /// that name. Otherwise the picture or m_Verandah comes back empty.
        /// </summary>
        private void LoadSectionParam()
        {
            if (this.dgvSectionPara.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                this.dgvSectionPara.EditMode = DataGridViewEditMode.EditOnEnter;
            }

            this.picPlanView.Image = (Bitmap)ResourceVerandah.ResourceManager.GetObject(this.VerandahStyle.ToString(), ResourceVerandah.Culture);

            string name = "ZENTANOR.RevitSlab.Verandah.Verandah" + this.VerandahStyle.ToString();

            m_Verandah = Assembly.GetAssembly(typeof(VerandahSetup)).CreateInstance(name) as IVerandah;

            var dt = m_Verandah.GetSectionPara();
            // The edge-beam option is offered only when the outside edge spans more than one step.
            // Start 1 and end 3 shows it, while start 1 and end 2 hides and unchecks it so Execute
            // skips it.
            if (m_Verandah.OutSideEnd - m_Verandah.OutSideStart > 1)
            {
                chkSecBeam.Visible = true;
                SecBeam.Visible = true;
            }
            else
            {
                chkSecBeam.Visible = false;
                SecBeam.Visible = false;
                chkSecBeam.Checked = false;
            }
            // A null or empty table leaves the previous rows in place.
            if (dt != null && dt.Rows.Count > 0)
            {
                this.dgvSectionPara.Rows.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var item = dt.Rows[i];
                    this.dgvSectionPara.Rows.Add();
                    DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)this.dgvSectionPara.Rows[i].Cells["ParamName"];
                    cell1.Value = item["ParamName"].ToString();
                    cell1.ToolTipText = item["ParamName"].ToString();
                    var cell2 = (DataGridViewComboBoxCellExtend)this.dgvSectionPara.Rows[i].Cells["ParamValue"];
                    cell2.Items.Clear();
                    // The table's value column must hold an int[] of choices, and the default is
                    // stored as its string.
                    cell2.Items.AddRange((int[])item["ParamValue"]);
                    cell2.Value = item["DefaultValue"].ToString();
                    cell2.AutoComplete = false;
                    cell2.Numeric = true;
                }
            }
        }

        /// <summary>
        /// Assembly.CreateInstance returns null when no such type exists. The same class serves as
        /// both the setup Form and the IVerandahSub.
        /// </summary>
        private object CreateVerandahSub(string typeName)
        {
            string name = "ZENTANOR.RevitSlab.Verandah.Verandah" + typeName;
            return Assembly.GetAssembly(typeof(VerandahSetup)).CreateInstance(name);
        }

        /// <summary>
        /// Shared by every setup button, with the button's Name as the key. The form is created on
        /// the first click and shown modally. It is then stored so later clicks reopen the same
        /// instance with its edits, and Execute builds from those settings.
        /// </summary>
        private void btnWall_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (!m_DicSub.ContainsKey(btn.Name))
            {
                m_DicSub.Add(btn.Name, null);
            }
            System.Windows.Forms.Form frm = null;
            if (m_DicSub[btn.Name] == null)
            {
                frm = CreateVerandahSub(btn.Name) as System.Windows.Forms.Form;

            }
            else
            {
                frm = m_DicSub[btn.Name] as System.Windows.Forms.Form;
            }
            frm.ShowDialog(this);
            m_DicSub[btn.Name] = frm as IVerandahSub;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the form ends any grid edit in progress, so a typed value is committed
            // before the grid is read.
            this.DataGridView_MouseLeave(dgvSectionPara, EventArgs.Empty);
        }

        private void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell != null && dgv.CurrentCell.IsInEditMode
                  && dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
            {
                // Because the grid uses EditOnEnter, moving the current cell to the first cell is
                // what ends the edit and commits the value.
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
            }
        }
        #endregion
        #region 墙阳台相关

        private void chkSecBeam_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the edge beam forces the cantilever beam on, while unchecking it leaves the
            // beam as it was. On a slab-type balcony the beam box is hidden, so Execute still
            // skips it.
            if (chkSecBeam.Checked)
            {
                chkBeam.Checked = true;
            }
        }
        #endregion

    }
}
