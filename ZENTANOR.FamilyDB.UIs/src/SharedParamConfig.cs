/*
 * Lets the user choose a Revit shared-parameter file, browse its groups and the parameter
 * definitions in each group, and add new groups and parameters to it. OnLoad calls InitData, which
 * fills the discipline and parameter-type lists and then loads the file last remembered in the app
 * config, or else Revit's current shared-parameter file. LoadSharedParamInfos fills the group
 * combo box; picking a group fills the parameter list, and picking a parameter fills the detail
 * fields. Every file access goes through one SharedParameterDefine held in m_SharedParamDefine,
 * which OnFormClosed disposes. The caller reads DefinitionInfo after OK to get the chosen file,
 * group and parameter name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.DotNetDll.Configration;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// SharedParamConfig.cs
    /// 共享参数配置
    /// </summary>
    public class SharedParamConfig : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        /// <summary>
        /// Read-only; holds the path of the loaded file and is the only place the form keeps it,
        /// since CurrentSharedFileName and DefinitionInfo both read it back from here.
        /// </summary>
        private TextBox txtSharedFileName;
        private Button btnSelectFile;
        private Button btnCreateFile;
        private GroupBox groupBox1;
        /// <summary>
        /// Each item is a KeyValueEntity keyed and valued by the parameter name, with the
        /// Definition in Tag.
        /// </summary>
        private ListBox listSharedParams;
        private GroupBox groupBox2;
        private Button btnDeleteParam;
        private Button btnAddParam;
        /// <summary>
        /// Shows the selected parameter's name, with its Definition in Tag, and is also the input
        /// that btnAddParam_Click reads as a new parameter name.
        /// </summary>
        private TextBox txtDefName;
        private ComboBox drpDefParameterType;
        private Label label5;
        private ComboBox drpListGuiCheng;
        private Label label4;
        private Label label3;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox groupBox3;
        /// <summary>
        /// Shows the selected group's name, with its DefinitionGroup in Tag, and is also the input
        /// that btnAddGroup_Click reads as a new group name.
        /// </summary>
        private TextBox txtGroupName;
        private Label label8;
        private Button btnAddGroup;
        /// <summary>
        /// Each item is a KeyValueEntity with the group name as key and value and the
        /// DefinitionGroup in Tag, whether it was loaded or added.
        /// </summary>
        private ComboBoxEx drpParamGroups;
        private Label label2;
        private Button btnSaveParam;
        private Button btnDeleteGroup;
        private Button btnSaveGroup;
        private Button btnMoveParam;

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call, so managed members are released
            // only then and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtSharedFileName = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.btnCreateFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.drpParamGroups = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listSharedParams = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnMoveParam = new System.Windows.Forms.Button();
            this.btnSaveParam = new System.Windows.Forms.Button();
            this.txtDefName = new System.Windows.Forms.TextBox();
            this.drpDefParameterType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.drpListGuiCheng = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDeleteParam = new System.Windows.Forms.Button();
            this.btnAddParam = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnSaveGroup = new System.Windows.Forms.Button();
            this.btnDeleteGroup = new System.Windows.Forms.Button();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "共享参数文件：";
            // 
            // txtSharedFileName
            // 
            this.txtSharedFileName.Location = new System.Drawing.Point(11, 30);
            this.txtSharedFileName.Name = "txtSharedFileName";
            this.txtSharedFileName.ReadOnly = true;
            this.txtSharedFileName.Size = new System.Drawing.Size(338, 21);
            this.txtSharedFileName.TabIndex = 1;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Location = new System.Drawing.Point(355, 28);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(75, 23);
            this.btnSelectFile.TabIndex = 2;
            this.btnSelectFile.Text = "浏览";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // btnCreateFile
            // 
            this.btnCreateFile.Location = new System.Drawing.Point(436, 28);
            this.btnCreateFile.Name = "btnCreateFile";
            this.btnCreateFile.Size = new System.Drawing.Size(75, 23);
            this.btnCreateFile.TabIndex = 3;
            this.btnCreateFile.Text = "创建";
            this.btnCreateFile.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "参数分组：";
            // 
            // drpParamGroups
            // 
            this.drpParamGroups.AllowCacheHistoryData = false;
            this.drpParamGroups.AllowFireSelectedIndexChanged = true;
            this.drpParamGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpParamGroups.FormattingEnabled = true;
            this.drpParamGroups.HistoryDataCacheName = null;
            this.drpParamGroups.Location = new System.Drawing.Point(11, 76);
            this.drpParamGroups.MaxValue = null;
            this.drpParamGroups.MinValue = null;
            this.drpParamGroups.Name = "drpParamGroups";
            this.drpParamGroups.NumberOnly = false;
            this.drpParamGroups.Size = new System.Drawing.Size(291, 20);
            this.drpParamGroups.TabIndex = 5;
            this.drpParamGroups.Value = null;
            this.drpParamGroups.SelectedIndexChanged += new System.EventHandler(this.drpParamGroups_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listSharedParams);
            this.groupBox1.Location = new System.Drawing.Point(11, 107);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(291, 275);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数";
            // 
            // listSharedParams
            // 
            this.listSharedParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listSharedParams.FormattingEnabled = true;
            this.listSharedParams.ItemHeight = 12;
            this.listSharedParams.Location = new System.Drawing.Point(3, 17);
            this.listSharedParams.Name = "listSharedParams";
            this.listSharedParams.Size = new System.Drawing.Size(285, 255);
            this.listSharedParams.TabIndex = 0;
            this.listSharedParams.SelectedIndexChanged += new System.EventHandler(this.listSharedParams_SelectedIndexChanged);
            this.listSharedParams.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listSharedParams_MouseDoubleClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnMoveParam);
            this.groupBox2.Controls.Add(this.btnSaveParam);
            this.groupBox2.Controls.Add(this.txtDefName);
            this.groupBox2.Controls.Add(this.drpDefParameterType);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.drpListGuiCheng);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.btnDeleteParam);
            this.groupBox2.Controls.Add(this.btnAddParam);
            this.groupBox2.Location = new System.Drawing.Point(310, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(205, 214);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参数明细";
            // 
            // btnMoveParam
            // 
            this.btnMoveParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveParam.Location = new System.Drawing.Point(135, 185);
            this.btnMoveParam.Name = "btnMoveParam";
            this.btnMoveParam.Size = new System.Drawing.Size(57, 23);
            this.btnMoveParam.TabIndex = 26;
            this.btnMoveParam.Text = "移动";
            this.btnMoveParam.UseVisualStyleBackColor = true;
            this.btnMoveParam.Visible = false;
            this.btnMoveParam.Click += new System.EventHandler(this.btnMoveParam_Click);
            // 
            // btnSaveParam
            // 
            this.btnSaveParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveParam.Location = new System.Drawing.Point(72, 156);
            this.btnSaveParam.Name = "btnSaveParam";
            this.btnSaveParam.Size = new System.Drawing.Size(57, 23);
            this.btnSaveParam.TabIndex = 25;
            this.btnSaveParam.Text = "保存";
            this.btnSaveParam.UseVisualStyleBackColor = true;
            this.btnSaveParam.Visible = false;
            this.btnSaveParam.Click += new System.EventHandler(this.btnSaveParam_Click);
            // 
            // txtDefName
            // 
            this.txtDefName.Location = new System.Drawing.Point(8, 36);
            this.txtDefName.Name = "txtDefName";
            this.txtDefName.Size = new System.Drawing.Size(184, 21);
            this.txtDefName.TabIndex = 24;
            // 
            // drpDefParameterType
            // 
            this.drpDefParameterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpDefParameterType.FormattingEnabled = true;
            this.drpDefParameterType.Location = new System.Drawing.Point(8, 124);
            this.drpDefParameterType.Name = "drpDefParameterType";
            this.drpDefParameterType.Size = new System.Drawing.Size(184, 20);
            this.drpDefParameterType.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 22;
            this.label5.Text = "参数类型(T)：";
            // 
            // drpListGuiCheng
            // 
            this.drpListGuiCheng.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpListGuiCheng.FormattingEnabled = true;
            this.drpListGuiCheng.Location = new System.Drawing.Point(8, 80);
            this.drpListGuiCheng.Name = "drpListGuiCheng";
            this.drpListGuiCheng.Size = new System.Drawing.Size(184, 20);
            this.drpListGuiCheng.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "规程(D)：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "名称(N)：";
            // 
            // btnDeleteParam
            // 
            this.btnDeleteParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteParam.Location = new System.Drawing.Point(135, 156);
            this.btnDeleteParam.Name = "btnDeleteParam";
            this.btnDeleteParam.Size = new System.Drawing.Size(57, 23);
            this.btnDeleteParam.TabIndex = 6;
            this.btnDeleteParam.Text = "删除";
            this.btnDeleteParam.UseVisualStyleBackColor = true;
            this.btnDeleteParam.Visible = false;
            this.btnDeleteParam.Click += new System.EventHandler(this.btnDeleteParam_Click);
            // 
            // btnAddParam
            // 
            this.btnAddParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddParam.Location = new System.Drawing.Point(8, 156);
            this.btnAddParam.Name = "btnAddParam";
            this.btnAddParam.Size = new System.Drawing.Size(57, 23);
            this.btnAddParam.TabIndex = 3;
            this.btnAddParam.Text = "添加";
            this.btnAddParam.UseVisualStyleBackColor = true;
            this.btnAddParam.Click += new System.EventHandler(this.btnAddParam_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(278, 391);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(184, 391);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnSaveGroup);
            this.groupBox3.Controls.Add(this.btnDeleteGroup);
            this.groupBox3.Controls.Add(this.btnAddGroup);
            this.groupBox3.Controls.Add(this.txtGroupName);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(310, 58);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(205, 95);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分组明细";
            // 
            // btnSaveGroup
            // 
            this.btnSaveGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveGroup.Location = new System.Drawing.Point(72, 63);
            this.btnSaveGroup.Name = "btnSaveGroup";
            this.btnSaveGroup.Size = new System.Drawing.Size(57, 23);
            this.btnSaveGroup.TabIndex = 28;
            this.btnSaveGroup.Text = "保存";
            this.btnSaveGroup.UseVisualStyleBackColor = true;
            this.btnSaveGroup.Visible = false;
            this.btnSaveGroup.Click += new System.EventHandler(this.btnSaveGroup_Click);
            // 
            // btnDeleteGroup
            // 
            this.btnDeleteGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteGroup.Location = new System.Drawing.Point(135, 63);
            this.btnDeleteGroup.Name = "btnDeleteGroup";
            this.btnDeleteGroup.Size = new System.Drawing.Size(57, 23);
            this.btnDeleteGroup.TabIndex = 27;
            this.btnDeleteGroup.Text = "删除";
            this.btnDeleteGroup.UseVisualStyleBackColor = true;
            this.btnDeleteGroup.Visible = false;
            this.btnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddGroup.Location = new System.Drawing.Point(8, 63);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(57, 23);
            this.btnAddGroup.TabIndex = 26;
            this.btnAddGroup.Text = "添加";
            this.btnAddGroup.UseVisualStyleBackColor = true;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(8, 36);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(184, 21);
            this.txtGroupName.TabIndex = 24;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "名称(N)：";
            // 
            // SharedParamConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 424);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.drpParamGroups);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCreateFile);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.txtSharedFileName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SharedParamConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "共享参数--示例公司";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region M:SharedParamConfig构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SharedParamConfig()
        {
            // Only the controls are built here; data is filled in OnLoad when the form is first
            // shown.
            InitializeComponent();
        }
        #endregion

        #region M:GetSharedParamDefine 

        /// <summary>
        /// 指定文件的共享参数
        /// </summary>
        /// <param name="strSharedParamFileName"></param>
        /// <returns></returns>
        private SharedParameterDefine GetSharedParamDefine(string strSharedParamFileName)
        {
            // One SharedParameterDefine is kept for the life of the dialog; choosing another file
            // retargets it instead of creating a second one, and it is disposed in OnFormClosed.
            if (m_SharedParamDefine == null)
            {
                m_SharedParamDefine = new SharedParameterDefine(strSharedParamFileName);
            }
            else if (m_SharedParamDefine.CurrentSharedParamFileName != strSharedParamFileName)
            {
                // Only a different name triggers the assignment, so loading the same file again
                // keeps the existing object unchanged.
                m_SharedParamDefine.CurrentSharedParamFileName = strSharedParamFileName;
            }
            return m_SharedParamDefine;
        }
        #endregion

        #region O:OnLoad 设置各控件初始化状态

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Load event handlers run before InitData, so they see empty combo boxes.
            base.OnLoad(e);
            InitData();
        }
        #endregion

        #region M:InitData 初始化数据

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Only enum members that CnTexts has a Chinese text for are listed; each item keeps
            // the enum value as Tag and its integer as Key, so LoadParamDetails can select a type
            // by key.
            string[] names = Enum.GetNames(typeof(global::ZENTANOR.RevitBaseDll.GuiChengTypes));
            string[] parameterTypeNames = Enum.GetNames(typeof(global::Autodesk.Revit.DB.ParameterType));
            this.drpListGuiCheng.Items.Clear();//添加规程
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                // Each name is parsed back to its enum value so the value can be cast to int for
                // the key; a member whose value is 2 gets the Key "2".
                global::ZENTANOR.RevitBaseDll.GuiChengTypes gui = (global::ZENTANOR.RevitBaseDll.GuiChengTypes)Enum.Parse(typeof(GuiChengTypes), name);
                if (CnTexts.Default.Exists(gui))
                {
                    KeyValueEntity ent = new KeyValueEntity();
                    ent.Key = ((int)gui).ToString();
                    ent.Value = CnTexts.Default.GetCnText(gui);
                    ent.Tag = gui;
                    this.drpListGuiCheng.Items.Add(ent);
                }
            }
            this.drpDefParameterType.Items.Clear();//添加参数类型
            for (int i = 0; i < parameterTypeNames.Length; i++)
            {
                string parameterTypeName = parameterTypeNames[i];
                global::Autodesk.Revit.DB.ParameterType pt = (global::Autodesk.Revit.DB.ParameterType)Enum.Parse(typeof(Autodesk.Revit.DB.ParameterType), parameterTypeName);
                if (CnTexts.Default.Exists(pt))
                {
                    KeyValueEntity ent = new KeyValueEntity();
                    ent.Key = ((int)pt).ToString();
                    ent.Value = CnTexts.Default.GetCnText(pt);
                    ent.Tag = pt;
                    this.drpDefParameterType.Items.Add(ent);
                }
            }
            // Setting SelectedIndex to 0 on an empty combo box throws, so the guard is needed when
            // no discipline has a Chinese text.
            if (this.drpListGuiCheng.Items.Count > 0)
            {
                this.drpListGuiCheng.SelectedIndex = 0;
            }
            // "文本" is the default parameter type, picked by display value; it must match the
            // CnTexts text exactly or nothing is selected.
            ComboBoxExtend.SelectItemByValue(this.drpDefParameterType, "文本");
            // Group and parameter buttons stay disabled until a file is loaded and an item is
            // selected; LoadSharedParamInfos enables only the two add buttons.
            EnabelGroupOperater(false);
            EnabelParamOperater(false);
            // The key is the same one LoadSharedParamInfos writes after a successful load.
            string sharedParamFileName = AppConfig.Default.GetKeyValue(SharedParameterFileNameConst);
            // The last file used by this dialog is preferred; Revit's own shared-parameter file is
            // the fallback, and if both are empty nothing is loaded.
            if (string.IsNullOrEmpty(sharedParamFileName))
            {
                sharedParamFileName = ExternalDataWrapper.Current.App.SharedParametersFilename;
            }
            if (!string.IsNullOrEmpty(sharedParamFileName))
            {
                LoadSharedParamInfos(sharedParamFileName);
            }
        }

        #endregion

        #region M:EnabelGroupOperater 启用分组操作

        /// <summary>
        /// 启用分组操作
        /// </summary>
        /// <param name="enabled"></param>
        private void EnabelGroupOperater(bool enabled)
        {
            // Called with true whenever a group is selected; the save and delete group buttons are
            // also hidden in the designer, so enabling them does not show them.
            btnAddGroup.Enabled = enabled;
            btnSaveGroup.Enabled = enabled;
            btnDeleteGroup.Enabled = enabled;
        }
        #endregion

        #region M:EnabelParamOperater 启用参数操作

        /// <summary>
        /// 启用参数操作
        /// </summary>
        /// <param name="enabled"></param>
        private void EnabelParamOperater(bool enabled)
        {
            // Enables all four parameter buttons together, though only the add button is visible
            // by default.
            btnAddParam.Enabled = enabled;
            btnSaveParam.Enabled = enabled;
            btnDeleteParam.Enabled = enabled;
            btnMoveParam.Enabled = enabled;

        }
        #endregion

        #region E:btnSelectFile_Click 浏览共享参数文件

        /// <summary>
        /// 选择共享参数文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx ofd = new OpenFileDialogEx("SharedParameters");
            ofd.Filter = "(共享参数文件) *.txt|*.txt|All files (*.*)|*.*";
            ofd.Multiselect = false;
            // Only an existing file can be chosen, and a cancelled dialog leaves the loaded file
            // as it was.
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadSharedParamInfos(ofd.FileName);
            }
        }
        #endregion

        #region M:LoadSharedParamInfos 加载共享参数信息

        /// <summary>
        /// 加载共享参数信息
        /// </summary>
        /// <param name="sharedParamFileName"></param>
        private void LoadSharedParamInfos(string sharedParamFileName)
        {
            try
            {
                // The text box is updated before the load is tried, so after an exception it shows
                // the new path while the lists still hold the previous file's groups and
                // parameters.
                this.txtSharedFileName.Text = sharedParamFileName;
                // The file name is read back through CurrentSharedFileName, which trims the text
                // box, so the definition is opened with the trimmed path while the untrimmed one
                // is stored in the config below.
                SharedParameterDefine cat = this.GetSharedParamDefine(CurrentSharedFileName);
                this.drpParamGroups.BeginLoad();
                this.drpParamGroups.Items.Clear();
                DefinitionGroup dg_0 = null;
                // Groups are listed in the order the file enumerates them, and dg_0 keeps the
                // first one to load after the loop.
                foreach (DefinitionGroup dg in cat.Groups)
                {
                    if (dg_0 == null)
                    {
                        dg_0 = dg;
                    }
                    KeyValueEntity ent = new KeyValueEntity(dg.Name, dg.Name);
                    ent.Tag = dg;
                    this.drpParamGroups.Items.Add(ent);
                }
                this.drpParamGroups.EndLoad();
                if (this.drpParamGroups.Items.Count > 0)
                {
                    this.drpParamGroups.SelectedIndex = 0;
                }
                // LoadGroupParams runs with the first group even if setting SelectedIndex already
                // loaded it through the change event; if the file has no groups, dg_0 stays null
                // and the list is just cleared.
                LoadGroupParams(dg_0);
                // Only the add buttons are enabled here; the save, delete and move buttons wait
                // until a group or parameter is selected.
                btnAddGroup.Enabled = true;
                btnAddParam.Enabled = true;
                // The file is remembered only after it loaded without an exception, so a file that
                // fails to load is not offered again on the next open.
                AppConfig.Default.SetKeyValue(SharedParameterFileNameConst, sharedParamFileName);
            }
            catch (Exception ee)
            {
                // Any failure while reading the file is shown to the user and swallowed, leaving
                // whatever the combo box and list held before.
                MessageShowBase.Infomation(ee.Message);
            }
        }
        #endregion

        #region M:LoadGroupParams 加载参数分组中参数信息

        /// <summary>
        /// 加载参数分组信息
        /// </summary>
        /// <param name="definitionGroup"></param>
        private void LoadGroupParams(DefinitionGroup definitionGroup)
        {
            // The list is cleared first so entries of two groups never mix; a null group leaves it
            // empty.
            listSharedParams.Items.Clear();
            if (definitionGroup != null)
            {
                foreach (Definition def in definitionGroup.Definitions)
                {
                    KeyValueEntity ent = new KeyValueEntity(def.Name, def.Name);
                    ent.Tag = def;
                    this.listSharedParams.Items.Add(ent);
                }
                if (this.listSharedParams.Items.Count > 0)
                {
                    // Selecting the first entry raises SelectedIndexChanged, which fills the
                    // detail fields through LoadParamDetails.
                    this.listSharedParams.SelectedIndex = 0;
                }
            }
        }
        #endregion

        #region P:DefinitionInfo 参数定义信息

        /// <summary>
        /// 参数定义信息
        /// </summary>
        public DefinitionInfos DefinitionInfo
        {
            get
            {
                // The path is taken untrimmed, unlike CurrentSharedFileName, which trims it before
                // opening the file.
                string filePath = this.txtSharedFileName.Text;
                // The group is taken from the combo box text, which is the group name, because
                // each group item is built with the same string as key and value.
                string groupName = this.drpParamGroups.Text;
                // SelectedItem is null when the list is empty (no file loaded, or a group with no
                // parameters), so the cast yields null and reading Value throws; callers should
                // read this only after a parameter is selected.
                string definitionName = ((KeyValueEntity)this.listSharedParams.SelectedItem).Value;
                // Arguments go in the order file path, group name, parameter name.
                return new DefinitionInfos(filePath, groupName, definitionName);
            }
        }
        #endregion

        #region E:drpParamGroups_SelectedIndexChanged 参数分组下拉值改变事件

        /// <summary>
        /// 参数分组下拉值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drpParamGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValueEntity ent = this.drpParamGroups.SelectedItem as KeyValueEntity;
            // Every item in drpParamGroups is a KeyValueEntity whose Tag is a DefinitionGroup,
            // both from loading and from adding a group; a change that leaves no selected item
            // makes ent null here and throws.
            DefinitionGroup dg = ent.Tag as DefinitionGroup;
            // btnAddGroup_Click reads this same box, so the user edits the shown name to create a
            // different group.
            this.txtGroupName.Text = dg.Name;
            this.txtGroupName.Tag = dg;
            // Selecting any group enables all three group buttons.
            EnabelGroupOperater(true);
            LoadGroupParams(dg);
        }
        #endregion

        #region M:LoadParamDetails 加载参数详细信息

        /// <summary>
        /// 加载参数详细信息
        /// </summary>
        /// <param name="definition"></param>
        private void LoadParamDetails(Definition definition)
        {
            // After a parameter is selected the box holds an existing name, so pressing add
            // without editing it hits the duplicate check in btnAddParam_Click.
            txtDefName.Text = definition.Name;
            txtDefName.Tag = definition;
            // Discipline is shown only for new parameters; once an existing definition is selected
            // the choice is locked.
            this.drpListGuiCheng.Enabled = false;
            // The type is selected by its integer key, which matches the Key built in InitData; a
            // type with no Chinese text has no item and leaves the old selection.
            ComboBoxExtend.SelectItemBykey(drpDefParameterType, ((int)definition.ParameterType).ToString());
        }
        #endregion

        #region E:listSharedParams_SelectedIndexChanged

        /// <summary>
        ///  选择参数列表项发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listSharedParams_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list has no selection after it is cleared, and returning then keeps the previous
            // values in the detail fields.
            KeyValueEntity ent = this.listSharedParams.SelectedItem as KeyValueEntity;
            if (ent == null)
            {
                return;
            }
            // Tag holds a Definition for every item, whether it came from LoadGroupParams or from
            // btnAddParam_Click.
            Definition vEx = ent.Tag as Definition;
            EnabelParamOperater(true);
            this.LoadParamDetails(vEx);
        } 
        #endregion

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddParam_Click(object sender, EventArgs e)
        {
            // Trimming makes a whitespace-only name count as empty, and that is ignored without a
            // message.
            string defName = this.txtDefName.Text.Trim();
            if (defName.Length <= 0)
            {
                return;
            }
            // Invalid is what CurrentParameterType returns when no type is selected, which happens
            // if "文本" is not among the listed types.
            if (this.CurrentParameterType == global::Autodesk.Revit.DB.ParameterType.Invalid)
            {
                return;
            }
            // The group is found by the combo box text, that is, by name, and looked up again in
            // the file rather than taken from the item's Tag.
            string strGroupName = drpParamGroups.Text;
            SharedParameterDefine spd = this.GetSharedParamDefine(this.CurrentSharedFileName);
            DefinitionGroup dg = spd.GetGroup(strGroupName);
            if (dg == null)
            {
                MessageShowBase.Infomation(strGroupName + " 组不存在！");
                return;
            }
            // A name already present is reported, and nothing is written.
            if (spd.ContainsParameter(dg, defName))
            {
                MessageShowBase.Infomation(defName + " 已经存在！");
                return;
            }
            // The new entry is appended to the visible list directly rather than by reloading the
            // group, so the current selection is kept.
            ExternalDefinition ed = spd.AddParameter(dg, defName, this.CurrentParameterType, true);
            KeyValueEntity ent = new KeyValueEntity(ed.Name, ed.Name);
            ent.Tag = ed;
            // The new entry is not selected, so the detail fields still show the previously
            // selected parameter.
            this.listSharedParams.Items.Add(ent);
        }
        #region O:btnOK_Click 确定按钮事件

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With ShowDialog the caller receives the OK result, and closing runs OnFormClosed,
            // which disposes the definition object.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        #endregion

        #region O:btnCancel_Click 取消按钮事件

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Same close path as OK, so the definition object is disposed here too.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region E:btnAddGroup_Click 添加分组按钮事件

        /// <summary>
        /// 添加分组按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            // Trimmed, so leading or trailing spaces never become part of a group name.
            string groupName = txtGroupName.Text.Trim();
            // An empty or whitespace-only name is ignored silently, unlike a duplicate name, which
            // is reported.
            if (groupName.Length > 0)
            {
                SharedParameterDefine spd = this.GetSharedParamDefine(this.CurrentSharedFileName);
                if (spd.ContainsGroup(groupName))
                {
                    MessageShowBase.Infomation(groupName + " 已经存在！");
                    return;
                }
                // The new group is appended but not selected, so the parameter list and any new
                // parameter still use the group shown in the combo box.
                DefinitionGroup dg = spd.AddGroup(groupName);
                KeyValueEntity ent = new KeyValueEntity(dg.Name, dg.Name);
                ent.Tag = dg;
                drpParamGroups.Items.Add(ent);
            }
        }
        #endregion

        /// <summary>
        /// Every GetSharedParamDefine call gets its file name from here, so the trimmed text box
        /// content decides which file is opened.
        /// </summary>
        private string CurrentSharedFileName
        {
            get
            {
                return this.txtSharedFileName.Text.Trim();
            }
        }
        /// <summary>
        /// Cast back from Tag, which InitData always sets to a ParameterType.
        /// </summary>
        private ParameterType CurrentParameterType
        {
            get
            {
                // SelectedItem is null when nothing is selected, which leads to the Invalid return
                // below.
                KeyValueEntity ent = this.drpDefParameterType.SelectedItem as KeyValueEntity;
                if (ent != null)
                {
                    return (global::Autodesk.Revit.DB.ParameterType)ent.Tag;
                }
                return global::Autodesk.Revit.DB.ParameterType.Invalid;
            }
        }

        /// <summary>
        /// Null until the first file is loaded; it is created by GetSharedParamDefine and released
        /// in OnFormClosed.
        /// </summary>
        private SharedParameterDefine m_SharedParamDefine;
        /// <summary>
        /// 共享参数文件
        /// </summary>
        private const string SharedParameterFileNameConst = "SharedParameterFileName";

        private void btnSaveGroup_Click(object sender, EventArgs e)
        {
        }

        private void btnDeleteGroup_Click(object sender, EventArgs e)
        {

        }

        private void btnSaveParam_Click(object sender, EventArgs e)
        {
        }

        private void btnDeleteParam_Click(object sender, EventArgs e)
        {

        }

        private void btnMoveParam_Click(object sender, EventArgs e)
        {

        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The definition object is released here and cleared, so it is not disposed twice if
            // the form closes again.
            if (m_SharedParamDefine != null)
            {
                m_SharedParamDefine.Dispose();
                m_SharedParamDefine = null;
            }
            // The base call raises FormClosed, so its handlers run after the definition object has
            // been released.
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The click position is not checked, so a double click on empty space in the list closes
        /// the dialog too.
        /// </summary>
        private void listSharedParams_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on a parameter confirms the dialog just as the OK button does.
            btnOK_Click(btnOK, EventArgs.Empty);
        }
    }
}
