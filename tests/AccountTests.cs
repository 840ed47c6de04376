using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace lorvimex.Tests
{
    public class AccountTests : IDisposable
    {
        readonly ConnectionMgr cm = Db.Connect();
        readonly string name;

        public AccountTests() { name = Db.NewUser(cm); }

        public void Dispose() { cm.Logoff(); }

        int Logon(string user, string pwd) { return new SysConn().Logon(user, pwd, cm, 0.1f); }

        static void Fill(Form f, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2) Ui.Set(f, pairs[i], pairs[i + 1]);
        }

        /// <summary>Presses a dialog's button; its message boxes are answered and kept.</summary>
        static void Press(List<string> seen, Form f, string handler) { seen.AddRange(Ui.Run(() => Ui.Click(f, handler))); }

        /// <summary>Opens a dialog from the menu of a MainForm logged in as user (null: nobody).</summary>
        static void FromMenu(string user, string menu, Action<Form> fill)
        {
            MainForm main = MainFormTests.Start(user, "pw", new List<string>());
            try { Ui.Run(() => Ui.Click(main, menu), DialogResult.OK, fill); }
            finally { main.Close(); }
        }

        [Fact]
        public void CreateAccountFromMenuThenLogOn()
        {
            string user = Db.Fresh();
            List<string> seen = new List<string>();
            FromMenu(null, "miCreateAccount_Click", f =>
            {
                Ui.Set(f, "tbUserName", user);
                Press(seen, f, "llCheckAvail_LinkClicked");
                Fill(f, "tbPwd", "pw", "tbPwd2", "pw", "tbEmail", user + "@example.com");
                Press(seen, f, "bOK_Click");
            });
            Assert.Equal(new[] { "Information: User name '" + user + "' is available", "Information: Account created successfully" }, seen);
            Assert.Equal(1, Logon(user, "pw"));
        }

        [Fact]
        public void EditAccountFromMenuLocksAndCommits()
        {
            string mail = Db.Fresh() + "@example.org", shown = null;
            SysUser u = new SysUser { m_userId = Db.Logon(cm, name) };
            SysUserDataMod dm = new SysUserDataMod(cm);
            bool selected = true;
            List<string> seen = new List<string>();
            FromMenu(name, "miEditAccount_Click", f =>
            {
                shown = Ui.Get<TextBox>(f, "tbUserName").Text;
                int tr = dm.BeginTrans();
                seen.AddRange(Ui.Run(() => selected = dm.SelectUser(u, true, true, tr)));
                dm.Rollback(tr);
                Fill(f, "tbEmail", mail, "tbNote", "edited");
                Press(seen, f, "bOK_Click");
            });
            Assert.Equal(name, shown);
            Assert.False(selected);
            Assert.Equal(new[] { "Error: SysUserDataMod::SelectUser\n\nRecord is locked", "Information: Account updated successfully" }, seen);
            Assert.True(dm.SelectUser(u, false, false, -1));
            Assert.Equal(new[] { name, mail, "edited" }, new[] { u.m_userName, u.m_email, u.m_note });
        }

        [Fact]
        public void ChangePasswordFromMenuThenLogOnWithTheNewOne()
        {
            List<string> seen = new List<string>();
            FromMenu(name, "miChangePassword_Click", f =>
            {
                Fill(f, "tbOldPwd", "pw", "tbNewPwd", "pw2", "tbNewPwd2", "pw2");
                Press(seen, f, "bOK_Click");
            });
            Assert.Equal(new[] { "Information: Password changed successfully" }, seen);
            Assert.Equal(1, Logon(name, "pw2"));
            Assert.Equal(-1, Logon(name, "pw"));
        }

        [Fact]
        public void RecoverAccountFromMenuByWrongNameOrEmail()
        {
            List<string> seen = new List<string>();
            FromMenu(null, "miAccountRecovery_Click", f =>
            {
                Ui.Set(f, "tbUserName", Db.Fresh());
                Press(seen, f, "bOK_Click");
                Fill(f, "tbUserName", "", "tbEmail", name + "@example.com");
                Press(seen, f, "bOK_Click");
            });
            Assert.Equal(new[] { "Warning: Account not found", "Information: Account found" }, seen);
        }

        [Fact]
        public void CreateAccountRefusesBlankNameDifferentPasswordsAndTakenName()
        {
            string user = Db.Fresh();
            CreateAccountForm f = new CreateAccountForm(cm);
            List<string> seen = Ui.Run(() =>
            {
                Fill(f, "tbPwd", "pw", "tbPwd2", "pw", "tbEmail", user + "@example.com");
                Ui.Click(f, "bOK_Click");
                Fill(f, "tbUserName", user, "tbPwd2", "other");
                Ui.Click(f, "bOK_Click");
                Fill(f, "tbUserName", name, "tbPwd2", "pw");
                Ui.Click(f, "bOK_Click");
            });
            Assert.Equal(new[] { "Error: User name can't be blank", "Error: Passwords don't match",
                "Error: SysUserDataMod::CreateNewUser\n\nSuch username or email already exists", "Error: Account not created" }, seen);
            Assert.True(new SysUserDataMod(cm).CheckUserAvail(user));
        }

        [Fact]
        public void ChangePasswordWithWrongOldPasswordKeepsTheOldOne()
        {
            ChangePwdForm f = new ChangePwdForm(cm, name);
            Fill(f, "tbOldPwd", "wrong", "tbNewPwd", "pw2", "tbNewPwd2", "pw2");
            Assert.Equal(new[] { "Error: Wrong user name or password" }, Ui.Run(() => Ui.Click(f, "bOK_Click")));
            Assert.Equal(1, Logon(name, "pw"));
            Assert.Equal(-1, Logon(name, "pw2"));
        }
    }
}
