/*
 * A modeless settings form for outdoor parts (steps, ramps and aprons, matching the labels 台阶, 坡道
 * and 散水) that fills its lists from SqlHelper tables. On load it binds the atlas and underlay
 * lists, then fills the three practice lists filtered by the current atlas and underlay. It then
 * wires change handlers and sets the defaults. Finally it passes itself to OutDoorSetcionClass,
 * which can read the user's choices through the public properties. Changing the atlas or the
 * underlay reloads all three practice lists, and each check box enables or disables its own list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Room.HelperClass;

namespace ZENTANOR.Room.Forms
{
    /// <summary>
    /// 室外构件装修设定窗口
    /// </summary>
    public class OutDoorSectionSetForm : ModelessForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbDistinguish;
        private System.Windows.Forms.ComboBox cmbGraphicName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbSS;
        private System.Windows.Forms.ComboBox cmbPD;
        private System.Windows.Forms.ComboBox cmbTJ;
        private System.Windows.Forms.CheckBox chkSS;
        private System.Windows.Forms.CheckBox chkPD;
        private System.Windows.Forms.CheckBox chkTJ;
        private System.Windows.Forms.RadioButton radArea;
        private System.Windows.Forms.RadioButton radioPoint;

        /// <summary>
        /// Only read through the DataTable properties; it is created in the constructor, before
        /// OnLoad can use it.
        /// </summary>
        private SqlHelper sqlHelper;
        public OutDoorSectionSetForm()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
            sqlHelper = new SqlHelper();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only: the atlas and underlay lists sit in the top group, the three check box and
        /// list pairs sit in the second group, and the point and area radio buttons sit below both
        /// groups.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbDistinguish = new System.Windows.Forms.ComboBox();
            this.cmbGraphicName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbSS = new System.Windows.Forms.ComboBox();
            this.cmbPD = new System.Windows.Forms.ComboBox();
            this.cmbTJ = new System.Windows.Forms.ComboBox();
            this.chkSS = new System.Windows.Forms.CheckBox();
            this.chkPD = new System.Windows.Forms.CheckBox();
            this.chkTJ = new System.Windows.Forms.CheckBox();
            this.radArea = new System.Windows.Forms.RadioButton();
            this.radioPoint = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbDistinguish);
            this.groupBox1.Controls.Add(this.cmbGraphicName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(189, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // cmbDistinguish
            // 
            this.cmbDistinguish.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistinguish.FormattingEnabled = true;
            this.cmbDistinguish.Location = new System.Drawing.Point(65, 52);
            this.cmbDistinguish.Name = "cmbDistinguish";
            this.cmbDistinguish.Size = new System.Drawing.Size(121, 20);
            this.cmbDistinguish.TabIndex = 5;
            // 
            // cmbGraphicName
            // 
            this.cmbGraphicName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGraphicName.FormattingEnabled = true;
            this.cmbGraphicName.Location = new System.Drawing.Point(65, 23);
            this.cmbGraphicName.Name = "cmbGraphicName";
            this.cmbGraphicName.Size = new System.Drawing.Size(121, 20);
            this.cmbGraphicName.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "图集名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "垫层区分";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbSS);
            this.groupBox2.Controls.Add(this.cmbPD);
            this.groupBox2.Controls.Add(this.cmbTJ);
            this.groupBox2.Controls.Add(this.chkSS);
            this.groupBox2.Controls.Add(this.chkPD);
            this.groupBox2.Controls.Add(this.chkTJ);
            this.groupBox2.Location = new System.Drawing.Point(0, 85);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(189, 104);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "工程做法";
            // 
            // cmbSS
            // 
            this.cmbSS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSS.FormattingEnabled = true;
            this.cmbSS.Location = new System.Drawing.Point(65, 78);
            this.cmbSS.Name = "cmbSS";
            this.cmbSS.Size = new System.Drawing.Size(121, 20);
            this.cmbSS.TabIndex = 8;
            // 
            // cmbPD
            // 
            this.cmbPD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPD.FormattingEnabled = true;
            this.cmbPD.Location = new System.Drawing.Point(65, 48);
            this.cmbPD.Name = "cmbPD";
            this.cmbPD.Size = new System.Drawing.Size(121, 20);
            this.cmbPD.TabIndex = 7;
            // 
            // cmbTJ
            // 
            this.cmbTJ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTJ.FormattingEnabled = true;
            this.cmbTJ.Location = new System.Drawing.Point(65, 18);
            this.cmbTJ.Name = "cmbTJ";
            this.cmbTJ.Size = new System.Drawing.Size(121, 20);
            this.cmbTJ.TabIndex = 6;
            // 
            // chkSS
            // 
            this.chkSS.AutoSize = true;
            this.chkSS.Location = new System.Drawing.Point(12, 80);
            this.chkSS.Name = "chkSS";
            this.chkSS.Size = new System.Drawing.Size(48, 16);
            this.chkSS.TabIndex = 2;
            this.chkSS.Text = "散水";
            this.chkSS.UseVisualStyleBackColor = true;
            // 
            // chkPD
            // 
            this.chkPD.AutoSize = true;
            this.chkPD.Location = new System.Drawing.Point(12, 50);
            this.chkPD.Name = "chkPD";
            this.chkPD.Size = new System.Drawing.Size(48, 16);
            this.chkPD.TabIndex = 1;
            this.chkPD.Text = "坡道";
            this.chkPD.UseVisualStyleBackColor = true;
            // 
            // chkTJ
            // 
            this.chkTJ.AutoSize = true;
            this.chkTJ.Location = new System.Drawing.Point(12, 20);
            this.chkTJ.Name = "chkTJ";
            this.chkTJ.Size = new System.Drawing.Size(48, 16);
            this.chkTJ.TabIndex = 0;
            this.chkTJ.Text = "台阶";
            this.chkTJ.UseVisualStyleBackColor = true;
            // 
            // radArea
            // 
            this.radArea.AutoSize = true;
            this.radArea.Location = new System.Drawing.Point(121, 195);
            this.radArea.Name = "radArea";
            this.radArea.Size = new System.Drawing.Size(47, 16);
            this.radArea.TabIndex = 7;
            this.radArea.TabStop = true;
            this.radArea.Text = "框选";
            this.radArea.UseVisualStyleBackColor = true;
            // 
            // radioPoint
            // 
            this.radioPoint.AutoSize = true;
            this.radioPoint.Location = new System.Drawing.Point(65, 195);
            this.radioPoint.Name = "radioPoint";
            this.radioPoint.Size = new System.Drawing.Size(47, 16);
            this.radioPoint.TabIndex = 8;
            this.radioPoint.TabStop = true;
            this.radioPoint.Text = "点选";
            this.radioPoint.UseVisualStyleBackColor = true;
            // 
            // OutDoorSectionSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(193, 213);
            this.Controls.Add(this.radioPoint);
            this.Controls.Add(this.radArea);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "OutDoorSectionSetForm";
            this.Text = "室外构件装修设定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 参数

        /// <summary>
        /// 垫层区分名
        /// </summary>
        public string DistinguishStr
        {
            // Returns the shown underlay name (DianCengName), not its DianCengID, because the list
            // is a DropDownList bound with that DisplayMember.
            get { return cmbDistinguish.Text; }
        }
        /// <summary>
        /// 台阶做法
        /// </summary>
        public string FootStepPractise
        {
            get
            {
                // Returns null when the step box is unchecked. Otherwise it returns the name shown
                // in the list, or null when the list is empty.
                if (chkTJ.Checked)
                {
                    return cmbTJ.SelectedItem == null ? null : cmbTJ.SelectedItem.ToString();
                }
                else { return null; }
            }
        }
        /// <summary>
        /// 坡道做法
        /// </summary>
        public string RampPractise
        {
            get
            {
                if (chkPD.Checked)
                {
                    // Gives null when the ramp box is unchecked or the filtered list came back
                    // empty, so callers must handle null as well as a name.
                    return cmbPD.SelectedItem == null ? null : cmbPD.SelectedItem.ToString();
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 散水做法
        /// </summary>
        public string SweepPractise
        {
            get
            {
                if (chkSS.Checked)
                {
                    return cmbSS.SelectedItem == null ? null : cmbSS.SelectedItem.ToString();
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 创建板方式
        /// </summary>
        public CreateStyles CreateStyle
        {
            // Only an explicit area choice yields AreaCreate; with neither radio checked the
            // result falls through to PointCreate.
            get
            {
                if (radArea.Checked)
                {
                    return CreateStyles.AreaCreate;
                }
                else
                {
                    return CreateStyles.PointCreate;
                }

            }
        }
        /// <summary>
        /// 坡道是否选中
        /// </summary>
        public bool bPD
        {
            get
            {
                // Reports the raw check state even when the ramp list is empty, so it can be true
                // while RampPractise is null.
                return chkPD.Checked;
            }
        }
        /// <summary>
        /// 散水是否选中
        /// </summary>
        public bool bSS
        {
            get
            {
                return chkSS.Checked;
            }
        }
        /// <summary>
        /// 台阶是否选中
        /// </summary>
        public bool bTJ
        {
            get
            {
                return chkTJ.Checked;
            }
        }

        #endregion


        /// <summary>
        /// 图集表
        /// </summary>
        private DataTable AtlasTable
        {
            // Stores nothing itself; each read calls sqlHelper again, and so does every table
            // property below.
            get { return sqlHelper.GetAtlasTable(); }
        }
        /// <summary>
        /// 垫层表
        /// </summary>
        private DataTable DianCengTable
        {
            get { return sqlHelper.GetDianCengTable(); }
        }
        /// <summary>
        /// 台阶做法
        /// </summary>
        private DataTable FootStepPractiseTable
        {
            // The practice tables differ only by this category string passed to GetParctiseTable.
            get { return sqlHelper.GetParctiseTable("台阶作法"); }
        }
        /// <summary>
        /// 坡道做法
        /// </summary>
        private DataTable RampPractiseTable
        {
            get { return sqlHelper.GetParctiseTable("坡道作法"); }
        }
        /// <summary>
        /// 散水做法
        /// </summary>
        private DataTable SweepPractiseTable
        {
            get { return sqlHelper.GetParctiseTable("散水作法"); }
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The atlas and underlay lists must be bound before the practice loads, because those
            // loads build their filters from both SelectedValues.
            LoadAtlas();
            LoadDianCeng();
            LoadFootStepPractise();
            LoadRampPractise();
            LoadSweepPractise();

            // Handlers are attached only after the first fill, so binding DataSource and setting
            // SelectedIndex in LoadAtlas do not start reloads while cmbDistinguish is still
            // unbound.
            this.cmbGraphicName.SelectedIndexChanged += new EventHandler(Cmb_SelectChanged);
            this.cmbDistinguish.SelectedIndexChanged += new EventHandler(Cmb_SelectChanged);
            this.chkPD.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            this.chkSS.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            this.chkTJ.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);

            // Set after the handlers are attached, so any change of check state here goes through
            // CheckBox_CheckedChanged and keeps each list's Enabled flag in step.
            radioPoint.Checked = true;
            chkPD.Checked = true;
            chkSS.Checked = true;
            chkTJ.Checked = true;

            ExecuteCommand(() =>
            {
                // Built last and given this form, so the defaults and loaded lists above are
                // already in place when it is created.
                OutDoorSetcionClass o = new OutDoorSetcionClass(this.wrapper, this);
                return o.Execute();
            });
        }

        /// <summary>
        /// ComboBox选择变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cmb_SelectChanged(object sender, EventArgs e)
        {
            ComboBox cbox = sender as ComboBox;

            // Both watched lists lead to the same full reload of the three practice lists, since
            // every practice filter depends on both values.
            switch (cbox.Name)
            {
                case "cmbGraphicName":
                case "cmbDistinguish":
                    LoadFootStepPractise();
                    LoadRampPractise();
                    LoadSweepPractise();
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// CheckBox选中变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            bool b = chk.Checked;
            // One handler serves all three boxes and tells them apart by control Name; the default
            // branch leaves other controls alone.
            switch (chk.Name)
            {
                case "chkTJ":
                    cmbTJ.Enabled = b;
                    break;
                case "chkPD":
                    cmbPD.Enabled = b;
                    break;
                case "chkSS":
                    cmbSS.Enabled = b;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 加载图集
        /// </summary>
        private void LoadAtlas()
        {
            // Each read of AtlasTable queries the helper, so the table is fetched once here and
            // bound; ID becomes SelectedValue, which the practice filters use.
            this.cmbGraphicName.DataSource = AtlasTable;
            this.cmbGraphicName.DisplayMember = "Name";
            this.cmbGraphicName.ValueMember = "ID";
            this.cmbGraphicName.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载垫层
        /// </summary>
        private void LoadDianCeng()
        {
            // No SelectedIndex is set here, so the first underlay row shown after binding gives
            // the DianCengID used by the practice filters.
            this.cmbDistinguish.DataSource = DianCengTable;
            this.cmbDistinguish.DisplayMember = "DianCengName";
            this.cmbDistinguish.ValueMember = "DianCengID";
        }
        /// <summary>
        /// 加载坡道做法
        /// </summary>
        private void LoadRampPractise()
        {
            // Items are cleared first so that reloads after a selection change replace the old
            // list instead of adding to it.
            this.cmbPD.Items.Clear();
            // A DataTable.Select filter; for example, an atlas ID of 3 and a DianCengID of 2 give
            // "ID=3 AND DianCengID=2".
            string name = "ID=" + this.cmbGraphicName.SelectedValue + " AND " +
                          "DianCengID=" + this.cmbDistinguish.SelectedValue;

            DataRow[] dRows = RampPractiseTable.Select(name);
            // When no row matches both values, the list falls back to every ramp row of the chosen
            // atlas, whatever its underlay.
            if (dRows.Length == 0)
            {
                DataRow[] groupRows = RampPractiseTable.Select("ID=" + this.cmbGraphicName.SelectedValue);
                foreach (DataRow dr in groupRows)
                {
                    // Only the first column's text is kept, so RampPractise returns that text and
                    // not a row key.
                    cmbPD.Items.Add(dr[0].ToString());
                }
            }
            else
            {
                foreach (DataRow dr in dRows)
                {
                    cmbPD.Items.Add(dr[0].ToString());
                }
            }

            // The first entry is preselected when one exists; an empty list keeps SelectedItem
            // null, and the property then returns null.
            if (cmbPD.Items.Count > 0)
            {
                cmbPD.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 加载散水做法
        /// </summary>
        private void LoadSweepPractise()
        {
            // Same clear, filter, atlas-only fallback and first-item steps as LoadRampPractise,
            // applied to the apron table and cmbSS.
            this.cmbSS.Items.Clear();
            string name = "ID=" + this.cmbGraphicName.SelectedValue + " AND " +
                          "DianCengID=" + this.cmbDistinguish.SelectedValue;

            DataRow[] dRows = SweepPractiseTable.Select(name);
            if (dRows.Length == 0)
            {
                DataRow[] groupRows = SweepPractiseTable.Select("ID=" + this.cmbGraphicName.SelectedValue);
                foreach (DataRow dr in groupRows)
                {
                    cmbSS.Items.Add(dr[0].ToString());
                }
            }
            else
            {
                foreach (DataRow dr in dRows)
                {
                    cmbSS.Items.Add(dr[0].ToString());
                }
            }

            if (cmbSS.Items.Count > 0)
            {
                cmbSS.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 加载台阶做法
        /// </summary>
        private void LoadFootStepPractise()
        {
            // Same clear, filter, atlas-only fallback and first-item steps as LoadRampPractise,
            // applied to the step table and cmbTJ.
            this.cmbTJ.Items.Clear();
            string name = "ID=" + this.cmbGraphicName.SelectedValue + " AND " +
                          "DianCengID=" + this.cmbDistinguish.SelectedValue;

            DataRow[] dRows = FootStepPractiseTable.Select(name);
            if (dRows.Length == 0)
            {
                DataRow[] groupRows = FootStepPractiseTable.Select("ID=" + this.cmbGraphicName.SelectedValue);
                foreach (DataRow dr in groupRows)
                {
                    cmbTJ.Items.Add(dr[0].ToString());
                }
            }
            else
            {
                foreach (DataRow dr in dRows)
                {
                    cmbTJ.Items.Add(dr[0].ToString());
                }
            }

            if (cmbTJ.Items.Count > 0)
            {
                cmbTJ.SelectedIndex = 0;
            }
        }
    }
}
