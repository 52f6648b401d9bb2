using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 登录族库服务器：密码按用户信息中保存的形式（加密）比较
    /// </summary>
    public class UserLogin : BaseForm
    {
        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtUsrName = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };

        public UserLogin()
        {
            this.Text = "登录服务器";
            this.ClientSize = new System.Drawing.Size(280, 140);
            this.StartPosition = FormStartPosition.CenterParent;
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            panel.Controls.Add(new Label { Text = "服务器", AutoSize = true });
            panel.Controls.Add(txtServer);
            panel.Controls.Add(new Label { Text = "用户名", AutoSize = true });
            panel.Controls.Add(txtUsrName);
            panel.Controls.Add(new Label { Text = "密码", AutoSize = true });
            panel.Controls.Add(txtPassword);
            Button btnLogin = new Button { Text = "登录" };
            btnLogin.Click += btnLogin_Click;
            panel.Controls.Add(btnLogin);
            this.Controls.Add(panel);
            this.AcceptButton = btnLogin;
            txtServer.Text = LoginUserInfo.LoginServer;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string strPassword = txtPassword.Text.Trim().Length > 0 ? StringOperate.Encrypt(txtPassword.Text.Trim()) : string.Empty;
            if (LoginManager.TryLoginServer(txtServer.Text.Trim(), txtUsrName.Text.Trim(), strPassword, true))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
