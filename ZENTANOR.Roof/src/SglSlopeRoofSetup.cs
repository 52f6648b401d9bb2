/*
 * Runs a dialog for a single-slope roof: it fills its lists from the Revit document and exposes
 * the user's choices as read-only properties. The constructor builds the controls and registers
 * the form as RoofSetupCache.Default. InitializeData then sets default values, loads roof types,
 * levels and slopes, and ends by calling Execute, which hands off to base.ExecuteCommand. Ticking
 * the manual-drawing box or any of the four boundary-source boxes calls AnewExecute to run again.
 * Every property reads the controls at the moment it is asked, so callers always see the current
 * state of the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Revit.DB;

using ZENTANOR.Roof;
using ZENTANOR.Roof.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 单坡屋顶设计
    /// </summary>
    public partial class SglSlopeRoofSetup : BaseRoofSetup, IRoofSetup, IRoofConfig
    {
        public SglSlopeRoofSetup()
        {
            InitializeComponent();
            // After configuring, the constructor stores this instance in RoofSetupCache.Default,
            // so each new form replaces the one cached before it.
            AutoConfigForm();
            //添加到参数配置缓存
            RoofSetupCache.Default = this;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            System.Drawing.Image myImage = Properties.Resources._1;
            pictureBox1.Image = myImage;
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            // These default texts give an overhang of 500 and a base offset of 0, which
            // ExtendOffset and LevelOffset read back through Value.
            txtOffsetExtend.Text = 500 + "";
            txtBaseOffset.Text = "0";
            //屋顶坡度
            drpSlope1.NumberOnly = true;
            // NumberOnly with an editable DropDown lets the user type a slope that is not in the
            // list, and SlopeAnglies parses it.
            drpSlope1.DropDownStyle = ComboBoxStyle.DropDown;

            //屋顶类型
            drpRoofTypes.LoadItemsT<RoofType>(wrapper.Doc, new FilterName<RoofType>());

            //标高类型
            drpBaseLevels.LoadItemsT<Level>(wrapper.Doc);
           drpSlope1.LoadItems(RoofSlopies);

           //设置角度获取默认值
           drpSlope1.SelectItemBykey("30");

            base.LoadFormData();

            //获取当前标高
             base.SetCurrentLevel(drpBaseLevels);

             // Execute runs only after the roof types, levels and slopes are loaded, so the first
             // run can read a selection from each list.
             Execute();
        }
        #region 自身实现方法
        /// <summary>
        /// 执行
        /// </summary>
        public void Execute()
        {
            base.ExecuteCommand();
        }
        #endregion

        #region 接口属性
        /// <summary>
        /// 屋顶几何类型
        /// </summary>
        public RoofGeomTypes GeomType
        {
            get { return RoofGeomTypes.SglSlope; }
        }
        /// <summary>
        /// 屋顶标高
        /// </summary>
        public Level Level
        {
            get
            {
                // Combo items are KeyValueEntity objects whose Tag holds the Revit element. The
                // property returns null when nothing is selected or the Tag is not a Level.
                KeyValueEntity entity = drpBaseLevels.SelectedItem as KeyValueEntity;
                if (entity != null)
                {
                    return entity.Tag as Level;
                }
                return null;
            }
        }
        /// <summary>
        /// 屋顶类型
        /// </summary>
        public RoofType RoofType
        {
            get
            {
                KeyValueEntity entity = drpRoofTypes.SelectedItem as KeyValueEntity;
                if (entity != null)
                {
                    return entity.Tag as RoofType;
                }
                return null;
            }
        }

        /// <summary>
        /// 屋顶角度
        /// </summary>
        public double[] SlopeAnglies
        {
            get
            {
                // The single slope is wrapped in a one-element array. If GetDouble yields no
                // value, for example for typed text "abc", the result is {0}.
                double? value=drpSlope1.GetDouble();
                return new double[]{value.HasValue?value.Value:0};
            }
        }

        /// <summary>
        /// 坡度线延长长度
        /// </summary>
        public double ExtendOffset
        {
            get
            {
                // An empty box has a null Value, so the offset falls back to 0.
                if (txtOffsetExtend.Value != null)
                    return txtOffsetExtend.Value.Value;
                return 0;
            }
        }

        /// <summary>
        /// 底部标高偏移距离
        /// </summary>
        public  double LevelOffset
        {
            get
            {
                if (txtBaseOffset.Value != null)
                    return txtBaseOffset.Value.Value;
                return 0;
            }
        }

        /// <summary>
        /// 屋顶的厚度
        /// </summary>
        public  double Thickness
        {
            get
            {
                // Unlike the offsets, an empty thickness box falls back to 160, not 0.
                if (txtThickness.Value != null)
                    return txtThickness.Value.Value;
                return 160;
            }
        }

        public System.Windows.Forms.Form OwnerForm
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// 屋顶坡度线方向
        /// </summary>
        public RoofSlopeLines RoofSlopeLine
        {
            get
            {
                // The two radio buttons share one group, so an unchecked X direction means Y is
                // chosen.
                if (chkXLine.Checked)
                    return RoofSlopeLines.XLine;
                else return RoofSlopeLines.YLine;
            }
        }

        /// <summary>
        /// 屋顶边界选择方式
        /// </summary>
        public  SelectTypes SelectType
        {
            get
            {
                if (chkDrawLines.Checked)
                    return SelectTypes.Pick;
                else return SelectTypes.PickLike;
            }
        }
        /// <summary>
        /// 屋顶源构件
        /// </summary>
        public  RoofCreateTypes CreateType
        {
            get
            {
                // This getter changes the form. If no source box is ticked, it ticks chkWall,
                // which fires chkWall_CheckedChanged and AnewExecute. The result is therefore
                // never None.
                if (!chkWall.Checked && !chkBeam.Checked && !chkGrid.Checked && !chkPlan.Checked)
                    chkWall.Checked = true;
                RoofCreateTypes wallType = RoofCreateTypes.None;
                RoofCreateTypes beamType = RoofCreateTypes.None;
                RoofCreateTypes gridType = RoofCreateTypes.None;
                RoofCreateTypes planType = RoofCreateTypes.None;

                if (chkWall.Checked)
                    wallType = RoofCreateTypes.Wall;
                if (chkBeam.Checked)
                    beamType = RoofCreateTypes.Beam;
                if (chkGrid.Checked)
                    gridType = RoofCreateTypes.Grid;
                if (chkPlan.Checked)
                    planType = RoofCreateTypes.Plan;

                // The flags are ORed together and unticked boxes add None. For example, ticking
                // wall and grid gives Wall | Grid.
                return wallType | beamType | gridType | planType;
            }
        }
        #endregion

        #region 事件操作
        private void chkDrawLines_CheckedChanged(object sender, EventArgs e)
        {
            AnewExecute();
        }

        /// <summary>
        /// All four boundary check boxes share this handler.
        /// </summary>
        private void chkWall_CheckedChanged(object sender, EventArgs e)
        {
            AnewExecute();
        }
        #endregion
    }
}
