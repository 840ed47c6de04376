/*
 * Starts a database client as an MDI container: on load it asks a SOAP service for connection
 * data, answering its init string with a code computed by GetHashCode, then builds a ConnectionMgr
 * and SysConn, connects and prompts for logon. A successful logon enables the session menu items,
 * whose handlers open modal dialogs or MDI child grids that all share the same m_connMgr and read
 * the current user from m_sysConn. Logoff and closing end the session before the connection is
 * released.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

namespace lorvimex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passed to SysConn.Logon; a result of -3 from that call is reported to the user as an
        /// obsolete client version.
        /// </summary>
        private const float m_internalVersionNo = 0.1f;

        /// <summary>
        /// Created in MainForm_Load only after connection data resolves, and null otherwise; every
        /// dialog, grid form and data module opened here receives this same instance.
        /// </summary>
        private ConnectionMgr m_connMgr = null;
        /// <summary>
        /// Holds the logged-in session; menu handlers read the current user's id and name from it.
        /// </summary>
        private SysConn m_sysConn = null;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the five out values from the SOAP service: it fetches an init string, derives a
        /// code from it with GetHashCode and sends both back. Returns false when no code can be
        /// derived, when the service returns false, or when any exception occurs (shown in a
        /// message box). The out values start empty, so callers always receive strings.
        /// </summary>
        private bool GetConnectionData(out string user, out string pwd, out string db, out string server, out string port)
        {
            bool bRes = false;
            user = "";
            pwd = "";
            db = "";
            server = "";
            port = "";
            
            //
            // Get connection data from the resolving service
            try
            {
                ResolveConnDataReference.ResolveConnDataSoapClient client = new ResolveConnDataReference.ResolveConnDataSoapClient();
                string initStr = client.GetInitString();
                string hashStr = "";
                // An empty init string makes GetHashCode return false, so the service is not asked
                // for connection data.
                if (GetHashCode(initStr, out hashStr))
                {
                    bRes = client.GetConnectionData(initStr, hashStr, out user, out pwd, out db, out server, out port);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("MainForm::GetConnectionData\n\n" + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return bRes;
        }

        /// <summary>
        /// Reads each character as a decimal digit, looks up an exponent in digitPower and adds
        /// 2^exponent times the digit; the sum does not depend on character order. A zero digit
        /// counts as 5. Example "30": 3*2^16 = 196608 plus 5*2^14 = 81920 gives "278528". A
        /// non-digit character makes Convert.ToInt16 throw, and the exception reaches the caller's
        /// catch.
        /// </summary>
        private bool GetHashCode(string srcString, out string code)
        {
            code = "";

            if (srcString.Length == 0)
                return false;

            ArrayList digitPower = new ArrayList();
            digitPower.Add(0);
            digitPower.Add(18);
            digitPower.Add(17);
            digitPower.Add(16);
            digitPower.Add(15);
            digitPower.Add(14);
            digitPower.Add(13);
            digitPower.Add(12);
            digitPower.Add(11);
            digitPower.Add(10);

            ulong hash = 0;

            char c;
            int digit, power;
            double dw;
            for (int i = 0; i < srcString.Length; i ++)
            {
                c = srcString[i];
                digit = Convert.ToInt16(c.ToString());
                if (digit == 0) digit = 5;
                // After the zero substitution, digit is always 1 to 9.
                power = (int)digitPower[digit];
                dw = power;
                hash += (ulong)(Math.Pow(2, dw) * digit);
            }

            code = hash.ToString();
            return true;
        }

        /// <summary>
        /// Runs when the form loads: it resolves connection data, builds the connection manager and
        /// session, connects, prompts for logon, then stores the server's maximum upload image size
        /// in user settings. If resolving fails, nothing else is created, and m_connMgr and
        /// m_sysConn stay null.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            string user = "", pwd = "", db = "", server = "", port = "";

            try
            {
                toolStripStatusLabel1.Text = "Resolving...";
                // Repaints the status strip now, because the blocking service call that follows
                // would otherwise keep the new text from showing.
                statusStrip1.Refresh();

                if (GetConnectionData(out user, out pwd, out db, out server, out port))
                {
                    // A non-numeric port makes Convert.ToInt32 throw; the catch below reports it.
                    m_connMgr = new ConnectionMgr(user, pwd, db, server, Convert.ToInt32(port));
                    m_sysConn = new SysConn();

                    ConnectDB();
                    Logon();

                    //
                    // Get maximum image size allowed for uploading into database
                    WorldMsgDataMod modWorldMsg = new WorldMsgDataMod(m_connMgr);
                    int maxImageSize = 0;
                    if (modWorldMsg.GetMaxUploadImageSize(out maxImageSize))
                    {
                        // If the lookup fails, the setting keeps its previous value.
                        Properties.Settings.Default.m_maxUploadImageSize = maxImageSize;
                    }
                }
                else
                {
                    toolStripStatusLabel1.Text = "Not resolved!";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("MainForm::MainForm_Load\n\n" + ex.Message, "Error", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

        }

        /// <summary>
        /// Opens connections through m_connMgr and reports progress in the first status label. On
        /// success it appends the registered user count to the third label, so "users:" becomes,
        /// for example, "users: 42". Returns true only when InitConnections succeeds; the finally
        /// block restores the cursor even if that call throws.
        /// </summary>
        private bool ConnectDB()
        {
            bool bRes = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                toolStripStatusLabel1.Text = "Connecting...";
                statusStrip1.Refresh();

                if (m_connMgr.InitConnections())
                {
                    string version = "";
                    m_connMgr.GetVersion(out version);
                    toolStripStatusLabel1.Text = "Connected.";
                    //
                    // Get number of users registered in the system
                    try
                    {
                        SysUserDataMod modSysUser = new SysUserDataMod(m_connMgr);
                        int regUsers = modSysUser.GetRegUsersNo();
                        toolStripStatusLabel3.Text = toolStripStatusLabel3.Text + " " + regUsers.ToString();
                    }
                    catch (Exception)
                    { }

                    bRes = true;
                }
                else
                {
                    toolStripStatusLabel1.Text = "Not connected!";
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return bRes;
        }


        /// <summary>
        /// Called while the form closes; the null check covers the case where connection data never
        /// resolved.
        /// </summary>
        private void DisconnectDB()
        {
            if (m_connMgr != null)
                m_connMgr.Logoff();

            toolStripStatusLabel1.Text = "";
        }


        /// <summary>
        /// Shows the logon dialog prefilled with the last user name that logged in successfully. On
        /// OK it ends any active session first, then logs in. Result codes: 1 is success, -1 wrong
        /// credentials, -2 blocked account, -3 obsolete version. Every result other than 1 also
        /// shows "User is not logged in", including 0, which is what logged keeps when m_sysConn is
        /// null.
        /// </summary>
        private void Logon()
        {
            string lastUserName = Properties.Settings.Default.m_lastUserName;

            LogonForm dlg = new LogonForm(lastUserName, m_connMgr);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                //
                // First log out
                if (m_sysConn != null && m_sysConn.IsConnected() && m_sysConn.Logoff(m_connMgr))
                {
                    toolStripStatusLabel2.Text = "";

                    //
                    // Disable MyObjects menu
                    EnableMyObjectsMenu(false);
                }

                //
                // Log in
                string userName = dlg.GetUserName();
                string pwd = dlg.GetPwd();
                int logged = 0;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (m_sysConn != null)
                        logged = m_sysConn.Logon(userName, pwd, m_connMgr, m_internalVersionNo);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

                if (logged == -1)
                {
                    MessageBox.Show("Wrong username or password", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                if (logged == -2)                {
                    MessageBox.Show("Account is blocked", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (logged == -3)
                {
                    MessageBox.Show("You are using obsolete version. Please install the new one.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            
                if (logged != 1)
                    MessageBox.Show("User is not logged in", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                if (logged == 1)
                {
                    // Saved only on success, so the next logon dialog is prefilled with the last
                    // user who actually logged in.
                    Properties.Settings.Default.m_lastUserName = userName;
                    Properties.Settings.Default.Save();

                    // From here on the shared connection manager carries the logged-in user's
                    // name.
                    m_connMgr.SetUserName(userName);
                    toolStripStatusLabel2.Text = "user: " + userName;

                    //
                    // Enable MyObjects menu
                    EnableMyObjectsMenu(true);
                }
            }
            else
            {
                MessageBox.Show("User is not logged in", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// These items start disabled in the designer; Logon turns them on after success and Logoff
        /// turns them off.
        /// </summary>
        private void EnableMyObjectsMenu(bool enabled)
        {
            miEditAccount.Enabled = enabled;
            miChangePassword.Enabled = enabled;

            miCompPers.Enabled = enabled;
            miWorldMsgs.Enabled = enabled;
            miSearch.Enabled = enabled;
            miBrowseViews.Enabled = enabled;
        }


        /// <summary>
        /// Does nothing when no session is active. Otherwise it ends the session; on success it
        /// clears the user label and disables the session menus, and on failure it only shows a
        /// warning.
        /// </summary>
        private void Logoff()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (m_sysConn != null && m_sysConn.IsConnected())
                {
                    if (m_sysConn.Logoff(m_connMgr))
                    {
                        toolStripStatusLabel2.Text = "";

                        //
                        // Disable MyObjects menu
                        EnableMyObjectsMenu(false);

                        MessageBox.Show("User is logged out", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        MessageBox.Show("Error by log out", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        private void miLogout_Click(object sender, EventArgs e)
        {
            Logoff();
        }

        private void miLogin_Click(object sender, EventArgs e)
        {
            Logon();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ends any active session, then releases the database through DisconnectDB; closing is
        /// never cancelled here.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (m_sysConn != null && m_sysConn.IsConnected())
                {
                    m_sysConn.Logoff(m_connMgr);
                }

                DisconnectDB();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Runs without a logged-in user, so it gets only the shared connection manager.
        /// </summary>
        private void miCreateAccount_Click(object sender, EventArgs e)
        {
            
            CreateAccountForm dlg = new CreateAccountForm(m_connMgr);
            dlg.ShowDialog();
        }

        private void miChangePassword_Click(object sender, EventArgs e)
        {
            string userName = "";

            // With no session object, the dialog receives an empty user name.
            if (m_sysConn != null)
                userName = m_sysConn.GetUser().m_userName;

            ChangePwdForm dlg = new ChangePwdForm(m_connMgr, userName);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Edits the account inside one transaction: the current user's row is selected under trId,
        /// and the module, row and transaction id go to the dialog. OK commits and anything else
        /// rolls back, as does a failed select, so every path ends the transaction.
        /// </summary>
        private void miEditAccount_Click(object sender, EventArgs e)
        {
            SysUser sysUser = new SysUser();

            if (m_sysConn != null)
                sysUser.m_userId = m_sysConn.GetUser().m_userId;

            SysUserDataMod modSysUser = new SysUserDataMod(m_connMgr);
            int trId = modSysUser.BeginTrans();

            if (modSysUser.SelectUser(sysUser, true, true, trId))
            {
                EditAccountForm dlg = new EditAccountForm(modSysUser, sysUser, trId);
                DialogResult dr = dlg.ShowDialog();

                if (dr == DialogResult.OK)
                    modSysUser.Commit(trId);
                else
                    modSysUser.Rollback(trId);
            }
            else
            {
                modSysUser.Rollback(trId);
            }
        }

        private void miAccountRecovery_Click(object sender, EventArgs e)
        {
            AccountRecoveryForm dlg = new AccountRecoveryForm(m_connMgr);

            dlg.ShowDialog();
        }

        /// <summary>
        /// Reads the user id straight from m_sysConn, which is set whenever Logon has enabled this
        /// item. The companies-and-persons grid opens as an MDI child.
        /// </summary>
        private void miCompPers_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int userId = m_sysConn.GetUser().m_userId;
                MyCompPersonGridForm form = new MyCompPersonGridForm(this, m_connMgr, userId);
                // As an MDI child, the window stays inside this form and is listed under the
                // Window menu, which is the menu strip's MdiWindowListItem.
                form.MdiParent = this;
                form.Show();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern as miCompPers_Click, opening the world messages grid for the current user.
        /// </summary>
        private void miWorldMsgs_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int userId = m_sysConn.GetUser().m_userId;
                MyWorldMsgGridForm form = new MyWorldMsgGridForm(this, m_connMgr, userId);
                form.MdiParent = this;
                form.Show();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern, opening the search grid for the current user.
        /// </summary>
        private void miSearch_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int userId = m_sysConn.GetUser().m_userId;
                SearchGridForm form = new SearchGridForm(this, m_connMgr, userId);
                form.MdiParent = this;
                form.Show();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern, opening the views browser for the current user.
        /// </summary>
        private void miBrowseViews_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int userId = m_sysConn.GetUser().m_userId;
                BrowseViewsForm form = new BrowseViewsForm(this, m_connMgr, userId);
                form.MdiParent = this;
                form.Show();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Modal and independent of any session or connection.
        /// </summary>
        private void miAbout_Click(object sender, EventArgs e)
        {
            AboutForm dlg = new AboutForm();
            dlg.ShowDialog();
        }
    }
}
