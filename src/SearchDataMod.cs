/*
 * Calls stored functions in a quoted schema through the shared ConnectionMgr and loads their
 * results into one DataSet that WinForms binding sources read. Each method builds a
 * stored-procedure command with typed input parameters and takes its connection from
 * GetConnection(trans, connNo). On failure it shows a message box instead of throwing and returns
 * 0 or false. The three Select methods each fill their own named table, and ProcessRelations1 then
 * links the requests to both result tables, so it needs all three loaded first. BeginTrans, Commit
 * and Rollback pass ConnectionMgr's connection number straight through.
 */
using System;
using Npgsql;
using System.Data;
using System.Windows.Forms;

namespace lorvimex
{
    public class SearchDataMod
    {
        // Member vars
        const string m_workSchema = "\"DATA-KATALOG\".";
        private ConnectionMgr m_connMgr;
        /// <summary>
        /// Shared by all Select methods; each keeps its rows in its own named table, so loading one
        /// table leaves the others in place unless clearDataSet is set.
        /// </summary>
        public DataSet m_dsData = new DataSet();
        /// <summary>
        /// Master source over the request list; both detail sources are bound through it in
        /// ProcessRelations1.
        /// </summary>
        public BindingSource m_masterBsData1 = new BindingSource();
        public BindingSource m_detailsBsData1 = new BindingSource();
        public BindingSource m_detailsBsData2 = new BindingSource();

        // Constructor
        public SearchDataMod(ConnectionMgr connMgr)
        {
            m_connMgr = connMgr;
        }

        /// <summary>
        /// Returns the connection number to pass as connNo, with trans true, to the other methods
        /// and then to Commit or Rollback; -1 means no transaction started.
        /// </summary>
        public int BeginTrans()
        {
            return m_connMgr.BeginTrans2();
        }

        /// <summary>
        /// connNo should be the value BeginTrans returned; a number with no recorded transaction
        /// makes ConnectionMgr do nothing.
        /// </summary>
        public void Commit(int connNo)
        {
            m_connMgr.Commit(connNo);
        }

        public void Rollback(int connNo)
        {
            m_connMgr.Rollback(connNo);
        }

        public ConnectionMgr GetConnMgr()
        {
            return m_connMgr;
        }

