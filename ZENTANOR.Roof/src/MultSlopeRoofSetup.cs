/*
 * Supplies the settings for a multi-slope roof to the shared roof workflow. It fills the dialog
 * with defaults and with roof types and levels read from the Revit document. The user's choices
 * are then exposed through the IRoofConfig properties. The constructor registers this form as
 * RoofSetupCache.Default, and InitializeData ends by running the command straight away. Toggling
 * the draw-lines box or any boundary-source box reruns it through AnewExecute.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Roof.Service;
using ZENTANOR.Roof.Properties;

namespace ZENTANOR.Roof
{
    public partial class MultSlopeRoofSetup : BaseRoofSetup, IRoofSetup, IRoofConfig
    {
        public MultSlopeRoofSetup()
        {
            InitializeComponent(); 
            this.AutoConfigForm();
            RoofSetupCache.Default = this;
        }

        /// <summary>
        /// Defaults are written first, and LoadFormData and SetCurrentLevel follow, so anything
        /// those calls set takes precedence over the values written here.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();

            this.pictureBox1.Image = Resources._3;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage; 
            this.txtOffsetExtend.Text = "500";
            this.txtBaseOffset.Text = "0";

            drpSlope1.NumberOnly = true;
            // DropDown makes the slope box editable, replacing the DropDownList style set in the
            // designer.
            drpSlope1.DropDownStyle = ComboBoxStyle.DropDown;

            this.drpRoofTypes.LoadItemsT<RoofType>(wrapper.Doc, new FilterName<RoofType>());
            this.drpBaseLevels.LoadItemsT<Level>(wrapper.Doc);

            // The slope items must be loaded before "30" can be selected by key.
            this.drpSlope1.LoadItems(this.RoofSlopies); 
            this.drpSlope1.SelectItemBykey("30");      

            LoadFormData();
            SetCurrentLevel(drpBaseLevels);
            this.Execute();
         }

        #region IRoofSetup 成员

        public void Execute()
        {
            this.ExecuteCommand(); 
        }
         

        #endregion

        #region IRoofConfig 成员

        public ZENTANOR.Roof.Service.RoofGeomTypes GeomType
        {
            get { return Service.RoofGeomTypes.MultSlope; }
        }

        public Autodesk.Revit.DB.Level Level
        {
            get {

                // Returns the Level stored in the selected entry's Tag, or null when nothing is
                // selected or the Tag is not a Level.
                var item = drpBaseLevels.SelectedItem as KeyValueEntity;
                if (item != null)
                {
                    return item.Tag as Level;
                }
                return null;
            }
        }

        public Autodesk.Revit.DB.RoofType RoofType
        {
            get
            {
                var item = drpRoofTypes.SelectedItem as KeyValueEntity;
                if (item != null)
                {
                    return item.Tag as RoofType;
                }
                return null;
            }
        }



        public double[] SlopeAnglies
        {
            get {

                var val1 = drpSlope1.GetDouble();

                // Always returns a one-element array; an empty or non-numeric slope, where
                // GetDouble gives null, becomes 0.
                return new double[]{ val1 == null ? 0 : val1.Value };
            }
        }

        public double ExtendOffset
        {
            get {

                if (txtOffsetExtend.Value != null)
                {
                    return txtOffsetExtend.Value.Value;
                }
                return 0;
            }
        }

        public double LevelOffset
        {
            get {
                if (txtBaseOffset.Value != null)
                {
                    return txtBaseOffset.Value.Value;
                }
                return 0;
            }
        }

        public double Thickness {
            get {

                if (txtThickness.Value != null)
                {
                    return txtThickness.Value.Value;
                }
                // Falls back to 160 when the box has no value, whereas ExtendOffset and
                // LevelOffset fall back to 0.
                return 160;

            }
        }

        public Form OwnerForm
        {
            get { return this; }
        }

        public RoofSlopeLines RoofSlopeLine
        {
            get { return RoofSlopeLines.All; }
        }

        /// <summary>
        /// A checked draw-lines box makes boundaries come from GetLines instead of Select.
        /// </summary>
        public SelectTypes SelectType { get { return this.chkDrawLines.Checked ? SelectTypes.GetLines : SelectTypes.Select; } }

        private void chkDrawLines_CheckedChanged(object sender, EventArgs e)
        {
            this.AnewExecute();
        }

        private void chkWall_CheckedChanged(object sender, EventArgs e)
        {
            this.AnewExecute(); 
        }

        public RoofCreateTypes CreateType
        {
            get {

                // With no source checked, the getter checks chkWall itself; that raises
                // CheckedChanged and so also calls AnewExecute.
                if (!(chkWall.Checked || chkBeam.Checked || chkGrid.Checked || chkPlan.Checked))
                {
                    chkWall.Checked = true;
                }
                RoofCreateTypes t = RoofCreateTypes.None;
                RoofCreateTypes t1 = RoofCreateTypes.None;
                RoofCreateTypes t2 = RoofCreateTypes.None;
                RoofCreateTypes t3 = RoofCreateTypes.None;

                if (chkWall.Checked) t = RoofCreateTypes.Wall;
                if (chkBeam.Checked) t1 = RoofCreateTypes.Beam;
                if (chkGrid.Checked) t2 = RoofCreateTypes.Grid;
                if (chkPlan.Checked) t3 = RoofCreateTypes.Plan;

                // Each checked box contributes its flag and each unchecked one contributes None,
                // so, for example, wall and grid checked gives Wall | Grid.
                return t | t1 | t2 | t3;
            }
        }

        #endregion
    }
}
