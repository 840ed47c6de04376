/*
 * Runs three stored procedures in the work schema that list, create and delete a user's favorites,
 * using connections from a shared ConnectionMgr. Listing fills the public m_dsData for callers to
 * read, and the two write methods return a success flag. BeginTrans returns an int of the same
 * kind that Commit, Rollback and the write methods take as connNo, and the write methods pass it
 * on to the connection manager when trans is true. Every database error is shown in a message box
 * and swallowed, so callers only see a zero count or false.
 */
using System;
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;
using System.Windows.Forms;

namespace lorvimex
{
  class BrowseViewsDataMod
  {
		//============================
		//=== ATTRIBUTES     BEGIN ===
		//============================
  
		// Work schema name
		private const string m_workSchema = "\"DATA-KATALOG\".";

		// Holds the connection manager
		private ConnectionMgr	m_connMgr;

		// Holds the dataset of information
		public DataSet	m_dsData = new DataSet();
		
		//============================
		//=== CONSTRUCTOR    BEGIN ===
		//============================
		public BrowseViewsDataMod(ConnectionMgr connMgr)
		{
			// Store the connection manager
			m_connMgr = connMgr;
		}

		//================================
		//== PUBLIC INTERACTIONS  BEGIN ==
		//================================
		public int BeginTrans()
		{
			// The returned number is the value to pass as connNo to the write methods and later to
			// Commit or Rollback.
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
		
		public ConnectionMgr GetConnMgr()
		{
			return m_connMgr;
		}
		// ================================== interactions ==========================================
		public int SelectFavoritesList(int userId)
		{
			// This stays 0 when any step fails, so a failed query and an empty result look the
			// same to the caller.
			int found = 0;
			
			try
			{
				// Create command
				NpgsqlCommand sqlComm = new NpgsqlCommand();
				
				// Build the command
				sqlComm.CommandText = m_workSchema + "\"Doc_SelectFavoritesList\"";
				sqlComm.CommandType = CommandType.StoredProcedure;
				// Reads with trans false and connection number -1, unlike the write methods, which
				// take both values from the caller.
				sqlComm.Connection = m_connMgr.GetConnection(false, -1);
				
				// user_id
				NpgsqlParameter sqlParm0 = new NpgsqlParameter();
				sqlParm0.NpgsqlDbType = NpgsqlDbType.Integer;
				sqlParm0.ParameterName = "user_id";
				sqlParm0.Direction = ParameterDirection.Input;
				sqlParm0.Value = userId;
				sqlComm.Parameters.Add(sqlParm0);
				
				// Create data adapter
				NpgsqlDataAdapter dataAdap = new NpgsqlDataAdapter(sqlComm);
				
				// Execute
				m_dsData.Clear();
				// DataSet.Clear removes rows but keeps tables, so after this Fill, Tables[0] holds
				// only the rows from this call.
				dataAdap.Fill(m_dsData);
				
				// Count results
				found = m_dsData.Tables[0].Rows.Count;
			} 
			catch(NpgsqlException expSql)
			{
				MessageBox.Show("BrowseViewsDataMod::SelectFavoritesList\n\n" + expSql.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception exp)
			{
				MessageBox.Show("BrowseViewsDataMod::SelectFavoritesList\n\n" + exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return(found);
		}

		public bool CreateNewFavorite(int userId, int compPersId, int wrMsgId, string text, bool trans, int connNo)
		{
			bool	success = false;
			
 			try
			{
				// Create command
				NpgsqlCommand sqlComm = new NpgsqlCommand();
				
				// Build the command
				sqlComm.CommandText = m_workSchema + "\"Doc_CreateNewFavorite\"";
				sqlComm.CommandType = CommandType.StoredProcedure;
				// trans and connNo go straight to the connection manager, which chooses the
				// connection the insert runs on.
				sqlComm.Connection = m_connMgr.GetConnection(trans, connNo);
				
				// user_id
				NpgsqlParameter sqlParm0 = new NpgsqlParameter();
				sqlParm0.NpgsqlDbType = NpgsqlDbType.Integer;
				sqlParm0.ParameterName = "user_id";
				sqlParm0.Direction = ParameterDirection.Input;
				sqlParm0.Value = userId;
				sqlComm.Parameters.Add(sqlParm0);

				// comp_pers_id
				NpgsqlParameter sqlParm1 = new NpgsqlParameter();
				sqlParm1.NpgsqlDbType = NpgsqlDbType.Integer;
				sqlParm1.ParameterName = "comp_pers_id";
				sqlParm1.Direction = ParameterDirection.Input;
				sqlParm1.Value = compPersId;
				sqlComm.Parameters.Add(sqlParm1);

				// wr_msg_id
				NpgsqlParameter sqlParm2 = new NpgsqlParameter();
				sqlParm2.NpgsqlDbType = NpgsqlDbType.Integer;
				sqlParm2.ParameterName = "wr_msg_id";
				sqlParm2.Direction = ParameterDirection.Input;
				sqlParm2.Value = wrMsgId;
				sqlComm.Parameters.Add(sqlParm2);

				// text
				NpgsqlParameter sqlParm3 = new NpgsqlParameter();
				sqlParm3.NpgsqlDbType = NpgsqlDbType.Text;
				sqlParm3.ParameterName = "text";
				sqlParm3.Direction = ParameterDirection.Input;
				// An empty string is sent as NULL, so the procedure receives no text value; a
				// null text throws here and is reported as a generic error with false returned.
				sqlParm3.Value = DBNull.Value;
				if (text.Length > 0)
				{
					sqlParm3.Value = text;
				}
				sqlComm.Parameters.Add(sqlParm3);
				
				// Execute
				int execRes = Convert.ToInt16(sqlComm.ExecuteScalar());

				// Set return depending on success
				if (execRes == -2)
				{
					// The procedure reports a duplicate as -2; this throw is caught by the generic
					// handler below, which shows the message and leaves success false.
					throw(new Exception("Such name already exists"));
				}
				else
				{
					// Only 1 counts as success; any other value, such as 0, returns false without
					// showing a message.
					success = (execRes == 1);
				}
			}
			catch(NpgsqlException expSql)
			{
				MessageBox.Show("BrowseViewsDataMod::CreateNewFavorite\n\n" + expSql.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception exp)
			{
				MessageBox.Show("BrowseViewsDataMod::CreateNewFavorite\n\n" + exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return(success);
		}

		public bool DeleteFavorite(int id, bool trans, int connNo)
		{
			bool	success = false;
			
 			try
			{
				// Create command
				NpgsqlCommand sqlComm = new NpgsqlCommand();
				
				// Build the command
				sqlComm.CommandText = m_workSchema + "\"Doc_DeleteFavorite\"";
				sqlComm.CommandType = CommandType.StoredProcedure;
				// As in CreateNewFavorite, the caller's trans and connNo choose the connection
				// that the delete runs on.
				sqlComm.Connection = m_connMgr.GetConnection(trans, connNo);
				
				// id
				NpgsqlParameter sqlParm0 = new NpgsqlParameter();
				sqlParm0.NpgsqlDbType = NpgsqlDbType.Integer;
				sqlParm0.ParameterName = "id";
				sqlParm0.Direction = ParameterDirection.Input;
				sqlParm0.Value = id;
				sqlComm.Parameters.Add(sqlParm0);

				// Execute
				int execRes = Convert.ToInt16(sqlComm.ExecuteScalar());

				// Set return depending on success
				if (execRes == -2)
				{
					// -2 from the procedure becomes a "locked" message through the generic catch,
					// and the method returns false.
					throw(new Exception("Record is locked"));
				}
				else
				{
					success = (execRes == 1);
				}
			}
			catch(PostgresException expSql)
			{
				// SQLSTATE 23503 is PostgreSQL's foreign key violation, raised when other rows
				// still reference the favorite; other server errors show their full text.
				if (expSql.Code == "23503")	// FK fails
				{
					MessageBox.Show("Child records?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("BrowseViewsDataMod::DeleteFavorite\n\n" + expSql.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show("BrowseViewsDataMod::DeleteFavorite\n\n" + exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return(success);
		}
	}
}
