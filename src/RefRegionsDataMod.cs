/*
 * Wraps the PostgreSQL stored procedures that list, create, rename and delete regions, so a
 * WinForms screen has one place to call them. Each method builds a stored-procedure command with
 * typed input parameters, gets its connection from the shared ConnectionMgr using the trans flag
 * and connection number, and runs it. SelectRegions loads rows into the public DataSet, which
 * callers read after the call. The write methods turn the procedure's small integer status into a
 * bool. Exceptions raised inside these methods are shown in a message box rather than rethrown,
 * and the method returns 0 or false.
 */
using System;
using Npgsql;
using NpgsqlTypes;
using System.Windows.Forms;
using System.Data;


namespace lorvimex
{
    class RefRegionsDataMod
    {
        #region private vars
        /// <summary>
        /// Schema prefix, already double-quoted and ending in a dot, so each command text is this
        /// prefix plus a quoted procedure name. The quotes keep PostgreSQL from folding the case
        /// and let the hyphen stand inside the identifier.
        /// </summary>
        private const string m_workSchema = "\"DATA-KATALOG\".";
        /// <summary>
        /// Set once by the constructor; every command here takes its connection from it, and the
        /// transaction methods delegate to it.
        /// </summary>
        private ConnectionMgr m_connMgr;

        #endregion
        /// <summary>
        /// Result holder for SelectRegions, public so a form can read or bind its first table after
        /// a call. It is reused across calls rather than recreated.
        /// </summary>
        public DataSet m_dsData = new DataSet();
        #region constructors
        public RefRegionsDataMod(ConnectionMgr connMgr)
        {
            m_connMgr = connMgr;
        }
        #endregion

        #region interface functions
        /// <summary>
        /// Returns the int from the manager's BeginTrans2 unchanged; Commit and Rollback likewise
        /// pass their connNo straight to the manager.
        /// </summary>
        public int BeginTrans()
        {
            return m_connMgr.BeginTrans2();
        }
        public void Commit(int connNo)
        {
            m_connMgr.Commit(connNo);
        }
        public void Rollback(int connNo)
        {
            m_connMgr.Rollback(connNo);
        }
        /// <summary>
        /// Returns the manager given to the constructor, so other code can reach the same
        /// connection handling.
        /// </summary>
        public ConnectionMgr GetConnMgr()
        {
            return m_connMgr;
        }

        #endregion

        #region Ref_Regions

