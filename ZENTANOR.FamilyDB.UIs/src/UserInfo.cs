/*
 * Shows a dialog for creating, editing or copying a user record. The constructor sets the mode: a
 * department id alone for a new user, an entity for editing, or an entity with isCopyAdd for a
 * copy with its id and login name cleared. On Load, InitDada fills the lists and then LoadData
 * copies the entity and its department into the controls. Save rebuilds an entity through
 * GetUserData, rejects a duplicate login name, saves through the shared RoleBus and closes with
 * DialogResult.OK. The chosen department travels in txtDepart.Tag, which GetUserData reads back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FamilyDB.UIs
{
    public class UserInfo : BaseForm
    {
        /// <summary>
        /// Null for a new user; otherwise the entity shown, or its copy when copying.
        /// </summary>
        private UserDataEntity userEntity = null;
        /// <summary>
        /// Also supplies the DataAccess that InitDada hands to SpecialtyBus.
        /// </summary>
        RoleBus objRoleBus = ManageObjects.SqlRoleBus;
        string currentDeptId = string.Empty;

        public UserInfo(string strDeptID)
        {
            this.currentDeptId = strDeptID;
            InitializeComponent();
        }

        public UserInfo(UserDataEntity data)
        {
            this.userEntity = data;
            this.currentDeptId = data.Dept_ID;
            InitializeComponent();
        }

        /// <summary>
        /// The clone is made after InitializeComponent but before Load, so LoadData shows the copy
        /// with an empty login name and GetUserData returns an empty Usr_ID. That empty id sends
        /// btnSave_Click down the new-user name check.
        /// </summary>
        public UserInfo(UserDataEntity data, bool isCopyAdd)
        {
            this.userEntity = data;
            this.currentDeptId = data.Dept_ID;
            InitializeComponent();
            if (isCopyAdd)
            {
                userEntity = userEntity.Clone() as UserDataEntity;
                userEntity.Usr_ID = string.Empty;
                userEntity.UsrName = string.Empty;
            }
        }

        private void LoadData()
        {
            if (userEntity != null)
            {
                UserDataEntity user = this.userEntity;
                this.txtLoginName.Text = user.UsrName;
                this.txtCnName.Text = user.CnName;
                // The stored password is decrypted for display and encrypted again in GetUserData.
                string mi = StringOperate.Decrypt(user.UsrPassword);
                this.txtPassWord.Text = mi;//解密
                // Any IsEnable other than "1" selects the second state item.
                if (user.IsEnable == "1")
                {
                    this.cboState.SelectedIndex = 0;
                }
                else
                {
                    this.cboState.SelectedIndex = 1;
                }
                // A Sex value other than "1" or "0" leaves both radio buttons unchecked.
                this.rdoBoy.Checked = user.Sex == "1";
                this.rdoGirl.Checked = user.Sex == "0";
                this.currentDeptId = user.Dept_ID;
                // Needs cboSpe already filled by InitDada, which UserInfo_Load runs first.
                this.cboSpe.SelectItemBykey(user.Spec_ID);
                this.dtpCreateDate.Value = Convert.ToDateTime(user.OperDate);
            }
            // If the lookup returns null, txtDepart.Tag stays null. GetUserData then throws on
            // Dept_ID, and btnSave_Click catches and shows the exception.
            if (!string.IsNullOrEmpty(this.currentDeptId))
            {
                DeptDataEntity depart = objRoleBus.GetDeptInfoEntity(currentDeptId);
                if (depart != null)
                {
                    this.txtDepart.Tag = depart;
                    this.txtDepart.Text = depart.DeptName;
                }
            }
        }

        /// <summary>
        /// 得到用户的信息
        /// </summary>
        /// <returns></returns>
        private UserDataEntity GetUserData()
        {
            UserDataEntity objUser = new UserDataEntity();
            objUser.Usr_ID = userEntity != null ? userEntity.Usr_ID : string.Empty;
            objUser.Dept_ID = (this.txtDepart.Tag as DeptDataEntity).Dept_ID;
            objUser.UsrName = this.txtLoginName.Text.Trim();
            objUser.UsrPassword = StringOperate.Encrypt(this.txtPassWord.Text.Trim());  //密码加密
            objUser.CnName = this.txtCnName.Text.Trim();
            // Stays null when neither radio button is checked; rdoGirl wins if both were somehow
            // set.
            objUser.Sex = null;
            if (rdoBoy.Checked == true)
            {
                objUser.Sex = "1";
            }
            if (rdoGirl.Checked == true)
            {
                objUser.Sex = "0";
            }
            // Matches the first cboState item, so index 0 maps to "1", mirroring LoadData.
            objUser.IsEnable = this.cboState.Text == "激活" ? "1" : "0";
            if (this.cboSpe.SelectedItem != null)
            {
                objUser.Spec_ID = (this.cboSpe.SelectedItem as KeyValueEntity).Key;
            }
            else
            {
                objUser.Spec_ID = null;
            }
            // Stored with the current culture's default DateTime format. LoadData parses it back
            // with Convert.ToDateTime.
            objUser.OperDate = this.dtpCreateDate.Value.ToString();
            // For a new or copied user the lookup uses an empty Usr_ID.
            objUser.WorkPath = objRoleBus.GetUserWorkPath(objUser.Usr_ID);
            return objUser;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                UserDataEntity savedata = GetUserData();
                bool isExistsName = true;
                // An empty id means a new user, so any match is a duplicate. Otherwise the id is
                // passed along with the name.
                if (string.IsNullOrEmpty(savedata.Usr_ID))
                {
                    isExistsName = objRoleBus.CheckUserNameExists(savedata.UsrName);
                }
                else
                {
                    isExistsName = objRoleBus.CheckUserNameExists(savedata.UsrName, savedata.Usr_ID);
                }
                // On a duplicate the dialog stays open and nothing is saved.
                if (isExistsName == true)
                {
                    MessageShowBase.Infomation(savedata.UsrName + " 已经存在");
                    return;
                }
                objRoleBus.SaveUserInfo(savedata);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnRole_Click(object sender, EventArgs e)
        {
            MessageShowBase.Infomation("暂时不支持角色");
        }

        /// <summary>
        /// Replaces the department only when the picker returns OK with a non-null selection.
        /// </summary>
        private void btnDepart_Click(object sender, EventArgs e)
        {
            DepartSelect frmDepart = new DepartSelect();
            if (frmDepart.ShowDialog() == DialogResult.OK)
            {
                DeptDataEntity depart = frmDepart.SelectedData;
                if (depart != null)
                {
                    this.txtDepart.Text = depart.DeptName;
                    this.txtDepart.Tag = depart;
                }
            }
        }

        /// <summary>
        /// InitDada must run before LoadData so the specialty can be selected by key.
        /// </summary>
        private void UserInfo_Load(object sender, EventArgs e)
        {
            InitDada();
            LoadData();
        }

        /// <summary>
        /// cboState is reset to index 0, the enabled state, which LoadData overrides for an
        /// existing user. Specialties are added as key/name pairs, with the key trimmed from
        /// Spec_ID.
        /// </summary>
        private void InitDada()
        {
            cboState.SelectedIndex = 0;
            foreach (DataRow dr in new SpecialtyBus(objRoleBus.DataAccess).GetSpecialtys().Rows)
            {
                cboSpe.Items.Add(new KeyValueEntity(dr["Spec_ID"].ToString().Trim(), dr["SpecName"].ToString().Trim()));
            }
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
        /// Lays out the controls inside the group box with a 12 px font. The creation date picker
        /// is disabled, and the role and department text boxes are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRole = new Label();
            this.lblSpeName = new Label();
            this.lblDepart = new Label();
            this.lblState = new Label();
            this.lblPassWord = new Label();
            this.lblName = new Label();
            this.lblSex = new Label();
            this.btnRole = new Button();
            this.txtRole = new TextBox();
            this.cboSpe = new ComboBox();
            this.btnDepart = new Button();
            this.txtDepart = new TextBox();
            this.cboState = new ComboBox();
            this.lbl1 = new Label();
            this.btnCancel = new Button();
            this.lbl2 = new Label();
            this.txtPassWord = new TextBox();
            this.txtCnName = new TextBox();
            this.rdoBoy = new RadioButton();
            this.txtLoginName = new TextBox();
            this.lblCreateTime = new Label();
            this.btnSave = new Button();
            this.lblLoginName = new Label();
            this.grpBaseMessage = new GroupBox();
            this.rdoGirl = new RadioButton();
            this.dtpCreateDate = new DateTimePicker();
            this.grpBaseMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRole
            // 
            this.lblRole.AutoSize = true;
            this.lblRole.Location = new Point(235, 112);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new Size(41, 12);
            this.lblRole.TabIndex = 16;
            this.lblRole.Text = "角色：";
            // 
            // lblSpeName
            // 
            this.lblSpeName.AutoSize = true;
            this.lblSpeName.Location = new Point(8, 112);
            this.lblSpeName.Name = "lblSpeName";
            this.lblSpeName.Size = new Size(65, 12);
            this.lblSpeName.TabIndex = 14;
            this.lblSpeName.Text = "专业名称：";
            // 
            // lblDepart
            // 
            this.lblDepart.AutoSize = true;
            this.lblDepart.Location = new Point(235, 82);
            this.lblDepart.Name = "lblDepart";
            this.lblDepart.Size = new Size(65, 12);
            this.lblDepart.TabIndex = 11;
            this.lblDepart.Text = "所属部门：";
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new Point(8, 82);
            this.lblState.Name = "lblState";
            this.lblState.Size = new Size(65, 12);
            this.lblState.TabIndex = 9;
            this.lblState.Text = "用户状态：";
            // 
            // lblPassWord
            // 
            this.lblPassWord.AutoSize = true;
            this.lblPassWord.Location = new Point(235, 52);
            this.lblPassWord.Name = "lblPassWord";
            this.lblPassWord.Size = new Size(65, 12);
            this.lblPassWord.TabIndex = 7;
            this.lblPassWord.Text = "登录密码：";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(32, 52);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(41, 12);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "姓名：";
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Location = new Point(235, 21);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new Size(41, 12);
            this.lblSex.TabIndex = 2;
            this.lblSex.Text = "性别：";
            // 
            // btnRole
            // 
            this.btnRole.Location = new Point(398, 108);
            this.btnRole.Name = "btnRole";
            this.btnRole.Size = new Size(21, 21);
            this.btnRole.TabIndex = 18;
            this.btnRole.Text = "*";
            this.btnRole.UseVisualStyleBackColor = true;
            this.btnRole.Click += new EventHandler(this.btnRole_Click);
            // 
            // txtRole
            // 
            this.txtRole.Location = new Point(296, 108);
            this.txtRole.Name = "txtRole";
            this.txtRole.ReadOnly = true;
            this.txtRole.Size = new Size(100, 21);
            this.txtRole.TabIndex = 17;
            // 
            // cboSpe
            // 
            this.cboSpe.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSpe.FormattingEnabled = true;
            this.cboSpe.Location = new Point(72, 109);
            this.cboSpe.Name = "cboSpe";
            this.cboSpe.Size = new Size(142, 20);
            this.cboSpe.TabIndex = 15;
            // 
            // btnDepart
            // 
            this.btnDepart.Location = new Point(398, 78);
            this.btnDepart.Name = "btnDepart";
            this.btnDepart.Size = new Size(21, 21);
            this.btnDepart.TabIndex = 13;
            this.btnDepart.Text = "*";
            this.btnDepart.UseVisualStyleBackColor = true;
            this.btnDepart.Click += new EventHandler(this.btnDepart_Click);
            // 
            // txtDepart
            // 
            this.txtDepart.Location = new Point(296, 78);
            this.txtDepart.Name = "txtDepart";
            this.txtDepart.ReadOnly = true;
            this.txtDepart.Size = new Size(100, 21);
            this.txtDepart.TabIndex = 12;
            // 
            // cboState
            // 
            this.cboState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboState.FormattingEnabled = true;
            this.cboState.Items.AddRange(new object[] {
            "激活",
            "禁用"});
            this.cboState.Location = new Point(72, 79);
            this.cboState.Name = "cboState";
            this.cboState.Size = new Size(142, 20);
            this.cboState.TabIndex = 10;
            // 
            // lbl1
            // 
            this.lbl1.ForeColor = Color.Red;
            this.lbl1.Location = new Point(178, 22);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(44, 22);
            this.lbl1.TabIndex = 16;
            this.lbl1.Text = "(必填)";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(347, 187);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lbl2
            // 
            this.lbl2.ForeColor = Color.Red;
            this.lbl2.Location = new Point(178, 52);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new Size(44, 17);
            this.lbl2.TabIndex = 25;
            this.lbl2.Text = "(必填)";
            // 
            // txtPassWord
            // 
            this.txtPassWord.ImeMode = ImeMode.KatakanaHalf;
            this.txtPassWord.Location = new Point(296, 48);
            this.txtPassWord.MaxLength = 20;
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.PasswordChar = '*';
            this.txtPassWord.Size = new Size(122, 21);
            this.txtPassWord.TabIndex = 8;
            // 
            // txtCnName
            // 
            this.txtCnName.ImeMode = ImeMode.KatakanaHalf;
            this.txtCnName.Location = new Point(72, 48);
            this.txtCnName.Name = "txtCnName";
            this.txtCnName.Size = new Size(100, 21);
            this.txtCnName.TabIndex = 6;
            // 
            // rdoBoy
            // 
            this.rdoBoy.AutoSize = true;
            this.rdoBoy.Location = new Point(296, 18);
            this.rdoBoy.Name = "rdoBoy";
            this.rdoBoy.Size = new Size(35, 16);
            this.rdoBoy.TabIndex = 3;
            this.rdoBoy.Text = "男";
            this.rdoBoy.UseVisualStyleBackColor = true;
            // 
            // txtLoginName
            // 
            this.txtLoginName.ImeMode = ImeMode.KatakanaHalf;
            this.txtLoginName.Location = new Point(72, 18);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new Size(100, 21);
            this.txtLoginName.TabIndex = 1;
            // 
            // lblCreateTime
            // 
            this.lblCreateTime.AutoSize = true;
            this.lblCreateTime.Location = new Point(8, 142);
            this.lblCreateTime.Name = "lblCreateTime";
            this.lblCreateTime.Size = new Size(65, 12);
            this.lblCreateTime.TabIndex = 24;
            this.lblCreateTime.Text = "创建日期：";
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(260, 187);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // lblLoginName
            // 
            this.lblLoginName.AutoSize = true;
            this.lblLoginName.Location = new Point(20, 24);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new Size(53, 12);
            this.lblLoginName.TabIndex = 0;
            this.lblLoginName.Text = "登录名：";
            // 
            // grpBaseMessage
            // 
            this.grpBaseMessage.Controls.Add(this.rdoGirl);
            this.grpBaseMessage.Controls.Add(this.dtpCreateDate);
            this.grpBaseMessage.Controls.Add(this.lbl2);
            this.grpBaseMessage.Controls.Add(this.lbl1);
            this.grpBaseMessage.Controls.Add(this.btnRole);
            this.grpBaseMessage.Controls.Add(this.txtRole);
            this.grpBaseMessage.Controls.Add(this.cboSpe);
            this.grpBaseMessage.Controls.Add(this.btnDepart);
            this.grpBaseMessage.Controls.Add(this.txtDepart);
            this.grpBaseMessage.Controls.Add(this.cboState);
            this.grpBaseMessage.Controls.Add(this.txtPassWord);
            this.grpBaseMessage.Controls.Add(this.txtCnName);
            this.grpBaseMessage.Controls.Add(this.rdoBoy);
            this.grpBaseMessage.Controls.Add(this.txtLoginName);
            this.grpBaseMessage.Controls.Add(this.lblCreateTime);
            this.grpBaseMessage.Controls.Add(this.lblRole);
            this.grpBaseMessage.Controls.Add(this.lblSpeName);
            this.grpBaseMessage.Controls.Add(this.lblDepart);
            this.grpBaseMessage.Controls.Add(this.lblState);
            this.grpBaseMessage.Controls.Add(this.lblPassWord);
            this.grpBaseMessage.Controls.Add(this.lblName);
            this.grpBaseMessage.Controls.Add(this.lblSex);
            this.grpBaseMessage.Controls.Add(this.lblLoginName);
            this.grpBaseMessage.Location = new Point(5, 8);
            this.grpBaseMessage.Name = "grpBaseMessage";
            this.grpBaseMessage.Size = new Size(438, 173);
            this.grpBaseMessage.TabIndex = 0;
            this.grpBaseMessage.TabStop = false;
            this.grpBaseMessage.Text = "基本信息";
            // 
            // rdoGirl
            // 
            this.rdoGirl.AutoSize = true;
            this.rdoGirl.Location = new Point(366, 18);
            this.rdoGirl.Name = "rdoGirl";
            this.rdoGirl.Size = new Size(35, 16);
            this.rdoGirl.TabIndex = 26;
            this.rdoGirl.Text = "女";
            this.rdoGirl.UseVisualStyleBackColor = true;
            // 
            // dtpCreateDate
            // 
            this.dtpCreateDate.CustomFormat = "yyyy-MM-dd";
            this.dtpCreateDate.Enabled = false;
            this.dtpCreateDate.Format = DateTimePickerFormat.Custom;
            this.dtpCreateDate.Location = new Point(72, 141);
            this.dtpCreateDate.Name = "dtpCreateDate";
            this.dtpCreateDate.Size = new Size(142, 21);
            this.dtpCreateDate.TabIndex = 25;
            // 
            // UserInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(451, 217);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpBaseMessage);
            this.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserInfo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户信息";
            this.Load += new EventHandler(this.UserInfo_Load);
            this.grpBaseMessage.ResumeLayout(false);
            this.grpBaseMessage.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null here, so Dispose only disposes it if something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblRole;
        private Label lblSpeName;
        private Label lblDepart;
        private Label lblState;
        private Label lblPassWord;
        private Label lblName;
        private Label lblSex;
        private Button btnRole;
        private TextBox txtRole;
        private ComboBox cboSpe;
        private Button btnDepart;
        private TextBox txtDepart;
        private ComboBox cboState;
        private Label lbl1;
        private Button btnCancel;
        private Label lbl2;
        private TextBox txtPassWord;
        private TextBox txtCnName;
        private RadioButton rdoBoy;
        private TextBox txtLoginName;
        private Label lblCreateTime;
        private Button btnSave;
        private Label lblLoginName;
        private GroupBox grpBaseMessage;
        private DateTimePicker dtpCreateDate;
        private RadioButton rdoGirl;
    }
}
