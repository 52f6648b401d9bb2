/*
 * Collects room schedule settings from the user: building category, area type, room name,
 * occupant, reduction factor, and whether rooms are picked singly or by window. Choosing a
 * category rebuilds the area types, and the category and area type pair decides which static lists
 * fill the room name and occupant combos. Reading RoomName or User appends any newly typed text to
 * those static lists. OnLoad fills the fixed lists and attaches handlers, then hands a lambda to
 * ExecuteCommand that builds a RoomParamSetClass from this.wrapper and the form. A later change of
 * selection mode calls AnewExecute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.Room.Forms
{
    /// <summary>
    /// Modeless dialog that collects room schedule parameters; the command started from OnLoad runs
    /// while the dialog stays open.
    /// </summary>
    public class RoomParmSetForm : ModelessForm
    {
        #region 构造函数
        /// <summary>
        /// InitializeComponent creates every control. OnLoad, not the constructor, fills their
        /// items and attaches the handlers.
        /// </summary>
        public RoomParmSetForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }
        #endregion

        #region 属性
        /// <summary>
        /// Relies on a category already being selected, because SelectedItem.ToString() with
        /// nothing selected would throw. OnLoad selects index 0 when LoadFormData returns false.
        /// </summary>
        public string ArcCategory
        {
            get { return cmbArcCategory.SelectedItem.ToString(); }
        }
        /// <summary>
        /// One of "使用" or "辅助", or also "公用" when the category is "住宅", as set by CmbSelectChanged.
        /// </summary>
        public string AreaFlag
        {
            get { return cmbAreaFlag.SelectedItem.ToString(); }
        }
        public string RoomName
        {
            get
            {
                // Reading this property has a side effect: typed text is added to the shared
                // static list for the current category and area type, even when the name checkbox
                // is cleared.
                this.AddRoomName();
                return chkName.Checked ? cmbRoomName.Text : string.Empty;
            }
        }
        public string User
        {
            get
            {
                // Like RoomName, a new user is recorded before the checkbox is checked, so an
                // unchecked box still grows the list.
                this.AddUsers();
                return chkUse.Checked ? cmbUser.Text : string.Empty;
            }
        }
        /// <summary>
        /// Returned as the text "1.0" or "0.5", not parsed. OnLoad makes "1.0" the default.
        /// </summary>
        public string Quotiety
        {
            get { return cmbQuotiety.SelectedItem.ToString(); }
        }
        public CreateStyles CreateStyle
        {
            get
            {
                // Any state other than radioSingle checked, including neither radio checked, gives
                // Range.
                return this.radioSingle.Checked ? CreateStyles.Single : CreateStyles.Range;
            }
        }
        #endregion

        #region 字段 
        /// <summary>
        /// Holds the array chosen by the last CmbSelectChanged. A type key matching no case leaves
        /// it as it was.
        /// </summary>
        private string[] roomsName;
        #endregion

        #region 重写ModelessForm事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Handlers are attached before the items are filled, so selecting the first category
            // below runs CmbSelectChanged and fills the area, room name and user lists.
            cmbArcCategory.SelectedIndexChanged += this.CmbSelectChanged;
            cmbAreaFlag.SelectedIndexChanged += this.CmbSelectChanged;
            chkName.CheckedChanged += this.checkBoxCheckedChanged;
            chkUse.CheckedChanged += this.checkBoxCheckedChanged;

            // Set after attaching the handler, so the enabled state of both combos is driven by
            // checkBoxCheckedChanged from the start.
            this.chkName.Checked = true;
            this.chkUse.Checked = true;

            // These strings must match the case labels in CmbSelectChanged and AddRoomName. "住宅"
            // selects the residential lists, while "办公" and "商业" share the office and commercial
            // lists.
            string[] category = new string[] { "住宅", "办公", "商业" };
            string[] quotietyValue = new string[] { "1.0", "0.5" };
            this.cmbQuotiety.Items.AddRange(quotietyValue);
            this.cmbArcCategory.Items.AddRange(category);
            // Selecting by string works because Items holds an equal string "1.0".
            this.cmbQuotiety.SelectedItem = "1.0";

            // When LoadFormData returns false, the first category is selected so every dependent
            // combo has a selection before the command reads the properties.
            if (!LoadFormData())
                cmbArcCategory.SelectedIndex = 0;

            // These are attached after LoadFormData, so no radio change made earlier in OnLoad
            // reaches AnewExecute. Only later changes re-run the command.
            radioSingle.CheckedChanged += this.radioCheckedChange;
            radioArea.CheckedChanged += this.radioCheckedChange;
           
            // The form passes itself to RoomParamSetClass, giving the helper access to the public
            // properties above. ExecuteCommand receives whatever Execute returns.
            this.ExecuteCommand(() =>
            {
                RoomParamSetClass helper = new RoomParamSetClass(this.wrapper, this);
                return helper.Execute();
            });

        }
        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        #endregion

        #region 事件处理
        private void CmbSelectChanged(object sender, EventArgs e)
        {
            ComboBoxEx cmb = sender as ComboBoxEx;
            // Only a category change rebuilds the area types. Residential gets a third, common
            // area type. Selecting "使用" raises this handler again through cmbAreaFlag, so the name
            // lists are filled twice.
            if (cmb.Name == cmbArcCategory.Name)
            {
                this.cmbAreaFlag.Items.Clear();
                string[] items = null;
                // Trim lets a padded item still match its case label. Any value other than "住宅"
                // falls to the two-item list.
                switch (this.cmbArcCategory.SelectedItem.ToString().Trim())
                {
                    case "住宅":
                        items = new string[] { "使用", "辅助", "公用" };
                        break;
                    default:
                        items = new string[] { "使用", "辅助" };
                        break;
                }
                this.cmbAreaFlag.Items.AddRange(items);
                this.cmbAreaFlag.SelectedItem = "使用";                
            }
            string category = this.cmbArcCategory.SelectedItem.ToString();
            string areaFlag = this.cmbAreaFlag.SelectedItem.ToString();
            // For example, "住宅" plus "辅助" gives "住宅辅助", which loads houseAsistList and keeps
            // userList1. "办公" plus "使用" gives "办公使用", which loads businessUseList and swaps in
            // userList2.
            string type = category.Trim() + areaFlag.Trim();
            // Residential uses the unit list; office and commercial switch to the zone list below.
            string[] userArray = userList1.ToArray();
            switch (type)
            {
                case "住宅使用":
                    roomsName = houseUseList.ToArray();
                    break;
                case "住宅辅助":
                    roomsName = houseAsistList.ToArray();
                    break;
                case "住宅公用":
                    roomsName = houseCommonList.ToArray();
                    break;
                case "办公使用":
                case "商业使用":
                    roomsName = businessUseList.ToArray();
                    userArray = userList2.ToArray();
                    break;
                case "办公辅助":
                case "商业辅助":
                    roomsName = businessAsistList.ToArray();
                    userArray = userList2.ToArray();
                    break;
            }

            // Both combos are cleared first so the new arrays replace the old items instead of
            // adding to them.
            this.cmbRoomName.Items.Clear();
            this.cmbUser.Items.Clear();

            this.cmbRoomName.Items.AddRange(roomsName);
            // Index 0 relies on every static list having at least one entry. They start non-empty
            // and are only ever appended to.
            this.cmbRoomName.SelectedIndex = 0;
            this.cmbUser.Items.AddRange(userArray);
            // With userList1 this selects "A单元", and with userList2 it selects "A区".
            this.cmbUser.SelectedIndex = 0;
         
        }
        private void radioCheckedChange(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            // CheckedChanged fires for both the button being cleared and the one being set, so
            // only the newly checked one re-runs the command.
            if (radio.Checked)
            {
                this.AnewExecute();
            }
        }
        private void checkBoxCheckedChanged(object sender, EventArgs e)
        {
            // Shared by both checkboxes. Unchecking only disables the combo, while the RoomName
            // and User getters decide what is returned.
            CheckBox chk = sender as CheckBox;
            bool ch = chk.Checked;
            // Dispatch is by control name, so renaming chkName or chkUse silently stops the
            // enabling.
            switch (chk.Name)
            {
                case "chkName":
                    if (ch)
                        cmbRoomName.Enabled = true;
                    else
                        cmbRoomName.Enabled = false;
                    break;
                case "chkUse":
                    if (ch)
                        cmbUser.Enabled = true;
                    else
                        cmbUser.Enabled = false;
                    break;
            }

        }
        /// <summary>
        /// The lists are static, so names the user adds stay for every instance of this form until
        /// the process ends.
        /// </summary>
        private static List<string> userList1 = new List<string>()
        { "A单元","B单元","C单元","D单元","E单元","F单元","G单元","公摊" };
        /// <summary>
        /// Office and commercial occupants are zones, not residential units.
        /// </summary>
        private static List<string> userList2 = new List<string>()
        { "A区","B区","C区","D区","E区","F区","G区" };
        private static List<string> houseUseList = new List<string>()
        { "起居室","卧室","客厅","餐厅","书房","阳台" };
        private static List<string> houseAsistList = new List<string>()
        { "卫生间","储藏室","厨房","走道","车库","阳台","雨篷" };
        /// <summary>
        /// A name such as "阳台" or "雨篷" appears in several lists. The Contains checks only look at
        /// one list, so the same name can be added to more than one.
        /// </summary>
        private static List<string> houseCommonList = new List<string>()
        { "楼梯间","电梯间","电梯机房","管道井","门厅","过道","地下室","垃圾道","变电室","设备间","监控室","值班室","警卫室" ,"锅炉房","水箱间","雨篷","阳台","附墙烟道"};
        private static List<string> businessUseList = new List<string>()
        { "办公室","客房","大堂","接待室","会议厅","餐厅","咖啡厅","商铺","店面","人防" ,"车库"};
        private static List<string> businessAsistList = new List<string>()
        { "楼梯间","电梯间","电梯机房","管道井","门厅","过道","地下室","监控室","警卫室","变电室","空调机房","设备间","雨篷","阳台" };
        /// <summary>
        /// Chooses the list by category alone, since occupants do not depend on the area type. The
        /// comparison is on the exact text, so "A单元 " with a trailing space counts as new, because
        /// only emptiness is tested after trimming.
        /// </summary>
        private void AddUsers()
        {
            string category = this.cmbArcCategory.SelectedItem.ToString();
            switch (category)
            {
                case "住宅":
                    // Whitespace-only text is not added, and Contains stops duplicates. The
                    // category test matches CmbSelectChanged: anything but residential uses the
                    // zone list.
                    if (!userList1.Contains(cmbUser.Text) && !string.IsNullOrEmpty(this.cmbUser.Text.Trim()))
                    {
                        userList1.Add(this.cmbUser.Text);
                        // The text is also added to the open dropdown so it shows at once. The
                        // next CmbSelectChanged reloads from the static list, which now includes
                        // it.
                        this.cmbUser.Items.Add(this.cmbUser.Text);
                    }
                    break;
                default:
                    if (!userList2.Contains(cmbUser.Text) && !string.IsNullOrEmpty(this.cmbUser.Text.Trim()))
                    {
                        userList2.Add(this.cmbUser.Text);
                        this.cmbUser.Items.Add(this.cmbUser.Text);
                    }
                    break;
            }
        }
        /// <summary>
        /// Builds the same category plus area type key as CmbSelectChanged, then appends
        /// cmbRoomName.Text to the matching static list and to the current items. A key with no
        /// case adds nothing.
        /// </summary>
        private void AddRoomName()
        {
            string category = this.cmbArcCategory.SelectedItem.ToString();
            string areaFlag = this.cmbAreaFlag.SelectedItem.ToString();
            string type = category + areaFlag;
            switch(type)
            {
                case "住宅使用":
                    // Only an empty name is skipped here. Office and commercial share the same
                    // room name lists.
                    if (!houseUseList.Contains(this.cmbRoomName.Text) && !string.IsNullOrEmpty(this.cmbRoomName.Text))
                    {
                        houseUseList.Add(this.cmbRoomName.Text);
                        this.cmbRoomName.Items.Add(this.cmbRoomName.Text);
                    }
                    break;
                case "住宅辅助":
                    if (!houseAsistList.Contains(this.cmbRoomName.Text) && !string.IsNullOrEmpty(this.cmbRoomName.Text))
                    {
                        houseAsistList.Add(this.cmbRoomName.Text);
                        this.cmbRoomName.Items.Add(this.cmbRoomName.Text);
                    }
                    break;
                case "住宅公用":
                    if (!houseCommonList.Contains(this.cmbRoomName.Text) && !string.IsNullOrEmpty(this.cmbRoomName.Text))
                    {
                        houseCommonList.Add(this.cmbRoomName.Text);
                        this.cmbRoomName.Items.Add(this.cmbRoomName.Text);
                    }
                    break;
                case "办公使用":
                case "商业使用":
                    if (!businessUseList.Contains(this.cmbRoomName.Text) && !string.IsNullOrEmpty(this.cmbRoomName.Text))
                    {
                        businessUseList.Add(this.cmbRoomName.Text);
                        this.cmbRoomName.Items.Add(this.cmbRoomName.Text);
                    }
                    break;
                case "办公辅助":
                case "商业辅助":
                    if (!businessAsistList.Contains(this.cmbRoomName.Text) && !string.IsNullOrEmpty(this.cmbRoomName.Text))
                    {
                        businessAsistList.Add(this.cmbRoomName.Text);
                        this.cmbRoomName.Items.Add(this.cmbRoomName.Text);
                    }
                    break;
            }
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Holds designer components so Dispose can release them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only when called from Dispose(), not from a finalizer,
        /// then lets the base class release the rest.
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
        /// Category, area type and quotiety use DropDownList, so only listed values can be chosen.
        /// Room name and occupant keep the editable default style, which is what allows the free
        /// text that AddRoomName and AddUsers record. Neither radio button starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.cmbAreaFlag = new ComboBoxEx();
            this.cmbArcCategory = new ComboBoxEx();
            this.label2 = new Label();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.chkName = new CheckBox();
            this.chkUse = new CheckBox();
            this.cmbQuotiety = new ComboBoxEx();
            this.cmbRoomName = new ComboBoxEx();
            this.cmbUser = new ComboBoxEx();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.groupBox3 = new GroupBox();
            this.radioSingle = new RadioButton();
            this.radioArea = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbAreaFlag);
            this.groupBox1.Controls.Add(this.cmbArcCategory);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(0, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(140, 85);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "建筑类别区分";
            // 
            // cmbAreaFlag
            // 
            this.cmbAreaFlag.AllowCacheHistoryData = false;
            this.cmbAreaFlag.AllowFireSelectedIndexChanged = true;
            this.cmbAreaFlag.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAreaFlag.FormattingEnabled = true;
            this.cmbAreaFlag.HistoryDataCacheName = null;
            this.cmbAreaFlag.Location = new Point(60, 57);
            this.cmbAreaFlag.MaxValue = null;
            this.cmbAreaFlag.MinValue = null;
            this.cmbAreaFlag.Name = "cmbAreaFlag";
            this.cmbAreaFlag.NumberOnly = false;
            this.cmbAreaFlag.Size = new Size(70, 20);
            this.cmbAreaFlag.TabIndex = 2;
            this.cmbAreaFlag.Value = null;
            // 
            // cmbArcCategory
            // 
            this.cmbArcCategory.AllowCacheHistoryData = false;
            this.cmbArcCategory.AllowFireSelectedIndexChanged = true;
            this.cmbArcCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbArcCategory.FormattingEnabled = true;
            this.cmbArcCategory.HistoryDataCacheName = null;
            this.cmbArcCategory.Location = new Point(60, 26);
            this.cmbArcCategory.MaxValue = null;
            this.cmbArcCategory.MinValue = null;
            this.cmbArcCategory.Name = "cmbArcCategory";
            this.cmbArcCategory.NumberOnly = false;
            this.cmbArcCategory.Size = new Size(70, 20);
            this.cmbArcCategory.TabIndex = 1;
            this.cmbArcCategory.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(5, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "面积区分";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "建筑类别";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkName);
            this.groupBox2.Controls.Add(this.chkUse);
            this.groupBox2.Controls.Add(this.cmbQuotiety);
            this.groupBox2.Controls.Add(this.cmbRoomName);
            this.groupBox2.Controls.Add(this.cmbUser);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new Point(140, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(160, 123);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "房间明细表参数";
            // 
            // chkName
            // 
            this.chkName.AutoSize = true;
            this.chkName.Location = new Point(6, 28);
            this.chkName.Name = "chkName";
            this.chkName.Size = new Size(15, 14);
            this.chkName.TabIndex = 1;
            this.chkName.UseVisualStyleBackColor = true;
            // 
            // chkUse
            // 
            this.chkUse.AutoSize = true;
            this.chkUse.Location = new Point(6, 60);
            this.chkUse.Name = "chkUse";
            this.chkUse.Size = new Size(15, 14);
            this.chkUse.TabIndex = 2;
            this.chkUse.UseVisualStyleBackColor = true;
            // 
            // cmbQuotiety
            // 
            this.cmbQuotiety.AllowCacheHistoryData = false;
            this.cmbQuotiety.AllowFireSelectedIndexChanged = true;
            this.cmbQuotiety.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbQuotiety.FormattingEnabled = true;
            this.cmbQuotiety.HistoryDataCacheName = null;
            this.cmbQuotiety.Location = new Point(75, 100);
            this.cmbQuotiety.MaxValue = null;
            this.cmbQuotiety.MinValue = null;
            this.cmbQuotiety.Name = "cmbQuotiety";
            this.cmbQuotiety.NumberOnly = false;
            this.cmbQuotiety.Size = new Size(80, 20);
            this.cmbQuotiety.TabIndex = 6;
            this.cmbQuotiety.Value = null;
            // 
            // cmbRoomName
            // 
            this.cmbRoomName.AllowCacheHistoryData = false;
            this.cmbRoomName.AllowFireSelectedIndexChanged = true;
            this.cmbRoomName.FormattingEnabled = true;
            this.cmbRoomName.HistoryDataCacheName = null;
            this.cmbRoomName.Location = new Point(75, 26);
            this.cmbRoomName.MaxValue = null;
            this.cmbRoomName.MinValue = null;
            this.cmbRoomName.Name = "cmbRoomName";
            this.cmbRoomName.NumberOnly = false;
            this.cmbRoomName.Size = new Size(80, 20);
            this.cmbRoomName.TabIndex = 5;
            this.cmbRoomName.Value = null;
            // 
            // cmbUser
            // 
            this.cmbUser.AllowCacheHistoryData = false;
            this.cmbUser.AllowFireSelectedIndexChanged = true;
            this.cmbUser.FormattingEnabled = true;
            this.cmbUser.HistoryDataCacheName = null;
            this.cmbUser.Location = new Point(75, 58);
            this.cmbUser.MaxValue = null;
            this.cmbUser.MinValue = null;
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.NumberOnly = false;
            this.cmbUser.Size = new Size(80, 20);
            this.cmbUser.TabIndex = 4;
            this.cmbUser.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(4, 105);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "折减系数";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(22, 60);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "占  用";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(22, 29);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "房间名称";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioSingle);
            this.groupBox3.Controls.Add(this.radioArea);
            this.groupBox3.Location = new Point(0, 90);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(140, 38);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "选取方式";
            // 
            // radioSingle
            // 
            this.radioSingle.AutoSize = true;
            this.radioSingle.Location = new Point(12, 16);
            this.radioSingle.Name = "radioSingle";
            this.radioSingle.Size = new Size(47, 16);
            this.radioSingle.TabIndex = 1;
            this.radioSingle.TabStop = true;
            this.radioSingle.Text = "点选";
            this.radioSingle.UseVisualStyleBackColor = true;
            // 
            // radioArea
            // 
            this.radioArea.AutoSize = true;
            this.radioArea.Location = new Point(83, 16);
            this.radioArea.Name = "radioArea";
            this.radioArea.Size = new Size(47, 16);
            this.radioArea.TabIndex = 2;
            this.radioArea.TabStop = true;
            this.radioArea.Text = "框选";
            this.radioArea.UseVisualStyleBackColor = true;
            // 
            // RoomParmSetForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(302, 134);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "RoomParmSetForm";
            this.Text = "房间参数设定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox groupBox1;
        private ComboBoxEx cmbAreaFlag;
        private ComboBoxEx cmbArcCategory;
        private Label label2;
        private Label label1;
        private GroupBox groupBox2;
        private ComboBoxEx cmbQuotiety;
        private ComboBoxEx cmbRoomName;
        private ComboBoxEx cmbUser;
        private Label label5;
        private Label label4;
        private Label label3;
        private GroupBox groupBox3;
        /// <summary>
        /// Both radio buttons sit in groupBox3, so checking one clears the other.
        /// </summary>
        private RadioButton radioSingle;
        private RadioButton radioArea;
        private CheckBox chkName;
        private CheckBox chkUse;
        #endregion
    }
}
