/*
 * Settings form for a four-slope roof: it fills its dropdowns from the Revit document held by the
 * base class's wrapper, sets default values, and exposes the user's choices through read-only
 * properties. The constructor builds the controls, runs AutoConfigForm and registers the instance
 * in RoofSetupCache.Default. InitializeData fills defaults and item lists, then calls
 * LoadFormData, resets the level and finally calls Execute. Changing the boundary checkboxes calls
 * AnewExecute; the property getters turn empty inputs into fallback values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.Roof.Service;
using ZENTANOR.Roof.Properties;

namespace ZENTANOR.Roof
{
    /// <summary>
    ///四坡屋顶参数设置窗体
    /// </summary>
    public partial class FourSlopeRoofSetup : BaseRoofSetup, IRoofSetup, IRoofConfig
    {
        public FourSlopeRoofSetup()
        {
            InitializeComponent();
            //自动配置窗体
            AutoConfigForm();
            // Each new instance replaces whatever RoofSetupCache.Default held before.
            RoofSetupCache.Default = this;
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            this.pictureBox1.Image = Resources._2;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.txtOffsetExtend.Text = "500";
            this.txtBaseOffset.Text = "0";
            // The designer creates the slope boxes as DropDownList; switching them to DropDown
            // with NumberOnly lets a typed numeric slope be entered as well as a listed one.
            this.drpSlope1.NumberOnly = true;
            this.drpSlope2.NumberOnly = true;
            this.drpSlope1.DropDownStyle = ComboBoxStyle.DropDown;
            this.drpSlope2.DropDownStyle = ComboBoxStyle.DropDown;

            this.drpSlope3.NumberOnly = true;
            this.drpSlope4.NumberOnly = true;
            this.drpSlope3.DropDownStyle = ComboBoxStyle.DropDown;
            this.drpSlope4.DropDownStyle = ComboBoxStyle.DropDown;

            //装载屋顶类型
            drpRoofTypes.LoadItemsT(wrapper.Doc, new FilterName<RoofType>());
            //标高
            drpBaseLevels.LoadItemsT<Level>(wrapper.Doc);
            //坡度
            drpSlope1.LoadItems(RoofSlopies);
            drpSlope2.LoadItems(RoofSlopies);
            drpSlope3.LoadItems(RoofSlopies);
            drpSlope4.LoadItems(RoofSlopies);
            // All four slopes start at the item keyed "30", if RoofSlopies contains that key.
            drpSlope1.SelectItemBykey("30");
            drpSlope2.SelectItemBykey("30");
            drpSlope3.SelectItemBykey("30");
            drpSlope4.SelectItemBykey("30");
            // Runs only after defaults and item lists are set; the level is then reset by the next
            // call, whatever was loaded.
            LoadFormData();
            //重置标高
            this.SetCurrentLevel(drpBaseLevels);
            Execute();


        }

        public void Execute()
        {
            ExecuteCommand();
        }

        public RoofGeomTypes GeomType
        {
            get { return RoofGeomTypes.FourSlope; }
        }

        public Level Level
        {
            get
            {
                var item = (drpBaseLevels).SelectedItem as KeyValueEntity;
                // Null when no item is selected or its Tag is not a Level.
                return item == null ? null : item.Tag as Level;
            }
        }

        public RoofType RoofType
        {
            get
            {
                var item = (drpRoofTypes).SelectedItem as KeyValueEntity;
                return item == null ? null : item.Tag as RoofType;
            }
        }

        /// <summary>
        ///屋顶坡度
        /// </summary>
        public double[] SlopeAnglies
        {
            get
            {
                var slope1 =drpSlope1.GetDouble();
                var slope2 = drpSlope2.GetDouble();
                var slope3 = drpSlope3.GetDouble();
                var slope4 = drpSlope4.GetDouble();
                // The order is drpSlope1 to drpSlope4, whose labels read front, back, left and
                // right. An empty box counts as 0, so front 30, back 30, left blank, right 25
                // gives {30, 30, 0, 25}.
                return new double[] { slope1 == null ? 0 : slope1.Value, slope2 == null ? 0 : slope2.Value ,slope3==null?0:slope3.Value,slope4==null?0:slope4.Value};
            }
        }

        public double ExtendOffset
        {
            get
            {
                return txtOffsetExtend.Value == null ? 0 : txtOffsetExtend.Value.Value;
            }
        }

        public double LevelOffset
        {
            get
            {
                return txtBaseOffset.Value == null ? 0 : txtBaseOffset.Value.Value;
            }
        }

        public double Thickness
        {
            get
            {
                // An empty thickness falls back to 160, while the two offsets fall back to 0.
                return txtThickness.Value == null ? 160 : txtThickness.Value.Value;
            }
        }

        public Form OwnerForm
        {
            get { return this; }
        }

        public RoofSlopeLines RoofSlopeLine
        {
            get
            {
                return RoofSlopeLines.None;
            }
        }
        /// <summary>
        /// 屋顶边界类型
        /// </summary>
        public SelectTypes SelectType
        {
            get
            {
                return chkDrawLines.Checked ? SelectTypes.PickLines : SelectTypes.Auto;

            }
        }

        public RoofCreateTypes CreateType
        {
            get
            {
                // If all four boxes are unchecked, the getter checks the wall box. That raises its
                // CheckedChanged event, so reading this property can trigger AnewExecute.
                if ((!chkWall.Checked) && (!chkBeam.Checked) && (!chkGrid.Checked) && (!chkPlan.Checked))
                { chkWall.Checked = true; }

                RoofCreateTypes wall = RoofCreateTypes.None, beam = RoofCreateTypes.None, grid = RoofCreateTypes.None, plan = RoofCreateTypes.None;
                if (chkWall.Checked) { wall = RoofCreateTypes.Wall; }
                if (chkBeam.Checked) { beam = RoofCreateTypes.Beam; }
                if (chkGrid.Checked) { grid = RoofCreateTypes.Grid; }
                if (chkPlan.Checked) { plan = RoofCreateTypes.Plane; }
                // Unchecked boxes contribute None; for example, wall and grid checked gives Wall |
                // Grid.
                return wall | beam | grid | plan;
            }
        }
        private void chkDrawLines_CheckedChanged(object sender, EventArgs e)
        {
            AnewExecute();
        }

        /// <summary>
        /// The wall, beam, grid and plane checkboxes all share this handler.
        /// </summary>
        private void chkWall_CheckedChanged(object sender, EventArgs e)
        {
            AnewExecute();
        }





    }
}
