/*
 * Keeps a list of open PostgreSQL connections and hands them out by position. InitConnections
 * opens three of them; index 0 serves non-transactional calls and the others carry transactions.
 * BeginTrans2 picks a free connection or opens a new one, starts a transaction on it, records it
 * and returns the connection number. Callers pass that number to GetConnection(true, n) and then
 * to Commit or Rollback. Each method catches its own errors, shows them in a message box and
 * returns false, -1 or null.
 */
using System;
using System.Text;
using Npgsql;
using System.Windows.Forms;
using System.Collections;

namespace lorvimex
{
    /// <summary>
    /// Pairs a started transaction with the index of the connection it runs on; m_connNo left at -1
    /// is how BeginTrans reports that no transaction started.
    /// </summary>
    public class MyDbTrans
    {
        public NpgsqlTransaction m_dbTrans = null;
        public int m_connNo = -1;
    }

    public class ConnectionMgr
    {
        // Member vars
        private int m_port;
        private string m_user = "";
        private string m_pwd = "";
        private string m_db = "";
        private string m_server = "";
        /// <summary>
        /// Open connections in opening order; a connection's position is its number everywhere
        /// else, and entries are only appended, so numbers already handed out keep pointing at the
        /// same connection.
        /// </summary>
        private ArrayList m_connList = new ArrayList();
        /// <summary>
        /// Transactions started through BeginTrans2 and not yet committed or rolled back, found by
        /// connection number.
        /// </summary>
        private ArrayList m_transList = new ArrayList();

        private string m_userName = "";

        // Constructor
        public ConnectionMgr()
        {
        }

        public ConnectionMgr(string user, string pwd, string db, string server, int port)
        {
            m_db = db;
            m_pwd = pwd;
            m_user = user;
            m_server = server;
            m_port = port;
        }

        /// <summary>
        /// Runs select version() on connection 0; if there is no connection or the query fails, the
        /// error is shown, version is set to an empty string and false is returned.
        /// </summary>
        public bool GetVersion(out string version)
        {
            bool rv = false;
            string ver = "";
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                StringBuilder sb = new StringBuilder();
                sb.Append("select version()");
                cmd.CommandText = sb.ToString();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = GetConnection(false, -1);

                ver = cmd.ExecuteScalar().ToString();

                rv = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"ConnectionManager::GetVersion" + "\n\n" + ex.ToString(),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            version = ver;
            return rv;
        }

