/*
 * Logs a user on and off against PostgreSQL through stored procedures in one schema, and can
 * change a user's password. Logon runs the user check with trans false and connection number -1,
 * then opens a session on a transaction from the connection manager. It commits only when the
 * session procedure reports 1. The session id and user record kept here are later used by Logoff,
 * which closes that session in its own transaction and clears the user. Each procedure call
 * catches its own exceptions, shows them in a message box and returns its result variable instead
 * of throwing.
 */
using System;
using System.Text;
using Npgsql;
using System.Data;
using System.Windows.Forms;

namespace lorvimex
{
    public class SysConn
    {
        /// <summary>
        /// The schema name contains a hyphen, so it must stay double-quoted; each method appends a
        /// quoted procedure name to this prefix.
        /// </summary>
        const string m_workSchema = "\"DATA-KATALOG\".";
        /// <summary>
        /// Set only by a successful Logon; Logoff sends it to the close procedure, so before any
        /// logon it still holds the int default 0.
        /// </summary>
        int m_sessionId;
        /// <summary>
        /// One instance for the object's lifetime: Logon fills it, Logoff clears it on success, and
        /// GetUser hands out this same reference.
        /// </summary>
        SysUser m_user = new SysUser();
        /// <summary>
        /// Becomes true only after the session transaction commits, and false only after a
        /// committed Logoff.
        /// </summary>
        bool m_isConnected = false;

        public SysConn()
        {
        }

        /// <summary>
        /// Returns 0 for an empty name or a failed session open, and 1 on full success. Any other
        /// value is CheckUser's code passed through unchanged, for example 2 from the procedure
        /// returns 2 without opening a session. A null name passes the empty check, then fails on
        /// userName.Length inside CheckUser's try, so the caller gets 0 after a message box.
        /// </summary>
        public int Logon(string userName, string pwd, ConnectionMgr connMgr, float internalVersionNo)
        {
            if (userName == "")
            {
                return 0;
            }
            // These are stored before the check runs, so they stay in m_user even when the check
            // fails.
            m_user.m_userName = userName;
            m_user.m_pwd = pwd;

            // Check User
            int result = CheckUser(userName, pwd, connMgr, m_user, internalVersionNo, false, -1);
            if (result != 1)
            {
                return result;
            }

            // Open User's Session
            int[] sessionId = new int[1];

            // begin transaction 
            int connNo = connMgr.BeginTrans2();

            // The one-element array lets OpenSession hand back the session id alongside its bool
            // result.
            bool sessionOpened = OpenSession(connMgr, userName, sessionId, true, connNo);

            // commit transaction
            if (sessionOpened)
            {
                // The id is copied only on success, because OpenSession writes the slot whether or
                // not the procedure reported 1.
                m_sessionId = sessionId[0];
                connMgr.Commit(connNo);
                m_isConnected = true;
            }
            else
            {
                // rollback transaction
                connMgr.Rollback(connNo);
            }

            if (!sessionOpened)
            {
                return 0;
            }

            return 1;		// check user success
        }

        /// <summary>
        /// Uses the session id from the last successful Logon. If closing fails, the transaction is
        /// rolled back and the user and connected flag are left as they were, so Logoff can be
        /// called again.
        /// </summary>
        public bool Logoff(ConnectionMgr connMgr)
        {
            // begin transaction 
            int connNo = connMgr.BeginTrans2();

            bool result = CloseSession(connMgr, m_sessionId, true, connNo);

            // commit transaction
            if (result)
            {
                connMgr.Commit(connNo);
                m_user.Clear();		// free user
                m_isConnected = false;
            }
            else
            {
                // rollback transaction
                connMgr.Rollback(connNo);
            }

            return result;
        }

