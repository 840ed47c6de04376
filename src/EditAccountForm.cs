/*
 * Shows the user record passed in and lets the user change only the email and note, with the user
 * name and scores read-only. The changes are written back through the data module on the caller's
 * connection. The dialog returns OK only after a successful update; Cancel or Escape return Cancel
 * without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Edits the logged-in user's account. The caller has locked the record in transaction
    /// m_connNo and commits it when the dialog returns OK.
    /// </summary>
    public class EditAccountForm : Form
    {
        private SysUserDataMod m_dm;
        private SysUser m_user;
        private int m_connNo;

        public EditAccountForm(SysUserDataMod dm, SysUser user, int connNo)
        {
            InitializeComponent();
            m_dm = dm;
            m_user = user;
            m_connNo = connNo;

            tbUserName.Text = m_user.m_userName;
            tbEmail.Text = m_user.m_email;
            tbNote.Text = m_user.m_note;
            tbScores.Text = m_user.m_scores.ToString();
        }

        /// <summary>
        /// Enter also lands here because bOK is the AcceptButton. bOK has no DialogResult of its
        /// own, so the dialog closes only when DialogResult is set after a successful update.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            if (tbEmail.Text.Length == 0)
            {
                MessageBox.Show("Email can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_user.m_email = tbEmail.Text;
            m_user.m_note = tbNote.Text;

            // m_user is already changed at this point. On failure the dialog stays open with the
            // edited object, and the user can retry or cancel.
            if (m_dm.UpdateUser(m_user, true, m_connNo))
            {
                MessageBox.Show("Account updated successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Account not updated", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            this.tbEmail = new TextBox();
            this.tbNote = new TextBox();
            this.tbScores = new TextBox();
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Note:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 141);
            this.label4.Name = "label4";
            this.label4.Text = "Scores:";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new Point(90, 12);
            this.tbUserName.MaxLength = 128;
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.ReadOnly = true;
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
            // tbNote
            // 
            this.tbNote.AcceptsReturn = true;
            this.tbNote.Location = new Point(90, 64);
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.ScrollBars = ScrollBars.Vertical;
            this.tbNote.Size = new Size(240, 60);
            this.tbNote.TabIndex = 2;
            // 
            // tbScores
            // 
            this.tbScores.Location = new Point(90, 138);
            this.tbScores.Name = "tbScores";
            this.tbScores.ReadOnly = true;
            this.tbScores.Size = new Size(80, 20);
            this.tbScores.TabStop = false;
            // 
            // bOK
            // 
            this.bOK.Location = new Point(174, 172);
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
            this.bCancel.Location = new Point(255, 172);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // EditAccountForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(344, 207);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.tbScores);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditAccountForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit account";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox tbUserName;
        private TextBox tbEmail;
        private TextBox tbNote;
        private TextBox tbScores;
        private Button bOK;
        private Button bCancel;

        #endregion
    }
}
