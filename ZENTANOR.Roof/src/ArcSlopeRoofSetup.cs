/*
 * Collects arc-roof settings in a form and exposes them as read-only properties that turn control
 * values into numbers, Revit elements and flags, with fallbacks when a box is empty. The
 * constructor lays out the controls and registers the form as RoofSetupCache.Default.
 * InitializeData fills defaults, loads roof types and levels from the document, restores form data
 * and then calls Execute. Changing the manual-draw box or any boundary-source box calls back into
 * the base class to run again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Roof.Properties;
using ZENTANOR.Roof.Service;
using ZENTANOR.RevitBaseDll;


namespace ZENTANOR.Roof
{
    /// <summary>
    /// 弧形断面属性窗口
    /// </summary>
    public partial class ArcSlopeRoofSetup : BaseRoofSetup, IRoofSetup, IRoofConfig
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ArcSlopeRoofSetup()
        {
            // Controls must exist before AutoConfigForm runs, so InitializeComponent comes first.
            this.InitializeComponent();
            this.AutoConfigForm();
            // Each new instance overwrites the cached one, so the most recently constructed form
            // is the one held.
            RoofSetupCache.Default = this;//记录到缓存中
        }

        /// <summary>
        /// 初始化值
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();

            // These defaults are written before LoadFormData and SetCurrentLevel, so anything
            // those calls put into the same controls replaces them.
            this.txtOffsetExtend.Text = "500"; 
            this.txtBaseOffset.Text = "0";
   

            // Roof types whose name contains "_ZENTANOR" are left out of the list by FilterName.
            ComboBoxExtend.LoadItemsT<RoofType>(this.drpRoofTypes, this.wrapper.Doc, new FilterName<RoofType>());
            ComboBoxExtend.LoadItemsT<Level>(this.drpBaseLevels, this.wrapper.Doc);

            this.pictureBox1.Image = Resources._4;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

            this.LoadFormData();

            this.SetCurrentLevel(drpBaseLevels);

            // Runs last, after both lists are filled, so Level and RoofType can return the
            // selected elements.
            this.Execute();
        }

        /// <summary>
        /// 执行
        /// </summary>
        public void Execute()
        {
           this.ExecuteCommand();
        }

        /// <summary>
        /// 屋顶SlopGeom的类型
        /// </summary>
        public RoofGeomTypes GeomType
        {
            get
            {
                return RoofGeomTypes.Arc;
            }
        }

        /// <summary>
        /// 底部标高
        /// </summary>
        public Level Level
        {
            get
            {
                // Returns null when nothing is selected, when the item is not a KeyValueEntity, or
                // when its Tag is not a Level; RoofType below follows the same rule.
                KeyValueEntity keyValue = this.drpBaseLevels.SelectedItem as KeyValueEntity;
                if(keyValue != null)
                {
                    return keyValue.Tag as Level;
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
                KeyValueEntity keyValue = this.drpRoofTypes.SelectedItem as KeyValueEntity;
                if (keyValue != null)
                {
                    return keyValue.Tag as RoofType;
                }

                return null;
            }
        }

        /// <summary>
        /// 拱高度
        /// </summary>
        public double[] SlopeAnglies
        {
            get
            {
                // A one-element array holding the arc height from txtArcHeight: an empty box gives
                // { 2000 }, and an entry of 3500 gives { 3500 }.
                double? angle = txtArcHeight.Value;
                return  new double[] { angle == null ? 2000 :angle.Value };
            }
        }

        /// <summary>
        /// 扩展的偏移
        /// </summary>
        public double ExtendOffset
        {
            // An empty box counts as 0, here and in LevelOffset.
            get { return (double)(this.txtOffsetExtend.Value == null ? 0 : this.txtOffsetExtend.Value); }
        }

        /// <summary>
        /// 标高的偏移
        /// </summary>
        public double LevelOffset
        {
            get { return (double)(this.txtBaseOffset.Value == null ? 0 : this.txtBaseOffset.Value); }
        }

        /// <summary>
        /// 屋顶厚度
        /// </summary>
        public double Thickness
        {
            get
            {
                // An empty box falls back to 160.
                return (double)(this.txtThickness.Value == null ? 160 : this.txtThickness.Value);
            }
        }

        /// <summary>
        /// 当前控件所在的窗体
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        /// <summary>
        /// 屋顶的坡度线方向
        /// </summary>
        public RoofSlopeLines RoofSlopeLine
        {
            get
            {
                // Any state in which the X radio button is not checked yields YLine.
                return this.chkXLine.Checked ? RoofSlopeLines.XLine : RoofSlopeLines.YLine;
            }
        }

        /// <summary>
        /// 选择类型
        /// </summary>
        public SelectTypes SelectType
        {
            get
            {
                return this.chkDrawLines.Checked ? SelectTypes.SelectLines : SelectTypes.SelectRectangle;
            }
        }

        /// <summary>
        /// 创建屋顶的类型
        /// </summary>
        public RoofCreateTypes CreateType
        {
            get
            {
                // If no boundary source is ticked, reading this property ticks the wall box, which
                // fires chkWall_CheckedChanged and so AnewExecute; a plain read can therefore
                // start a rerun.
                if (!this.chkWall.Checked && !this.chkBeam.Checked && !this.chkGrid.Checked && !this.chkPlan.Checked)
                {
                    this.chkWall.Checked = true; 
                }


                // Each flag starts at 0, so an unticked box adds nothing to the OR below; with
                // wall and grid ticked, for example, the result is Wall | Grid.
                RoofCreateTypes wall = 0;
                RoofCreateTypes beam = 0;
                RoofCreateTypes grid = 0;
                RoofCreateTypes plan = 0;
                

                if (this.chkWall.Checked)
                {
                    wall = RoofCreateTypes.Wall;
                }

                if (this.chkBeam.Checked)
                {
                    beam = RoofCreateTypes.Beam;
                }

                if (this.chkGrid.Checked)
                {
                    grid = RoofCreateTypes.Grid;
                }

                if (this.chkPlan.Checked)
                {
                    plan = RoofCreateTypes.Plan;
                }

                return wall | beam | grid  |plan;
            }
        }

        #region 事件

        /// <summary>
        /// 选择标记改变
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">EventArgs</param>
        private void chkDrawLines_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between manual lines and rectangle selection changes SelectType, and the
            // base class reruns through AnewExecuteDbl.
            this.AnewExecuteDbl();
        }

        /// <summary>
        /// Shared by all four boundary-source boxes, so any change to CreateType reruns through
        /// AnewExecute.
        /// </summary>
        private void chkWall_CheckedChanged(object sender, EventArgs e)
        {
            this.AnewExecute();
        }

        #endregion

    }
}
