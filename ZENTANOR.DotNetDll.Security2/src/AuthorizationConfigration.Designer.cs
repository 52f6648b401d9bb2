namespace ZENTANOR.DotNetDll.Security2
{
    partial class AuthorizationConfigration
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAuthorization = new System.Windows.Forms.TextBox();
            this.lblSN = new System.Windows.Forms.Label();
            this.chkActiveOnline = new System.Windows.Forms.RadioButton();
            this.chkActiveOffline = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupDanji = new System.Windows.Forms.GroupBox();
            this.groupDanjiOffCmd = new System.Windows.Forms.GroupBox();
            this.btnOfflineApply = new System.Windows.Forms.Button();
            this.btnOfflineRequest = new System.Windows.Forms.Button();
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
            this.btnOK = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.chkDanjiAuth = new System.Windows.Forms.RadioButton();
            this.chkJituanAhen = new System.Windows.Forms.RadioButton();
            this.groupJituan = new System.Windows.Forms.GroupBox();
            this.drpListServers = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOnlineGET = new System.Windows.Forms.LinkLabel();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.groupDanji.SuspendLayout();
            this.groupDanjiOffCmd.SuspendLayout();
            this.groupDanjiProxy.SuspendLayout();
            this.groupJituan.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAuthorization
            // 
            this.txtAuthorization.Location = new System.Drawing.Point(100, 14);
            this.txtAuthorization.Name = "txtAuthorization";
            this.txtAuthorization.Size = new System.Drawing.Size(402, 21);
            this.txtAuthorization.TabIndex = 2;
            // 
            // lblSN
            // 
            this.lblSN.AutoSize = true;
            this.lblSN.Location = new System.Drawing.Point(18, 18);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(77, 12);
            this.lblSN.TabIndex = 3;
            this.lblSN.Text = "产品序列号：";
            // 
            // chkActiveOnline
            // 
            this.chkActiveOnline.AutoSize = true;
            this.chkActiveOnline.Checked = true;
            this.chkActiveOnline.Location = new System.Drawing.Point(20, 44);
            this.chkActiveOnline.Name = "chkActiveOnline";
            this.chkActiveOnline.Size = new System.Drawing.Size(71, 16);
            this.chkActiveOnline.TabIndex = 4;
            this.chkActiveOnline.TabStop = true;
            this.chkActiveOnline.Text = "在线激活";
            this.chkActiveOnline.UseVisualStyleBackColor = true;
            this.chkActiveOnline.CheckedChanged += new System.EventHandler(this.chkActiveOnline_CheckedChanged);
            // 
            // chkActiveOffline
            // 
            this.chkActiveOffline.AutoSize = true;
            this.chkActiveOffline.Location = new System.Drawing.Point(20, 158);
            this.chkActiveOffline.Name = "chkActiveOffline";
            this.chkActiveOffline.Size = new System.Drawing.Size(71, 16);
            this.chkActiveOffline.TabIndex = 5;
            this.chkActiveOffline.Text = "离线激活";
            this.chkActiveOffline.UseVisualStyleBackColor = true;
            this.chkActiveOffline.CheckedChanged += new System.EventHandler(this.chkActiveOffline_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupDanji
            // 
            this.groupDanji.Controls.Add(this.groupDanjiOffCmd);
            this.groupDanji.Controls.Add(this.groupDanjiProxy);
            this.groupDanji.Controls.Add(this.chkActiveOffline);
            this.groupDanji.Controls.Add(this.txtAuthorization);
            this.groupDanji.Controls.Add(this.lblSN);
            this.groupDanji.Controls.Add(this.chkActiveOnline);
            this.groupDanji.Location = new System.Drawing.Point(14, 61);
            this.groupDanji.Name = "groupDanji";
            this.groupDanji.Size = new System.Drawing.Size(514, 235);
            this.groupDanji.TabIndex = 7;
            this.groupDanji.TabStop = false;
            // 
            // groupDanjiOffCmd
            // 
            this.groupDanjiOffCmd.Controls.Add(this.btnOfflineApply);
            this.groupDanjiOffCmd.Controls.Add(this.btnOfflineRequest);
            this.groupDanjiOffCmd.Location = new System.Drawing.Point(20, 175);
            this.groupDanjiOffCmd.Name = "groupDanjiOffCmd";
            this.groupDanjiOffCmd.Size = new System.Drawing.Size(488, 48);
            this.groupDanjiOffCmd.TabIndex = 9;
            this.groupDanjiOffCmd.TabStop = false;
            // 
            // btnOfflineApply
            // 
            this.btnOfflineApply.Location = new System.Drawing.Point(287, 18);
            this.btnOfflineApply.Name = "btnOfflineApply";
            this.btnOfflineApply.Size = new System.Drawing.Size(104, 23);
            this.btnOfflineApply.TabIndex = 4;
            this.btnOfflineApply.Text = "应用升级码";
            this.btnOfflineApply.UseVisualStyleBackColor = true;
            this.btnOfflineApply.Click += new System.EventHandler(this.btnOfflineApply_Click);
            // 
            // btnOfflineRequest
            // 
            this.btnOfflineRequest.Location = new System.Drawing.Point(46, 18);
            this.btnOfflineRequest.Name = "btnOfflineRequest";
            this.btnOfflineRequest.Size = new System.Drawing.Size(104, 23);
            this.btnOfflineRequest.TabIndex = 3;
            this.btnOfflineRequest.Text = "产生请求码";
            this.btnOfflineRequest.UseVisualStyleBackColor = true;
            this.btnOfflineRequest.Click += new System.EventHandler(this.btnOfflineRequest_Click);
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
            this.groupDanjiProxy.Location = new System.Drawing.Point(20, 61);
            this.groupDanjiProxy.Name = "groupDanjiProxy";
            this.groupDanjiProxy.Size = new System.Drawing.Size(488, 88);
            this.groupDanjiProxy.TabIndex = 6;
            this.groupDanjiProxy.TabStop = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(331, 61);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(151, 21);
            this.txtPassword.TabIndex = 15;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(272, 67);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 12);
            this.lblPassword.TabIndex = 16;
            this.lblPassword.Text = "登录密码";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(95, 61);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(151, 21);
            this.txtUserName.TabIndex = 13;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(36, 67);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(53, 12);
            this.lblUserName.TabIndex = 14;
            this.lblUserName.Text = "登录帐号";
            // 
            // txtPorxyServerPort
            // 
            this.txtPorxyServerPort.Location = new System.Drawing.Point(331, 35);
            this.txtPorxyServerPort.Name = "txtPorxyServerPort";
            this.txtPorxyServerPort.Size = new System.Drawing.Size(151, 21);
            this.txtPorxyServerPort.TabIndex = 11;
            // 
            // lblPorxyServerPort
            // 
            this.lblPorxyServerPort.AutoSize = true;
            this.lblPorxyServerPort.Location = new System.Drawing.Point(260, 42);
            this.lblPorxyServerPort.Name = "lblPorxyServerPort";
            this.lblPorxyServerPort.Size = new System.Drawing.Size(65, 12);
            this.lblPorxyServerPort.TabIndex = 12;
            this.lblPorxyServerPort.Text = "服务器端口";
            // 
            // txtProxyServer
            // 
            this.txtProxyServer.Location = new System.Drawing.Point(95, 35);
            this.txtProxyServer.Name = "txtProxyServer";
            this.txtProxyServer.Size = new System.Drawing.Size(151, 21);
            this.txtProxyServer.TabIndex = 9;
            // 
            // lblProxyServer
            // 
            this.lblProxyServer.AutoSize = true;
            this.lblProxyServer.Location = new System.Drawing.Point(24, 42);
            this.lblProxyServer.Name = "lblProxyServer";
            this.lblProxyServer.Size = new System.Drawing.Size(65, 12);
            this.lblProxyServer.TabIndex = 10;
            this.lblProxyServer.Text = "代理服务器";
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.AutoSize = true;
            this.chkUseProxy.Location = new System.Drawing.Point(26, 12);
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.Size = new System.Drawing.Size(72, 16);
            this.chkUseProxy.TabIndex = 8;
            this.chkUseProxy.Text = "使用代理";
            this.chkUseProxy.UseVisualStyleBackColor = true;
            this.chkUseProxy.CheckedChanged += new System.EventHandler(this.chkUseProxy_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(148, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(12, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(53, 12);
            this.lblMessage.TabIndex = 11;
            this.lblMessage.Text = "授权信息";
            // 
            // chkDanjiAuth
            // 
            this.chkDanjiAuth.AutoSize = true;
            this.chkDanjiAuth.Location = new System.Drawing.Point(14, 44);
            this.chkDanjiAuth.Margin = new System.Windows.Forms.Padding(2);
            this.chkDanjiAuth.Name = "chkDanjiAuth";
            this.chkDanjiAuth.Size = new System.Drawing.Size(71, 16);
            this.chkDanjiAuth.TabIndex = 13;
            this.chkDanjiAuth.TabStop = true;
            this.chkDanjiAuth.Text = "单机授权";
            this.chkDanjiAuth.UseVisualStyleBackColor = true;
            this.chkDanjiAuth.CheckedChanged += new System.EventHandler(this.chkAhenType_CheckedChanged);
            // 
            // chkJituanAhen
            // 
            this.chkJituanAhen.AutoSize = true;
            this.chkJituanAhen.Location = new System.Drawing.Point(14, 307);
            this.chkJituanAhen.Margin = new System.Windows.Forms.Padding(2);
            this.chkJituanAhen.Name = "chkJituanAhen";
            this.chkJituanAhen.Size = new System.Drawing.Size(71, 16);
            this.chkJituanAhen.TabIndex = 17;
            this.chkJituanAhen.TabStop = true;
            this.chkJituanAhen.Text = "集团授权";
            this.chkJituanAhen.UseVisualStyleBackColor = true;
            this.chkJituanAhen.CheckedChanged += new System.EventHandler(this.chkAhenType_CheckedChanged);
            // 
            // groupJituan
            // 
            this.groupJituan.Controls.Add(this.drpListServers);
            this.groupJituan.Controls.Add(this.label1);
            this.groupJituan.Controls.Add(this.txtServerPort);
            this.groupJituan.Controls.Add(this.label3);
            this.groupJituan.Controls.Add(this.txtServerAddress);
            this.groupJituan.Controls.Add(this.label4);
            this.groupJituan.Location = new System.Drawing.Point(14, 322);
            this.groupJituan.Name = "groupJituan";
            this.groupJituan.Size = new System.Drawing.Size(514, 82);
            this.groupJituan.TabIndex = 16;
            this.groupJituan.TabStop = false;
            // 
            // drpListServers
            // 
            this.drpListServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpListServers.FormattingEnabled = true;
            this.drpListServers.Location = new System.Drawing.Point(116, 21);
            this.drpListServers.Margin = new System.Windows.Forms.Padding(2);
            this.drpListServers.Name = "drpListServers";
            this.drpListServers.Size = new System.Drawing.Size(228, 20);
            this.drpListServers.TabIndex = 20;
            this.drpListServers.SelectedIndexChanged += new System.EventHandler(this.drpListServers_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 19;
            this.label1.Text = "已安装的集团服务";
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(351, 53);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(151, 21);
            this.txtServerPort.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(280, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "服务器端口";
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.Location = new System.Drawing.Point(116, 53);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.Size = new System.Drawing.Size(151, 21);
            this.txtServerAddress.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "集团务器地址";
            // 
            // btnOnlineGET
            // 
            this.btnOnlineGET.AutoSize = true;
            this.btnOnlineGET.Location = new System.Drawing.Point(386, 16);
            this.btnOnlineGET.Name = "btnOnlineGET";
            this.btnOnlineGET.Size = new System.Drawing.Size(137, 12);
            this.btnOnlineGET.TabIndex = 18;
            this.btnOnlineGET.TabStop = true;
            this.btnOnlineGET.Text = "还没有序列号？在线申请";
            this.btnOnlineGET.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnOnlineGET_LinkClicked);
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Control;
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMessage.Location = new System.Drawing.Point(74, 12);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(297, 21);
            this.txtMessage.TabIndex = 19;
            // 
            // AuthorizationConfigration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 448);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnOnlineGET);
            this.Controls.Add(this.chkJituanAhen);
            this.Controls.Add(this.groupJituan);
            this.Controls.Add(this.chkDanjiAuth);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupDanji);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthorizationConfigration";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "授权管理";
            this.Load += new System.EventHandler(this.AuthorizationConfigration_Load);
            this.groupDanji.ResumeLayout(false);
            this.groupDanji.PerformLayout();
            this.groupDanjiOffCmd.ResumeLayout(false);
            this.groupDanjiProxy.ResumeLayout(false);
            this.groupDanjiProxy.PerformLayout();
            this.groupJituan.ResumeLayout(false);
            this.groupJituan.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAuthorization;
        private System.Windows.Forms.Label lblSN;
        private System.Windows.Forms.RadioButton chkActiveOnline;
        private System.Windows.Forms.RadioButton chkActiveOffline;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupDanji;
        private System.Windows.Forms.GroupBox groupDanjiProxy;
        private System.Windows.Forms.CheckBox chkUseProxy;

        private System.Windows.Forms.TextBox txtProxyServer;
        private System.Windows.Forms.Label lblProxyServer;
        private System.Windows.Forms.TextBox txtPorxyServerPort;
        private System.Windows.Forms.Label lblPorxyServerPort;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.RadioButton chkDanjiAuth;
        private System.Windows.Forms.GroupBox groupDanjiOffCmd;
        private System.Windows.Forms.Button btnOfflineApply;
        private System.Windows.Forms.Button btnOfflineRequest;
        private System.Windows.Forms.RadioButton chkJituanAhen;
        private System.Windows.Forms.GroupBox groupJituan;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtServerAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox drpListServers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel btnOnlineGET;
        private System.Windows.Forms.TextBox txtMessage;
    }
}
