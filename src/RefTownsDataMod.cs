/*
 * Reads and edits the towns reference list through stored procedures in the same quoted schema,
 * sharing one DataSet for reads. Each method builds a fresh command on the connection chosen by
 * the trans flag and connection number, binds typed named parameters and runs it; BeginTrans,
 * Commit and Rollback forward to the ConnectionMgr so several calls can share one transaction
 * number. The write methods read a short status code from the procedure, treating 1 as success and
 * -2 as a name clash. No method throws to its caller: failures are shown in a message box and the
 * method returns 0 or false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using NpgsqlTypes;


namespace lorvimex
{
    class RefTownsDataMod
    {
        private const string m_workSchema = "\"DATA-KATALOG\".";
        private ConnectionMgr m_connMgr;

        /// <summary>
        /// Holds the towns from the last SelectTowns call, which clears and refills it.
        /// </summary>
        public DataSet m_dsData = new DataSet();

        //---------------------------------------------------------------------

        public RefTownsDataMod(ConnectionMgr connMgr)
        {
            m_connMgr = connMgr;
        }

        //---------------------------------------------------------------------

        public int BeginTrans()
        {
            // Returns the connection number that the other methods expect with trans set to true,
            // and that Commit or Rollback must later receive.
            return m_connMgr.BeginTrans2();
        }

        //---------------------------------------------------------------------

        public void Commit(int connNo)
        {
            m_connMgr.Commit(connNo);
        }

        //---------------------------------------------------------------------

        public void Rollback(int connNo)
        {
            m_connMgr.Rollback(connNo);
        }

        //---------------------------------------------------------------------

        public ConnectionMgr GetConnMgr()
        {
            // Exposes the shared manager so callers can reach transactions on the same
            // connections.
            return m_connMgr;
        }

        //---------------------------------------------------------------------

        public int SelectTowns(int regionId, int userId, bool trans, int connNo)
        {
            // Stays 0 on any error, so a failed read looks like an empty list to the caller.
            int result = 0;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_SelectTowns\"";
                cmd.CommandType = CommandType.StoredProcedure;
                // The manager picks the connection from trans and connNo, so calls given the
                // number from BeginTrans run on that connection.
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);
                //
                NpgsqlParameter inputParameter1 = new NpgsqlParameter();
                inputParameter1.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter1.ParameterName = "region_id";
                inputParameter1.Direction = ParameterDirection.Input;
                inputParameter1.Value = regionId;
                cmd.Parameters.Add(inputParameter1);
                //
                NpgsqlParameter inputParameter2 = new NpgsqlParameter();
                inputParameter2.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter2.ParameterName = "user_id";
                inputParameter2.Direction = ParameterDirection.Input;
                inputParameter2.Value = userId;
                cmd.Parameters.Add(inputParameter2);
                //
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                // Clearing first keeps rows from an earlier region or user out of the result,
                // while Fill reuses the existing table.
                m_dsData.Clear();
                da.Fill(m_dsData);
                // If no table was ever filled, Tables[0] throws, which the general catch reports,
                // returning 0.
                result = m_dsData.Tables[0].Rows.Count;
            }
            catch (NpgsqlException exp)
            {
                // Server and driver errors get the same message as any other exception; both
                // include the class and method name so the source is visible.
                MessageBox.Show("RefTownsDataMod::SelectTowns\n\n" + exp.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show("RefTownsDataMod::SelectTowns\n\n" + e.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        //---------------------------------------------------------------------

        public bool CreateNewTown(string townName, int regionId, int userId, bool trans, int connNo)
        {
            // Stays false unless the procedure returns exactly 1, so failures and unknown codes
            // both report false.
            bool result = false;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_CreateNewTown\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);
                //
                NpgsqlParameter inputParameter1 = new NpgsqlParameter();
                // Varchar is set explicitly so the NULL sent for an empty name still has a
                // declared type.
                inputParameter1.NpgsqlDbType = NpgsqlDbType.Varchar;
                inputParameter1.ParameterName = "town_name";
                inputParameter1.Direction = ParameterDirection.Input;
                // An empty name is sent as NULL, so the procedure receives no
                // name rather than an empty string; a null townName throws here and is reported as
                // an error.
                inputParameter1.Value = DBNull.Value;
                if (townName.Length > 0)
                {
                    inputParameter1.Value = townName;
                }
                cmd.Parameters.Add(inputParameter1);
                //
                NpgsqlParameter inputParameter2 = new NpgsqlParameter();
                inputParameter2.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter2.ParameterName = "region_id";
                inputParameter2.Direction = ParameterDirection.Input;
                inputParameter2.Value = regionId;
                cmd.Parameters.Add(inputParameter2);
                //
                NpgsqlParameter inputParameter3 = new NpgsqlParameter();
                inputParameter3.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter3.ParameterName = "user_id";
                inputParameter3.Direction = ParameterDirection.Input;
                inputParameter3.Value = userId;
                cmd.Parameters.Add(inputParameter3);
                //
                short resExec = Convert.ToInt16(cmd.ExecuteScalar());
                if (resExec == -2) //Если возвращает "-2" - значит в БД уже есть элемент с таким названием
                {
                    // Thrown only to reach the general catch below, so a duplicate name shows this
                    // text and the method returns false.
                    throw new Exception("Such name already exists");
                }
                // Trace: 1 gives true; 0, -1 or any other code gives false with no message.
                result = (resExec == 1) ? true : false;
            }
            catch (NpgsqlException exp)
            {
                MessageBox.Show("RefTownsDataMod::CreateNewTown\n\n" + exp.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show("RefTownsDataMod::CreateNewTown\n\n" + e.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        //---------------------------------------------------------------------

        public bool UpdateTown(int townId, string townName, int userId, bool trans, int connNo)
        {
            // Same result rule as CreateNewTown: only a status of 1 means the town was updated.
            bool result = false;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_UpdateTown\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);
                //
                NpgsqlParameter inputParameter1 = new NpgsqlParameter();
                inputParameter1.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter1.ParameterName = "town_id";
                inputParameter1.Direction = ParameterDirection.Input;
                inputParameter1.Value = townId;
                cmd.Parameters.Add(inputParameter1);
                //
                NpgsqlParameter inputParameter2 = new NpgsqlParameter();
                inputParameter2.NpgsqlDbType = NpgsqlDbType.Varchar;
                inputParameter2.ParameterName = "town_name";
                inputParameter2.Direction = ParameterDirection.Input;
                // Same rule as on create: an empty name is sent as NULL.
                inputParameter2.Value = DBNull.Value;
                if (townName.Length > 0)
                {
                    inputParameter2.Value = townName;
                }
                cmd.Parameters.Add(inputParameter2);
                //
                NpgsqlParameter inputParameter3 = new NpgsqlParameter();
                inputParameter3.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter3.ParameterName = "user_id";
                inputParameter3.Direction = ParameterDirection.Input;
                inputParameter3.Value = userId;
                cmd.Parameters.Add(inputParameter3);
                //
                short resExec = Convert.ToInt16(cmd.ExecuteScalar());
                if (resExec == -2) //Если возвращает "-2" - значит в БД уже есть элемент с таким названием
                {
                    throw new Exception("Such name already exists");
                }
                result = (resExec == 1) ? true : false;
            }
            catch (NpgsqlException exp)
            {
                MessageBox.Show("RefTownsDataMod::UpdateTown\n\n" + exp.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show("RefTownsDataMod::UpdateTown\n\n" + e.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        //---------------------------------------------------------------------

        public bool DeleteTown(int townId, int userId, bool trans, int connNo)
        {
            // Returns true only when the procedure returns 1.
            bool result = false;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_DeleteTown\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);
                //
                NpgsqlParameter inputParameter1 = new NpgsqlParameter();
                inputParameter1.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter1.ParameterName = "town_id";
                inputParameter1.Direction = ParameterDirection.Input;
                inputParameter1.Value = townId;
                cmd.Parameters.Add(inputParameter1);
                //
                NpgsqlParameter inputParameter2 = new NpgsqlParameter();
                inputParameter2.NpgsqlDbType = NpgsqlDbType.Integer;
                inputParameter2.ParameterName = "user_id";
                inputParameter2.Direction = ParameterDirection.Input;
                inputParameter2.Value = userId;
                cmd.Parameters.Add(inputParameter2);
                //
                short resExec = Convert.ToInt16(cmd.ExecuteScalar());
                if (resExec == -2) //Если возвращает "-2" - значит в БД уже есть элемент с таким названием
                {
                    throw new Exception("Such name already exists");
                }
                result = (resExec == 1) ? true : false;
            }
            //Если сообщение о том,что есть дочерние - перехватываем его
            catch (PostgresException exp)
            {
                // SQLSTATE 23503 is PostgreSQL's foreign key violation, raised when other rows
                // still refer to the town; it gets a short message, and any other server error
                // shows its own text.
                if (exp.Code == "23503")
                    MessageBox.Show("Child records?",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("RefTownsDataMod::DeleteTown\n\n" + exp.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                // Errors not raised by the server, such as a connection or conversion failure or
                // the -2 case, land here; the method then returns false.
                MessageBox.Show("RefTownsDataMod::DeleteTown\n\n" + e.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }


    }

}