        /// <summary>
        /// Opens three connections with the stored credentials. A connection that fails to open is
        /// reported and the loop goes on with the next. The result is true only when the list then
        /// holds exactly three; because connections are appended, a second call leaves six and
        /// returns false.
        /// </summary>
        public bool InitConnections()
        {
            bool rv = false;
            try
            {
                NpgsqlConnectionStringBuilder sb = new NpgsqlConnectionStringBuilder();
                sb.Port = m_port;
                sb.Username = m_user;
                sb.Password = m_pwd;
                sb.Host = m_server;
                sb.Database = m_db;

                int init_conn = 3;

                if (init_conn == 0)
                {
                    MessageBox.Show(@"init_conn == 0! Stay out of trouble! :-)");
                    return false;
                }
                for (int i = 0; i < init_conn; i++)
                {
                    try
                    {
                        NpgsqlConnection conn = new NpgsqlConnection();
                        conn.ConnectionString = sb.ConnectionString;
                        conn.Open();
                        m_connList.Add(conn);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(@"ConnectionManager::InitConnections, inner loop" + "\n\n" + ex.Message,
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                rv = (m_connList.Count == init_conn) ? true : false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"ConnectionManager::InitConnections" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Uses the first connection after connection 0 (kept for non-transactional calls) that can
        /// start a transaction; BeginTransaction throws on a connection that already has one, and
        /// that connection is skipped.
        /// </summary>
        private MyDbTrans BeginTrans()
        {
            MyDbTrans rv = new MyDbTrans();
            try
            {
                for (int i = 1; i < m_connList.Count; i++)
                {
                    NpgsqlConnection conn = (NpgsqlConnection)m_connList[i];
                    try
                    {
                        rv.m_dbTrans = conn.BeginTransaction();
                        rv.m_connNo = i;
                        break;
                    }
                    catch (Exception)
                    {
                    }
                }

                // No existing connection could take a transaction, for example while 1 and 2 both
                // hold one after InitConnections, so a new connection is appended; its number is
                // Count - 1, which is 3 for the first extra one.
                if (rv.m_connNo == -1)
                {
                    // Create new connection
                    NpgsqlConnectionStringBuilder sb = new NpgsqlConnectionStringBuilder();
                    sb.Port = m_port;
                    sb.Username = m_user;
                    sb.Password = m_pwd;
                    sb.Host = m_server;
                    sb.Database = m_db;
                    NpgsqlConnection conn = new NpgsqlConnection();
                    conn.ConnectionString = sb.ConnectionString;
                    conn.Open();
                    m_connList.Add(conn);
                    rv.m_dbTrans = conn.BeginTransaction();
                    rv.m_connNo = m_connList.Count - 1;
                }
            }
            catch (Exception ex)
            {
                // If opening the extra connection fails, rv comes back with m_connNo still -1.
                MessageBox.Show(@"ConnectionManager::BeginTrans" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Only started transactions are recorded, so a -1 result leaves nothing for Commit or
        /// Rollback to find.
        /// </summary>
        public int BeginTrans2()
        {
            MyDbTrans trans = BeginTrans();
            if (trans.m_connNo != -1)
            {
                m_transList.Add(trans);
                return trans.m_connNo;
            }
            return -1;
        }

        /// <summary>
        /// With trans false it returns connection 0 whatever connNo is; with trans true it returns
        /// the connection at connNo. An empty list gives null, and a connNo outside the list, such
        /// as -1, makes the indexer throw, which is shown and also gives null.
        /// </summary>
        public NpgsqlConnection GetConnection(bool trans, int connNo)
        {
            NpgsqlConnection rv = null;
            try
            {
                if (!trans)
                {
                    if (m_connList.Count > 0)
                    {
                        rv = (NpgsqlConnection)m_connList[0];
                    }
                }
                else
                {
                    if (m_connList.Count > 0)
                    {
                        rv = (NpgsqlConnection)m_connList[connNo];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"ConnectionManager::GetConnection" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Closes the connections but keeps them in the list; the loop sits inside one try, so a
        /// Close that throws leaves the later connections open.
        /// </summary>
        public void Logoff()
        {
            try
            {
                for (int i = 0; i < m_connList.Count; i++)
                {
                    NpgsqlConnection conn = (NpgsqlConnection)m_connList[i];
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"ConnectionManager::Logoff" + "\n\n" + ex.ToString(),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        public int GetConnCount()
        {
            return m_connList.Count;
        }

        /// <summary>
        /// Commits the first recorded transaction on connNo and removes its record, while the
        /// connection stays open and can take the next transaction. An unknown connNo does nothing.
        /// If Commit throws, the removal is skipped and the record stays.
        /// </summary>
        public void Commit(int connNo)
        {
            try
            {
                int index = -1;
                for (int i = 0; i < m_transList.Count; i++)
                {
                    MyDbTrans trans = (MyDbTrans)m_transList[i];
                    if (trans.m_connNo == connNo)
                    {
                        trans.m_dbTrans.Commit();
                        index = i;
                        break;
                    }
                }
                if (index != -1)
                {
                    m_transList.RemoveAt(index);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"ConnectionManager::Commit" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same lookup, removal and failure rules as Commit, with Rollback in its place.
        /// </summary>
        public void Rollback(int connNo)
        {
            try
            {
                int index = -1;
                for (int i = 0; i < m_transList.Count; i++)
                {
                    MyDbTrans trans = (MyDbTrans)m_transList[i];
                    if (trans.m_connNo == connNo)
                    {
                        trans.m_dbTrans.Rollback();
                        index = i;
                        break;
                    }
                }
                if (index != -1)
                {
                    m_transList.RemoveAt(index);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"ConnectionManager::Rollback" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        public void SetUserName(string userName)
        {
            m_userName = userName;
        }
    }
}
