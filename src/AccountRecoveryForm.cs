/*
 * Looks up an account from a user name, an e-mail or both by passing them to the data module's
 * RecoverUser inside a transaction the dialog opens itself. A found account commits and closes the
 * dialog with OK. A miss rolls back and leaves the dialog open for another try, while Cancel
 * closes it without a lookup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Looks up an account by user name, e-mail or both.
    /// </summary>
    public class AccountRecoveryForm : Form
    {
        private SysUserDataMod m_dm;

        public AccountRecoveryForm(ConnectionMgr connMgr)
        {
            InitializeComponent();
            m_dm = new SysUserDataMod(connMgr);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Only fully empty fields are refused; a field holding just spaces counts as filled.
            if (tbUserName.Text.Length == 0 && tbEmail.Text.Length == 0)
            {
                MessageBox.Show("User name and email can't both be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The number from BeginTrans must reach RecoverUser and then Commit or Rollback, and
            // each branch ends the transaction once.
            int trId = m_dm.BeginTrans();
            if (m_dm.RecoverUser(tbUserName.Text, tbEmail.Text, true, trId))
            {
                m_dm.Commit(trId);
                MessageBox.Show("Account found", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                m_dm.Rollback(trId);
                MessageBox.Show("Account not found", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Designer

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbUserName = new TextBox();
            this.tbEmail = new TextBox();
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
            this.label2.Text = "Email:";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new Point(90, 12);
            this.tbUserName.MaxLength = 128;
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new Size(240, 20);
            this.tbUserName.TabIndex = 0;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new Point(90, 38);
            this.tbEmail.MaxLength = 128;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new Size(240, 20);
            this.tbEmail.TabIndex = 1;
            // 
            // bOK
            // 
            this.bOK.Location = new Point(174, 72);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(255, 72);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // AccountRecoveryForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(344, 107);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountRecoveryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Account recovery";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private Label label2;
        private TextBox tbUserName;
        private TextBox tbEmail;
        private Button bOK;
        private Button bCancel;

        #endregion
    }
}
