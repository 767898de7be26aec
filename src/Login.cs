/*
 * Modal login dialog that prefills the last saved user id, puts the typed user id and hashed
 * password into ApiHelper.LoginInfo, then replaces LoginInfo with the server's answer. Only after
 * that request succeeds does it save the user id, load shared resources and set DialogResult to
 * OK, which closes a modal form; any exception shows the error and leaves the dialog open.
 */
using MiniERP.App_Helper;
using MiniERP.Models;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP
{
    /// <summary>
    /// 登录窗口：验证成功后载入公共资源并返回OK
    /// </summary>
    public class Login : Form
    {
        private Label label1;
        private TextBox txtUserId;
        private Label label2;
        private TextBox txtPassword;
        private Button btLogin;
        private Button btCancel;

        public Login()
        {
            InitializeComponent();
            // LocalSettings.Instance.UserId is written only after a successful login, so this is
            // the user id of the last user who signed in.
            txtUserId.Text = LocalSettings.Instance.UserId;
        }

        private void Login_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtUserId.Text))
            {
                txtPassword.Focus();
            }
        }

        private async void btLogin_Click(object sender, EventArgs e)
        {
            string userId = AppUtility.TransactSQLInjection(txtUserId.Text, 50);
            if (string.IsNullOrEmpty(userId))
            {
                AppUtility.MessageBoxInformation("用户名不能为空！");
                txtUserId.Focus();
                return;
            }
            // Disabled while the requests are awaited so that a second click or Enter can't start
            // another login; the finally block re-enables it on both success and failure.
            btLogin.Enabled = false;
            try
            {
                // The credentials are sent with the login request itself, which answers the session.
                ApiHelper.LoginInfo = new LoginInfo { UserId = userId, Password = new Security().HashPassword(txtPassword.Text) };
                ApiHelper.LoginInfo = await ApiHelper.GetAsync<LoginInfo>("api/Users/Login");
                LocalSettings.Instance.UserId = userId;
                await Resources.LoadResources();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
                txtPassword.Focus();
            }
            finally
            {
                btLogin.Enabled = true;
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtUserId = new TextBox();
            this.label2 = new Label();
            this.txtPassword = new TextBox();
            this.btLogin = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(40, 34);
            this.label1.Name = "label1";
            this.label1.Text = "用户名：";
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new Point(100, 30);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new Size(150, 21);
            this.txtUserId.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(40, 68);
            this.label2.Name = "label2";
            this.label2.Text = "密  码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(100, 64);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(150, 21);
            this.txtPassword.TabIndex = 2;
            // 
            // btLogin
            // 
            this.btLogin.Location = new Point(70, 108);
            this.btLogin.Name = "btLogin";
            this.btLogin.Size = new Size(75, 23);
            this.btLogin.TabIndex = 3;
            this.btLogin.Text = "登录";
            this.btLogin.Click += new EventHandler(this.btLogin_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(160, 108);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "取消";
            // 
            // Login
            // 
            this.AcceptButton = this.btLogin;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(300, 160);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btLogin);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.Text = "登录 - " + AppUtility.ProductName;
            this.Shown += new EventHandler(this.Login_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
