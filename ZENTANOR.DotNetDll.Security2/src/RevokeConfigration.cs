/*
 * A dialog for returning a license, or reactivating and upgrading it, in one of two ways. Online,
 * it calls the BitAnswer object directly. Offline, it saves request text to a .req file and
 * applies an update file. The online/offline radio buttons drive ChangeAuthenControlStatus, which
 * enables one button group, refreshes the proxy fields and then calls InitCommandStatus.
 * InitCommandStatus switches off buttons the chosen BitActions value does not allow and fills the
 * serial number from the session or the configuration. Each action handler checks that the trimmed
 * serial is not empty, disables its own button during the license call and re-enables it in
 * finally. A successful online upgrade, online return or offline apply closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using System.IO;

using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.DotNetDll.WinForms;
using System.Text;
using System.Drawing;

namespace ZENTANOR.DotNetDll.Security2
{
    #region [ 授权管理界面 ]
    /// <summary>
    /// 授权管理界面
    /// </summary>
    public class RevokeConfigration : BaseForm
    {
        /// <summary>
        /// Authorization
        /// </summary>
        private BitAnswer bitanswer;
        /// <summary>
        /// Action
        /// </summary>
        private BitActions bitAction;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="bitAction"></param>
        /// <param name="bitanswer"></param>
        public RevokeConfigration(BitActions bitAction, BitAnswer bitanswer)
        {
            InitializeComponent();
            // The action and license object are only stored here; nothing reads them until the
            // Load event, by which time InitializeComponent has created every control the handlers
            // use.
            this.bitAction = bitAction;
            this.bitanswer = bitanswer;
        }

        /// <summary>
        /// form load 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RevokeConfigration_Load(object sender, EventArgs e)
        {
            // Load runs the full refresh once, so button states, proxy fields, window title and
            // serial number match the default online selection before the user sees the form.
            this.ChangeAuthenControlStatus();
        }

        /// <summary>
        /// 初始化命令按钮状态
        /// </summary>
        private void InitCommandStatus()
        {
            // This runs after ChangeAuthenControlStatus has enabled buttons by mode, so these
            // lines only switch buttons off on top of that. For example, Revoke with online
            // checked leaves only btnOnlineRevoke enabled; with offline checked it leaves
            // btnOfflineRevoke and btnOfflineApply. Any other action value leaves the mode-based
            // states and the title as they were.
            switch (this.bitAction)
            {
                case BitActions.Revoke:
                    btnOnlineUpdate.Enabled = false;
                    btnOfflineRequest.Enabled = false;
                    Text = "授权管理--返还";
                    break;
                case BitActions.UpdateReActive:
                    btnOnlineRevoke.Enabled = false;
                    btnOfflineRevoke.Enabled = false;
                    Text = "授权管理--重新激活/升级";
                    break;
            }
            try
            {
                // A non-null session overwrites the text box. A non-empty box is then written to
                // the configuration key, so text typed by the user is also saved when there is no
                // session and this method reruns on a mode switch. The stored value is read only
                // when the box is empty. Any exception in this block is discarded, leaving the box
                // as it was at that moment.
                AuthInfoObject infoObject = bitanswer.GetSessionInfoEx();
                if (infoObject != null)
                {
                    txtAuthorization.Text = infoObject.GetNodeValue("sn");
                }
                if (txtAuthorization.Text.Length > 0)
                {
                    ConfigSupport.Default["ZENTANOR.DotNetDll.Extend.BITANSWER.SN"] = this.txtAuthorization.Text;
                }
                else
                {
                    var sn = ConfigSupport.Default["ZENTANOR.DotNetDll.Extend.BITANSWER.SN"];
                    if (sn != null)
                    {
                        txtAuthorization.Text = sn.ToString();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 在线激活/升级_选中改变 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkActiveOnline_CheckedChanged(object sender, EventArgs e)
        {
            // Switching modes raises CheckedChanged on both radio buttons, so the refresh runs
            // twice per switch. Each run reads only the current Checked state, so the second run
            // gives the same result.
            this.ChangeAuthenControlStatus();
        }

        /// <summary>
        /// 离线激活/升级_选中改变 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkActiveOffline_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeAuthenControlStatus();
        }

        /// <summary>
        /// 改变激活/升级分组内的控件状态
        /// </summary>
        private void ChangeAuthenControlStatus()
        {
            // The online and offline button groups are set as opposites of the online radio
            // button. InitCommandStatus must come last: it disables buttons for the current
            // action, and running it earlier would let these assignments turn them back on.
            bool active = this.chkActiveOnline.Checked;
            this.btnOnlineUpdate.Enabled = active;
            this.btnOnlineRevoke.Enabled = active;

            this.chkUseProxy.Enabled = active;
            this.SetProxyCtrlStatus();

            this.btnOfflineRequest.Enabled = !active;
            this.btnOfflineRevoke.Enabled = !active;
            this.btnOfflineApply.Enabled = !active;

            this.InitCommandStatus();
        }

        /// <summary>
        /// 授权码
        /// </summary>
        public string Authorization
        {
            get
            {
                // The value is trimmed on read, so ValidateData and every license call see the
                // serial without surrounding spaces; the setter stores the value unchanged.
                return txtAuthorization.Text.Trim();
            }
            set
            {
                txtAuthorization.Text = value;
            }
        }
        /// <summary>
        /// 授权码只读
        /// </summary>
        public bool AuthorizationReadonly
        {
            get
            {
                return txtAuthorization.ReadOnly;
            }
            set
            {
                this.txtAuthorization.ReadOnly = value;
            }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        public bool ValidateData()
        {
            bool result = true;
            // This uses the trimmed Authorization, so a box holding only spaces fails; on failure,
            // focus moves to the box and no message is shown.
            if (this.Authorization.Length <= 0)
            {
                this.txtAuthorization.Focus();
                return false;
            }

            return result;
        }
        private void btnOnlineUpdate_Click(object sender, EventArgs e)
        {
            // Validation runs before the try block, so an empty serial returns without touching
            // the button.
            if (ValidateData() == false)
            {
                return;
            }
            try
            {
                // The button is disabled during the call and re-enabled by finally on success, on
                // BitAnswerException and on any other exception. Only BitAnswerException is shown
                // to the user, and the dialog closes with OK only if UpdateOnline returns
                // normally.
                this.btnOnlineUpdate.Enabled = false;
                bitanswer.UpdateOnline(null, Authorization);
                SchedulerManager.ResetErrorStatus();
                MessageShowBase.Infomation("在线升级已经成功完成!");
                
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (BitAnswerException ex)
            {
                MessageShowBase.Error(ex.Message);
            }
            finally
            {
                this.btnOnlineUpdate.Enabled = true;
            }
        }
        
        /// <summary>
        /// 配置按钮状态
        /// </summary>
        public bool ConfigButtonEnable
        {
            get
            {
                // Reads or writes the Help button's enabled state; the designer starts it
                // disabled.
                return btnHelp.Enabled;
            }
            set
            {
                btnHelp.Enabled = value;
            }
        }
        private void btnOnlineRevoke_Click(object sender, EventArgs e)
        {
            if (ValidateData() == false)
            {
                return;
            }
            try
            {
                this.btnOnlineRevoke.Enabled = false;
                // After a successful online return, the session is logged out and the shared
                // BitAnswerAgent.BitanswerObject is cleared, so later readers of it find null. If
                // RevokeOnline throws, neither step runs.
                bitanswer.RevokeOnline(null,this.Authorization);
                bitanswer.LogoutEx();
                BitAnswerAgent.BitanswerObject = null;
                MessageShowBase.Infomation("在线返还已经成功完成!");
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (BitAnswerException ex)
            {
                MessageShowBase.Error(ex.Message);
            }
            finally
            {
                this.btnOnlineRevoke.Enabled = true;
            }
        }

        private void btnOfflineRequest_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation sits inside try here, so an early return still passes through
                // finally, which sets the button enabled again.
                if (ValidateData() == false)
                {
                    return;
                }
                this.btnOfflineRequest.Enabled = false;
                // The request text is fetched before the save dialog opens, and cancelling the
                // dialog discards it. For example, serial ABC gives the suggested file name
                // 升级请求码-ABC.req.
                var reqInfo = bitanswer.GetRequestInfo(this.Authorization, BindingType.Local);
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.FileName = ("升级请求码-" + this.Authorization) + ".req";
                fileDialog.Filter = "Request File(*.req; *.request) | *.req; *.request| All Files (*.*)|*.*";
                fileDialog.CheckPathExists = true;
                if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                // An existing file is overwritten, not appended to, and the text is written as
                // ASCII.
                using (StreamWriter sw = new StreamWriter(fileDialog.FileName, false, System.Text.Encoding.ASCII))
                {
                    sw.Write(reqInfo);
                }
                MessageShowBase.Infomation("升级请求码已经生成完成！");
            }
            catch (BitAnswerException ex)
            {
                MessageShowBase.Error(ex.Message);
            }
            finally
            {
                this.btnOfflineRequest.Enabled = true;
            }
        }

        private void btnOfflineRevoke_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateData() == false)
                {
                    return;
                }
                this.btnOfflineRevoke.Enabled = false;
                // Revoke has already run when the save dialog opens; cancelling the dialog returns
                // without writing its result.
                string reqInfo = bitanswer.Revoke(null,this.Authorization);
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.FileName = ("返还请求码-" + this.Authorization) + ".req";
                fileDialog.Filter = "Request File(*.req; *.request) | *.req; *.request| All Files (*.*)|*.*";
                fileDialog.CheckPathExists = true;
                if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                using (StreamWriter sw = new StreamWriter(fileDialog.FileName, false, System.Text.Encoding.ASCII))
                {
                    sw.Write(reqInfo);
                }
                MessageShowBase.Infomation("返还请求码已经生成完成！");
            }
            catch (BitAnswerException ex)
            {
                MessageShowBase.Error(ex.Message);
            }
            finally
            {
                this.btnOfflineRevoke.Enabled = true;
            }
        }

        private void btnOfflineApply_Click(object sender, EventArgs e)
        {
            if (ValidateData() == false)
            {
                return;
            }
            try
            {
                this.btnOfflineApply.Enabled = false;
                // CheckFileExists makes the dialog refuse names that do not exist, so only an
                // existing file reaches the reader.
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Update File(*.upd;*.update)|*.upd;*.update | All Files (*.*)|*.*";
                fileDialog.CheckFileExists = true;
                fileDialog.Title = "请选择升级文件";
                if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                string updInfo = string.Empty;
                // The whole file is read as ASCII and passed to ApplyUpdateInfo as one string. A
                // read error is not a BitAnswerException, so it is not caught here, though finally
                // still re-enables the button.
                using (StreamReader sr = new StreamReader(fileDialog.FileName, System.Text.Encoding.ASCII))
                {
                    updInfo = sr.ReadToEnd();
                }
                bitanswer.ApplyUpdateInfo(updInfo);
                SchedulerManager.ResetErrorStatus();
                MessageShowBase.Infomation("已经成功应用！");
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (BitAnswerException ex)
            {
                MessageShowBase.Error(ex.Message);
            }
            finally
            {
                this.btnOfflineApply.Enabled = true;
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #region [ 代理功能 ]
        /// <summary>
        /// 激活使用代理服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            this.SetProxyCtrlStatus();
        }

        /// <summary>
        /// 设置 设置代理控件的状态
        /// </summary>
        private void SetProxyCtrlStatus()
        {
            // The labels and text boxes for server, port, user name and password follow only the
            // check box's Checked value. Offline mode disables the check box itself but leaves
            // these fields as that value dictates.
            bool used = this.chkUseProxy.Checked;
            this.lblProxyServer.Enabled = used;
            this.lblPorxyServerPort.Enabled = used;
            this.lblUserName.Enabled = used;
            this.lblPassword.Enabled = used;

            this.txtProxyServer.Enabled = used;
            this.txtPorxyServerPort.Enabled = used;
            this.txtUserName.Enabled = used;
            this.txtPassword.Enabled = used;
        }
        #endregion 

        /// <summary>
        /// 帮助按钮 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            
        }
        #region [ Windows Form Designer generated code ]

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose, not from a finalizer; the base
            // form then releases its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the event handlers. chkActiveOnline is
        /// checked before its CheckedChanged handler is attached, so no refresh runs here; the
        /// first one comes from the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAuthorization = new System.Windows.Forms.TextBox();
            this.lblSN = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupDanjiProxy = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtPorxyServerPort = new System.Windows.Forms.TextBox();
            this.lblPorxyServerPort = new System.Windows.Forms.Label();
            this.txtProxyServer = new System.Windows.Forms.TextBox();
            this.lblProxyServer = new System.Windows.Forms.Label();
            this.chkUseProxy = new System.Windows.Forms.CheckBox();
            this.btnOnlineRevoke = new System.Windows.Forms.Button();
            this.btnOnlineUpdate = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnOfflineRevoke = new System.Windows.Forms.Button();
            this.btnOfflineApply = new System.Windows.Forms.Button();
            this.btnOfflineRequest = new System.Windows.Forms.Button();
            this.chkActiveOnline = new System.Windows.Forms.RadioButton();
            this.chkActiveOffline = new System.Windows.Forms.RadioButton();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupDanjiProxy.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAuthorization
            // 
            this.txtAuthorization.Location = new System.Drawing.Point(94, 9);
            this.txtAuthorization.Name = "txtAuthorization";
            this.txtAuthorization.Size = new System.Drawing.Size(321, 21);
            this.txtAuthorization.TabIndex = 2;
            // 
            // lblSN
            // 
            this.lblSN.AutoSize = true;
            this.lblSN.Location = new System.Drawing.Point(12, 13);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(77, 12);
            this.lblSN.TabIndex = 3;
            this.lblSN.Text = "产品序列号：";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(247, 294);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupDanjiProxy);
            this.groupBox1.Controls.Add(this.btnOnlineRevoke);
            this.groupBox1.Controls.Add(this.btnOnlineUpdate);
            this.groupBox1.Location = new System.Drawing.Point(14, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(411, 138);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // groupDanjiProxy
            // 
            this.groupDanjiProxy.Controls.Add(this.txtPassword);
            this.groupDanjiProxy.Controls.Add(this.lblPassword);
            this.groupDanjiProxy.Controls.Add(this.txtUserName);
            this.groupDanjiProxy.Controls.Add(this.lblUserName);
            this.groupDanjiProxy.Controls.Add(this.txtPorxyServerPort);
            this.groupDanjiProxy.Controls.Add(this.lblPorxyServerPort);
            this.groupDanjiProxy.Controls.Add(this.txtProxyServer);
            this.groupDanjiProxy.Controls.Add(this.lblProxyServer);
            this.groupDanjiProxy.Controls.Add(this.chkUseProxy);
            this.groupDanjiProxy.Location = new System.Drawing.Point(6, 7);
            this.groupDanjiProxy.Name = "groupDanjiProxy";
            this.groupDanjiProxy.Size = new System.Drawing.Size(402, 88);
            this.groupDanjiProxy.TabIndex = 7;
            this.groupDanjiProxy.TabStop = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(274, 61);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(121, 21);
            this.txtPassword.TabIndex = 15;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(215, 67);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 12);
            this.lblPassword.TabIndex = 16;
            this.lblPassword.Text = "登录密码";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(79, 61);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(114, 21);
            this.txtUserName.TabIndex = 13;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(20, 67);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(53, 12);
            this.lblUserName.TabIndex = 14;
            this.lblUserName.Text = "登录帐号";
            // 
            // txtPorxyServerPort
            // 
            this.txtPorxyServerPort.Location = new System.Drawing.Point(274, 35);
            this.txtPorxyServerPort.Name = "txtPorxyServerPort";
            this.txtPorxyServerPort.Size = new System.Drawing.Size(121, 21);
            this.txtPorxyServerPort.TabIndex = 11;
            // 
            // lblPorxyServerPort
            // 
            this.lblPorxyServerPort.AutoSize = true;
            this.lblPorxyServerPort.Location = new System.Drawing.Point(203, 42);
            this.lblPorxyServerPort.Name = "lblPorxyServerPort";
            this.lblPorxyServerPort.Size = new System.Drawing.Size(65, 12);
            this.lblPorxyServerPort.TabIndex = 12;
            this.lblPorxyServerPort.Text = "服务器端口";
            // 
            // txtProxyServer
            // 
            this.txtProxyServer.Location = new System.Drawing.Point(79, 35);
            this.txtProxyServer.Name = "txtProxyServer";
            this.txtProxyServer.Size = new System.Drawing.Size(114, 21);
            this.txtProxyServer.TabIndex = 9;
            // 
            // lblProxyServer
            // 
            this.lblProxyServer.AutoSize = true;
            this.lblProxyServer.Location = new System.Drawing.Point(8, 42);
            this.lblProxyServer.Name = "lblProxyServer";
            this.lblProxyServer.Size = new System.Drawing.Size(65, 12);
            this.lblProxyServer.TabIndex = 10;
            this.lblProxyServer.Text = "代理服务器";
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.AutoSize = true;
            this.chkUseProxy.Location = new System.Drawing.Point(10, 12);
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.Size = new System.Drawing.Size(72, 16);
            this.chkUseProxy.TabIndex = 8;
            this.chkUseProxy.Text = "使用代理";
            this.chkUseProxy.UseVisualStyleBackColor = true;
            this.chkUseProxy.CheckedChanged += new System.EventHandler(this.chkUseProxy_CheckedChanged);
            // 
            // btnOnlineRevoke
            // 
            this.btnOnlineRevoke.Location = new System.Drawing.Point(147, 107);
            this.btnOnlineRevoke.Name = "btnOnlineRevoke";
            this.btnOnlineRevoke.Size = new System.Drawing.Size(104, 23);
            this.btnOnlineRevoke.TabIndex = 2;
            this.btnOnlineRevoke.Text = "返还";
            this.btnOnlineRevoke.UseVisualStyleBackColor = true;
            this.btnOnlineRevoke.Click += new System.EventHandler(this.btnOnlineRevoke_Click);
            // 
            // btnOnlineUpdate
            // 
            this.btnOnlineUpdate.Location = new System.Drawing.Point(20, 107);
            this.btnOnlineUpdate.Name = "btnOnlineUpdate";
            this.btnOnlineUpdate.Size = new System.Drawing.Size(104, 23);
            this.btnOnlineUpdate.TabIndex = 1;
            this.btnOnlineUpdate.Text = "重新激活/升级";
            this.btnOnlineUpdate.UseVisualStyleBackColor = true;
            this.btnOnlineUpdate.Click += new System.EventHandler(this.btnOnlineUpdate_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnOfflineRevoke);
            this.groupBox2.Controls.Add(this.btnOfflineApply);
            this.groupBox2.Controls.Add(this.btnOfflineRequest);
            this.groupBox2.Location = new System.Drawing.Point(14, 226);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(411, 62);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // btnOfflineRevoke
            // 
            this.btnOfflineRevoke.Location = new System.Drawing.Point(147, 20);
            this.btnOfflineRevoke.Name = "btnOfflineRevoke";
            this.btnOfflineRevoke.Size = new System.Drawing.Size(104, 23);
            this.btnOfflineRevoke.TabIndex = 5;
            this.btnOfflineRevoke.Text = "返还请求";
            this.btnOfflineRevoke.UseVisualStyleBackColor = true;
            this.btnOfflineRevoke.Click += new System.EventHandler(this.btnOfflineRevoke_Click);
            // 
            // btnOfflineApply
            // 
            this.btnOfflineApply.Location = new System.Drawing.Point(281, 20);
            this.btnOfflineApply.Name = "btnOfflineApply";
            this.btnOfflineApply.Size = new System.Drawing.Size(104, 23);
            this.btnOfflineApply.TabIndex = 4;
            this.btnOfflineApply.Text = "应用";
            this.btnOfflineApply.UseVisualStyleBackColor = true;
            this.btnOfflineApply.Click += new System.EventHandler(this.btnOfflineApply_Click);
            // 
            // btnOfflineRequest
            // 
            this.btnOfflineRequest.Location = new System.Drawing.Point(19, 20);
            this.btnOfflineRequest.Name = "btnOfflineRequest";
            this.btnOfflineRequest.Size = new System.Drawing.Size(104, 23);
            this.btnOfflineRequest.TabIndex = 3;
            this.btnOfflineRequest.Text = "激活/升级请求";
            this.btnOfflineRequest.UseVisualStyleBackColor = true;
            this.btnOfflineRequest.Click += new System.EventHandler(this.btnOfflineRequest_Click);
            // 
            // chkActiveOnline
            // 
            this.chkActiveOnline.AutoSize = true;
            this.chkActiveOnline.Checked = true;
            this.chkActiveOnline.Location = new System.Drawing.Point(14, 41);
            this.chkActiveOnline.Name = "chkActiveOnline";
            this.chkActiveOnline.Size = new System.Drawing.Size(107, 16);
            this.chkActiveOnline.TabIndex = 9;
            this.chkActiveOnline.TabStop = true;
            this.chkActiveOnline.Text = "在线 升级/返还";
            this.chkActiveOnline.UseVisualStyleBackColor = true;
            this.chkActiveOnline.CheckedChanged += new System.EventHandler(this.chkActiveOnline_CheckedChanged);
            // 
            // chkActiveOffline
            // 
            this.chkActiveOffline.AutoSize = true;
            this.chkActiveOffline.Location = new System.Drawing.Point(14, 206);
            this.chkActiveOffline.Name = "chkActiveOffline";
            this.chkActiveOffline.Size = new System.Drawing.Size(107, 16);
            this.chkActiveOffline.TabIndex = 10;
            this.chkActiveOffline.Text = "离线 升级/返还";
            this.chkActiveOffline.UseVisualStyleBackColor = true;
            this.chkActiveOffline.CheckedChanged += new System.EventHandler(this.chkActiveOffline_CheckedChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.Enabled = false;
            this.btnHelp.Location = new System.Drawing.Point(98, 294);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(104, 23);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "帮助";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // RevokeConfigration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 322);
            this.Controls.Add(this.chkActiveOffline);
            this.Controls.Add(this.chkActiveOnline);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblSN);
            this.Controls.Add(this.txtAuthorization);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RevokeConfigration";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "授权管理";
            this.Load += new System.EventHandler(this.RevokeConfigration_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupDanjiProxy.ResumeLayout(false);
            this.groupDanjiProxy.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// InitializeComponent does not assign this container, so Dispose skips it while it stays
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtAuthorization;
        private System.Windows.Forms.Label lblSN;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnOnlineUpdate;
        private System.Windows.Forms.Button btnOnlineRevoke;
        private System.Windows.Forms.Button btnOfflineApply;
        private System.Windows.Forms.Button btnOfflineRequest;
        private System.Windows.Forms.Button btnOfflineRevoke;
        /// <summary>
        /// Both radio buttons are direct children of the form, so checking one unchecks the other;
        /// ChangeAuthenControlStatus reads only chkActiveOnline to decide the mode.
        /// </summary>
        private System.Windows.Forms.RadioButton chkActiveOnline;
        private System.Windows.Forms.RadioButton chkActiveOffline;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox groupDanjiProxy;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtPorxyServerPort;
        private System.Windows.Forms.Label lblPorxyServerPort;
        private System.Windows.Forms.TextBox txtProxyServer;
        private System.Windows.Forms.Label lblProxyServer;
        private System.Windows.Forms.CheckBox chkUseProxy;
        #endregion(in Windows Form Designer)
    }
    #endregion
}
