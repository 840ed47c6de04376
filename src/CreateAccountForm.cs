/*
 * Registers a new account: the dialog collects user name, password, email and note, checks the
 * required fields, and passes a filled SysUser to SysUserDataMod.CreateNewUser inside a
 * transaction that is committed on success and rolled back otherwise. The availability link only
 * asks CheckUserAvail about the typed name and shows the answer. OK does not call CheckUserAvail,
 * so the name need not have been checked before creation is tried. The dialog closes with OK only
 * after a commit, and on failure it stays open with its entries kept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Registers a new user account, with a check whether the user name is still free.
    /// </summary>
    public class CreateAccountForm : Form
    {
        private SysUserDataMod m_dm;

        public CreateAccountForm(ConnectionMgr connMgr)
        {
            InitializeComponent();
            m_dm = new SysUserDataMod(connMgr);
        }

        /// <summary>
        /// A blank name is refused before any query. The answer is only shown and not stored, so it
        /// has no effect on a later OK.
        /// </summary>
        private void llCheckAvail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (tbUserName.Text.Length == 0)
            {
                MessageBox.Show("User name can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (m_dm.CheckUserAvail(tbUserName.Text))
            {
                MessageBox.Show("User name '" + tbUserName.Text + "' is available", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("User name '" + tbUserName.Text + "' is not available", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The checks stop at the first failure, in the order name, password, repeated password,
        /// email. The note may stay empty.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            if (tbUserName.Text.Length == 0)
            {
                MessageBox.Show("User name can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (tbPwd.Text.Length == 0)
            {
                MessageBox.Show("Password can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (tbPwd.Text != tbPwd2.Text)
            {
                MessageBox.Show("Passwords don't match", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (tbEmail.Text.Length == 0)
            {
                MessageBox.Show("Email can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The fields are copied exactly as typed, with no trimming, so a name entered as "bob
            // " is sent with its trailing space.
            SysUser user = new SysUser();
            user.m_userName = tbUserName.Text;
            user.m_pwd = tbPwd.Text;
            user.m_email = tbEmail.Text;
            user.m_note = tbNote.Text;

            // The same id must reach CreateNewUser and then exactly one of Commit or Rollback.
            int trId = m_dm.BeginTrans();
            if (m_dm.CreateNewUser(user, true, trId))
            {
                m_dm.Commit(trId);
                MessageBox.Show("Account created successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                m_dm.Rollback(trId);
                MessageBox.Show("Account not created", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Designer

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.tbUserName = new TextBox();
            this.llCheckAvail = new LinkLabel();
            this.tbPwd = new TextBox();
            this.tbPwd2 = new TextBox();
            this.tbEmail = new TextBox();
            this.tbNote = new TextBox();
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
            this.label2.Location = new Point(12, 63);
            this.label2.Name = "label2";
            this.label2.Text = "Password:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 89);
            this.label3.Name = "label3";
            this.label3.Text = "Repeat password:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 115);
            this.label4.Name = "label4";
            this.label4.Text = "Email:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 141);
            this.label5.Name = "label5";
            this.label5.Text = "Note:";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new Point(110, 12);
            this.tbUserName.MaxLength = 128;
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new Size(240, 20);
            this.tbUserName.TabIndex = 0;
            // 
            // llCheckAvail
            // 
            this.llCheckAvail.AutoSize = true;
            this.llCheckAvail.Location = new Point(107, 36);
            this.llCheckAvail.Name = "llCheckAvail";
            this.llCheckAvail.TabIndex = 1;
            this.llCheckAvail.TabStop = true;
            this.llCheckAvail.Text = "Check availability";
            this.llCheckAvail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llCheckAvail_LinkClicked);
            // 
            // tbPwd
            // 
            this.tbPwd.Location = new Point(110, 60);
            this.tbPwd.MaxLength = 128;
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.PasswordChar = '*';
            this.tbPwd.Size = new Size(240, 20);
            this.tbPwd.TabIndex = 2;
            // 
            // tbPwd2
            // 
            this.tbPwd2.Location = new Point(110, 86);
            this.tbPwd2.MaxLength = 128;
            this.tbPwd2.Name = "tbPwd2";
            this.tbPwd2.PasswordChar = '*';
            this.tbPwd2.Size = new Size(240, 20);
            this.tbPwd2.TabIndex = 3;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new Point(110, 112);
            this.tbEmail.MaxLength = 128;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new Size(240, 20);
            this.tbEmail.TabIndex = 4;
            // 
            // tbNote
            // 
            this.tbNote.AcceptsReturn = true;
            this.tbNote.Location = new Point(110, 138);
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.ScrollBars = ScrollBars.Vertical;
            this.tbNote.Size = new Size(240, 60);
            this.tbNote.TabIndex = 5;
            // 
            // bOK
            // 
            this.bOK.Location = new Point(194, 210);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(275, 210);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // CreateAccountForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(364, 245);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.llCheckAvail);
            this.Controls.Add(this.tbPwd);
            this.Controls.Add(this.tbPwd2);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateAccountForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Create account";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox tbUserName;
        private LinkLabel llCheckAvail;
        private TextBox tbPwd;
        private TextBox tbPwd2;
        private TextBox tbEmail;
        private TextBox tbNote;
        private Button bOK;
        private Button bCancel;

        #endregion
    }
}
