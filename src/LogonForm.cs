/*
 * Collects a user name and password and returns them through two getters. OK closes it with
 * DialogResult OK without checking the input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Log-in dialog. It only collects the user name and password; MainForm checks them.
    /// </summary>
    public class LogonForm : Form
    {
        public LogonForm(string lastUserName, ConnectionMgr connMgr)
        {
            InitializeComponent();
            tbUserName.Text = lastUserName;
            // When a remembered user name is filled in, focus starts on the password box.
            if (tbUserName.Text.Length > 0)
            {
                ActiveControl = tbPwd;
            }
        }

        public string GetUserName()
        {
            return tbUserName.Text;
        }

        public string GetPwd()
        {
            return tbPwd.Text;
        }

        #region Designer

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbUserName = new TextBox();
            this.tbPwd = new TextBox();
            this.bOK = new Button();
            this.bCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "User name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Password:";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new Point(90, 12);
            this.tbUserName.MaxLength = 128;
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new Size(200, 20);
            this.tbUserName.TabIndex = 0;
            // 
            // tbPwd
            // 
            this.tbPwd.Location = new Point(90, 38);
            this.tbPwd.MaxLength = 128;
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.PasswordChar = '*';
            this.tbPwd.Size = new Size(200, 20);
            this.tbPwd.TabIndex = 1;
            // 
            // bOK
            // 
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new Point(134, 72);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(215, 72);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // LogonForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(304, 107);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.tbPwd);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogonForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Log in";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private Label label2;
        private TextBox tbUserName;
        private TextBox tbPwd;
        private Button bOK;
        private Button bCancel;

        #endregion
    }
}