        /// <summary>
        /// Runs the search function and returns its scalar result as an integer; any failure leaves
        /// the result at 0.
        /// </summary>
        public int ExecuteSearch(int userId, string request, int isClb, 
            bool trans, int connNo)
        {
            int rv = 0;
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                // With CommandType.StoredProcedure, Npgsql calls this name as a function with the
                // parameters added below, so they have to match the function's arguments.
                cmd.CommandText = m_workSchema + "\"Doc_ExecuteSearch\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter par_user_id = new NpgsqlParameter();
                par_user_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_user_id.ParameterName = "user_id";
                par_user_id.Direction = ParameterDirection.Input;
                par_user_id.Value = userId;
                cmd.Parameters.Add(par_user_id);

                NpgsqlParameter par_request = new NpgsqlParameter();
                par_request.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar;
                par_request.ParameterName = "request";
                par_request.Direction = ParameterDirection.Input;
                // An empty request string is sent as NULL instead of
                // an empty varchar.
                par_request.Value = DBNull.Value;
                if (request.Length > 0)
                {
                    par_request.Value = request;
                }
                cmd.Parameters.Add(par_request);

                NpgsqlParameter par_is_clb = new NpgsqlParameter();
                par_is_clb.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_is_clb.ParameterName = "is_clb";
                par_is_clb.Direction = ParameterDirection.Input;
                par_is_clb.Value = isClb;
                cmd.Parameters.Add(par_is_clb);

                // Convert.ToInt16 reads the scalar as a 16-bit value before it widens to int, so a
                // result outside -32768..32767 throws and ends as 0 through the general handler.
                rv = Convert.ToInt16(cmd.ExecuteScalar());
            }
            catch (PostgresException ex)
            {
                // SQLSTATE 23503 is PostgreSQL's foreign key violation; it gets a short hint
                // instead of the server's full text.
                if (ex.Code == "23503")
                {
                    MessageBox.Show(@"Child records?",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(@"SearchDataMod::ExecuteSearch" + "\n\n" + ex.Message,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::ExecuteSearch" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Loads the requests of userId into the SearchRequestList table and returns its row count,
        /// or 0 on failure. The table is created on first use and emptied before each fill, so the
        /// count covers only this load.
        /// </summary>
        public int SelectSearchRequestList(int userId, bool trans, int connNo, 
            bool clearDataSet)
        {
            int rv = 0;
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Doc_SelectSearchRequestList\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter par_user_id = new NpgsqlParameter();
                par_user_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_user_id.ParameterName = "user_id";
                par_user_id.Direction = ParameterDirection.Input;
                par_user_id.Value = userId;
                cmd.Parameters.Add(par_user_id);

                // Also the DataMember of m_masterBsData1 and the table ProcessRelations1 looks up,
                // so the three names must stay the same.
                string tableName = "SearchRequestList";

                // Create adapter
                NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd);

                // DataSet.Clear removes the rows of every table but keeps the tables, relations
                // and bindings.
                if (clearDataSet)
                {
                    m_dsData.Clear();
                }
                if (m_dsData.Tables.Contains(tableName))
                {
                    m_dsData.Tables[tableName].Clear();
                }
                else
                {
                    m_dsData.Tables.Add(tableName);
                }

                // Load data
                adapter.Fill(m_dsData.Tables[tableName]);
                // Counted after the table was emptied, e.g. 0 when the user has no requests, the
                // same value returned on failure.
                rv = m_dsData.Tables[tableName].Rows.Count;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show(@"SearchDataMod::SelectSearchRequestList" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::SelectSearchRequestList" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Same load pattern as SelectSearchRequestList for the CompPersListSrcRes table, with
        /// fltIsActive passed unchanged as an integer. Once ProcessRelations1 has run, load the
        /// request list first, because the relation checks these rows against it and Fill fails
        /// otherwise.
        /// </summary>
        public int SelectCompPersListSrcRes(int userId, int fltIsActive,
            bool trans, int connNo, bool clearDataSet)
        {
            int rv = 0;
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Doc_SelectCompPersListSrcRes\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter par_user_id = new NpgsqlParameter();
                par_user_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_user_id.ParameterName = "user_id";
                par_user_id.Direction = ParameterDirection.Input;
                par_user_id.Value = userId;
                cmd.Parameters.Add(par_user_id);

                NpgsqlParameter par_flt_is_active = new NpgsqlParameter();
                par_flt_is_active.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_flt_is_active.ParameterName = "flt_is_active";
                par_flt_is_active.Direction = ParameterDirection.Input;
                par_flt_is_active.Value = fltIsActive;
                cmd.Parameters.Add(par_flt_is_active);

                // The table Relation1 links to the request list by REQUEST_ID.
                string tableName = "CompPersListSrcRes";

                NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd);

                if (clearDataSet)
                {
                    m_dsData.Clear();
                }
                if (m_dsData.Tables.Contains(tableName))
                {
                    m_dsData.Tables[tableName].Clear();
                }
                else
                {
                    m_dsData.Tables.Add(tableName);
                }

                // Load data
                adapter.Fill(m_dsData.Tables[tableName]);
                rv = m_dsData.Tables[tableName].Rows.Count;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show(@"SearchDataMod::SelectCompPersListSrcRes" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::SelectCompPersListSrcRes" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Creates each relation only once per DataSet, so it can be called after every reload. It
        /// looks tables and columns up by name, so all three tables must already exist; a missing
        /// one makes the lookup fail and the error is shown. Relation1 is added before Relation2,
        /// so if WorldMsgListSrcRes is missing, Relation1 and the master and first detail bindings
        /// are still in place.
        /// </summary>
        public void ProcessRelations1()
        {
            try
            {
                // Create relation 
                string relationName1 = "Relation1";
                string relationName2 = "Relation2";
                if (!m_dsData.Relations.Contains(relationName1))
                {
                    // Adding the relation also adds a unique constraint on ID in the request list
                    // and a foreign key on REQUEST_ID by default, so each REQUEST_ID in the results
                    // must match an existing request.
                    DataRelation relation = new DataRelation(relationName1,
                        m_dsData.Tables["SearchRequestList"].Columns["ID"],
                        m_dsData.Tables["CompPersListSrcRes"].Columns["REQUEST_ID"]);
                    m_dsData.Relations.Add(relation);

                    // Master and detail table binding sources
                    m_masterBsData1.DataSource = m_dsData;
                    m_masterBsData1.DataMember = "SearchRequestList";
                    m_detailsBsData1.DataSource = m_masterBsData1;
                    // A detail source whose DataSource is the master source and whose DataMember
                    // is a relation name follows the master's current row, showing only that
                    // request's results.
                    m_detailsBsData1.DataMember = relationName1;
                }

                if (!m_dsData.Relations.Contains(relationName2))
                {
                    DataRelation relation = new DataRelation(relationName2,
                        m_dsData.Tables["SearchRequestList"].Columns["ID"],
                        m_dsData.Tables["WorldMsgListSrcRes"].Columns["REQUEST_ID"]);
                    m_dsData.Relations.Add(relation);
                    // Uses the master source set up with Relation1, so this detail follows the
                    // same current request.
                    m_detailsBsData2.DataSource = m_masterBsData1;
                    m_detailsBsData2.DataMember = relationName2;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::ProcessRelations1" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as SelectCompPersListSrcRes but fills WorldMsgListSrcRes, the table Relation2 links
        /// to the requests.
        /// </summary>
        public int SelectWorldMsgListSrcRes(int userId, int fltIsActive,
            bool trans, int connNo, bool clearDataSet)
        {
            int rv = 0;
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Doc_SelectWorldMsgListSrcRes\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter par_user_id = new NpgsqlParameter();
                par_user_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_user_id.ParameterName = "user_id";
                par_user_id.Direction = ParameterDirection.Input;
                par_user_id.Value = userId;
                cmd.Parameters.Add(par_user_id);

                NpgsqlParameter par_flt_is_active = new NpgsqlParameter();
                par_flt_is_active.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_flt_is_active.ParameterName = "flt_is_active";
                par_flt_is_active.Direction = ParameterDirection.Input;
                par_flt_is_active.Value = fltIsActive;
                cmd.Parameters.Add(par_flt_is_active);

                string tableName = "WorldMsgListSrcRes";

                NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd);

                if (clearDataSet)
                {
                    m_dsData.Clear();
                }
                if (m_dsData.Tables.Contains(tableName))
                {
                    m_dsData.Tables[tableName].Clear();
                }
                else
                {
                    m_dsData.Tables.Add(tableName);
                }

                // Load data
                adapter.Fill(m_dsData.Tables[tableName]);
                rv = m_dsData.Tables[tableName].Rows.Count;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show(@"SearchDataMod::SelectWorldMsgListSrcRes" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::SelectWorldMsgListSrcRes" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Deletes one request by id and returns true only when the function returns 1. A return of
        /// -2 is turned into an exception so the lock message is shown; every other value and every
        /// failure give false.
        /// </summary>
        public bool DeleteSearchRequest(int id, bool trans, int connNo)
        {
            bool rv = false;
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Doc_DeleteSearchRequest\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter par_id = new NpgsqlParameter();
                par_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_id.ParameterName = "id";
                par_id.Direction = ParameterDirection.Input;
                par_id.Value = id;
                cmd.Parameters.Add(par_id);

                int res = Convert.ToInt16(cmd.ExecuteScalar());
                if (res == -2) // record is locked
                {
                    // Thrown inside the try, this is caught by the general Exception handler
                    // below, not by the PostgresException one.
                    throw new Exception("Record is locked");
                }
                rv = (res == 1) ? true : false;
            }
            catch (PostgresException ex)
            {
                // PostgresException, raised for errors the server reports, is caught first so its
                // SQLSTATE can be checked; 23503 is shown as a hint that dependent rows still
                // exist.
                if (ex.Code == "23503")
                {
                    MessageBox.Show(@"Child records?",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(@"SearchDataMod::DeleteSearchRequest" + "\n\n" + ex.Message,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::DeleteSearchRequest" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Same result rules as DeleteSearchRequest, but the function receives userId instead of a
        /// request id.
        /// </summary>
        public bool DeleteSearchRequests(int userId, bool trans, int connNo)
        {
            bool rv = false;
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Doc_DeleteSearchRequests\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter par_user_id = new NpgsqlParameter();
                par_user_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_user_id.ParameterName = "user_id";
                par_user_id.Direction = ParameterDirection.Input;
                par_user_id.Value = userId;
                cmd.Parameters.Add(par_user_id);

                int res = Convert.ToInt16(cmd.ExecuteScalar());
                if (res == -2) // record is locked
                {
                    throw new Exception("Record is locked");
                }
                rv = (res == 1) ? true : false;
            }
            catch (PostgresException ex)
            {
                if (ex.Code == "23503")
                {
                    MessageBox.Show(@"Child records?",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(@"SearchDataMod::DeleteSearchRequests" + "\n\n" + ex.Message,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::DeleteSearchRequests" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }

        /// <summary>
        /// Sends check as is_clb for requestId and returns true when the function returns 1. There
        /// is no -2 check here, so any result other than 1 simply gives false.
        /// </summary>
        public bool CheckUncheckCallback(int requestId, bool check, 
            bool trans, int connNo)
        {
            bool rv = false;
            try
            {
                // Create command
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Doc_UpdateSearchRequestCallback\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter par_request_id = new NpgsqlParameter();
                par_request_id.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_request_id.ParameterName = "request_id";
                par_request_id.Direction = ParameterDirection.Input;
                par_request_id.Value = requestId;
                cmd.Parameters.Add(par_request_id);

                NpgsqlParameter par_is_clb = new NpgsqlParameter();
                par_is_clb.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer;
                par_is_clb.ParameterName = "is_clb";
                par_is_clb.Direction = ParameterDirection.Input;
                // true becomes 1 and false 0, since the function takes is_clb as an integer, as in
                // ExecuteSearch.
                par_is_clb.Value = check ? 1 : 0;
                cmd.Parameters.Add(par_is_clb);

                int res = Convert.ToInt16(cmd.ExecuteScalar());
                rv = (res == 1) ? true : false;
            }
            catch (PostgresException ex)
            {
                if (ex.Code == "23503")
                {
                    MessageBox.Show(@"Child records?",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(@"SearchDataMod::CheckUncheckCallback" + "\n\n" + ex.Message,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SearchDataMod::CheckUncheckCallback" + "\n\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return rv;
        }
    }
}
