/*
 * Lets the logged-in user replace their password: the click handler checks that the old and new
 * entries are filled and that both new entries match, then calls SysUserDataMod.ChangeUserPwd
 * inside a transaction it opens itself. The user name comes from the constructor and sits in a
 * read-only box, so only the password fields can be edited. A successful change commits and closes
 * the dialog with OK; a failed one rolls back and leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Changes the logged-in user's password after checking the old one.
    /// </summary>
    public class ChangePwdForm : Form
    {
        private SysUserDataMod m_dm;

        public ChangePwdForm(ConnectionMgr connMgr, string userName)
        {
            InitializeComponent();
            m_dm = new SysUserDataMod(connMgr);
            tbUserName.Text = userName;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (tbOldPwd.Text.Length == 0)
            {
                MessageBox.Show("Old password can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (tbNewPwd.Text.Length == 0)
            {
                MessageBox.Show("New password can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This is an ordinal string comparison, so case and spaces count: "abc" and "abc " are
            // rejected as different.
            if (tbNewPwd.Text != tbNewPwd2.Text)
            {
                MessageBox.Show("New passwords don't match", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The id returned here ties ChangeUserPwd, Commit and Rollback to the same
            // transaction, and each click opens its own.
            int trId = m_dm.BeginTrans();
            if (m_dm.ChangeUserPwd(tbUserName.Text, tbOldPwd.Text, tbNewPwd.Text, true, trId))
            {
                m_dm.Commit(trId);
                MessageBox.Show("Password changed successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                m_dm.Rollback(trId);
                MessageBox.Show("Wrong user name or password", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Designer

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.tbUserName = new TextBox();
            this.tbOldPwd = new TextBox();
            this.tbNewPwd = new TextBox();
            this.tbNewPwd2 = new TextBox();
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
            this.label2.Text = "Old password:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "New password:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Repeat new password:";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new Point(130, 12);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.ReadOnly = true;
            this.tbUserName.Size = new Size(200, 20);
            this.tbUserName.TabStop = false;
            // 
            // tbOldPwd
            // 
            this.tbOldPwd.Location = new Point(130, 38);
            this.tbOldPwd.MaxLength = 128;
            this.tbOldPwd.Name = "tbOldPwd";
            this.tbOldPwd.PasswordChar = '*';
            this.tbOldPwd.Size = new Size(200, 20);
            this.tbOldPwd.TabIndex = 0;
            // 
            // tbNewPwd
            // 
            this.tbNewPwd.Location = new Point(130, 64);
            this.tbNewPwd.MaxLength = 128;
            this.tbNewPwd.Name = "tbNewPwd";
            this.tbNewPwd.PasswordChar = '*';
            this.tbNewPwd.Size = new Size(200, 20);
            this.tbNewPwd.TabIndex = 1;
            // 
            // tbNewPwd2
            // 
            this.tbNewPwd2.Location = new Point(130, 90);
            this.tbNewPwd2.MaxLength = 128;
            this.tbNewPwd2.Name = "tbNewPwd2";
            this.tbNewPwd2.PasswordChar = '*';
            this.tbNewPwd2.Size = new Size(200, 20);
            this.tbNewPwd2.TabIndex = 2;
            // 
            // bOK
            // 
            this.bOK.Location = new Point(174, 124);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(255, 124);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // ChangePwdForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(344, 159);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.tbOldPwd);
            this.Controls.Add(this.tbNewPwd);
            this.Controls.Add(this.tbNewPwd2);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePwdForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox tbUserName;
        private TextBox tbOldPwd;
        private TextBox tbNewPwd;
        private TextBox tbNewPwd2;
        private Button bOK;
        private Button bCancel;

        #endregion
    }
}