        /// <summary>
        /// Runs Ref_SelectRegions for one country and user and returns the row count of the first
        /// result table. After any failure the count stays 0, which a caller cannot tell apart from
        /// a country that has no regions.
        /// </summary>
        public int SelectRegions(int countryId, int userId, bool trans, int connNo)
        {
            int retCd = 0;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_SelectRegions\"";
                cmd.CommandType = CommandType.StoredProcedure;
                // trans and connNo are handed to the manager unchanged; every method in this class
                // passes the same pair the same way.
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter paramInCountryId = new NpgsqlParameter();
                paramInCountryId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInCountryId.ParameterName = "country_id";
                paramInCountryId.Direction = ParameterDirection.Input;
                paramInCountryId.Value = countryId;
                cmd.Parameters.Add(paramInCountryId);

                NpgsqlParameter paramInUserId = new NpgsqlParameter();
                paramInUserId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInUserId.ParameterName = "user_id";
                paramInUserId.Direction = ParameterDirection.Input;
                paramInUserId.Value = userId;
                cmd.Parameters.Add(paramInUserId);



                NpgsqlDataAdapter dAdapter = new NpgsqlDataAdapter(cmd);
                // Clear removes the rows of every table but keeps the tables, so Fill puts the new
                // rows into the existing table. Without it, rows from earlier calls would remain
                // and the count would grow.
                m_dsData.Clear();
                dAdapter.Fill(m_dsData);
                retCd = m_dsData.Tables[0].Rows.Count;
            }
            catch (NpgsqlException e)
            {
                MessageBox.Show("RefRegionsDataMod::SelectRegions\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("RefRegionsDataMod::SelectRegions\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retCd;
        }
        /// <summary>
        /// Calls Ref_CreateNewRegion and returns true only when the procedure's scalar result is 1.
        /// A result of -2 is reported as a duplicate name.
        /// </summary>
        public bool CreateNewRegion(String regionName, int countryId, int userId, bool trans, int connNo)
        {
            bool retCd = false;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_CreateNewRegion\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter paramInName = new NpgsqlParameter();
                paramInName.NpgsqlDbType = NpgsqlDbType.Varchar;
                paramInName.ParameterName = "region_name";
                paramInName.Direction = ParameterDirection.Input;
                // An empty name is sent as NULL, so the procedure does not receive
                // the empty string itself. A null regionName throws here and ends in the general
                // catch.
                paramInName.Value = DBNull.Value;
                if (regionName.Length > 0)
                {
                    paramInName.Value = regionName;
                }
                cmd.Parameters.Add(paramInName);


                NpgsqlParameter paramInCountryId = new NpgsqlParameter();
                paramInCountryId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInCountryId.ParameterName = "country_id";
                paramInCountryId.Direction = ParameterDirection.Input;
                paramInCountryId.Value = countryId;
                cmd.Parameters.Add(paramInCountryId);

                NpgsqlParameter paramInUserId = new NpgsqlParameter();
                paramInUserId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInUserId.ParameterName = "user_id";
                paramInUserId.Direction = ParameterDirection.Input;
                paramInUserId.Value = userId;
                cmd.Parameters.Add(paramInUserId);


                // A null scalar converts to 0 and so gives false. A DBNull value, or a number
                // outside the Int16 range, throws and is reported by the general catch.
                Int16 ret = Convert.ToInt16(cmd.ExecuteScalar());

                if (ret == -2)
                {
                    // Thrown inside the try so it reaches the general catch below, which shows
                    // this text and leaves retCd false.
                    throw new Exception("Such name already exists");
                }

                // Any value other than 1 and -2, for example 0, returns false with no message, so
                // the caller cannot learn why it failed.
                retCd = (ret == 1) ? true : false;
            }
            catch (NpgsqlException e)
            {
                MessageBox.Show("RefRegionsDataMod::CreateNewRegion\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("RefRegionsDataMod::CreateNewRegion\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retCd;
        }
        /// <summary>
        /// Follows the same pattern as CreateNewRegion for Ref_UpdateRegion. The row is chosen by
        /// regionId, the new name follows the empty-to-NULL rule, and only a result of 1 counts as
        /// success.
        /// </summary>
        public bool UpdateRegion(int regionId, String regionName, int userId, bool trans, int connNo)
        {
            bool retCd = false;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_UpdateRegion\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter paramInId = new NpgsqlParameter();
                paramInId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInId.ParameterName = "region_id";
                paramInId.Direction = ParameterDirection.Input;
                paramInId.Value = regionId;
                cmd.Parameters.Add(paramInId);

                NpgsqlParameter paramInName = new NpgsqlParameter();
                paramInName.NpgsqlDbType = NpgsqlDbType.Varchar;
                paramInName.ParameterName = "region_name";
                paramInName.Direction = ParameterDirection.Input;
                // As in CreateNewRegion, an empty name is sent as NULL.
                paramInName.Value = DBNull.Value;
                if (regionName.Length > 0)
                {
                    paramInName.Value = regionName;
                }
                cmd.Parameters.Add(paramInName);

                NpgsqlParameter paramInUserId = new NpgsqlParameter();
                paramInUserId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInUserId.ParameterName = "user_id";
                paramInUserId.Direction = ParameterDirection.Input;
                paramInUserId.Value = userId;
                cmd.Parameters.Add(paramInUserId);


                Int16 ret = Convert.ToInt16(cmd.ExecuteScalar());

                if (ret == -2)
                {
                    throw new Exception("Such name already exists");
                }

                retCd = (ret == 1) ? true : false;
            }
            catch (NpgsqlException e)
            {
                MessageBox.Show("RefRegionsDataMod::UpdateRegion\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("RefRegionsDataMod::UpdateRegion\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retCd;
        }
        /// <summary>
        /// Calls Ref_DeleteRegion. Success again means a scalar result of 1, and -2 takes the same
        /// exception path as in the other write methods.
        /// </summary>
        public bool DeleteRegion(int regionId, int userId, bool trans, int connNo)
        {
            bool retCd = false;
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_DeleteRegion\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter paramInId = new NpgsqlParameter();
                paramInId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInId.ParameterName = "region_id";
                paramInId.Direction = ParameterDirection.Input;
                paramInId.Value = regionId;
                cmd.Parameters.Add(paramInId);

                NpgsqlParameter paramInUserId = new NpgsqlParameter();
                paramInUserId.NpgsqlDbType = NpgsqlDbType.Integer;
                paramInUserId.ParameterName = "user_id";
                paramInUserId.Direction = ParameterDirection.Input;
                paramInUserId.Value = userId;
                cmd.Parameters.Add(paramInUserId);

                Int16 ret = Convert.ToInt16(cmd.ExecuteScalar());

                if (ret == -2)
                {
                    throw new Exception("Such name already exists");
                }

                // Apart from 1 and -2, any other status returns false silently, as in the other
                // write methods.
                retCd = (ret == 1) ? true : false;
            }
            catch (PostgresException e)
            {
                // SQLSTATE 23503 is a foreign key violation: the region is still referenced by linked records.
                if (e.Code == "23503")
                {
                    MessageBox.Show("Child records?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Server errors with any other SQLSTATE get the usual message naming the
                    // method. Npgsql errors that are not a PostgresException, such as connection
                    // failures, skip this block and are shown by the general catch below.
                    MessageBox.Show("RefRegionsDataMod::DeleteRegion\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Also reached by the -2 status and by a scalar result that cannot be converted to
                // Int16; retCd stays false in each case.
                MessageBox.Show("RefRegionsDataMod::DeleteRegion\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retCd;
        }

        #endregion
    }
}
