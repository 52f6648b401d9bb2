/*
 * Shows a licensing dialog in which the user either signs in to the protection service with a
 * serial number on this machine (online, optionally through a proxy, or offline by exchanging
 * request and update files) or connects to a group license server by address and port. On load,
 * the session's serial number and control type, the message passed in, bit_config.xml under the
 * product path, and the list of installed group servers fill the controls in that order. Radio and
 * checkbox handlers keep the enabled state of each group consistent with the chosen mode.
 * btnOK_Click validates input, logs out of the shared BitAnswer session, logs in again in the
 * chosen mode, and closes with OK on success. The public properties expose the trimmed inputs to
 * the caller after the dialog closes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.DotNetDll.Security2
{
    public partial class AuthorizationConfigration : BaseForm
    {
        /// <summary>
        /// Caller-supplied status text, shown in txtMessage by LoadMessage.
        /// </summary>
        private string message;
        /// <summary>
        /// The protection session owned by the caller; every login, logout, proxy, request and
        /// update call in this form goes through it, so the caller sees the new login state after
        /// the dialog closes.
        /// </summary>
        private BitAnswer bitanswer;
        /// <summary>
        /// When true, LoadMessage adds the list of active modules to the status text.
        /// </summary>
        private bool isActived;

        /// <summary>
        /// The fields are assigned before InitializeComponent, but nothing reads them until the
        /// Load event, so the order here does not matter yet.
        /// </summary>
        public AuthorizationConfigration(BitAnswer bitanswer, string message, bool isActived)
        {
            this.bitanswer = bitanswer;
            this.message = message;
            this.isActived = isActived;
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: InitData picks the mode and serial number first, and LoadBitConfigs
        /// then overwrites the group server address and proxy fields with file and installed-server
        /// values.
        /// </summary>
        private void AuthorizationConfigration_Load(object sender, EventArgs e)
        {
            //初始化配置数据
            InitData();

            //加载授权信息
            LoadMessage();

            //初始化bit相关的服务
            LoadBitConfigs();
        }



        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Checking chkDanjiAuth fires chkAhenType_CheckedChanged, because the handler was
            // attached in InitializeComponent. Both mode radios sit directly on the form, so
            // checking one clears the other.
            chkDanjiAuth.Checked = true;
            chkJituanAhen.Checked = false;
            // chkActiveOnline got Checked=true in the designer before its CheckedChanged handler
            // was attached, so the proxy and offline buttons must be brought into line explicitly
            // here.
            ChangeAuthenControlStatus();

            try
            {
                // When a session exists, its serial number and control type decide the starting
                // state. A control type containing "group" in any letter case switches the dialog
                // to group mode.
                AuthInfoObject sessionInfo = bitanswer.GetSessionInfoEx();
                if (sessionInfo != null)
                {
                    txtAuthorization.Text = sessionInfo.GetNodeValue("sn");
                    string controlType = sessionInfo.GetNodeValue("controlType");
                    if (controlType != null && controlType.ToLower().IndexOf("group") > -1)
                    {
                        chkJituanAhen.Checked = true;
                    }
                }
                // If the session supplied a serial number, it is saved in configuration. Otherwise
                // the last saved one is offered, so the box stays filled across runs even when no
                // session is active.
                if (txtAuthorization.Text.Length > 0)
                {
                    ConfigSupport.Default["ZENTANOR.DotNetDll.Extend.BITANSWER.SN"] = txtAuthorization.Text;
                }
                else
                {
                    object obj = ConfigSupport.Default["ZENTANOR.DotNetDll.Extend.BITANSWER.SN"];
                    if (obj != null)
                    {
                        txtAuthorization.Text = obj.ToString();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        ///授权信息
        /// </summary>
        private void LoadMessage()
        {
            // Example: message "Licensed" with active modules "A, B" gives "Licensed：A, B". A null
            // message with no active modules gives an empty box.
            string msg = this.message ?? string.Empty;

            if (isActived)
            {
                string activeMessage = BitAnswerAgent.GetActivedModulesMessage();
                if (!string.IsNullOrEmpty(activeMessage))
                {
                    msg = msg + "：" + activeMessage;
                }
            }
            this.txtMessage.Text = msg;
        }

        #region 授权类型选择
        /// <summary>
        /// 授权类型发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAhenType_CheckedChanged(object sender, EventArgs e)
        {
            // Both mode radios share this handler, and only one of the two groups is ever enabled.
            // Disabling a GroupBox disables every control inside it.
            if (chkDanjiAuth.Checked)
            {
                groupDanji.Enabled = true;
                groupJituan.Enabled = false;
            }
            else
            {
                groupDanji.Enabled = false;
                groupJituan.Enabled = true;
            }
        }
        #endregion

        #region 单机授权方式

        private void chkActiveOnline_CheckedChanged(object sender, EventArgs e)
        {
            ChangeAuthenControlStatus();
        }
        private void chkActiveOffline_CheckedChanged(object sender, EventArgs e)
        {
            ChangeAuthenControlStatus();
        }

        /// <summary>
        /// 改变
        /// </summary>
        private void ChangeAuthenControlStatus()
        {
            // The proxy checkbox is usable only for online activation. SetProxyCtrlStatus still
            // follows the checkbox's Checked value, so proxy fields that were filled in stay
            // enabled while the checkbox itself is disabled.
            bool online = chkActiveOnline.Checked;
            chkUseProxy.Enabled = online;
            SetProxyCtrlStatus();

            btnOfflineRequest.Enabled = !online;
            btnOfflineApply.Enabled = !online;
        }

        /// <summary>
        /// Enables the proxy labels and text boxes only when "use proxy" is checked. Values loaded
        /// from bit_config.xml do not tick the checkbox, so those fields start disabled.
        /// </summary>
        private void SetProxyCtrlStatus()
        {
            bool enabled = chkUseProxy.Checked;
            lblProxyServer.Enabled = enabled;
            lblPorxyServerPort.Enabled = enabled;
            lblUserName.Enabled = enabled;
            lblPassword.Enabled = enabled;

            txtProxyServer.Enabled = enabled;
            txtPorxyServerPort.Enabled = enabled;
            txtUserName.Enabled = enabled;
            txtPassword.Enabled = enabled;
        }

        /// <summary>
        /// 初始化bit相关的服务
        /// </summary>
        /// <returns></returns>
        private bool LoadBitConfigs()
        {
            // Without a product path, nothing can be located: the method returns false and skips
            // the installed-server lookup as well.
            string bitPath = string.Empty;
            try
            {
                bitPath = this.bitanswer.GetProductPath();
            }
            catch
            { return false; }

            try
            {
                //加载bit_config.xml相关的参数
                string xmlFilePath = Path.Combine(bitPath, "bit_config.xml");
                // A missing bit_config.xml is not an error. Only the first LAN server in the file
                // is used.
                if (File.Exists(xmlFilePath))
                {
                    BitConfig bitconfig = new BitConfig(xmlFilePath);

                    //加载本地服务
                    LANServer[] lanServers = bitconfig.GetLANServers();
                    if (lanServers != null && lanServers.Length > 0)
                    {
                        txtServerAddress.Text = lanServers[0].Address;
                        txtServerPort.Text = lanServers[0].Port.ToString();
                    }

                    //加载代理服务器                    
                    ProxyServer proxyServer = bitconfig.GetProxyServer();
                    // The stored proxy password is put back into the masked text box, so the user
                    // can resubmit it without typing it again.
                    if (proxyServer != null)
                    {
                        txtProxyServer.Text = proxyServer.Server;
                        txtPorxyServerPort.Text = proxyServer.Port.ToString();
                        txtUserName.Text = proxyServer.UserName;
                        txtPassword.Text = proxyServer.Password;
                    }
                }
            }
            catch
            { }

            //加载本地已安装的集团服务
            try
            {
                // Servers found by this lookup take precedence over the LAN server from
                // bit_config.xml, because they are written afterwards.
                BitAnswer.ServerInfo[] ix = bitanswer.GetListServerInfo(null);
                if (ix != null && ix.Length > 0)
                {
                    foreach (BitAnswer.ServerInfo item in ix)
                    {
                        drpListServers.Items.Add(item);
                    }
                    if (this.drpListServers.Items.Count > 0)
                    {
                        // Setting SelectedIndex raises drpListServers_SelectedIndexChanged, which
                        // already copies the first server's IP and port. The explicit assignment
                        // below writes the same values again.
                        drpListServers.SelectedIndex = 0;
                    }
                    BitAnswer.ServerInfo firstItem = ix[0];
                    txtServerAddress.Text = firstItem.IP;
                    txtServerPort.Text = firstItem.Port.ToString();
                }
            }
            catch
            { }
            // True is returned even if reading the file or listing servers failed, because those
            // errors are swallowed.
            return true;
        }
        #endregion

        #region 公共属性

        /// <summary>
        /// 授权号
        /// </summary>
        public string Authorization
        {
            // Trimmed, so a serial number made only of spaces counts as empty in ValidateData.
            get { return txtAuthorization.Text.Trim(); }
        }

        /// <summary>
        /// 获取激活类型
        /// </summary>
        public ActiveTypes ActiveType
        {
            get
            {
                // Anything other than online, including a state where neither radio is checked, is
                // reported as Offline.
                if (this.chkActiveOnline.Checked)
                {
                    return ActiveTypes.Online;
                }
                return ActiveTypes.Offline;
            }
        }

        /// <summary>
        /// 获取代理服务器
        /// </summary>
        public ProxyServer ProxyServerInfo
        {
            get
            {
                // Returns null unless online activation with a proxy is chosen. Convert.ToUInt32
                // throws on a non-numeric port, and btnOK_Click reads this property only after
                // ValidateData has confirmed that the port parses.
                if (this.ActiveType == ActiveTypes.Online && this.chkUseProxy.Checked)
                {
                    ProxyServer proxy = new ProxyServer(
                        this.txtProxyServer.Text.Trim(),
                        Convert.ToUInt32(this.txtPorxyServerPort.Text.Trim()),
                        this.txtUserName.Text.Trim(),
                        this.txtPassword.Text.Trim()
                        );
                    return proxy;
                }
                return null;
            }
        }

        /// <summary>
        /// 校验数据格式的正确性
        /// </summary>
        /// <returns></returns>
        public bool ValidateData()
        {
            // Returns false at the first failing field and moves focus to it, so the user is shown
            // the field to fix. No message is shown here.
            if (this.chkDanjiAuth.Checked)
            {
                if (Authorization.Length <= 0)
                {
                    this.txtAuthorization.Focus();
                    return false;
                }

                switch (this.ActiveType)
                {
                    // Offline activation needs only the serial number checked above.
                    case ActiveTypes.Offline:
                        break;
                    case ActiveTypes.Online:
#region //在线激活
                        //验证代理服务器
                        if (IsUsedProxyServer)
                        {
                            if (txtProxyServer.Text.Trim().Length <= 0)
                            {
                                txtProxyServer.Focus();
                                return false;
                            }

                            if (txtPorxyServerPort.Text.Trim().Length <= 0)
                            {
                                txtPorxyServerPort.Focus();
                                return false;
                            }

                            int proxyServerPort;
                            // The proxy port must parse as an int. The proxy user name and
                            // password are also required whenever a proxy is used.
                            if (!int.TryParse(txtPorxyServerPort.Text.Trim(), out proxyServerPort))
                            {
                                txtPorxyServerPort.Focus();
                                return false;
                            }

                            if (this.txtUserName.Text.Trim().Length <= 0)
                            {
                                txtUserName.Focus();
                                return false;
                            }
                            if (this.txtPassword.Text.Trim().Length <= 0)
                            {
                                txtPassword.Focus();
                                return false;
                            }
                        }
                        #endregion
                        break;
                }
            }
            else if (this.chkJituanAhen.Checked)
            {
                // In group mode the serial number is not checked; only the server address and a
                // port that parses as an int are required.
                if (this.txtServerAddress.Text.Trim().Length <= 0)
                {
                    this.txtServerAddress.Focus();
                    return false;
                }

                if (this.txtServerPort.Text.Trim().Length <= 0)
                {
                    this.txtServerPort.Focus();
                    return false;
                }

                int port;
                if (!int.TryParse(this.txtServerPort.Text.Trim(), out port))
                {
                    this.txtServerPort.Focus();
                    return false;
                }

            }
            // Also reached when neither mode radio is checked, so no field is validated in that
            // case.
            return true;
        }

        /// <summary>
        /// 是否为单机授权
        /// </summary>
        public bool IsSingleAuth
        {
            get { return chkDanjiAuth.Checked; }
        }

        /// <summary>
        /// 是否在线激活
        /// </summary>
        public bool IsActiveOnLine
        {
            get { return chkActiveOnline.Checked; }
        }

        /// <summary>
        /// 是否使用代理服务器
        /// </summary>
        public bool IsUsedProxyServer
        {
            get { return chkUseProxy.Checked; }
        }

        /// <summary>
        /// 局域网的服务器地址
        /// </summary>
        public string ServerAddress
        {
            get { return txtServerAddress.Text.Trim(); }
        }

        /// <summary>
        /// 局域网的服务器端口
        /// </summary>
        public uint? ServerPort
        {
            get
            {
                string port = this.txtServerPort.Text.Trim();
                // Empty or non-numeric text gives null, which makes btnOK_Click build the server
                // address without a port.
                if (port.Length <= 0)
                {
                    return null;
                }
                uint ix;
                if (uint.TryParse(port, out ix))
                {
                    return ix;
                }
                return null;
            }
        }
        #endregion

        #region //确定授权
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Invalid input leaves the dialog open with focus on the failing field.
            if (!ValidateData())
            { return; }

            try
            {
                // Disabling the button blocks repeated clicks during the login. The finally block
                // turns it back on whatever the outcome.
                btnOK.Enabled = false;
                //1、执行退出
                bitanswer.LogoutEx();

                if (this.IsSingleAuth)
                {
                    if (this.IsActiveOnLine)
                    {
                        // Online activation either installs the proxy from the text boxes or
                        // clears it with null and zero values, so a proxy from an earlier attempt
                        // does not stay in effect.
                        if (this.IsUsedProxyServer)
                        {
                            ProxyServer proxyServer = this.ProxyServerInfo;
                            bitanswer.SetProxy(
                              proxyServer.Server,
                              proxyServer.Port,
                              proxyServer.UserName,
                              proxyServer.Password);
                        }
                        else
                        {
                            bitanswer.SetProxy2(null, 0, null, null);
                        }
                    }

#region  执行单机授权
                    //2、执行登录
                    BitErrorCodes code = bitanswer.Login2(
                        null,
                        this.Authorization,        //登录序列号
                        LoginMode.AutoCache);

                    // A code of zero is treated as success. A revoked license closes the dialog
                    // with Cancel; any other code is shown as an error and the dialog stays open
                    // for another try.
                    if (code != 0)
                    {
                        if (code == BitErrorCodes.BIT_ERR_REVOKED)
                        {
                            MessageShowBase.Infomation("本机授权信息已经归还，请在授权管理中心重新激活！");

                            //弹出授权已经归还！                    
                            DialogResult = DialogResult.Cancel;
                            Close();
                        }
                        else
                        {
                            BitAnswerException ex = new BitAnswerException((int)code);
                            string error = string.Format("登录失败，{0}", ex.Message);
                            MessageShowBase.Error(error);
                        }
                    }
                    else
                    {
                        SchedulerManager.ResetErrorStatus();
                        MessageShowBase.Infomation("恭喜你，授权已经成功激活");

                        //返回授权
                        DialogResult = DialogResult.OK;
                        Close();
                    }
#endregion
                }
                else
                {
#region 执行集团授权
                    string bitStr = string.Format("bit://{0}", this.ServerAddress);
                    if (this.ServerPort.HasValue)
                    {
                        bitStr += ":";
                        bitStr += this.ServerPort.Value;
                    }

                    // A group login passes no serial number, only the server URL.
                    BitErrorCodes code = bitanswer.Login2(bitStr, null, LoginMode.AutoCache);
                    if (code != 0)
                    {
                        BitAnswerException ex = new BitAnswerException((int)code);
                        string error = string.Format("登陆集团服务失败，{0}", ex.Message);
                        // A failed group login is reported through the information box, and the
                        // dialog stays open.
                        MessageShowBase.Infomation(error);
                    }
                    else
                    {
                        SchedulerManager.ResetErrorStatus();
                        // After a successful login, the server is stored as the local server. A
                        // missing port is passed as 0.
                        bitanswer.SetLocalServer(this.ServerAddress, (uint)(this.ServerPort.HasValue ? this.ServerPort.Value : 0), 8);

                        MessageShowBase.Infomation("恭喜你，授权已经成功激活");

                        //返回授权
                        DialogResult = DialogResult.OK;
                        Close();
                    }
#endregion
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the session calls are shown as errors, and the dialog stays
                // open.
                MessageShowBase.Error(ex.Message);
            }
            finally
            {
                btnOK.Enabled = true;
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel leaves the shared session untouched; nothing is logged out here.
            this.Close();
            DialogResult = DialogResult.Cancel;
        }

        private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            SetProxyCtrlStatus();
        }
        #endregion


        ///<summary>
        ///查询过期信息
        ///</summary>        
        public static void ShowExpirationDays(BitAnswer bitanswer)
        {            
            // Can be called without an open dialog. It reads the current session and shows up to
            // two notices: one for an end date fewer than 30 days away, and one, for control types
            // containing "Force", for a next-connect date fewer than 7 days away. Every exception,
            // including an unparsable date, is swallowed.
            try
            {
                //取当前系统时间
                DateTime nowTime = DateTime.Now;
                int endDays = -1;
                int nextConnect = -1;

                //结束时间连线日期部份转换
                DateTime endTime = DateTime.Now;
                string endDate = bitanswer.GetSessionInfo(SessionType.BIT_END_DATE);
                if (!IsUnlimited(endDate))
                {
                    endTime = Convert.ToDateTime(endDate);
                }               

                //1、试用过期提示
                if (!IsUnlimited(endDate))
                {                   
                    TimeSpan msTime = endTime - nowTime;
                    // TimeSpan.Days drops the partial day. Example: an end date 10.5 days ahead
                    // gives 10, so the notice says 10 days.
                    endDays = msTime.Days;   //时间小于30天提示
                    if (endDays < 30)
                    {
                        //弹出天数过期提示
                        string tips = string.Format("软件还有{0}天过期，请您联系开发商及时升级。", endDays);
                        MessageShowBase.Infomation(tips);
                    }
                }

                //2、在线授权强制模式                
                string controlType = bitanswer.GetSessionInfo(SessionType.BIT_CONTROL_TYPE);
                if (controlType.IndexOf("Force") > 0)
                {
                    //判断距下次联网日期是否小于7天
                    string nextDate = bitanswer.GetSessionInfo(SessionType.BIT_NEXT_CONNECT_DATE);
                    if (!IsUnlimited(nextDate))
                    {
                        DateTime nextConnectTime = Convert.ToDateTime(nextDate);
                        // Example: a next-connect date 6.2 days ahead gives 6, which is under 7,
                        // so the reconnect notice is shown.
                        nextConnect = (nextConnectTime - nowTime).Days;
                        if (nextConnect != -1 && nextConnect < 7)
                        {
                            string tips = string.Format("为了不影响您的正常使用，请在{0}天内联网升级。", nextConnect);
                            MessageShowBase.Infomation(tips);
                        }
                    }

                }
            }
            catch {}          
        }
        /// <summary>
        /// A null or blank date string, or one containing "unlimited" in any letter case, counts as
        /// having no limit, so the callers never try to parse it.
        /// </summary>
        private static bool IsUnlimited(string dateStr)
        {
            if (dateStr == null || dateStr.Trim().Length <= 0)
            {
                return true; ;
            }
            if (dateStr.ToLower().IndexOf("unlimited") != -1)
            {
                return true;
            }
            return false; //不是Unlimited    
        }

        /// <summary>
        /// 产生请求码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOfflineRequest_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateData runs first, so a serial number is required before a request code is
                // generated.
                if (!ValidateData())
                { return; }

                btnOfflineRequest.Enabled = false;
                // The request code is tied to the serial number and uses local binding. It is
                // produced before the save dialog opens, so a session error appears before any
                // file prompt.
                string offlineRequestCmd = this.bitanswer.GetRequestInfo(this.Authorization, BindingType.Local);
                //弹出文件窗口
                SaveFileDialog saveFile = new SaveFileDialog();
                // The suggested file name includes the serial number, so requests for different
                // serials do not share a name.
                saveFile.FileName = "激活请求码-" + this.Authorization + ".req";
                saveFile.Filter = "Request File(*.req; *.request) | *.req; *.request| All Files (*.*)|*.*";
                saveFile.CheckPathExists = true;//保证文件所在目录必须存在
                // Cancelling returns early; finally still re-enables the button.
                if (saveFile.ShowDialog() != DialogResult.OK)
                {                    
                    return;
                }

                //保存激活文件
                using (StreamWriter writer = new StreamWriter(saveFile.FileName, false, Encoding.ASCII))
                {
                    // The file is written as ASCII and replaces any existing file, since append is
                    // false.
                    writer.Write(offlineRequestCmd);
                }

                MessageShowBase.Infomation("激活请求码已经生成完成！");
            }
            catch (BitAnswerException ex)
            {
                // Only BitAnswerException is caught and shown here.
                MessageShowBase.Error(ex.Message);
            }
            finally
            {
                btnOfflineRequest.Enabled = true;
            }
        }

        /// <summary>
        /// 应用升级码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOfflineApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The update file is read with the same ASCII encoding that the request file is
                // written with.
                btnOfflineApply.Enabled = false;

                //弹出文件选择窗口
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "Update File(*.upd;*.update)|*.upd;*.update | All Files (*.*)|*.*";
                openFile.CheckFileExists = true;
                openFile.Title = "请选择升级文件";
                if (openFile.ShowDialog() != DialogResult.OK)
                {                    
                    return;
                }

                string updateInfo = string.Empty;
                using (StreamReader reader = new StreamReader(openFile.FileName, Encoding.ASCII))
                {
                    updateInfo = reader.ReadToEnd();
                }

                // Once the update has been applied, the normal OK path runs. It validates the
                // input and logs in with the serial number, which closes the dialog on success.
                bitanswer.ApplyUpdateInfo(updateInfo);
                this.btnOK_Click(btnOK, EventArgs.Empty);
            }
            catch (BitAnswerException ex)
            {
                MessageShowBase.Error(ex.Message);
            }
            finally {
                btnOfflineApply.Enabled = true;
            }
        }

        /// <summary>
        /// 集团服务列表改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drpListServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list holds BitAnswer.ServerInfo objects, as added in LoadBitConfigs. The as-cast
            // yields null when nothing is selected, and the text boxes are then left unchanged.
            BitAnswer.ServerInfo selectedItem = drpListServers.SelectedItem as BitAnswer.ServerInfo;
            if (selectedItem != null)
            {
                txtServerAddress.Text = selectedItem.IP;
                txtServerPort.Text = selectedItem.Port.ToString();
            }
        }

        private void btnOnlineGET_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the vendor's purchase page with the system's default handler. Any failure
                // is shown in a message box instead of being thrown.
                System.Diagnostics.Process.Start("http://www.vendor.example/buys/trybuybim.shtml?BType=4");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
