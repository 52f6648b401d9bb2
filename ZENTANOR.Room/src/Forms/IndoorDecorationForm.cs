/*
 * Collects indoor decoration settings: a lower and upper level, room names, an atlas, a wall
 * material, finish methods for five locations, skirt and ceiling sizes, and a selection mode. The
 * lists are filled from tables read through SqlHelper, and most practise lists are filtered by the
 * selected atlas ID and material ID. The rooms come from AsistClass.GetEffectiveRooms and are
 * filtered by the level range. OnLoad runs LoadData and then hands the form itself to
 * IndoorDecorationClass.Execute. After that, combo changes flow downward: lower level to upper
 * list to room names and the floor table, and atlas to materials to methods. The firstLoad flag
 * keeps these chains quiet while the form is being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Autodesk.Revit.DB;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.Room.HelperClass;
using Point = System.Drawing.Point;

namespace ZENTANOR.Room.Forms
{
    /// <summary>
    /// 室内装修窗体
    /// </summary>
    public class IndoorDecorationForm : ModelessForm
    {
        /// <summary>
        /// True while LoadData fills the controls. The guarded handlers return early, so binding a
        /// data source does not start the reload chain before LoadData has set every control.
        /// </summary>
        private bool firstLoad = true;
        public IndoorDecorationForm()
        {
            // The helper is assigned first because every table property below reads through it.
            // The tables themselves are read later, from LoadData.
            sqlHelper = new SqlHelper();
            InitializeComponent();
            AutoConfigForm();
        }
        
        private SqlHelper sqlHelper;
        #region 底层Table
        private DataTable AtlasTable
        {
            // Each read calls the helper again; this form keeps no copy of the table.
            get { return sqlHelper.GetAtlasTable(); }
        }
        
        /// <summary>
        /// Bound to the material combo. Its MaterialID value feeds the filters for wall face, wall
        /// skirt and skirting.
        /// </summary>
        private DataTable MaterialTable
        {
            get { return sqlHelper.GetMaterialTable(); }
        }

        /// <summary>
        /// Each practise property passes a category name to GetParctiseTable. Each category fills
        /// its own combo: wall face, wall skirt, skirting, ceiling, ground or floor.
        /// </summary>
        private DataTable WallFaceParctiseTable
        {
            get { return sqlHelper.GetParctiseTable("墙面作法"); }
        }

        private DataTable WallSkirtParctiseTable
        {
            get { return sqlHelper.GetParctiseTable("墙裙作法"); }
        }

        private DataTable TjParctiseTable
        {
            get { return sqlHelper.GetParctiseTable("踢脚作法"); }
        }

        private DataTable DpPractiseTable
        {
            get { return sqlHelper.GetParctiseTable("顶棚作法"); }
        }

        private DataTable GroundParctiseTable
        {
            get { return sqlHelper.GetParctiseTable("地面作法"); }
        }

        private DataTable FloorPractiseTable
        {
            get { return sqlHelper.GetParctiseTable("楼面作法"); }
        }
        
        #endregion

        #region 属性
        /// <summary>
        /// This property is declared with new, so it hides any inherited Level member. Code that
        /// holds the form as its base type does not see this value.
        /// </summary>
        public new Autodesk.Revit.DB.Level Level
        {
            get
            {
                return cmbLevel.GetTagItemT<Autodesk.Revit.DB.Level>();
            }
        }

        /// <summary>
        /// The as cast gives null when nothing is selected. LoadRoomName reads UpLevel.Elevation
        /// without a check, so cmbUpLevel needs a selection before it runs.
        /// </summary>
        public Autodesk.Revit.DB.Level UpLevel
        {
            get { return cmbUpLevel.SelectedItem as Autodesk.Revit.DB.Level; }
        }
        /// <summary>
        /// 房间名称
        /// </summary>
        public string[] RoomName
        {
            get
            {
                // Names are split on commas and spaces, and empty parts are dropped. "A, B" gives
                // ["A","B"], and a name containing a space comes back as separate parts.
                return cmbName.Text.Split(new char[] {',',' '}, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        #region 图集
        /// <summary>
        /// 图集名称
        /// </summary>
        public string PictureName { get { return cmbPictureName.Text; } }
        /// <summary>
        /// 墙面
        /// </summary>
        public string WallFace
        {
            get
            {
                // Returns null when the box is unchecked, whatever the combo shows. The other
                // finish properties below follow the same rule.
                if (chkWallFace.Checked)
                    return cmbWallFace.Text;
                return null;
            }
        }

        /// <summary>
        /// 墙裙
        /// </summary>
        public string WallSkirt
        {
            get {
                if (chkWallSkirt.Checked)
                    return cmbWallSkirt.Text;
                return null;
            }
        }
        /// <summary>
        /// 楼面
        /// </summary>
        public string Floor
        {
            get {
                if (chkFloor.Checked)
                    return cmbFloor.Text;
                return null;
            }
        }
        /// <summary>
        /// 踢脚
        /// </summary>
        public string TJ
        {
            get {
                if(chkTJ.Checked)
                    return cmbTJ.Text;
                return null;
            }
            
        }
        /// <summary>
        /// 顶棚
        /// </summary>
        public string DP
        {
            get {
                if (chkDp.Checked)
                    return cmbDp.Text;
                return null;
            }
            
        }
        #endregion
        #region 材料
        /// <summary>
        /// When the combo text is blank or whitespace, the value falls back to item 0. With an
        /// empty list, that fallback throws.
        /// </summary>
        public string WallMaterialName
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(cmbWallMaterialName.Text))
                    return cmbWallMaterialName.Text;
                return cmbWallMaterialName.Items[0].ToString();
            }
        }
        #endregion
        #region 参数
        /// <summary>
        /// 顶棚底标高
        /// </summary>
        public double CeilingBaseHeight
        {
            // When the chosen ceiling method is one of the locked ones in CmbSelectedChanged, the
            // text is forced to "0", so this property reads that value.
            get
            {
                return cmbBaseHeight.Text.ToDouble();
            }
        }

        /// <summary>
        /// 墙裙高度
        /// </summary>
        public double WallSkirtHeight
        {
            get { return cmbWallSkirtHeight.Text.ToDouble(); }
        }
        /// <summary>
        /// 楼板厚度
        /// </summary>
        public double FloorWidth
        {
            get { return cmbFloorWidth.Text.ToDouble(); }
        }

        /// <summary>
        /// Area is returned only when radArea is checked. Any other state, including neither button
        /// checked, gives Single.
        /// </summary>
        public SelectStyle SelectStyle
        {
            get
            {
                if (radArea.Checked)
                    return SelectStyle.Area;
                return SelectStyle.Single;
            }
        }

        #endregion
        #endregion

        #region override
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// All the level, atlas and finish combos share CmbSelectedChanged, and the five checkboxes
        /// share CheckedChanged. cmbPictureName listens to SelectedValueChanged, while the others
        /// listen to SelectedIndexChanged. The radio handlers are attached later, in LoadData, and
        /// cmbName has no handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbUpLevel = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbPictureName = new System.Windows.Forms.ComboBox();
            this.cmbName = new CustomControl.CheckComBoListBox();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.cmbDp = new System.Windows.Forms.ComboBox();
            this.cmbTJ = new System.Windows.Forms.ComboBox();
            this.cmbFloor = new System.Windows.Forms.ComboBox();
            this.cmbWallSkirt = new System.Windows.Forms.ComboBox();
            this.cmbWallFace = new System.Windows.Forms.ComboBox();
            this.chkDp = new System.Windows.Forms.CheckBox();
            this.chkTJ = new System.Windows.Forms.CheckBox();
            this.chkFloor = new System.Windows.Forms.CheckBox();
            this.chkWallSkirt = new System.Windows.Forms.CheckBox();
            this.chkWallFace = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbWallMaterialName = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbBaseHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbFloorWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbWallSkirtHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radSingle = new System.Windows.Forms.RadioButton();
            this.radArea = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbUpLevel);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cmbPictureName);
            this.groupBox1.Controls.Add(this.cmbName);
            this.groupBox1.Controls.Add(this.cmbLevel);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(193, 117);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // cmbUpLevel
            // 
            this.cmbUpLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpLevel.FormattingEnabled = true;
            this.cmbUpLevel.Location = new System.Drawing.Point(135, 25);
            this.cmbUpLevel.Name = "cmbUpLevel";
            this.cmbUpLevel.Size = new System.Drawing.Size(50, 20);
            this.cmbUpLevel.TabIndex = 19;
            this.cmbUpLevel.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(118, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "~";
            // 
            // cmbPictureName
            // 
            this.cmbPictureName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPictureName.FormattingEnabled = true;
            this.cmbPictureName.Location = new System.Drawing.Point(64, 88);
            this.cmbPictureName.Name = "cmbPictureName";
            this.cmbPictureName.Size = new System.Drawing.Size(121, 20);
            this.cmbPictureName.TabIndex = 5;
            this.cmbPictureName.SelectedValueChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // cmbName
            // 
            this.cmbName.Location = new System.Drawing.Point(62, 55);
            this.cmbName.Name = "cmbName";
            this.cmbName.SelectIndex = -1;
            this.cmbName.Size = new System.Drawing.Size(125, 20);
            this.cmbName.TabIndex = 17;
            // 
            // cmbLevel
            // 
            this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Location = new System.Drawing.Point(62, 25);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(50, 20);
            this.cmbLevel.TabIndex = 3;
            this.cmbLevel.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "图集名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "房间名称";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "楼层范围";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbGroup);
            this.groupBox3.Controls.Add(this.cmbDp);
            this.groupBox3.Controls.Add(this.cmbTJ);
            this.groupBox3.Controls.Add(this.cmbFloor);
            this.groupBox3.Controls.Add(this.cmbWallSkirt);
            this.groupBox3.Controls.Add(this.cmbWallFace);
            this.groupBox3.Controls.Add(this.chkDp);
            this.groupBox3.Controls.Add(this.chkTJ);
            this.groupBox3.Controls.Add(this.chkFloor);
            this.groupBox3.Controls.Add(this.chkWallSkirt);
            this.groupBox3.Controls.Add(this.chkWallFace);
            this.groupBox3.Location = new System.Drawing.Point(209, 69);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(184, 190);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "工程做法";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(57, 165);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(121, 20);
            this.cmbGroup.TabIndex = 10;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // cmbDp
            // 
            this.cmbDp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDp.FormattingEnabled = true;
            this.cmbDp.Location = new System.Drawing.Point(57, 110);
            this.cmbDp.Name = "cmbDp";
            this.cmbDp.Size = new System.Drawing.Size(121, 20);
            this.cmbDp.TabIndex = 9;
            this.cmbDp.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // cmbTJ
            // 
            this.cmbTJ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTJ.FormattingEnabled = true;
            this.cmbTJ.Location = new System.Drawing.Point(57, 80);
            this.cmbTJ.Name = "cmbTJ";
            this.cmbTJ.Size = new System.Drawing.Size(121, 20);
            this.cmbTJ.TabIndex = 8;
            this.cmbTJ.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // cmbFloor
            // 
            this.cmbFloor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFloor.FormattingEnabled = true;
            this.cmbFloor.Location = new System.Drawing.Point(57, 140);
            this.cmbFloor.Name = "cmbFloor";
            this.cmbFloor.Size = new System.Drawing.Size(121, 20);
            this.cmbFloor.TabIndex = 7;
            this.cmbFloor.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // cmbWallSkirt
            // 
            this.cmbWallSkirt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWallSkirt.FormattingEnabled = true;
            this.cmbWallSkirt.Location = new System.Drawing.Point(56, 50);
            this.cmbWallSkirt.Name = "cmbWallSkirt";
            this.cmbWallSkirt.Size = new System.Drawing.Size(121, 20);
            this.cmbWallSkirt.TabIndex = 6;
            this.cmbWallSkirt.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // cmbWallFace
            // 
            this.cmbWallFace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWallFace.FormattingEnabled = true;
            this.cmbWallFace.Location = new System.Drawing.Point(56, 20);
            this.cmbWallFace.Name = "cmbWallFace";
            this.cmbWallFace.Size = new System.Drawing.Size(121, 20);
            this.cmbWallFace.TabIndex = 5;
            this.cmbWallFace.SelectedIndexChanged += new System.EventHandler(this.CmbSelectedChanged);
            // 
            // chkDp
            // 
            this.chkDp.AutoSize = true;
            this.chkDp.Location = new System.Drawing.Point(6, 112);
            this.chkDp.Name = "chkDp";
            this.chkDp.Size = new System.Drawing.Size(48, 16);
            this.chkDp.TabIndex = 4;
            this.chkDp.Text = "顶棚";
            this.chkDp.UseVisualStyleBackColor = true;
            this.chkDp.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkTJ
            // 
            this.chkTJ.AutoSize = true;
            this.chkTJ.Location = new System.Drawing.Point(6, 82);
            this.chkTJ.Name = "chkTJ";
            this.chkTJ.Size = new System.Drawing.Size(48, 16);
            this.chkTJ.TabIndex = 3;
            this.chkTJ.Text = "踢脚";
            this.chkTJ.UseVisualStyleBackColor = true;
            this.chkTJ.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkFloor
            // 
            this.chkFloor.AutoSize = true;
            this.chkFloor.Location = new System.Drawing.Point(5, 142);
            this.chkFloor.Name = "chkFloor";
            this.chkFloor.Size = new System.Drawing.Size(48, 16);
            this.chkFloor.TabIndex = 2;
            this.chkFloor.Text = "楼面";
            this.chkFloor.UseVisualStyleBackColor = true;
            this.chkFloor.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkWallSkirt
            // 
            this.chkWallSkirt.AutoSize = true;
            this.chkWallSkirt.Location = new System.Drawing.Point(5, 52);
            this.chkWallSkirt.Name = "chkWallSkirt";
            this.chkWallSkirt.Size = new System.Drawing.Size(48, 16);
            this.chkWallSkirt.TabIndex = 1;
            this.chkWallSkirt.Text = "墙裙";
            this.chkWallSkirt.UseVisualStyleBackColor = true;
            this.chkWallSkirt.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkWallFace
            // 
            this.chkWallFace.AutoSize = true;
            this.chkWallFace.Location = new System.Drawing.Point(5, 22);
            this.chkWallFace.Name = "chkWallFace";
            this.chkWallFace.Size = new System.Drawing.Size(48, 16);
            this.chkWallFace.TabIndex = 0;
            this.chkWallFace.Text = "墙面";
            this.chkWallFace.UseVisualStyleBackColor = true;
            this.chkWallFace.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbWallMaterialName);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Location = new System.Drawing.Point(209, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(183, 53);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "墙体材料";
            // 
            // cmbWallMaterialName
            // 
            this.cmbWallMaterialName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWallMaterialName.FormattingEnabled = true;
            this.cmbWallMaterialName.Location = new System.Drawing.Point(56, 23);
            this.cmbWallMaterialName.Name = "cmbWallMaterialName";
            this.cmbWallMaterialName.Size = new System.Drawing.Size(121, 20);
            this.cmbWallMaterialName.TabIndex = 4;
            this.cmbWallMaterialName.SelectedIndexChanged += new System.EventHandler(this.cmbWallMaterialName_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "名称";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbBaseHeight);
            this.groupBox2.Controls.Add(this.cmbFloorWidth);
            this.groupBox2.Controls.Add(this.cmbWallSkirtHeight);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(5, 143);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(198, 116);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "墙裙顶棚参数";
            // 
            // cmbBaseHeight
            // 
            this.cmbBaseHeight.AllowCacheHistoryData = false;
            this.cmbBaseHeight.AllowFireSelectedIndexChanged = true;
            this.cmbBaseHeight.FormattingEnabled = true;
            this.cmbBaseHeight.HistoryDataCacheName = null;
            this.cmbBaseHeight.Location = new System.Drawing.Point(65, 82);
            this.cmbBaseHeight.MaxValue = null;
            this.cmbBaseHeight.MinValue = null;
            this.cmbBaseHeight.Name = "cmbBaseHeight";
            this.cmbBaseHeight.NumberOnly = true;
            this.cmbBaseHeight.Size = new System.Drawing.Size(121, 20);
            this.cmbBaseHeight.TabIndex = 12;
            this.cmbBaseHeight.Text = "0";
            this.cmbBaseHeight.Value = 0D;
            // 
            // cmbFloorWidth
            // 
            this.cmbFloorWidth.AllowCacheHistoryData = false;
            this.cmbFloorWidth.AllowFireSelectedIndexChanged = true;
            this.cmbFloorWidth.FormattingEnabled = true;
            this.cmbFloorWidth.HistoryDataCacheName = null;
            this.cmbFloorWidth.Location = new System.Drawing.Point(65, 52);
            this.cmbFloorWidth.MaxValue = null;
            this.cmbFloorWidth.MinValue = null;
            this.cmbFloorWidth.Name = "cmbFloorWidth";
            this.cmbFloorWidth.NumberOnly = true;
            this.cmbFloorWidth.Size = new System.Drawing.Size(121, 20);
            this.cmbFloorWidth.TabIndex = 10;
            this.cmbFloorWidth.Value = null;
            // 
            // cmbWallSkirtHeight
            // 
            this.cmbWallSkirtHeight.AllowCacheHistoryData = false;
            this.cmbWallSkirtHeight.AllowFireSelectedIndexChanged = true;
            this.cmbWallSkirtHeight.FormattingEnabled = true;
            this.cmbWallSkirtHeight.HistoryDataCacheName = null;
            this.cmbWallSkirtHeight.Location = new System.Drawing.Point(65, 22);
            this.cmbWallSkirtHeight.MaxValue = null;
            this.cmbWallSkirtHeight.MinValue = null;
            this.cmbWallSkirtHeight.Name = "cmbWallSkirtHeight";
            this.cmbWallSkirtHeight.NumberOnly = true;
            this.cmbWallSkirtHeight.Size = new System.Drawing.Size(121, 20);
            this.cmbWallSkirtHeight.TabIndex = 9;
            this.cmbWallSkirtHeight.Text = "0";
            this.cmbWallSkirtHeight.Value = 0D;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "楼板厚度";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "顶棚底高";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "墙裙高度";
            // 
            // radSingle
            // 
            this.radSingle.AutoSize = true;
            this.radSingle.Location = new System.Drawing.Point(144, 270);
            this.radSingle.Name = "radSingle";
            this.radSingle.Size = new System.Drawing.Size(47, 16);
            this.radSingle.TabIndex = 15;
            this.radSingle.TabStop = true;
            this.radSingle.Text = "单选";
            this.radSingle.UseVisualStyleBackColor = true;
            // 
            // radArea
            // 
            this.radArea.AutoSize = true;
            this.radArea.Location = new System.Drawing.Point(232, 270);
            this.radArea.Name = "radArea";
            this.radArea.Size = new System.Drawing.Size(47, 16);
            this.radArea.TabIndex = 16;
            this.radArea.TabStop = true;
            this.radArea.Text = "框选";
            this.radArea.UseVisualStyleBackColor = true;
            // 
            // IndoorDecorationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 291);
            this.Controls.Add(this.radArea);
            this.Controls.Add(this.radSingle);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "IndoorDecorationForm";
            this.Text = "室内装修参数设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbPictureName;
        private System.Windows.Forms.ComboBox cmbLevel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbDp;
        private System.Windows.Forms.ComboBox cmbTJ;
        private System.Windows.Forms.ComboBox cmbFloor;
        private System.Windows.Forms.ComboBox cmbWallSkirt;
        private System.Windows.Forms.ComboBox cmbWallFace;
        private System.Windows.Forms.CheckBox chkDp;
        private System.Windows.Forms.CheckBox chkTJ;
        private System.Windows.Forms.CheckBox chkFloor;
        private System.Windows.Forms.CheckBox chkWallSkirt;
        private System.Windows.Forms.CheckBox chkWallFace;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbWallMaterialName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbFloorWidth;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbWallSkirtHeight;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbBaseHeight;
        private System.Windows.Forms.RadioButton radSingle;
        private System.Windows.Forms.RadioButton radArea;
        /// <summary>
        /// RoomName reads this control's Text and splits it into names.
        /// </summary>
        private CustomControl.CheckComBoListBox cmbName;
        /// <summary>
        /// Shown only when the current floor table has more than one value in column 3 for the
        /// selected atlas.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ComboBox cmbUpLevel;
        private System.Windows.Forms.Label label8;
        #endregion

        #region 数据源
        /// <summary>
        /// Each read calls GetEffectiveRooms again, so every LoadRoomName call works on a fresh
        /// list.
        /// </summary>
        private List<Autodesk.Revit.DB.Architecture.Room> RoomList
        {
            get { return AsistClass.GetEffectiveRooms(wrapper); }
        }

        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // LoadData runs first, so the controls hold their defaults when Execute reads the
            // form.
            LoadData();
            // LoadRoomName disposes the form when the level range holds no rooms. This check keeps
            // Execute from running on a disposed form.
            if (IsDisposed)
                return;
            this.ExecuteCommand(() =>
            {
                // A new IndoorDecorationClass is built on the same wrapper, and Execute is given
                // the form itself.
                IndoorDecorationClass indoor = new IndoorDecorationClass(wrapper);
                return indoor.Execute(this);
            });
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        /// <summary>
        /// Maps each floor group name (column 3) to its method names (column 0) for the current
        /// floor table and atlas. LoadFloorPractise rebuilds it, and the cmbGroup case of
        /// CmbSelectedChanged reads it.
        /// </summary>
        private Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
        #region 外部事件
        private void LoadData()
        {
            // The atlas is bound first because every practise load filters on
            // cmbPictureName.SelectedValue. Its change event returns early here because firstLoad
            // is still true.
            LoadAtlas();
            // Materials must be bound before LoadPractise, because the wall face, wall skirt and
            // skirting filters include MaterialID.
            LoadMaterial();
            // The floor methods load here using the designer label "楼面". LoadRoomName may later
            // switch the label to "地面" and reload them.
            LoadPractise();
            radSingle.Checked = true;
            // The handlers are attached only after radSingle is checked, so the initial selection
            // does not trigger AnewExecute.
            radSingle.CheckedChanged += radioCheckedChanged;
            radArea.CheckedChanged += radioCheckedChanged;

            //是否提交为默认选择
            chkDp.Checked = true;
            // Each of these assignments goes from unchecked to checked, so CheckedChanged runs and
            // enables the matching combo.
            chkFloor.Checked = true;
            chkTJ.Checked = true;
            chkWallFace.Checked = true;
            chkWallSkirt.Checked = true;
            // cmbLevel must hold a selection before AddLevel, which reads Level.Id and
            // Level.Elevation.
            LoadLevel(cmbLevel);
            // AddLevel needs the lower level set, and LoadRoomName needs the upper list this call
            // builds.
            AddLevel();
            if(!LoadRoomName())
                return;
            if (cmbName.Items.Count > 0)
            {
                cmbName.SetItemChecked(0, true);
            }

            // This line is reached only when rooms were found. If LoadRoomName returns false, the
            // form has been disposed and firstLoad stays true, so the guarded handlers do nothing.
            firstLoad = false;
        }

        /// <summary>
        /// Rebinds the upper-level list so it starts at the lower level. For example, with levels
        /// [L1 at 0, L2 at 3000, L3 at 6000] and L2 as the lower level, FindLastIndex gives 1 and
        /// Skip(1) gives [L2, L3]. If the previous upper level was L3, it is above 3000 and is
        /// selected again. Otherwise the selection is left to the new binding.
        /// </summary>
        private void AddLevel()
        {
            // The upper list is cut from this list by position, so the order of this list decides
            // which levels are offered as upper levels.
            List<Autodesk.Revit.DB.Level> levels = wrapper.Doc.GetLevels();
            // This is the position of the lower level in the level list. The upper list starts
            // there, so the lower level is itself the first choice. If the level is not found,
            // FindLastIndex gives -1 and Skip(-1) keeps every level.
            int selectIndex = levels.FindLastIndex(p => p.Id.IntegerValue == Level.Id.IntegerValue);
            if (cmbUpLevel.SelectedIndex != -1)
            {
                Autodesk.Revit.DB.Level upLevel = cmbUpLevel.SelectedItem as Autodesk.Revit.DB.Level;
                // If the previous upper level is still above the new lower level, it stays
                // selected. It is matched by Id rather than by reference, because the list comes
                // from a fresh GetLevels call.
                if (Level.Elevation < upLevel.Elevation)
                {
                    List<Autodesk.Revit.DB.Level> newUpLevels = levels.Skip(selectIndex).ToList();
                    // Rebinding raises SelectedIndexChanged on cmbUpLevel. Once loading has
                    // finished, that handler reloads the room names.
                    cmbUpLevel.DataSource = newUpLevels;
                    cmbUpLevel.DisplayMember = "Name";
                    foreach (Autodesk.Revit.DB.Level level in cmbUpLevel.Items)
                    {
                        if (level.Id.IntegerValue == upLevel.Id.IntegerValue)
                        {
                            cmbUpLevel.SelectedItem = level;
                            break;
                        }
                    }
                }
                else
                {
                    // The old upper level is not above the new lower level, so it is not restored.
                    List<Autodesk.Revit.DB.Level> newUpLevels = levels.Skip(selectIndex).ToList();
                    cmbUpLevel.DataSource = newUpLevels;
                    cmbUpLevel.DisplayMember = "Name";
                }
            }
            else
            {
                // No upper level was selected yet, which is the case during LoadData, so the list
                // is simply bound.
                List<Autodesk.Revit.DB.Level> newUpLevels = levels.Skip(selectIndex).ToList();
                cmbUpLevel.DataSource = newUpLevels;
                cmbUpLevel.DisplayMember = "Name";
            }
        }
        /// <summary>
        /// 墙体材料改变 
        /// </summary>
        private void cmbWallMaterialName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During LoadMaterial in LoadData, this returns, and LoadPractise fills the lists
            // right afterwards.
            if(firstLoad)
                return;
            // After loading, a new atlas rebinds the material list, which raises this handler
            // before LoadPractise runs. The wall, skirt and skirting lists are therefore filled
            // twice.
            LoadWallPactise();
            LoadWallSkirtPractise();
            LoadTJPractise();
        }

        /// <summary>
        /// 某个复选框切换
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            bool check = chk.Checked;
            // Any toggle re-enables cmbGroup. Only unchecking the floor box disables it again, and
            // only while the selector is visible.
            cmbGroup.Enabled = true;
            // The cases match the designer Name strings. A renamed checkbox would fall through
            // every case and only re-enable cmbGroup.
            switch (chk.Name)
            {
                case "chkWallFace":
                    cmbWallFace.Enabled = check;
                    break;
                case "chkWallSkirt":
                    cmbWallSkirt.Enabled = check;
                    break;
                case "chkFloor":
                    cmbFloor.Enabled = check;
                    // When cmbGroup is hidden, its Enabled stays true from the line above, but it
                    // cannot be seen.
                    if(cmbGroup.Visible)
                        cmbGroup.Enabled = check;
                    break;
                case "chkTJ":
                    cmbTJ.Enabled = check;
                    break;
                case "chkDp":
                    cmbDp.Enabled = check;
                    break;
            }
        }
        /// <summary>
        /// 确定添加
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs Execute directly on the current form values, with a fresh IndoorDecorationClass
            // on each click.
            IndoorDecorationClass indoor = new IndoorDecorationClass(wrapper);
            indoor.Execute(this);
        }
        /// <summary>
        /// 生成装修表并关闭
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            IndoorDecorationClass indoor = new IndoorDecorationClass(wrapper);
            // The decoration sheet is built before the result is set to Cancel.
            indoor.CreateDecorationSheet();
            DialogResult = DialogResult.Cancel;
        }

        private void CmbSelectedChanged(object sender, EventArgs e)
        {
            // Every combo wired to this handler is a ComboBox, so the cast succeeds for each case
            // below.
            ComboBox cmb = sender as ComboBox;
            switch (cmb.Name)
            {
                // During LoadData, binding the level lists raises this event. LoadData itself
                // calls AddLevel and LoadRoomName, so the early return only prevents a duplicate
                // run.
                case "cmbLevel":
                    if(firstLoad)
                        return;
                    AddLevel();
                    break;
                case "cmbUpLevel":
                    if(firstLoad)
                        return;
                    LoadRoomName();
                    break;
                case "cmbDp":
                    // Choosing one of these ceiling methods sets the base height to 0 and locks
                    // the field. Any other choice unlocks it and keeps the current value.
                    string[] s = new[]{"棚1","棚2A","棚2B","棚2C","棚3A","棚3B","棚4A","棚4B","棚5A","棚5B"};
                    // The selected text is trimmed before the lookup, so "棚2A " matches, while
                    // "棚2" is not in the list and unlocks the field.
                    if (s.Contains(cmbDp.SelectedItem.ToString().Trim()))
                    {
                        cmbBaseHeight.Text = @"0";
                        cmbBaseHeight.Enabled = false;
                    }
                    else
                    {
                        cmbBaseHeight.Enabled = true;
                    }
                    break;
                case "cmbPictureName":
                    if(firstLoad)
                        return;
                    LoadMaterial();
                    LoadPractise();
                    break;
                // This case has no firstLoad guard because cmbFloor must be filled while loading
                // too.
                case "cmbGroup":
                    cmbFloor.Items.Clear();
                    // The group name always comes from dict's own keys, because LoadFloorPractise
                    // fills cmbGroup from them after rebuilding dict.
                    cmbFloor.Items.AddRange(dict[cmbGroup.SelectedItem.ToString()].ToArray());
                    // Index 0 always exists here, because GroupBy only makes groups that hold at
                    // least one row.
                    cmbFloor.SelectedIndex = 0;
                    break;
            }
        }

        private void radioCheckedChanged(object sender,EventArgs e)
        {
            RadioButton rad = sender as RadioButton;
            // Switching options raises CheckedChanged on both buttons. Only the one that became
            // checked goes on, so AnewExecute runs once per switch.
            if (rad != null && !rad.Checked)
                return;
            AnewExecute();
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// 加载房间名字 
        /// </summary>
        private bool LoadRoomName()
        {
            List<string> roomNameList = new List<string>();
            // Rooms are kept by comparing their level elevation with the lower and upper levels.
            List<Autodesk.Revit.DB.Architecture.Room> rooms =
            RoomList.FindAll(
                p => p.GetLevel().Elevation.IsThanEq(Level.Elevation) && p.Level.Elevation.IsLessEq(UpLevel.Elevation));
            // The room list is left unchanged until at least one room is found.
            if (rooms.Count > 0)
            {
                // The name comes from each room's ROOM_NAME parameter.
                rooms.ForEach(q => roomNameList.Add(q.GetParameterString(BuiltInParameter.ROOM_NAME)));
                // A room name shared by several rooms or levels appears once.
                roomNameList = roomNameList.Distinct().ToList();
                cmbName.Items.Clear();
                cmbName.Items.AddRange(roomNameList.ToArray());
                cmbName.Text = string.Empty;
                // The list is non-empty here, so item 0 exists and is checked by default.
                cmbName.SetItemChecked(0, true);
                if (null == Level)
                {
                    return true;
                }
                // The ground table is used only when both levels sit at elevation zero; any other
                // range uses the floor table. The label text must be set before LoadFloorPractise,
                // which picks its table from that text.
                if (Level.Elevation == 0 && UpLevel.Elevation == 0)
                    chkFloor.Text = "地面";
                else
                {
                    chkFloor.Text = "楼面";
                }
                LoadFloorPractise();
            }
            else
            {
                // With no rooms in the range, the form is disposed here and false tells LoadData
                // to stop.
                MessageShow.Show("所选楼层之间无房间");
                // This runs both during loading and from the cmbUpLevel handler after loading. In
                // either case the form is closed and nothing more is read from it.
                Dispose();
                return false ;
            }
            return true ;
        }

        /// <summary>
        /// 加载作法
        /// </summary>
        private void LoadPractise()
        {
            // Every method below filters on the selected atlas. This runs during LoadData and
            // again when the atlas changes after loading.
            LoadWallPactise();
            LoadWallSkirtPractise();
            LoadFloorPractise();
            LoadTJPractise();
            LoadDpParctise();
        }
        /// <summary>
        /// 加载图集 
        /// </summary>
        private void LoadAtlas()
        {
            // This is the only place the atlas list is bound, so it is done once, during LoadData.
            cmbPictureName.DataSource = AtlasTable;
            cmbPictureName.DisplayMember = "Name";
            cmbPictureName.ValueMember = "ID";
            // The atlas table needs at least one row; on an empty table this assignment throws.
            cmbPictureName.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载材料名称 
        /// </summary>
        private void LoadMaterial()
        {
            // Rebinding replaces the material list, so the material selection goes back to item 0
            // whenever the atlas changes.
            cmbWallMaterialName.DataSource = MaterialTable;
            cmbWallMaterialName.DisplayMember = "MaterialName";
            cmbWallMaterialName.ValueMember = "MaterialID";
            // The material table needs at least one row; on an empty table this assignment throws.
            cmbWallMaterialName.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载墙面作法 
        /// </summary>
        private void LoadWallPactise()
        {
            cmbWallFace.Items.Clear();
            // The IDs are joined into a DataTable.Select expression. For example, atlas 3 and
            // material 7 give "ID=3 AND MaterialID=7". Both combos need a selected value for the
            // expression to parse.
            string sql = "ID=" + cmbPictureName.SelectedValue + " AND MaterialID=" + cmbWallMaterialName.SelectedValue;
            // The ordered branch below reads WallFaceParctiseTable again, which calls the helper a
            // second time.
            DataRow[] rows = WallFaceParctiseTable.Select(sql);
            if (rows.Length != 0)
            {
                // Rows are sorted by column 1 as text, so "10" comes before "2". Column 0 holds
                // the name shown.
                IEnumerable<DataRow> rs = WallFaceParctiseTable.Select(sql).OrderBy(p =>p[1].ToString());
                foreach (DataRow row in rs)
                {
                    cmbWallFace.Items.Add(row[0].ToString());
                }
            }
            else
            {
                // If no row matches this atlas and material, every wall face method in the table
                // is listed, whatever its atlas. Wall skirt and skirting fall back to the atlas
                // filter only.
                foreach (DataRow row in WallFaceParctiseTable.Rows)
                {
                    cmbWallFace.Items.Add(row[0].ToString());
                }
            }
            // At least one row is needed; on an empty list this assignment throws.
            cmbWallFace.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载墙裙作法 
        /// </summary>
        private void LoadWallSkirtPractise()
        {
            // Clearing first means the list never mixes methods from an earlier atlas or material.
            cmbWallSkirt.Items.Clear();
            string sql = "ID=" + cmbPictureName.SelectedValue + " AND MaterialID=" + cmbWallMaterialName.SelectedValue;
            DataRow[] rows = WallSkirtParctiseTable.Select(sql);
            if (rows.Length != 0)
            {
                IEnumerable<DataRow> rs = rows.OrderBy(p => p[1].ToString());
                foreach (DataRow row in rs)
                {
                    cmbWallSkirt.Items.Add(row[0].ToString());
                }
            }
            else
            {
                // With no match for atlas and material together, the filter drops the material and
                // keeps the atlas.
                sql = "ID=" + cmbPictureName.SelectedValue;
                foreach (DataRow row in WallSkirtParctiseTable.Select(sql).OrderBy(p => p[1].ToString()))
                {
                    cmbWallSkirt.Items.Add(row[0].ToString());
                }
            }
            // This needs at least one wall skirt row for the atlas; with none, this assignment
            // throws.
            cmbWallSkirt.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载踢脚作法 
        /// </summary>
        private void LoadTJPractise()
        {
            // Follows the same steps as LoadWallSkirtPractise, using the skirting table.
            cmbTJ.Items.Clear();
            string sql = "ID=" + cmbPictureName.SelectedValue + " AND MaterialID=" + cmbWallMaterialName.SelectedValue;
            var rows = TjParctiseTable.Select(sql);
            if (rows.Length > 0)
            {
                foreach (DataRow row in rows.OrderBy(p => p[1].ToString()))
                {
                    cmbTJ.Items.Add(row[0].ToString());
                }
            }
            else
            {
                sql = "ID=" + cmbPictureName.SelectedValue;
                foreach (DataRow row in TjParctiseTable.Select(sql).OrderBy(p => p[1].ToString()))
                {
                    cmbTJ.Items.Add(row[0].ToString());
                }
            }
            // This needs at least one skirting row for the atlas; with none, this assignment
            // throws.
            cmbTJ.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载顶棚作法 
        /// </summary>
        private void LoadDpParctise()
        {
            cmbDp.Items.Clear();
            // Ceiling methods are filtered by atlas only, not by material, and keep the table's
            // order.
            string sql = "ID=" + cmbPictureName.SelectedValue ;
            foreach (DataRow row in DpPractiseTable.Select(sql))
            {
                cmbDp.Items.Add(row[0].ToString());
            }
            // Moving the index from -1 to 0 raises CmbSelectedChanged, which locks or unlocks the
            // ceiling base height for the first method.
            cmbDp.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载地面作法 
        /// </summary>
        private void LoadFloorPractise()
        {
            // Clearing dict keeps groups from an earlier atlas or table out. Without it, dict.Add
            // would throw on a repeated group name.
            dict.Clear();
            DataTable d = new DataTable();
            // The table is chosen from the checkbox label that LoadRoomName sets. During LoadData
            // the label still holds the designer text "楼面".
            if (chkFloor.Text == "楼面")
                d = FloorPractiseTable;
            else
            {
                d = GroundParctiseTable;
            }
            // Floor and ground methods are filtered by atlas only, not by material.
            string sql = "ID=" + cmbPictureName.SelectedValue;
            DataRow[] rows = d.Select(sql);
            // Rows are grouped by column 3. A single group hides the group selector; more than one
            // shows it.
            var groups = rows.GroupBy(p => p[3].ToString(), (key, values) => new {name = key,rows = values});
            //根据择优的分类
            foreach (var row in groups)
            {
                List<string> list = new List<string>();
                foreach (var var in row.rows)
                {
                    // These additions are not kept. Both branches below clear cmbFloor and refill
                    // it from dict.
                    cmbFloor.Items.Add(var[0].ToString());
                    list.Add(var[0].ToString());
                }
                // GroupBy keys are distinct, so each key is added once. For example, rows with
                // column 3 values "A", "A" and "B" give A with two methods and B with one, and
                // dict.Count is 2.
                dict.Add(row.name,list);
            }
            //将优选分类添加到下拉列表中
            if (dict.Count > 1)
            {
                // Clearing the items resets SelectedIndex to -1, so the assignment below always
                // counts as a change and raises the event.
                cmbGroup.Items.Clear();
                cmbGroup.Visible = true;
                // With several groups, the group selector takes the floor row and cmbFloor moves
                // below it. The else branch swaps them back.
                cmbGroup.Location = new Point(57,140);
                cmbFloor.Location = new Point(57,165);
                foreach (var valuePair in dict)
                {
                    cmbGroup.Items.Add(valuePair.Key);
                }
                // Items.Clear above reset the index to -1, so this assignment raises
                // CmbSelectedChanged for cmbGroup. That handler fills cmbFloor with the first
                // group's methods.
                cmbGroup.SelectedIndex = 0;
            }
            else
            {
                // With one group, the selector is hidden and its name is not shown. cmbFloor is
                // filled directly from that group.
                cmbGroup.Visible = false;
                cmbGroup.Location = new Point(57,165);
                cmbFloor.Location = new Point(57,140);
                cmbFloor.Items.Clear();
                // This needs at least one floor row for the atlas; with none, dict is empty and
                // First throws.
                cmbFloor.Items.AddRange(dict.First().Value.ToArray());
                cmbFloor.SelectedIndex = 0;
            }
        }
        #endregion
    }
}
