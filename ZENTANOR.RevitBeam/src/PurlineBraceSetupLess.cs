/*
 * A modeless form that collects angle-section model, bolt diameter, steel grade, hole spacing,
 * brace angle and creation mode for a PurlineBraceLess command. On load it fills the dropdowns
 * with defaults, calls LoadFormData, then starts the command through ExecuteCommand, passing
 * itself so the command can read the public properties below. Clicking a mode radio button calls
 * AnewExecute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Control = System.Windows.Forms.Control;

namespace ZENTANOR.RevitBeam
{
    public class PurlineBraceSetupLess : ModelessForm
    {
        private IContainer components;
        private GroupBox groupBox5;
        private Label label3;
        private Label label4;
        private ComboBoxEx cmbSectionParam;
        private ComboBoxEx cmbSteelParam;
        private ComboBoxEx cmbBoltParam;
        private Label label5;
        private GroupBox groupBox2;
        private PictureBox picPlanView;
        private ComboBoxEx cmbDistance;
        private Label label1;
        private GroupBox groupBox1;
        private ComboBoxEx cmbAngle;
        private Label label2;

        public LevelInfos levelInfo;
        public bool IsClosed;
        public bool IsCmdChange;
        public bool IsCmdCancel;
        private GroupBox groupBox3;
        private RadioButton chkUseRange;
        private RadioButton chkUseGrid;
        private RadioButton chkUsePickPoint;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbSectionParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbBoltParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbSteelParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDistance = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbAngle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbSectionParam);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.cmbBoltParam);
            this.groupBox5.Controls.Add(this.cmbSteelParam);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Location = new System.Drawing.Point(194, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.groupBox5.Size = new System.Drawing.Size(212, 107);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "截面参数";
            // 
            // cmbSectionParam
            // 
            this.cmbSectionParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSectionParam.FormattingEnabled = true;
            this.cmbSectionParam.Location = new System.Drawing.Point(75, 21);
            this.cmbSectionParam.MaxValue = null;
            this.cmbSectionParam.MinValue = null;
            this.cmbSectionParam.Name = "cmbSectionParam";
            this.cmbSectionParam.NumberOnly = false;
            this.cmbSectionParam.Size = new System.Drawing.Size(122, 20);
            this.cmbSectionParam.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "截面型号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "螺栓直径";
            // 
            // cmbBoltParam
            // 
            this.cmbBoltParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoltParam.FormattingEnabled = true;
            this.cmbBoltParam.Location = new System.Drawing.Point(75, 47);
            this.cmbBoltParam.MaxValue = null;
            this.cmbBoltParam.MinValue = null;
            this.cmbBoltParam.Name = "cmbBoltParam";
            this.cmbBoltParam.NumberOnly = false;
            this.cmbBoltParam.Size = new System.Drawing.Size(122, 20);
            this.cmbBoltParam.TabIndex = 8;
            // 
            // cmbSteelParam
            // 
            this.cmbSteelParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSteelParam.FormattingEnabled = true;
            this.cmbSteelParam.Location = new System.Drawing.Point(75, 73);
            this.cmbSteelParam.MaxValue = null;
            this.cmbSteelParam.MinValue = null;
            this.cmbSteelParam.Name = "cmbSteelParam";
            this.cmbSteelParam.NumberOnly = false;
            this.cmbSteelParam.Size = new System.Drawing.Size(122, 20);
            this.cmbSteelParam.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "钢材型号";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picPlanView);
            this.groupBox2.Location = new System.Drawing.Point(8, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 253);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览图";
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPlanView.Location = new System.Drawing.Point(3, 17);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(174, 233);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPlanView.TabIndex = 20;
            this.picPlanView.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "连接孔距a";
            // 
            // cmbDistance
            // 
            this.cmbDistance.FormattingEnabled = true;
            this.cmbDistance.Location = new System.Drawing.Point(86, 14);
            this.cmbDistance.MaxValue = null;
            this.cmbDistance.MinValue = null;
            this.cmbDistance.Name = "cmbDistance";
            this.cmbDistance.NumberOnly = false;
            this.cmbDistance.Size = new System.Drawing.Size(106, 20);
            this.cmbDistance.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbAngle);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbDistance);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(194, 125);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.groupBox1.Size = new System.Drawing.Size(212, 70);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "连接尺寸";
            // 
            // cmbAngle
            // 
            this.cmbAngle.FormattingEnabled = true;
            this.cmbAngle.Items.AddRange(new object[] {
            "30",
            "45",
            "60"});
            this.cmbAngle.Location = new System.Drawing.Point(86, 40);
            this.cmbAngle.MaxValue = null;
            this.cmbAngle.MinValue = null;
            this.cmbAngle.Name = "cmbAngle";
            this.cmbAngle.NumberOnly = false;
            this.cmbAngle.Size = new System.Drawing.Size(106, 20);
            this.cmbAngle.TabIndex = 8;
            this.cmbAngle.Text = "45";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "隅撑角度";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkUseRange);
            this.groupBox3.Controls.Add(this.chkUsePickPoint);
            this.groupBox3.Location = new System.Drawing.Point(194, 215);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(212, 50);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "操作方式";
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(146, 22);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            this.chkUseRange.Click += new System.EventHandler(this.chkBeamCreateType_Click);
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(269, 201);
            this.chkUseGrid.Name = "chkUseGrid";
            this.chkUseGrid.Size = new System.Drawing.Size(47, 16);
            this.chkUseGrid.TabIndex = 1;
            this.chkUseGrid.Text = "檩条";
            this.chkUseGrid.UseVisualStyleBackColor = true;
            this.chkUseGrid.Visible = false;
            this.chkUseGrid.Click += new System.EventHandler(this.chkBeamCreateType_Click);
            // 
            // chkUsePickPoint
            // 
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point(20, 22);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(95, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "屋面檩条和梁";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            this.chkUsePickPoint.Click += new System.EventHandler(this.chkBeamCreateType_Click);
            // 
            // PurlineBraceSetupLess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 273);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkUseGrid);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Name = "PurlineBraceSetupLess";
            this.Text = "隅撑参数设定";
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Reads SelectedItem, so it needs BoundSection to have found and selected an entry; with
        /// no selection there is nothing to convert.
        /// </summary>
        public string SectionType { get { return cmbSectionParam.SelectedItem.ToString(); } }

        public string SteelType { get { return cmbSteelParam.SelectedItem.ToString(); } }

        /// <summary>
        /// Converts the selected string, so the default selection "16" gives 16.0.
        /// </summary>
        public double BoltR { get { return Convert.ToDouble(cmbBoltParam.SelectedItem); } }

        /// <summary>
        /// cmbDistance is editable rather than DropDownList, so its text can be anything;
        /// non-numeric text such as "abc" falls back to 400, the same value BoundDistance selects
        /// by default.
        /// </summary>
        public double Distance
        {
            get
            {
                double w = 400;
                try
                {
                    w = Convert.ToDouble(cmbDistance.Text);
                }
                catch
                {
                    w = 400;
                }
                return w;
            }
        }

        /// <summary>
        /// cmbAngle is also editable, so typed values other than the listed 30, 45 and 60 reach the
        /// caller.
        /// </summary>
        public double Angle { get { return cmbAngle.Text.ToDouble(); } }

        /// <summary>
        /// Checked in priority order: pick point, then grid, then range. chkUseGrid sits on the
        /// form itself rather than in groupBox3, so it is not grouped with the other two buttons.
        /// With none checked, PickPoint is returned.
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                if (chkUsePickPoint.Checked)
                {
                    return CreateStyles.PickPoint;
                }
                if (chkUseGrid.Checked)
                {
                    return CreateStyles.Grid;
                }
                if (chkUseRange.Checked)
                {
                    return CreateStyles.Range;
                }
                return CreateStyles.PickPoint;
            }

            private set
            {
                CreateStyles v = value;
                switch (v)
                {
                    case CreateStyles.PickPoint:
                        chkUsePickPoint.Checked = true;
                        break;
                    case CreateStyles.Grid:
                        chkUseGrid.Checked = true;
                        break;
                    case CreateStyles.Range:
                        chkUseRange.Checked = true;
                        break;
                }
            }
        }

        public PurlineBraceSetupLess()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Every dropdown gets its items and default selection before the command starts, so
            // the properties have values when it first reads them.
            BoundSection();
            BoundBolt();
            BoundSteel();
            BoundDistance();

            LoadFormData();

            ExecuteCommand(() =>
            {
                // The form passes itself in, so the command reads its parameters through the
                // public properties; the result of Create goes back to ExecuteCommand.
                PurlineBraceLess pBrace = new PurlineBraceLess(wrapper, this, revitHandle);
                return pBrace.Create(null);
            });
        }

        private void BoundSection()
        {
            var names = StandardSteelHelper.GetModelNames("热轧等边角钢");
            cmbSectionParam.Items.AddRange(names.ToArray());
            // FindStringExact returns -1 when the name is absent, and setting that index leaves no
            // selection.
            var index = cmbSectionParam.FindStringExact("L50x3");
            cmbSectionParam.SelectedIndex = index;
        }

        private void BoundBolt()
        {
            var items = new string[] { "12", "16", "20", "24", "30" };
            cmbBoltParam.Items.AddRange(items);
            // Index 1 selects "16".
            cmbBoltParam.SelectedIndex = 1;
        }

        private void BoundSteel()
        {
            var items = new string[] { "Q235", "Q345", "Q390", "Q420" };
            cmbSteelParam.Items.AddRange(items);
            // Index 0 selects "Q235".
            cmbSteelParam.SelectedIndex = 0;
        }

        private void BoundDistance()
        {
            var items = new string[] { "300", "350", "400", "450", "500", "550", "600" };
            cmbDistance.Items.AddRange(items);
            // Index 2 selects "400".
            cmbDistance.SelectedIndex = 2;
        }

        private void chkBeamCreateType_Click(object sender, EventArgs e)
        {
            RadioButton chk = (RadioButton)sender;
            // AnewExecute is called only when the clicked button ends up checked, so choosing a
            // mode runs the command again with the new CreateType.
            if (chk.Checked)
            {
                AnewExecute();
            }
        }
    }
}