        /// <summary>
        /// The return value is the procedure's "result" output converted to a number, or 0 if
        /// anything throws first. Only a result of 1 copies the procedure's user id into the given
        /// SysUser; other codes leave the user id untouched.
        /// </summary>
        private int CheckUser(string userName, string pwd, ConnectionMgr connMgr, SysUser user, float internalVersionNo, bool trans, int connNo)
        {
            int result = 0;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                /* cmd.CommandText */
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(m_workSchema + "\"Sys_CheckUser\"");
                cmd.CommandText = sbSql.ToString();
                cmd.CommandType = CommandType.StoredProcedure;

                /* cmd.Connection */
                cmd.Connection = connMgr.GetConnection(trans, connNo);

                /* user_name IN(V) */
                NpgsqlParameter user_name = new NpgsqlParameter();
                user_name.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar;
                user_name.ParameterName = "user_name";
                user_name.Direction = ParameterDirection.Input;
                // An empty name is sent as NULL rather than passing an empty string to the
                // procedure.
                user_name.Value = DBNull.Value;
                if (userName.Length > 0)
                {
                    user_name.Value = userName;
                }
                cmd.Parameters.Add(user_name);

                /* pwd IN(V) */
                NpgsqlParameter pwdParam = new NpgsqlParameter();
                pwdParam.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar;
                pwdParam.ParameterName = "pwd";
                pwdParam.Direction = ParameterDirection.Input;
                // The password follows the same empty-to-NULL rule as the name.
                pwdParam.Value = DBNull.Value;
                if (pwd.Length > 0)
                {
                    pwdParam.Value = pwd;
                }
                cmd.Parameters.Add(pwdParam);

                /* internal_version_no IN(V) */
                NpgsqlParameter internal_version_no = new NpgsqlParameter();
                internal_version_no.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Double;
                internal_version_no.ParameterName = "internal_version_no";
                internal_version_no.Direction = ParameterDirection.Input;
                // The float is widened to double to match the Double parameter, so the value sent
                // is the float's exact binary value; for example, 1.1f arrives as about
                // 1.100000023841858.
                internal_version_no.Value = (double)internalVersionNo;
                cmd.Parameters.Add(internal_version_no);

                /* user_id OUT */
                NpgsqlParameter user_id = new NpgsqlParameter();
                user_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                user_id.ParameterName = "user_id";
                user_id.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(user_id);

                /* result OUT */
                NpgsqlParameter resultParam = new NpgsqlParameter();
                resultParam.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                resultParam.ParameterName = "result";
                resultParam.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(resultParam);

                /* Execute command */
                cmd.ExecuteNonQuery();

                // An output value that cannot convert to Int16, such as a NULL or an out-of-range
                // number, throws here. The exception is caught below, and the method returns 0.
                result = Convert.ToInt16(cmd.Parameters["result"].Value);
                if (result == 1)
                {
                    user.m_userId = Convert.ToInt32(cmd.Parameters["user_id"].Value);
                }
            }
            catch (Exception e)
            {
                // The exception is shown to the user rather than rethrown, so callers only see the
                // 0 result.
                MessageBox.Show("SysConnect::CheckUser\n\n" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// The caller supplies trans and connNo, so the change can run on a connection the caller
        /// chose. This method neither commits nor rolls back. Success means the procedure's first
        /// returned value converts to 1. Empty strings go as NULL, and m_user's stored password is
        /// not updated.
        /// </summary>
        public bool ChangeUserPwd(string userName, string oldPwd, string newPwd, ConnectionMgr connMgr, bool trans, int connNo)
        {
            bool result = false;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                /* cmd.CommandText */
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(m_workSchema + "\"Sys_ChangeUserPwd\"");
                cmd.CommandText = sbSql.ToString();
                cmd.CommandType = CommandType.StoredProcedure;

                /* cmd.Connection */
                cmd.Connection = connMgr.GetConnection(trans, connNo);

                /* user_name IN(V) */
                NpgsqlParameter user_name = new NpgsqlParameter();
                user_name.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar;
                user_name.ParameterName = "user_name";
                user_name.Direction = ParameterDirection.Input;
                user_name.Value = DBNull.Value;
                if (userName.Length > 0)
                {
                    user_name.Value = userName;
                }
                cmd.Parameters.Add(user_name);

                /* old_pwd IN(V) */
                NpgsqlParameter old_pwd = new NpgsqlParameter();
                old_pwd.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar;
                old_pwd.ParameterName = "old_pwd";
                old_pwd.Direction = ParameterDirection.Input;
                old_pwd.Value = DBNull.Value;
                if (oldPwd.Length > 0)
                {
                    old_pwd.Value = oldPwd;
                }
                cmd.Parameters.Add(old_pwd);

                /* new_pwd IN(V) */
                NpgsqlParameter new_pwd = new NpgsqlParameter();
                new_pwd.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar;
                new_pwd.ParameterName = "new_pwd";
                new_pwd.Direction = ParameterDirection.Input;
                new_pwd.Value = DBNull.Value;
                if (newPwd.Length > 0)
                {
                    new_pwd.Value = newPwd;
                }
                cmd.Parameters.Add(new_pwd);

                /* Execute command */
                result = Convert.ToInt16(cmd.ExecuteScalar()) == 1;
            }
            catch (Exception e)
            {
                // On any exception the method returns false and shows the message, so a failed
                // call and a rejected change look the same to the caller.
                MessageBox.Show("SysConnect::ChangeUserPwd\n\n" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the "result" output equals 1. The session id output is written
        /// into sessionId[0] in every case where both conversions succeed. Logon supplies the
        /// transaction connection, so commit and rollback stay with the caller.
        /// </summary>
        private bool OpenSession(ConnectionMgr connMgr, string userName, int[] sessionId, bool trans, int connNo)
        {
            bool result = false;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                /* cmd.CommandText */
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(m_workSchema + "\"Sys_OpenSession\"");
                cmd.CommandText = sbSql.ToString();
                cmd.CommandType = CommandType.StoredProcedure;

                /* cmd.Connection */
                cmd.Connection = connMgr.GetConnection(trans, connNo);

                /* user_name IN(V) */
                NpgsqlParameter user_name = new NpgsqlParameter();
                user_name.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar;
                user_name.ParameterName = "user_name";
                user_name.Direction = ParameterDirection.Input;
                user_name.Value = DBNull.Value;
                if (userName.Length > 0)
                {
                    user_name.Value = userName;
                }
                cmd.Parameters.Add(user_name);

                /* session_id OUT */
                NpgsqlParameter session_id = new NpgsqlParameter();
                session_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                session_id.ParameterName = "session_id";
                session_id.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(session_id);

                /* result OUT */
                NpgsqlParameter resultParam = new NpgsqlParameter();
                resultParam.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                resultParam.ParameterName = "result";
                resultParam.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(resultParam);

                /* Execute command */
                cmd.ExecuteNonQuery();

                // result is assigned before the session id is converted, so a failure converting
                // session_id can return true with slot 0 unchanged.
                result = (Convert.ToInt16(cmd.Parameters["result"].Value) == 1);
                sessionId[0] = Convert.ToInt32(cmd.Parameters["session_id"].Value);
            }
            catch (Exception e)
            {
                MessageBox.Show("SysConnect::OpenSession\n\n" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Sends the id to the close procedure and treats a first returned value of 1 as success.
        /// Transaction handling is left to Logoff, which passes its own connection number.
        /// </summary>
        private bool CloseSession(ConnectionMgr connMgr, int sessionId, bool trans, int connNo)
        {
            bool result = false;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                /* cmd.CommandText */
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(m_workSchema + "\"Sys_CloseSession\"");
                cmd.CommandText = sbSql.ToString();
                cmd.CommandType = CommandType.StoredProcedure;

                /* cmd.Connection */
                cmd.Connection = connMgr.GetConnection(trans, connNo);

                /* session_id IN(V) */
                NpgsqlParameter session_id = new NpgsqlParameter();
                session_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                session_id.ParameterName = "session_id";
                session_id.Direction = ParameterDirection.Input;
                // With no prior successful Logon this is 0, the int default of m_sessionId.
                session_id.Value = sessionId;
                cmd.Parameters.Add(session_id);

                /* Execute command */
                result = (Convert.ToInt16(cmd.ExecuteScalar()) == 1);
            }
            catch (Exception e)
            {
                // As in the other calls, the error is shown and false is returned, which makes
                // Logoff roll back.
                MessageBox.Show("SysConnect::CloseSession\n\n" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Returns the live instance, so a caller holding it sees the values Logon fills and the
        /// clearing Logoff performs.
        /// </summary>
        public SysUser GetUser()
        {
            return m_user;
        }

        /// <summary>
        /// Reflects only committed logon and logoff, not whether the database connection itself is
        /// open.
        /// </summary>
        public bool IsConnected()
        {
            return m_isConnected;
        }

    }
}
