/*
 * Tests the main window through Ui, which reaches its private controls and handlers and answers
 * the dialogs they open. Start shows the window while a Ui.Run timer fills the log-in dialog
 * raised during Show, and it adds the message boxes to the caller's list. The tests then read the
 * status labels and whether miCompPers is enabled to tell a session from none. One test runs the
 * program's executable in a separate AppDomain, passing the user name in and the saved setting out
 * through domain data, since the two domains share no static state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Xunit;

namespace lorvimex.Tests
{
    public class MainFormTests
    {
        /// <summary>Shows the main window; the log-in dialog it offers gets the given name.</summary>
        internal static MainForm Start(string userName, string pwd, List<string> seen)
        {
            MainForm main = new MainForm();
            seen.AddRange(Ui.Run(() => main.Show(), DialogResult.OK, f =>
            {
                Ui.Set(f, "tbUserName", userName);
                Ui.Set(f, "tbPwd", pwd);
                // A null name cancels the dialog, which the window answers with the "User is not
                // logged in" box that StartResolvesConnectsAndOffersLogIn expects.
                f.DialogResult = userName == null ? DialogResult.Cancel : DialogResult.OK;
            }));
            return main;
        }

        [Fact]
        public void StartResolvesConnectsAndOffersLogIn()
        {
            List<string> seen = new List<string>();
            MainForm main = Start(null, null, seen);
            try
            {
                Assert.Equal("Connected.", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1").Text);
                Assert.Matches(@"^users: \d+$", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel3").Text);
                Assert.Equal(new[] { "Information: User is not logged in" }, seen);
                Assert.False(Ui.Get<ToolStripMenuItem>(main, "miCompPers").Enabled);
            }
            finally { main.Close(); }

            // Unresolved connection data leave the window without a session or connections, as
            // one whose Load has not run: Log in then only says so.
            Assert.Equal(new[] { "Information: User is not logged in" },
                Ui.Run(() => Ui.Click(new MainForm(), "miLogin_Click"), DialogResult.OK, f => f.DialogResult = DialogResult.OK));
        }

        [Fact]
        public void LogInAndLogOut()
        {
            string name = Db.NewUser(Db.Connect());
            List<string> seen = new List<string>();
            MainForm main = Start(name, "pw", seen);
            try
            {
                Assert.Empty(seen);
                Assert.Equal("user: " + name, Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel2").Text);
                // miCompPers is enabled only while a session exists: it is off before log-in and
                // after log-out.
                Assert.True(Ui.Get<ToolStripMenuItem>(main, "miCompPers").Enabled);

                seen = Ui.Run(() => Ui.Click(main, "miLogout_Click"));
                Assert.Equal(new[] { "Information: User is logged out" }, seen);
                Assert.False(Ui.Get<ToolStripMenuItem>(main, "miCompPers").Enabled);
            }
            finally { main.Close(); }
        }

        /// <summary>
        /// Starts the program in a domain of its own, as Mono runs it (its settings come from
        /// lorvimex.exe.config), logs in and exits; the next start reads the name that was saved.
        /// </summary>
        [Fact]
        public void LastUserNameLastsToTheNextStart()
        {
            string name = Db.NewUser(Db.Connect());
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lorvimex.exe");
            // The new domain reads its settings from the executable's own config file, so what the
            // program saves and what ReadSavedUserName reads both go through that file, not the
            // test host's.
            AppDomain program = AppDomain.CreateDomain("lorvimex", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = exe + ".config" });
            program.SetData("name", name);
            // The timer is started inside the program domain before ExecuteAssembly, so it is
            // already running when the program opens its log-in dialog; ExecuteAssembly returns
            // once that timer closes the main window.
            program.DoCallBack(AnswerLogIn);
            program.ExecuteAssembly(exe);
            // Runs in the program domain too, so Ui.Setting there loads the settings from the same
            // config file.
            program.DoCallBack(ReadSavedUserName);
            Assert.Equal(name, program.GetData("saved"));
            AppDomain.Unload(program);
        }

        /// <summary>Logs in with the user "name" when the log-in dialog opens, then closes the main window.</summary>
        static void AnswerLogIn()
        {
            // Every 50 ms a tick looks for a visible modal form: a LogonForm gets the name from
            // domain data and "pw", and it or any other dialog is accepted with OK; a tick that
            // finds none stops the timer and closes the first open form, which ends the program.
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible)
                    {
                        if (f is LogonForm)
                        {
                            Ui.Set(f, "tbUserName", (string)AppDomain.CurrentDomain.GetData("name"));
                            Ui.Set(f, "tbPwd", "pw");
                        }
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                t.Stop();
                Application.OpenForms[0].Close();
            };
            t.Start();
        }

        /// <summary>
        /// Ui.Setting builds a new settings object, so the value comes from what the program saved
        /// before exit, not from an instance it held.
        /// </summary>
        static void ReadSavedUserName() { AppDomain.CurrentDomain.SetData("saved", Ui.Setting("m_lastUserName")); }

        [Fact]
        public void LogInResultCodes()
        {
            ConnectionMgr cm = Db.Connect();
            string name = Db.NewUser(cm);
            List<string> seen = new List<string>();
            MainForm main = Start(name, "pw", seen);
            // A second log-in with a wrong password on the open window shows the error, then "not
            // logged in", and leaves miCompPers disabled, so the earlier session is gone too.
            seen.AddRange(Ui.Run(() => Ui.Click(main, "miLogin_Click"), DialogResult.OK, f => { Ui.Set(f, "tbUserName", name); Ui.Set(f, "tbPwd", "wrong"); f.DialogResult = DialogResult.OK; }));
            Assert.Equal(new[] { "Error: Wrong username or password", "Information: User is not logged in" }, seen);
            Assert.False(Ui.Get<ToolStripMenuItem>(main, "miCompPers").Enabled);
            main.Close();

            // Locks the account directly in the table through the connection used outside
            // transactions, bypassing the program.
            NpgsqlCommand block = new NpgsqlCommand("UPDATE \"DATA-KATALOG\".users SET is_locked = true WHERE user_name = @n", cm.GetConnection(false, -1));
            block.Parameters.AddWithValue("n", name);
            block.ExecuteNonQuery();
            seen.Clear();
            Start(name, "pw", seen).Close();
            Assert.Equal(new[] { "Warning: Account is blocked", "Information: User is not logged in" }, seen);

            // With 0.05 in place of the 0.1 that Db.Logon passes, logging on a fresh account
            // returns -3.
            Assert.Equal(-3, new SysConn().Logon(Db.NewUser(cm), "pw", cm, 0.05f));
        }

        [Fact]
        public void ConnectionDataHash()
        {
            object[] args = { "10", null };
            // The non-public instance flags pick the form's own two-parameter GetHashCode rather
            // than object.GetHashCode; Invoke writes the second parameter's value back into
            // args[1].
            System.Reflection.MethodInfo hash = typeof(MainForm).GetMethod("GetHashCode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Assert.True((bool)hash.Invoke(new MainForm(), args));
            Assert.Equal("344064", args[1]);    // 1 * 2^18 + 5 * 2^14: a 0 counts as 5
            args = new object[] { "", null };
            Assert.False((bool)hash.Invoke(new MainForm(), args));
        }

        [Fact]
        public void AboutWindowListAndExit()
        {
            string name = Db.NewUser(Db.Connect());
            MainForm main = Start(name, "pw", new List<string>());
            string about = null;
            Ui.Run(() => Ui.Click(main, "miAbout_Click"), DialogResult.OK, f => { about = Ui.Get<Label>(f, "lblProduct").Text; f.Close(); });
            Assert.Equal("data-katalog 0.1", about);

            Ui.Click(main, "miSearch_Click");
            Ui.Click(main, "miCompPers_Click");
            Assert.Equal(2, main.MdiChildren.Length);
            ToolStripMenuItem window = Ui.Get<ToolStripMenuItem>(main, "miWindow");
            // The MDI window list is filled when the drop-down opens, so it is shown before its
            // items are read.
            window.ShowDropDown();
            Assert.Contains(window.DropDownItems.Cast<ToolStripItem>(), i => i.Text.Contains(main.MdiChildren[0].Text));
            window.HideDropDown();

            ConnectionMgr cm = Ui.Get<ConnectionMgr>(main, "m_connMgr");
            Ui.Click(main, "miExit_Click");
            Assert.False(Ui.Get<SysConn>(main, "m_sysConn").IsConnected());
            // After exit every connection in the manager's private list is closed and the session
            // reports not connected.
            foreach (NpgsqlConnection c in Ui.Get<ArrayList>(cm, "m_connList"))
                Assert.Equal(ConnectionState.Closed, c.State);
        }
    }
}
