using System;

namespace lorvimex.Tests
{
    /// <summary>The database that ./up.sh brings up, and accounts made for one test.</summary>
    static class Db
    {
        public static ConnectionMgr Connect()
        {
            ConnectionMgr cm = new ConnectionMgr("katalog", "katalog", "katalog", "127.0.0.1", 25432);
            cm.InitConnections();
            return cm;
        }

        /// <summary>A name no test has used yet.</summary>
        public static string Fresh()
        {
            return "N" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>Creates an account with a fresh name and the password "pw"; returns the name.</summary>
        public static string NewUser(ConnectionMgr cm)
        {
            SysUser u = new SysUser();
            u.m_userName = Fresh();
            u.m_pwd = "pw";
            u.m_email = u.m_userName + "@example.com";
            SysUserDataMod dm = new SysUserDataMod(cm);
            int tr = dm.BeginTrans();
            dm.CreateNewUser(u, true, tr);
            dm.Commit(tr);
            return u.m_userName;
        }

        /// <summary>Logs the user on through SysConn and returns the user id.</summary>
        public static int Logon(ConnectionMgr cm, string userName)
        {
            SysConn sc = new SysConn();
            sc.Logon(userName, "pw", cm, 0.1f);
            return sc.GetUser().m_userId;
        }
    }
}
