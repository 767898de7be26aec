/*
 * A password-change dialog. The constructor shows the logged-in user id from ApiHelper.LoginInfo
 * in a read-only box. The submit button checks the three password boxes, hashes the old and new
 * passwords with Security.HashPassword, and passes both hashes to UpdatePasswod. UpdatePasswod
 * posts them to the server and, on a non-empty reply, stores that reply in
 * ApiHelper.LoginInfo.Password and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiniERP.App_Helper;


namespace MiniERP.Account
{
    public class AlterPassword : FormBase
    {
        public AlterPassword()
        {
            InitializeComponent();
            // ApiHelper.LoginInfo must already be set when the form is built; the box is
            // read-only, so the user id is shown but never edited.
            this.txtUserId.Text = ApiHelper.LoginInfo.UserId;

        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (this.txtNewPassword.Text != this.txtNewPassword2.Text)
            {
                AppUtility.MessageBoxInformation("两次密码输入不一致！");
                return;
            }
            String pwd = this.txtOldPassword.Text;
            String pwd1 = txtNewPassword.Text;
            if (String.IsNullOrEmpty(pwd))
            {
                AppUtility.MessageBoxInformation("原始密码不能为空。");
                this.txtOldPassword.Focus();
                return;
            }
            // The length is checked on the plain text before hashing, so "abc" is rejected and
            // "abcd" passes; an empty box fails here as well.
            if (pwd1.Length < 4)
            {
                AppUtility.MessageBoxInformation("新密码长度不能少于4个字符。");
                this.txtNewPassword.Focus();
                return;
            }
            if (this.txtNewPassword.Text != this.txtNewPassword2.Text)
            {
                AppUtility.MessageBoxInformation("两次密码输入不一致。");
                this.txtOldPassword.Focus();
                return;
            }
            var security = new Security();
            // Only hashes leave this method; the plain-text passwords are never passed to
            // UpdatePasswod.
            this.UpdatePasswod(security.HashPassword(pwd), security.HashPassword(pwd1));
        }

        /// <summary>
        /// The click handler does not await this call and returns before the request finishes, so
        /// every error is reported only by the catch block below.
        /// </summary>
        public async void UpdatePasswod(String oldPassword, String newPassword)
        {
            try
            {
                // The hashes go in the request body, so they stay out of server and proxy logs.
                var response = await ApiHelper.PostAsync(new { oldPassword, newPassword }, "api/Users/UpdatePassword", false);
                // On a non-success status the response is shown to the user and the form stays
                // open.
                if (!response.IsSuccessStatusCode)
                {
                    ApiHelper.MessageBox(response);
                    return;
                }
                var password = await ApiHelper.GetResponseMessage<String>(response);
                // A success status with a null or empty body is treated as a rejected old
                // password.
                if (String.IsNullOrEmpty(password))
                {
                    AppUtility.MessageBoxInformation("修改失败，请确保原始密码是否正确。");
                }
                else
                {
                    // The session's stored password is replaced with the server's returned value.
                    ApiHelper.LoginInfo.Password = password;
                    AppUtility.MessageBoxInformation("修改成功。");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Network or parsing failures land here; the error is shown and the form stays
                // open.
                AppUtility.MessageBoxError(ex);
            }
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.TextBox txtOldPassword;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.TextBox txtNewPassword2;
        private System.Windows.Forms.Button btnSubmit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// AcceptButton is set to btnSubmit, so pressing Enter anywhere in the form runs
        /// btnSubmit_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.txtNewPassword2 = new System.Windows.Forms.TextBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "原密码：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "新密码：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "确认密码：";
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new System.Drawing.Point(85, 34);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.ReadOnly = true;
            this.txtUserId.Size = new System.Drawing.Size(135, 21);
            this.txtUserId.TabIndex = 1;
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(85, 67);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(135, 21);
            this.txtOldPassword.TabIndex = 2;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(85, 100);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(135, 21);
            this.txtNewPassword.TabIndex = 3;
            // 
            // txtNewPassword2
            // 
            this.txtNewPassword2.Location = new System.Drawing.Point(85, 133);
            this.txtNewPassword2.Name = "txtNewPassword2";
            this.txtNewPassword2.PasswordChar = '*';
            this.txtNewPassword2.Size = new System.Drawing.Size(135, 21);
            this.txtNewPassword2.TabIndex = 4;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(109, 174);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "更新";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // AlterPassword
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 222);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.txtNewPassword2);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(280, 260);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(280, 260);
            this.Name = "AlterPassword";
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
