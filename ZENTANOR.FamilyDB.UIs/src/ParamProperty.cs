/*
 * Dialog that collects a parameter's name, discipline, data type, group, type or instance scope
 * and reporting flag, then writes them into a family document inside one transaction. When the
 * form loads, InitData fills three drop-down lists from the enum values that have Chinese text. If
 * an existing definition was passed in, InitData also loads its values and locks the discipline
 * and type lists. OK runs SaveParamDef, which checks the input, fetches the document through
 * GetDocument, and either adds a parameter or replaces the existing one; the dialog closes with OK
 * only when that returns true. The name box's Tag decides whether an add creates a shared
 * parameter or a family parameter, and the radio-button handlers keep that Tag, the enabled
 * controls and the reporting box in step with the chosen kind and scope.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Componets;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// Dialog that adds a new parameter to the open family document, or edits the one passed in.
    /// FamilyParamDef holds the result after OK.
    /// </summary>
    public class ParamProperty : ZENTANOR.DotNetDll.WinForms.BaseForm
    {
        
        /// <summary>
        /// Placeholder written into the name box when the name is empty. It counts as no name, so
        /// it can never be saved as a parameter name.
        /// </summary>
        const string DisplayMessage = "*参数名称必须填写*";
        #region Fields
        /// <summary>
        /// Null when the dialog opened in add mode. After a successful add it is set to the
        /// definition built from the new parameter.
        /// </summary>
        public DbFamilyParamDef FamilyParamDef
        {
            get { return this.dbParamDef; }
        }
        /// <summary>
        /// Also works as the mode switch that InitData and SaveParamDef read. Edit mode changes the
        /// properties of the object the caller passed in, so the caller sees the new values through
        /// that same reference.
        /// </summary>
        DbFamilyParamDef dbParamDef = null;       
        /// <summary>
        /// Called again for every save and every name check rather than once at construction. A
        /// null result, or a document that is not a family, stops the save.
        /// </summary>
        DocumentHandler docHandler = null;
        /// <summary>
        /// Its Parameters list is used for the duplicate-name check in add mode. Its XDataType and
        /// Family_ID go into the definition built for a new parameter.
        /// </summary>
        DbFamily dbFamily = null;
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton chkParamTypeShared;
        private System.Windows.Forms.RadioButton chkParamTypeFamily;
        private System.Windows.Forms.Button btnExportSharedParam;
        private System.Windows.Forms.Button btnSelectSharedParam;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox drpDefParameterGroup;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox drpDefParameterType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox drpListGuiCheng;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton chkIsInstanceParam;
        private System.Windows.Forms.RadioButton chkIsTypeParam;
        private System.Windows.Forms.CheckBox chkIsReportParam;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDefName;

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal does any work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both source-kind radio buttons are wired to chkParamTypeFamily_CheckedChanged, and both
        /// scope radio buttons are wired to chkIsInstanceParam_CheckedChanged. Each handler reads
        /// the checked state rather than the sender, so it gives the same result whichever button
        /// raised it.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnExportSharedParam = new System.Windows.Forms.Button();
            this.btnSelectSharedParam = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkParamTypeShared = new System.Windows.Forms.RadioButton();
            this.chkParamTypeFamily = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDefName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkIsReportParam = new System.Windows.Forms.CheckBox();
            this.chkIsInstanceParam = new System.Windows.Forms.RadioButton();
            this.chkIsTypeParam = new System.Windows.Forms.RadioButton();
            this.drpDefParameterGroup = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.drpDefParameterType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.drpListGuiCheng = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnExportSharedParam);
            this.groupBox1.Controls.Add(this.btnSelectSharedParam);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkParamTypeShared);
            this.groupBox1.Controls.Add(this.chkParamTypeFamily);
            this.groupBox1.Location = new System.Drawing.Point(7, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(459, 148);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数类型";
            // 
            // btnExportSharedParam
            // 
            this.btnExportSharedParam.Enabled = false;
            this.btnExportSharedParam.Location = new System.Drawing.Point(359, 116);
            this.btnExportSharedParam.Name = "btnExportSharedParam";
            this.btnExportSharedParam.Size = new System.Drawing.Size(87, 23);
            this.btnExportSharedParam.TabIndex = 5;
            this.btnExportSharedParam.Text = "导出(E)...";
            this.btnExportSharedParam.UseVisualStyleBackColor = true;
            this.btnExportSharedParam.Visible = false;
            this.btnExportSharedParam.Click += new System.EventHandler(this.btnExportSharedParam_Click);
            // 
            // btnSelectSharedParam
            // 
            this.btnSelectSharedParam.Enabled = false;
            this.btnSelectSharedParam.Location = new System.Drawing.Point(265, 116);
            this.btnSelectSharedParam.Name = "btnSelectSharedParam";
            this.btnSelectSharedParam.Size = new System.Drawing.Size(88, 23);
            this.btnSelectSharedParam.TabIndex = 4;
            this.btnSelectSharedParam.Text = "选择(L)...";
            this.btnSelectSharedParam.UseVisualStyleBackColor = true;
            this.btnSelectSharedParam.Click += new System.EventHandler(this.btnSelectSharedParam_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(425, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "(可以由多个项目和族共享，可以导出到ODBC，并且可以出现在明细表或标记中)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "(不能出现在明细表或标记中)";
            // 
            // chkParamTypeShared
            // 
            this.chkParamTypeShared.AutoSize = true;
            this.chkParamTypeShared.Location = new System.Drawing.Point(8, 67);
            this.chkParamTypeShared.Name = "chkParamTypeShared";
            this.chkParamTypeShared.Size = new System.Drawing.Size(89, 16);
            this.chkParamTypeShared.TabIndex = 1;
            this.chkParamTypeShared.TabStop = true;
            this.chkParamTypeShared.Text = "共享参数(S)";
            this.chkParamTypeShared.UseVisualStyleBackColor = true;
            this.chkParamTypeShared.CheckedChanged += new System.EventHandler(this.chkParamTypeFamily_CheckedChanged);
            // 
            // chkParamTypeFamily
            // 
            this.chkParamTypeFamily.AutoSize = true;
            this.chkParamTypeFamily.Checked = true;
            this.chkParamTypeFamily.Location = new System.Drawing.Point(8, 23);
            this.chkParamTypeFamily.Name = "chkParamTypeFamily";
            this.chkParamTypeFamily.Size = new System.Drawing.Size(77, 16);
            this.chkParamTypeFamily.TabIndex = 0;
            this.chkParamTypeFamily.TabStop = true;
            this.chkParamTypeFamily.Text = "族参数(F)";
            this.chkParamTypeFamily.UseVisualStyleBackColor = true;
            this.chkParamTypeFamily.CheckedChanged += new System.EventHandler(this.chkParamTypeFamily_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDefName);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.chkIsReportParam);
            this.groupBox2.Controls.Add(this.chkIsInstanceParam);
            this.groupBox2.Controls.Add(this.chkIsTypeParam);
            this.groupBox2.Controls.Add(this.drpDefParameterGroup);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.drpDefParameterType);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.drpListGuiCheng);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(7, 161);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(459, 197);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参数类型";
            // 
            // txtDefName
            // 
            this.txtDefName.Location = new System.Drawing.Point(8, 40);
            this.txtDefName.Name = "txtDefName";
            this.txtDefName.Size = new System.Drawing.Size(261, 21);
            this.txtDefName.TabIndex = 18;
            this.txtDefName.Enter += new System.EventHandler(this.txtDefName_Enter);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(300, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(159, 46);
            this.label7.TabIndex = 17;
            this.label7.Text = "(可用于从几何图形中提取值，然后在公式中报告此值)或用作明细表参数)";
            // 
            // chkIsReportParam
            // 
            this.chkIsReportParam.AutoSize = true;
            this.chkIsReportParam.Location = new System.Drawing.Point(302, 118);
            this.chkIsReportParam.Name = "chkIsReportParam";
            this.chkIsReportParam.Size = new System.Drawing.Size(90, 16);
            this.chkIsReportParam.TabIndex = 16;
            this.chkIsReportParam.Text = "报告参数(R)";
            this.chkIsReportParam.UseVisualStyleBackColor = true;
            // 
            // chkIsInstanceParam
            // 
            this.chkIsInstanceParam.AutoSize = true;
            this.chkIsInstanceParam.Location = new System.Drawing.Point(283, 92);
            this.chkIsInstanceParam.Name = "chkIsInstanceParam";
            this.chkIsInstanceParam.Size = new System.Drawing.Size(65, 16);
            this.chkIsInstanceParam.TabIndex = 15;
            this.chkIsInstanceParam.TabStop = true;
            this.chkIsInstanceParam.Text = "实例(I)";
            this.chkIsInstanceParam.UseVisualStyleBackColor = true;
            this.chkIsInstanceParam.CheckedChanged += new System.EventHandler(this.chkIsInstanceParam_CheckedChanged);
            // 
            // chkIsTypeParam
            // 
            this.chkIsTypeParam.AutoSize = true;
            this.chkIsTypeParam.Checked = true;
            this.chkIsTypeParam.Location = new System.Drawing.Point(283, 45);
            this.chkIsTypeParam.Name = "chkIsTypeParam";
            this.chkIsTypeParam.Size = new System.Drawing.Size(65, 16);
            this.chkIsTypeParam.TabIndex = 14;
            this.chkIsTypeParam.TabStop = true;
            this.chkIsTypeParam.Text = "类型(Y)";
            this.chkIsTypeParam.UseVisualStyleBackColor = true;
            this.chkIsTypeParam.CheckedChanged += new System.EventHandler(this.chkIsInstanceParam_CheckedChanged);
            // 
            // drpDefParameterGroup
            // 
            this.drpDefParameterGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpDefParameterGroup.FormattingEnabled = true;
            this.drpDefParameterGroup.Location = new System.Drawing.Point(8, 170);
            this.drpDefParameterGroup.Name = "drpDefParameterGroup";
            this.drpDefParameterGroup.Size = new System.Drawing.Size(261, 20);
            this.drpDefParameterGroup.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 153);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "参数分组方式(G)：";
            // 
            // drpDefParameterType
            // 
            this.drpDefParameterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpDefParameterType.FormattingEnabled = true;
            this.drpDefParameterType.Location = new System.Drawing.Point(8, 128);
            this.drpDefParameterType.Name = "drpDefParameterType";
            this.drpDefParameterType.Size = new System.Drawing.Size(261, 20);
            this.drpDefParameterType.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "参数类型(T)：";
            // 
            // drpListGuiCheng
            // 
            this.drpListGuiCheng.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpListGuiCheng.FormattingEnabled = true;
            this.drpListGuiCheng.Location = new System.Drawing.Point(8, 88);
            this.drpListGuiCheng.Name = "drpListGuiCheng";
            this.drpListGuiCheng.Size = new System.Drawing.Size(261, 20);
            this.drpListGuiCheng.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "规程(D)：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "名称(N)：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(366, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(272, 364);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ParamProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 394);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParamProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "参数属性";
            this.Load += new System.EventHandler(this.ParamProperty_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion


        #region ctr
        /// <summary>
        /// A null dbParamDef selects add mode and a non-null one selects edit mode. docHandler is
        /// called on each save to fetch the family document.
        /// </summary>
        public ParamProperty(DbFamily dbFamily, DbFamilyParamDef dbParamDef, DocumentHandler docHandler)
        {
            // The fields are only stored here. Nothing reads them until the Load event calls
            // InitData, which runs after every control exists.
            this.dbFamily = dbFamily;
            this.docHandler = docHandler;
            this.dbParamDef = dbParamDef;
            InitializeComponent();
        }
        private void ParamProperty_Load(object sender, EventArgs e)
        {
            InitData();
        }
        #endregion

        /// <summary>
        /// Resets the dialog to a local (non-shared) parameter and fills the three lists. Only enum
        /// values that CnTexts has a Chinese text for appear in them.
        /// </summary>
        private void InitData()
        {
            // These resets run in edit mode too. In edit mode SaveParamDef ignores the name box's
            // Tag, so choosing a shared parameter there only changes the form fields.
            this.btnSelectSharedParam.Enabled = false;
            this.btnExportSharedParam.Enabled = false;
            this.chkParamTypeFamily.Checked = true;

            // Reporting starts disabled because the Type button starts checked.
            // chkIsInstanceParam_CheckedChanged enables it when Instance is chosen.
            this.chkIsReportParam.Enabled = false;

            // Each name is parsed back into its enum value so it can be checked against CnTexts.
            // Members without a Chinese text never become list items, so they can't be chosen or
            // matched later.
            string[] guiChnegs = Enum.GetNames(typeof(GuiChengTypes));
            string[] paraTypes = Enum.GetNames(typeof(ParameterType));
            string[] paraGroups = Enum.GetNames(typeof(BuiltInParameterGroup));
            //规程
            this.drpListGuiCheng.Items.Clear();
            for (int i = 0; i < guiChnegs.Length; i++)
            {
                string strType = guiChnegs[i];
                GuiChengTypes type = (GuiChengTypes)Enum.Parse(typeof(GuiChengTypes), strType);
                // Each item keeps the enum's integer value as its Key. The save step casts that
                // Key back to the enum, so Key and Tag must stay in step.
                if (CnTexts.Default.Exists(type))
                {
                    ZENTANOR.DotNetDll.KeyValueEntity kv = new DotNetDll.KeyValueEntity();
                    // The sign survives the round trip. For example, a member with value -7 is
                    // stored as Key "-7", and SaveParamDef turns it back into the same member with
                    // Convert.ToInt32 and a cast.
                    kv.Key = ((int)type).ToString();
                    // Value holds the Chinese display text. The defaults below are picked by this
                    // text, while edit mode and the shared picker select by Key.
                    kv.Value = CnTexts.Default.GetCnText(type);
                    // Tag keeps the enum value itself, but the save step reads only Key.
                    kv.Tag = type;

                    this.drpListGuiCheng.Items.Add(kv);
                }
            }

            //参数类型
            this.drpDefParameterType.Items.Clear();
            // Same pattern as the discipline list. Here the Key becomes the ParameterType passed
            // to AddParameter when a family parameter is added.
            for (int i = 0; i < paraTypes.Length; i++)
            {
                string strType = paraTypes[i];
                ParameterType type = (ParameterType)Enum.Parse(typeof(ParameterType), strType);
                if (CnTexts.Default.Exists(type))
                {
                    ZENTANOR.DotNetDll.KeyValueEntity kv = new DotNetDll.KeyValueEntity();
                    kv.Key = ((int)type).ToString();
                    kv.Value = CnTexts.Default.GetCnText(type);
                    kv.Tag = type;

                    this.drpDefParameterType.Items.Add(kv);
                }
            }


            //分组方式
            this.drpDefParameterGroup.Items.Clear();
            // Same pattern again. Here the Key becomes the BuiltInParameterGroup used by both add
            // and replace.
            for (int i = 0; i < paraGroups.Length; i++)
            {
                string strType = paraGroups[i];
                BuiltInParameterGroup type = (BuiltInParameterGroup)Enum.Parse(typeof(BuiltInParameterGroup), strType);
                if (CnTexts.Default.Exists(type))
                {
                    ZENTANOR.DotNetDll.KeyValueEntity kv = new DotNetDll.KeyValueEntity();
                    kv.Key = ((int)type).ToString();
                    kv.Value = CnTexts.Default.GetCnText(type);
                    kv.Tag = type;

                    this.drpDefParameterGroup.Items.Add(kv);
                }
            }

            // The guard is needed because setting SelectedIndex to 0 on an empty ComboBox throws.
            if (this.drpListGuiCheng.Items.Count > 0)
            {
                this.drpListGuiCheng.SelectedIndex = 0;
            }

            //默认lable文字，文本，尺寸标注
            ComboBoxExtend.SelectItemByValue(this.drpDefParameterType, "文本");
            // If a default text matches no item and nothing ends up selected, SaveParamDef stops
            // with a message asking the user to choose one.
            ComboBoxExtend.SelectItemByValue(this.drpDefParameterGroup, "尺寸标注");
            if (this.drpListGuiCheng.Items.Count > 0)
            {
                this.drpListGuiCheng.SelectedIndex = 0;
            }

            // In edit mode the discipline and data type are locked. Only the name, group and scope
            // go through ReplaceParameter.
            if (this.dbParamDef != null)//编辑模式
            {
                this.drpDefParameterType.Enabled = false;
                this.drpListGuiCheng.Enabled = false;
                this.txtDefName.Text = dbParamDef.DefName;
                ParameterType defParameterType = dbParamDef.DefParameterType;
                BuiltInParameterGroup defParameterGroup = dbParamDef.DefParameterGroup;
                BuiltInParameter defBuildParameter = dbParamDef.DefBuiltInParameter;
                // Selects by Key (the enum integer) rather than by display text, because stored
                // definitions carry enum values.
                ComboBoxExtend.SelectItemBykey(this.drpDefParameterType, ((int)defParameterType).ToString());
                ComboBoxExtend.SelectItemBykey(this.drpDefParameterGroup, ((int)defParameterGroup).ToString());
                // The scope buttons are set first, which fires the scope handler; for an instance
                // parameter that handler enables the reporting box. Reporting is set afterwards so
                // the handler cannot clear it again.
                this.chkIsInstanceParam.Checked = dbParamDef.IsInstance;
                this.chkIsTypeParam.Checked = !dbParamDef.IsInstance;
                // A type parameter is never shown as reporting, whatever its stored flag says.
                this.chkIsReportParam.Checked = dbParamDef.IsInstance && dbParamDef.IsReporting;

            }
            
        }

        #region
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No document change happens on Cancel, and dbParamDef keeps the value that was passed
            // in.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open so the user can correct the input. Each failure
            // path has already shown a message or moved focus to the name box.
            if (this.SaveParamDef())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 保存参数
        /// </summary>
        /// <returns></returns>
        bool SaveParamDef()
        {
            // Because of Trim, a name made only of spaces counts as empty. The trimmed form is
            // what gets compared and saved.
            string strDefName = this.txtDefName.Text.Trim();
            // An untouched placeholder counts as an empty name. This works because the Enter
            // handler clears the placeholder only when the box gets focus.
            if (strDefName.Length == 0 || strDefName == DisplayMessage)
            {
                this.txtDefName.Text =  DisplayMessage;
                this.txtDefName.Focus();
                return false;
            }

            
            // The lists use the DropDownList style, so SelectedItem is either null or one of the
            // KeyValueEntity items that InitData added.
            DotNetDll.KeyValueEntity keyGuiCheng = this.drpListGuiCheng.SelectedItem as DotNetDll.KeyValueEntity;
            DotNetDll.KeyValueEntity keyDefParameterType = this.drpDefParameterType.SelectedItem as DotNetDll.KeyValueEntity;
            DotNetDll.KeyValueEntity keyDefParameterGroup = this.drpDefParameterGroup.SelectedItem as DotNetDll.KeyValueEntity;


            if (keyGuiCheng == null)
            {
                MessageShowBase.Infomation("规程 必须选择！");
                return false;
            }
            if (keyDefParameterType == null)
            {
                MessageShowBase.Infomation("参数类型 必须选择！");
                return false;
            }
            if (keyDefParameterGroup == null)
            {
                MessageShowBase.Infomation("参数分组方式 必须选择！");
                return false;
            }

            // GetDocument already shows its own message when it returns null.
            Document doc = GetDocument();
            if (doc == null)
            {
                return false;
            }
            FamilyManager famManager = doc.FamilyManager;
            // The transaction name is a new GUID string, so each save gets a distinct name.
            Transaction trans = new Transaction(doc, Guid.NewGuid().ToString());

            // This call is made before the try, so an exception from it is not caught below and
            // goes up to the OK click handler.
            trans.StartTrans();
            try
            {
                if (this.dbParamDef == null)
                {
                    // The duplicate check uses the cached DbFamily list, not the document's
                    // parameter set. Names are compared exactly, including case.
                    if (this.dbFamily.Parameters.Exists(p => p.DefName == strDefName))
                    {
                        // Thrown only to reach the catch below, which rolls back and shows the
                        // text to the user.
                        throw new ArgumentException("参数：" + strDefName + " 已经存在");
                    }


                    FamilyParameter famParam = null;
                    // The Tag is set only by the shared-parameter picker. Its presence decides
                    // between adding a shared parameter and adding a family parameter. For a
                    // shared parameter, the data type comes from the external definition, and the
                    // data type list is ignored.
                    DefinitionInfos defInfo = this.txtDefName.Tag as DefinitionInfos;
                    if (defInfo != null)
                    {
                        ExternalDefinition externalDef = defInfo.GetDeinition();
                        // The shared parameter's name comes from the external definition, so the
                        // name box only has to pass the empty check.
                        famParam = famManager.AddParameter(externalDef, (BuiltInParameterGroup)Convert.ToInt32(keyDefParameterGroup.Key), this.chkIsInstanceParam.Checked);
                    }
                    else//族参数
                    {
                        // For example, a group Key of "12" becomes (BuiltInParameterGroup)12, and
                        // the type Key is converted to ParameterType the same way.
                        famParam = famManager.AddParameter(strDefName, (BuiltInParameterGroup)Convert.ToInt32(keyDefParameterGroup.Key), (ParameterType)Convert.ToInt32(keyDefParameterType.Key), this.chkIsInstanceParam.Checked);
                    }
                    //指定参数是否为报告参数
                    if (this.chkIsReportParam.Enabled && this.chkIsReportParam.Checked)
                    {
                        famManager.MakeReporting(famParam);// 报告参数可以用来从族几何图形中提取值，之后可以将该值报告给公式，
                                                         // 或者用作明细表参数。报告参数不可以分配给公式！
                    }
                    // Assigning the new definition takes the dialog out of add mode, because
                    // dbParamDef is no longer null.
                    dbParamDef = FamilyInfoReader.CreateFamilyParamDef(famManager, famParam, this.dbFamily.XDataType, this.dbFamily.Family_ID);

                    // The definition is disposed only after AddParameter has used it. If an
                    // exception is thrown earlier, it is not disposed here.
                    if (defInfo != null)
                    {
                        defInfo.Dispose();
                    }
                }
                else//编辑模式
                {
                    // The parameter is looked up by its old stored name, because the new name may
                    // differ.
                    FamilyParameter famParam = FamilyParameterSetExtend.GetByName(famManager.Parameters, this.dbParamDef.DefName);
                    // Null here means no parameter with the stored name exists in the document,
                    // for example after a rename or delete made elsewhere.
                    if (famParam == null)
                    {
                        throw new ArgumentException("参数：" + dbParamDef.DefName + " 未找到");
                    }
                    // ReplaceParameter returns a new FamilyParameter. Later calls must use that
                    // returned object, not the old one.
                    famParam = famManager.ReplaceParameter(famParam, strDefName, (BuiltInParameterGroup)Convert.ToInt32(keyDefParameterGroup.Key), this.chkIsInstanceParam.Checked);

                    // Unchecking reporting here does not clear IsReporting or undo reporting on
                    // the parameter.
                    if (this.chkIsReportParam.Enabled && this.chkIsReportParam.Checked)
                    {
                        famManager.MakeReporting(famParam);
                        this.dbParamDef.IsReporting = true;
                    }
                    // The cached definition is updated before the commit. If CommitTrans throws,
                    // these values stay changed even though the document is rolled back.
                    this.dbParamDef.DefName = strDefName;
                    this.dbParamDef.DefParameterGroup = (BuiltInParameterGroup)Convert.ToInt32(keyDefParameterGroup.Key);
                    this.dbParamDef.IsInstance = this.chkIsInstanceParam.Checked;
                   
                }

                // The commit comes last so that the add or replace and the reporting change take
                // effect together or not at all.
                trans.CommitTrans();
                return true;
            }
            catch (Exception ex)
            {
                // Every failure inside the try comes here, including the duplicate and not-found
                // checks. Document changes from this save are undone, and the dialog stays open.
                trans.RollBackTrans();
                MessageShow.Show(ex);
                return false;
            }
        }

        /// <summary>
        /// Choosing a shared parameter copies its name, data type and group into the form. The
        /// chosen definition is kept in the name box's Tag for the save step.
        /// </summary>
        private void btnSelectSharedParam_Click(object sender, EventArgs e)
        {
            // If the picker is cancelled, the form stays unchanged, including any Tag left from an
            // earlier pick.
            SharedParamConfig frm = new SharedParamConfig();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DefinitionInfos def = frm.DefinitionInfo;

                ExternalDefinition externalDef = def.GetDeinition();

                // In shared mode the name box is disabled, so this assignment is the only way its
                // text changes there.
                this.txtDefName.Text = externalDef.Name;
                this.txtDefName.Tag = def;
                // Both lists are selected by Key. A type or group without a CnTexts entry has no
                // item to match.
                ComboBoxExtend.SelectItemBykey(this.drpDefParameterType, ((int)externalDef.ParameterType).ToString());
                ComboBoxExtend.SelectItemBykey(this.drpDefParameterGroup, ((int)externalDef.ParameterGroup).ToString());
            }
        }

        private void btnExportSharedParam_Click(object sender, EventArgs e)
        { }

        /// <summary>
        /// Shared by both scope radio buttons. Switching back to a local parameter clears the Tag,
        /// so the save step adds a family parameter again. SelectedIndex = 0 throws if the
        /// discipline list is empty, and the designer's initial Checked value can fire this before
        /// InitData fills the list.
        /// </summary>
        private void chkParamTypeFamily_CheckedChanged(object sender, EventArgs e)
        {
            // Only this branch clears the Tag, so going back to family mode always brings back a
            // plain family-parameter add.
            if (this.chkParamTypeFamily.Checked)
            {
                this.btnSelectSharedParam.Enabled = false;
                this.btnExportSharedParam.Enabled = false;

                this.txtDefName.Enabled = true;
                this.txtDefName.Tag = null;
                this.drpListGuiCheng.Enabled = true;
                // Both branches reset the discipline to the first entry. This would throw if the
                // discipline list were empty.
                this.drpListGuiCheng.SelectedIndex = 0;
                this.drpDefParameterType.Enabled = true;
            }
            else
            {
                // Switching to shared keeps the typed name and leaves the Tag null. Until a
                // definition is picked, a save still goes down the family-parameter path with that
                // name and the selected type.
                this.btnSelectSharedParam.Enabled = true;
                this.btnExportSharedParam.Enabled = true;

                this.txtDefName.Enabled = false;
                this.drpListGuiCheng.Enabled = false;
                this.drpListGuiCheng.SelectedIndex = 0;
                this.drpDefParameterType.Enabled = false;
            }
        }

        /// <summary>
        /// Shared by both scope radio buttons. Selecting Type clears and disables the reporting
        /// box, so a type parameter can never be saved as reporting.
        /// </summary>
        private void chkIsInstanceParam_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIsTypeParam.Checked)
            {
                this.chkIsReportParam.Checked = false;
                this.chkIsReportParam.Enabled = false;
            }
            else
            {
                // The box is only enabled here; the user still has to tick it.
                this.chkIsReportParam.Enabled = true;
            }
        }

        #region 获取文档

        /// <summary>
        /// Returns the family document, or null after telling the user why. The caller must stop
        /// when it gets null.
        /// </summary>
        Document GetDocument()
        {
            Document famDoc = docHandler();
            if (famDoc == null)
            {
                ZENTANOR.DotNetDll.MessageShowBase.Infomation("打开文档失败！");
                return null;
            }
            // Every caller goes on to use FamilyManager, so a document that is not a family
            // document is refused here.
            if (!famDoc.IsFamilyDocument)
            {
                ZENTANOR.DotNetDll.MessageShowBase.Infomation("文档异常，似乎不是族文档！");
                return null;
            }
            return famDoc;
        }
        #endregion

        #region 是否存在
        /// <summary>
        /// Returns true when the name is free to use. It also returns true when the document has no
        /// parameters, or when an edit keeps the same name. It returns false when the document
        /// cannot be obtained.
        /// </summary>
        bool CheckParamNameExists(string strDefName, string strOldDefName)
        {
            Document famDoc = GetDocument();
            if (famDoc == null)
            {
                return false;
            }
            FamilyManager famManager = famDoc.FamilyManager;
            FamilyParameterSet famParameterSet = famManager.Parameters;
            // If there are no parameters, nothing can clash with the name.
            if (famParameterSet == null || famParameterSet.Size <= 0)
            {
                return true;
            }
            // A null or empty old name selects add mode.
            if (string.IsNullOrEmpty(strOldDefName))//新建模式
            {
                // GetByName decides whether names match, so its matching rules apply here,
                // including how it treats case.
                FamilyParameter famParam = FamilyParameterSetExtend.GetByName(famParameterSet, strDefName);
                if (famParam == null)
                {
                    return true;
                }
                return false;
            }
            else//编辑模式
            {
                // For example, editing "Width" and keeping the name "Width" returns true before
                // any lookup; otherwise the parameter would be found under its own name and
                // counted as a clash.
                if (strDefName == strOldDefName)
                {
                    return true;
                }
                FamilyParameter famParam = FamilyParameterSetExtend.GetByName(famParameterSet, strDefName);
                if (famParam == null)
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        /// <summary>
        /// Clears the placeholder on focus so the user does not have to delete it by hand. Text the
        /// user typed is left as it is.
        /// </summary>
        private void txtDefName_Enter(object sender, EventArgs e)
        {
            // The text is trimmed to match the check in SaveParamDef, so a placeholder with stray
            // spaces around it is still cleared.
            if (this.txtDefName.Text.Trim() == DisplayMessage)
            {
                this.txtDefName.Text = string.Empty;
            }
        }
        #endregion
    }
}
