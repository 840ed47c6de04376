/*
 * Calls PostgreSQL stored procedures in the "DATA-KATALOG" schema through Npgsql to list, create,
 * read, update and delete CompPers records, and to fetch one string for a given record.
 * BeginTrans, Commit and Rollback pass straight through to the shared ConnectionMgr. Each data
 * method passes its trans flag and connNo to GetConnection, so grouping calls under one
 * transaction depends on how ConnectionMgr maps those numbers. The three list methods clear and
 * refill the one public DataSet m_dsData and return its row count. The record methods copy values
 * between a CompPers object and procedure parameters and turn the procedure's result code into
 * true or false. No method throws: errors are shown in a message box, and the caller sees only
 * false, 0 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using NpgsqlTypes;

namespace lorvimex
{
	/// <summary>
	/// Holds no record data itself. Its only state is the connection manager and the DataSet filled
	/// by the list queries.
	/// </summary>
	public class CompPersDataMod
	{
		/// <summary>
		/// Every method uses this instance, and all choice of connection and all transaction
		/// control are handed to it. GetConnMgr gives the same instance out.
		/// </summary>
		private ConnectionMgr m_connMgr;
		/// <summary>
		/// Public and reused. Each list method clears it and fills it again, so anything bound to
		/// it sees only the rows of the last list query. The single-record methods never touch it.
		/// </summary>
		public DataSet m_dsData = new System.Data.DataSet();
		/// <summary>
		/// Schema prefix, trailing dot included, joined to each quoted procedure name below. The
		/// double quotes keep the upper case and the hyphen, which PostgreSQL would otherwise fold
		/// to lower case or reject.
		/// </summary>
		private const string m_workSchema = "\"DATA-KATALOG\".";

		public CompPersDataMod(ConnectionMgr connMgr)
		{
			// Only stores the manager. No connection is opened here; database work starts with the
			// first data method call.
			m_connMgr = connMgr;
		}

		// CREATE TRANS ===============================================================================
		public int BeginTrans()
		{
			// Returns whatever number ConnectionMgr.BeginTrans2 gives. Commit and Rollback take a
			// connNo back, and the data methods take a connNo together with a trans flag.
			return m_connMgr.BeginTrans2();
		}

		// COMMIT =====================================================================================
		public void Commit(int connNo)
		{
			// Passed straight to ConnectionMgr. Nothing in this class is reset, so m_dsData keeps
			// rows filled inside the transaction.
			m_connMgr.Commit(connNo);
		}

		// ROLLBACK ===================================================================================
		public void Rollback(int connNo)
		{
			// Only the database side is rolled back. Rows already loaded into m_dsData and values
			// already copied into CompPers objects stay as they are.
			m_connMgr.Rollback(connNo);
		}

		// CONN MGR ===================================================================================
		public ConnectionMgr GetConnMgr()
		{
			// Callers that take this manager share its connections and transactions with this
			// class.
			return m_connMgr;
		}

		// SELECT LIST ================================================================================
		public int SelectCompPersList(int userId, int fltIsActive, bool trans, int connNo)
		{
			// 0 is returned both on error and for an empty list. The return value alone does not
			// tell the two apart; the message box is the only sign of failure.
			int ret = 0;

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Both the schema and the procedure name are quoted, so the name must match the
				// database function's case exactly.
				myCmd.CommandText = m_workSchema + "\"Doc_SelectCompPersList\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				// trans and connNo go unchanged to ConnectionMgr, which chooses the connection the
				// command runs on.
				myCmd.Connection = m_connMgr.GetConnection(trans, connNo);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "user_id";
				myPar01.Direction = ParameterDirection.Input;
				// Both filters are sent as plain integers. What a value such as 0 means for
				// flt_is_active is decided inside the procedure, not here.
				myPar01.Value = userId;
				myCmd.Parameters.Add(myPar01);

				NpgsqlParameter myPar02 = new NpgsqlParameter();
				myPar02.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar02.ParameterName = "flt_is_active";
				myPar02.Direction = ParameterDirection.Input;
				myPar02.Value = fltIsActive;
				myCmd.Parameters.Add(myPar02);

				NpgsqlDataAdapter myDA = new NpgsqlDataAdapter(myCmd);
				// Clear removes the rows of every table in the set but keeps the tables. Fill then
				// loads the new rows into the same table instead of adding them to the old ones.
				m_dsData.Clear();
				myDA.Fill(m_dsData);

				// Tables[0] is the table Fill created on the first call and reuses afterwards. If
				// Fill throws, the DataSet stays cleared and ret stays 0.
				ret = m_dsData.Tables[0].Rows.Count;
			}
			catch (NpgsqlException excpt)
			{
				// Both handlers show the method name and the message, then fall through to return
				// ret. No exception reaches the caller.
				MessageBox.Show("CompPersDataMod::SelectCompPersList\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excpt)
			{
				MessageBox.Show("CompPersDataMod::SelectCompPersList\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}

		// SELECT LIST GEO ==========================================================================
		public int SelectCompPersListGeo(int userId, int fltIsActive, int fltType, int fltCountryId, int fltRegionId, int fltTownId, bool trans, int connNo)
		{
			int ret = 0;

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Same flow as SelectCompPersList, with type and three geography filters added.
				// Their meaning, including any value that stands for "no filter", lives in the
				// procedure.
				myCmd.CommandText = m_workSchema + "\"Doc_SelectCompPersListGeo\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				myCmd.Connection = m_connMgr.GetConnection(trans, connNo);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "user_id";
				myPar01.Direction = ParameterDirection.Input;
				myPar01.Value = userId;
				myCmd.Parameters.Add(myPar01);

				NpgsqlParameter myPar02 = new NpgsqlParameter();
				myPar02.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar02.ParameterName = "flt_is_active";
				myPar02.Direction = ParameterDirection.Input;
				myPar02.Value = fltIsActive;
				myCmd.Parameters.Add(myPar02);

				NpgsqlParameter myPar03 = new NpgsqlParameter();
				myPar03.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar03.ParameterName = "flt_type";
				myPar03.Direction = ParameterDirection.Input;
				myPar03.Value = fltType;
				myCmd.Parameters.Add(myPar03);

				NpgsqlParameter myPar04 = new NpgsqlParameter();
				myPar04.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar04.ParameterName = "flt_country_id";
				myPar04.Direction = ParameterDirection.Input;
				myPar04.Value = fltCountryId;
				// The geography ids are sent exactly as given: a 0 reaches the procedure as 0, not
				// as NULL.
				myCmd.Parameters.Add(myPar04);

				NpgsqlParameter myPar05 = new NpgsqlParameter();
				myPar05.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar05.ParameterName = "flt_region_id";
				myPar05.Direction = ParameterDirection.Input;
				myPar05.Value = fltRegionId;
				myCmd.Parameters.Add(myPar05);

				NpgsqlParameter myPar06 = new NpgsqlParameter();
				myPar06.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar06.ParameterName = "flt_town_id";
				myPar06.Direction = ParameterDirection.Input;
				myPar06.Value = fltTownId;
				myCmd.Parameters.Add(myPar06);

				NpgsqlDataAdapter myDA = new NpgsqlDataAdapter(myCmd);
				// Replaces whatever the last list query left in m_dsData, whichever of the three
				// list methods ran it.
				m_dsData.Clear();
				myDA.Fill(m_dsData);

				// The count covers only this query's rows, because the earlier rows were removed
				// by Clear.
				ret = m_dsData.Tables[0].Rows.Count;
			}
			catch (NpgsqlException excpt)
			{
				MessageBox.Show("CompPersDataMod::SelectCompPersListGeo\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excpt)
			{
				MessageBox.Show("CompPersDataMod::SelectCompPersListGeo\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}

		// SELECT LIST GEO IND ==========================================================================
		public int SelectCompPersListGeoInd(int userId, int fltIsActive, int fltType, int fltCountryId, int fltRegionId, int fltTownId, int fltIndustryStdId, int fltIndustryId, bool trans, int connNo)
		{
			int ret = 0;

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Adds the industry-standard and industry filters to the geo list. Unlike create
				// and update, a 0 industry id is sent here as 0, not as NULL.
				myCmd.CommandText = m_workSchema + "\"Doc_SelectCompPersListGeoInd\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				myCmd.Connection = m_connMgr.GetConnection(trans, connNo);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "user_id";
				myPar01.Direction = ParameterDirection.Input;
				myPar01.Value = userId;
				myCmd.Parameters.Add(myPar01);

				NpgsqlParameter myPar02 = new NpgsqlParameter();
				myPar02.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar02.ParameterName = "flt_is_active";
				myPar02.Direction = ParameterDirection.Input;
				myPar02.Value = fltIsActive;
				myCmd.Parameters.Add(myPar02);

				NpgsqlParameter myPar03 = new NpgsqlParameter();
				myPar03.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar03.ParameterName = "flt_type";
				myPar03.Direction = ParameterDirection.Input;
				myPar03.Value = fltType;
				myCmd.Parameters.Add(myPar03);

				NpgsqlParameter myPar04 = new NpgsqlParameter();
				myPar04.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar04.ParameterName = "flt_country_id";
				myPar04.Direction = ParameterDirection.Input;
				myPar04.Value = fltCountryId;
				myCmd.Parameters.Add(myPar04);

				NpgsqlParameter myPar05 = new NpgsqlParameter();
				myPar05.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar05.ParameterName = "flt_region_id";
				myPar05.Direction = ParameterDirection.Input;
				myPar05.Value = fltRegionId;
				myCmd.Parameters.Add(myPar05);

				NpgsqlParameter myPar06 = new NpgsqlParameter();
				myPar06.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar06.ParameterName = "flt_town_id";
				myPar06.Direction = ParameterDirection.Input;
				myPar06.Value = fltTownId;
				myCmd.Parameters.Add(myPar06);

				NpgsqlParameter myPar07 = new NpgsqlParameter();
				myPar07.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar07.ParameterName = "flt_industry_std_id";
				myPar07.Direction = ParameterDirection.Input;
				myPar07.Value = fltIndustryStdId;
				myCmd.Parameters.Add(myPar07);

				NpgsqlParameter myPar08 = new NpgsqlParameter();
				myPar08.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar08.ParameterName = "flt_industry_id";
				myPar08.Direction = ParameterDirection.Input;
				myPar08.Value = fltIndustryId;
				myCmd.Parameters.Add(myPar08);

				NpgsqlDataAdapter myDA = new NpgsqlDataAdapter(myCmd);
				m_dsData.Clear();
				// Same Clear-then-Fill order as the other list methods. Reversing it would mix the
				// previous list's rows into this one.
				myDA.Fill(m_dsData);

				// On success this is the number of matching records; on error it stays 0.
				ret = m_dsData.Tables[0].Rows.Count;
			}
			catch (NpgsqlException excpt)
			{
				MessageBox.Show("CompPersDataMod::SelectCompPersListGeoInd\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excpt)
			{
				MessageBox.Show("CompPersDataMod::SelectCompPersListGeoInd\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}

		// CREATE NEW =================================================================================
		public bool CreateNewCompPers(CompPers obj, bool trans, int connNo)
		{
			bool ret = false;

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Sends every field of obj and reads one scalar back. 1 means success, -2 means a
				// duplicate name, and any other code is a quiet false.
				myCmd.CommandText = m_workSchema + "\"Doc_CreateNewCompPers\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				myCmd.Connection = m_connMgr.GetConnection(trans, connNo);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "type";
				myPar01.Direction = ParameterDirection.Input;
				// The type code is passed through as is. obj.m_compPersId is not sent, so the new
				// record's id is not known from this call.
				myPar01.Value = obj.m_type;
				myCmd.Parameters.Add(myPar01);

				NpgsqlParameter myPar02 = new NpgsqlParameter();
				myPar02.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar02.ParameterName = "is_active";
				myPar02.Direction = ParameterDirection.Input;
				// The bool travels as an integer 1 or 0. SelectCompPers reads 1 back as true and
				// any other number as false.
				myPar02.Value = (obj.m_isActive?1:0);
				myCmd.Parameters.Add(myPar02);

				NpgsqlParameter myPar03 = new NpgsqlParameter();
				myPar03.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar03.ParameterName = "user_id";
				myPar03.Direction = ParameterDirection.Input;
				// The owner id comes from obj.m_userId. SelectCompPers fills that same field from
				// the creator_id output.
				myPar03.Value = obj.m_userId;
				myCmd.Parameters.Add(myPar03);

				NpgsqlParameter myPar04 = new NpgsqlParameter();
				myPar04.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar04.ParameterName = "name";
				myPar04.Direction = ParameterDirection.Input;
				// Empty strings are never assigned, so the parameter is sent as NULL rather
				// than an empty text. Every string field must be non-null: a null one throws on
				// Length, ends in the generic catch, and the call returns false.
				myPar04.Value = DBNull.Value;
				if (obj.m_name.Length > 0) myPar04.Value = obj.m_name;
				myCmd.Parameters.Add(myPar04);

				NpgsqlParameter myPar05 = new NpgsqlParameter();
				myPar05.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar05.ParameterName = "email";
				myPar05.Direction = ParameterDirection.Input;
				myPar05.Value = DBNull.Value;
				// Same empty-to-NULL rule as name. An empty e-mail is stored as NULL and comes
				// back from SelectCompPers as an empty string.
				if (obj.m_email.Length > 0) myPar05.Value = obj.m_email;
				myCmd.Parameters.Add(myPar05);

				NpgsqlParameter myPar06 = new NpgsqlParameter();
				myPar06.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar06.ParameterName = "url";
				myPar06.Direction = ParameterDirection.Input;
				myPar06.Value = DBNull.Value;
				if (obj.m_url.Length > 0) myPar06.Value = obj.m_url;
				myCmd.Parameters.Add(myPar06);

				NpgsqlParameter myPar07 = new NpgsqlParameter();
				myPar07.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar07.ParameterName = "phone_no";
				myPar07.Direction = ParameterDirection.Input;
				myPar07.Value = DBNull.Value;
				if (obj.m_phoneNo.Length > 0) myPar07.Value = obj.m_phoneNo;
				myCmd.Parameters.Add(myPar07);

				NpgsqlParameter myPar08 = new NpgsqlParameter();
				myPar08.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar08.ParameterName = "fax_no";
				myPar08.Direction = ParameterDirection.Input;
				myPar08.Value = DBNull.Value;
				if (obj.m_faxNo.Length > 0) myPar08.Value = obj.m_faxNo;
				myCmd.Parameters.Add(myPar08);

				NpgsqlParameter myPar09 = new NpgsqlParameter();
				myPar09.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar09.ParameterName = "country_id";
				myPar09.Direction = ParameterDirection.Input;
				// Country, region and town ids are sent as given. A 0 reaches the procedure as 0;
				// only the two industry ids turn 0 into NULL.
				myPar09.Value = obj.m_countryId;
				myCmd.Parameters.Add(myPar09);

				NpgsqlParameter myPar10 = new NpgsqlParameter();
				myPar10.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar10.ParameterName = "region_id";
				myPar10.Direction = ParameterDirection.Input;
				myPar10.Value = obj.m_regionId;
				myCmd.Parameters.Add(myPar10);

				NpgsqlParameter myPar11 = new NpgsqlParameter();
				myPar11.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar11.ParameterName = "town_id";
				myPar11.Direction = ParameterDirection.Input;
				myPar11.Value = obj.m_townId;
				myCmd.Parameters.Add(myPar11);

				NpgsqlParameter myPar12 = new NpgsqlParameter();
				myPar12.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar12.ParameterName = "addr";
				myPar12.Direction = ParameterDirection.Input;
				myPar12.Value = DBNull.Value;
				if (obj.m_addr.Length > 0) myPar12.Value = obj.m_addr;
				myCmd.Parameters.Add(myPar12);

				NpgsqlParameter myPar13 = new NpgsqlParameter();
				myPar13.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar13.ParameterName = "industry_std_id";
				myPar13.Direction = ParameterDirection.Input;
				// 0 marks "no industry standard" and is sent as NULL.
				myPar13.Value = DBNull.Value;
				if (obj.m_industryStdId != 0) myPar13.Value = obj.m_industryStdId;
				myCmd.Parameters.Add(myPar13);

				NpgsqlParameter myPar14 = new NpgsqlParameter();
				myPar14.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar14.ParameterName = "industry_id";
				myPar14.Direction = ParameterDirection.Input;
				myPar14.Value = DBNull.Value;
				// Same 0-to-NULL rule as industry_std_id. Reading such a record back leaves
				// m_industryId untouched, because SelectCompPers swallows the conversion of NULL.
				if (obj.m_industryId != 0) myPar14.Value = obj.m_industryId;
				myCmd.Parameters.Add(myPar14);

				NpgsqlParameter myPar15 = new NpgsqlParameter();
				// Sent as PostgreSQL text, while the other strings are varchar. Empty text still
				// becomes NULL.
				myPar15.NpgsqlDbType = NpgsqlDbType.Text;
				myPar15.ParameterName = "text";
				myPar15.Direction = ParameterDirection.Input;
				myPar15.Value = DBNull.Value;
				if (obj.m_text.Length > 0) myPar15.Value = obj.m_text;
				myCmd.Parameters.Add(myPar15);

				NpgsqlParameter myPar16 = new NpgsqlParameter();
				myPar16.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar16.ParameterName = "keywords";
				myPar16.Direction = ParameterDirection.Input;
				myPar16.Value = DBNull.Value;
				if (obj.m_keywords.Length > 0) myPar16.Value = obj.m_keywords;
				myCmd.Parameters.Add(myPar16);

				NpgsqlParameter myPar17 = new NpgsqlParameter();
				myPar17.NpgsqlDbType = NpgsqlDbType.Bytea;
				myPar17.ParameterName = "image";
				myPar17.Direction = ParameterDirection.Input;
				// A null image is sent as NULL, so no bytes are sent.
				myPar17.Value = DBNull.Value;
				if (obj.m_image != null) myPar17.Value = obj.m_image;
				myCmd.Parameters.Add(myPar17);

				// ExecuteScalar gives the first column of the first row. Convert.ToInt16 turns a
				// null scalar into 0, which gives false, and throws on DBNull or on values outside
				// the short range. Those throws end in the generic catch.
				int res = Convert.ToInt16(myCmd.ExecuteScalar());

				// -2 is rethrown as an exception only so that the generic catch shows "Such name
				// already exists". ret stays false.
				if (res == -2)
					throw (new System.Exception("Such name already exists"));
		
				// Only 1 counts as success. 0, -1 or any other code return false with no message
				// at all.
				ret = (res == 1) ? true : false;
			}
			catch (NpgsqlException excpt)
			{
				// Errors raised by the server during the insert arrive here. The check for -2
				// above lands in the next handler instead.
				MessageBox.Show("CompPersDataMod::CreateNewCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excpt)
			{
				MessageBox.Show("CompPersDataMod::CreateNewCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}

		// SELECT =====================================================================================
		public bool SelectCompPers(CompPers obj, bool lockRec, bool trans, int connNo)
		{
			bool ret = false;

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Reads one record by obj.m_compPersId. Two inputs go in, and one output parameter
				// comes back per field, plus a result code.
				myCmd.CommandText = m_workSchema + "\"Doc_SelectCompPers\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				myCmd.Connection = m_connMgr.GetConnection(trans, connNo);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "comp_pers_id";
				myPar01.Direction = ParameterDirection.Input;
				myPar01.Value = obj.m_compPersId;
				myCmd.Parameters.Add(myPar01);

				NpgsqlParameter myPar02 = new NpgsqlParameter();
				myPar02.NpgsqlDbType = NpgsqlDbType.Boolean;
				myPar02.ParameterName = "lock_rec";
				myPar02.Direction = ParameterDirection.Input;
				// lockRec goes through as a Boolean. When the procedure answers -2, the method
				// shows "Record is locked" and returns false without changing obj.
				myPar02.Value = lockRec;
				myCmd.Parameters.Add(myPar02);

				NpgsqlParameter myPar03 = new NpgsqlParameter();
				myPar03.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar03.ParameterName = "type";
				myPar03.Direction = ParameterDirection.Output;
				// Output parameters get no value here. They are filled when the command runs and
				// read back by name further down.
				myCmd.Parameters.Add(myPar03);

				NpgsqlParameter myPar04 = new NpgsqlParameter();
				myPar04.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar04.ParameterName = "is_active";
				myPar04.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar04);

				NpgsqlParameter myPar05 = new NpgsqlParameter();
				myPar05.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar05.ParameterName = "creator_id";
				myPar05.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar05);

				NpgsqlParameter myPar06 = new NpgsqlParameter();
				myPar06.NpgsqlDbType = NpgsqlDbType.Timestamp;
				myPar06.ParameterName = "created";
				myPar06.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar06);

				NpgsqlParameter myPar07 = new NpgsqlParameter();
				myPar07.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar07.ParameterName = "name";
				myPar07.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar07);

				NpgsqlParameter myPar08 = new NpgsqlParameter();
				myPar08.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar08.ParameterName = "email";
				myPar08.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar08);

				NpgsqlParameter myPar09 = new NpgsqlParameter();
				myPar09.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar09.ParameterName = "url";
				myPar09.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar09);

				NpgsqlParameter myPar10 = new NpgsqlParameter();
				myPar10.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar10.ParameterName = "phone_no";
				myPar10.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar10);

				NpgsqlParameter myPar11 = new NpgsqlParameter();
				myPar11.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar11.ParameterName = "fax_no";
				myPar11.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar11);

				NpgsqlParameter myPar12 = new NpgsqlParameter();
				myPar12.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar12.ParameterName = "country_id";
				myPar12.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar12);

				NpgsqlParameter myPar13 = new NpgsqlParameter();
				myPar13.NpgsqlDbType = NpgsqlDbType.Varchar;
				// The name outputs for country, region, town and the two industry fields are read
				// only by this method. Create and update send just the ids.
				myPar13.ParameterName = "country_name";
				myPar13.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar13);

				NpgsqlParameter myPar14 = new NpgsqlParameter();
				myPar14.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar14.ParameterName = "region_id";
				myPar14.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar14);

				NpgsqlParameter myPar15 = new NpgsqlParameter();
				myPar15.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar15.ParameterName = "region_name";
				myPar15.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar15);

				NpgsqlParameter myPar16 = new NpgsqlParameter();
				myPar16.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar16.ParameterName = "town_id";
				myPar16.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar16);

				NpgsqlParameter myPar17 = new NpgsqlParameter();
				myPar17.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar17.ParameterName = "town_name";
				myPar17.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar17);

				NpgsqlParameter myPar18 = new NpgsqlParameter();
				myPar18.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar18.ParameterName = "addr";
				myPar18.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar18);

				NpgsqlParameter myPar19 = new NpgsqlParameter();
				myPar19.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar19.ParameterName = "industry_std_id";
				myPar19.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar19);

				NpgsqlParameter myPar20 = new NpgsqlParameter();
				myPar20.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar20.ParameterName = "industry_std_name";
				myPar20.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar20);

				NpgsqlParameter myPar21 = new NpgsqlParameter();
				myPar21.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar21.ParameterName = "industry_id";
				myPar21.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar21);

				NpgsqlParameter myPar22 = new NpgsqlParameter();
				myPar22.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar22.ParameterName = "industry_name";
				myPar22.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar22);

				NpgsqlParameter myPar23 = new NpgsqlParameter();
				myPar23.NpgsqlDbType = NpgsqlDbType.Text;
				myPar23.ParameterName = "text";
				myPar23.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar23);

				NpgsqlParameter myPar24 = new NpgsqlParameter();
				myPar24.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar24.ParameterName = "keywords";
				myPar24.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar24);

				NpgsqlParameter myPar25 = new NpgsqlParameter();
				myPar25.NpgsqlDbType = NpgsqlDbType.Bytea;
				myPar25.ParameterName = "image";
				myPar25.Direction = ParameterDirection.Output;
				myCmd.Parameters.Add(myPar25);

				NpgsqlParameter myPar26 = new NpgsqlParameter();
				myPar26.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar26.ParameterName = "result";
				myPar26.Direction = ParameterDirection.Output;
				// The status code travels as an output parameter next to the data, not as the
				// scalar result used by create, update and delete.
				myCmd.Parameters.Add(myPar26);

				myCmd.ExecuteNonQuery();
				// result is read before any field. obj is written only when it equals 1, so on -2
				// or any other code the object keeps its earlier values. A NULL result throws here
				// and lands in the generic catch.
				int res = Convert.ToInt16(myCmd.Parameters["result"].Value);

				if (res == -2)
					throw (new System.Exception("Record is locked"));
		
				if (res == 1)
				{
					// type, is_active and creator_id are converted without a guard. A NULL in any
					// of them throws to the generic catch and returns false, while fields already
					// assigned above stay changed in obj.
					obj.m_type = Convert.ToInt32(myCmd.Parameters["type"].Value);
					obj.m_isActive = (Convert.ToInt32(myCmd.Parameters["is_active"].Value) == 1 ? true : false);
					obj.m_userId = Convert.ToInt32(myCmd.Parameters["creator_id"].Value);
					// The cast needs a DateTime. A NULL created value fails the cast and ends in
					// the generic catch the same way.
					DateTime dt = (DateTime)myCmd.Parameters["created"].Value;
					// Rebuilding from parts drops fractions of a second. For example, 14:05:37.250
					// becomes 14:05:37, and the format then keeps only 14:05. In a .NET custom
					// format the "/" is replaced by the current culture's date separator.
					DateTime created = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
					obj.m_created = created.ToString("dd/MM/yyyy HH:mm");
					// DBNull.ToString() is "", so NULL text columns come back as empty strings.
					// Create and update turn exactly those empty strings back into NULL.
					obj.m_name = myCmd.Parameters["name"].Value.ToString();
					obj.m_email = myCmd.Parameters["email"].Value.ToString();
					obj.m_url = myCmd.Parameters["url"].Value.ToString();
					obj.m_phoneNo = myCmd.Parameters["phone_no"].Value.ToString();
					obj.m_faxNo = myCmd.Parameters["fax_no"].Value.ToString();
					// A NULL id makes Convert.ToInt32 throw, and the throw is swallowed here. The
					// field then keeps whatever obj held before; it does not become 0.
					try { obj.m_countryId = Convert.ToInt32(myCmd.Parameters["country_id"].Value); }
					catch (Exception) {}
					obj.m_countryName = myCmd.Parameters["country_name"].Value.ToString();
					try { obj.m_regionId = Convert.ToInt32(myCmd.Parameters["region_id"].Value); }
					catch (Exception) {}
					obj.m_regionName = myCmd.Parameters["region_name"].Value.ToString();
					try { obj.m_townId = Convert.ToInt32(myCmd.Parameters["town_id"].Value); }
					catch (Exception) {}
					obj.m_townName = myCmd.Parameters["town_name"].Value.ToString();
					obj.m_addr = myCmd.Parameters["addr"].Value.ToString();
					// Create and update store a 0 industry id as NULL. On reading, that NULL
					// leaves m_industryStdId as it was instead of setting it back to 0.
					try { obj.m_industryStdId = Convert.ToInt32(myCmd.Parameters["industry_std_id"].Value); }
					catch (Exception) {}
					obj.m_industryStdName = myCmd.Parameters["industry_std_name"].Value.ToString();
					try { obj.m_industryId = Convert.ToInt32(myCmd.Parameters["industry_id"].Value); }
					catch (Exception) {}
					obj.m_industryName = myCmd.Parameters["industry_name"].Value.ToString();
					obj.m_text = myCmd.Parameters["text"].Value.ToString();
					obj.m_keywords = myCmd.Parameters["keywords"].Value.ToString();
					try
					{
						// Casting DBNull to Byte[] throws and is swallowed, leaving m_image
						// unchanged. Otherwise the bytes are copied into a fresh array owned by
						// obj, apart from the parameter's value.
						Byte[] img = (Byte[])myCmd.Parameters["image"].Value;
						if (img != null)
						{
							obj.m_image = new Byte[img.Length];
							img.CopyTo(obj.m_image, 0);
						}
					}
					catch (Exception) {}
				}

				// true only for result 1, after all fields above have been copied.
				ret = (res == 1) ? true : false;
			}
			catch (NpgsqlException excpt)
			{
				MessageBox.Show("CompPersDataMod::SelectCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excpt)
			{
				MessageBox.Show("CompPersDataMod::SelectCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}

		// UPDATE =====================================================================================
		public bool UpdateCompPers(CompPers obj, bool trans, int connNo)
		{
			bool ret = false;

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Sends every field of obj for the record chosen by m_compPersId. Empty strings
				// and 0 industry ids become NULL exactly as in create.
				myCmd.CommandText = m_workSchema + "\"Doc_UpdateCompPers\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				myCmd.Connection = m_connMgr.GetConnection(trans, connNo);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "comp_pers_id";
				myPar01.Direction = ParameterDirection.Input;
				// The id is not checked here. A record that does not exist simply yields whatever
				// code the procedure returns, which becomes false unless it is 1.
				myPar01.Value = obj.m_compPersId;
				myCmd.Parameters.Add(myPar01);

				NpgsqlParameter myPar02 = new NpgsqlParameter();
				myPar02.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar02.ParameterName = "type";
				myPar02.Direction = ParameterDirection.Input;
				myPar02.Value = obj.m_type;
				myCmd.Parameters.Add(myPar02);

				NpgsqlParameter myPar03 = new NpgsqlParameter();
				myPar03.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar03.ParameterName = "is_active";
				myPar03.Direction = ParameterDirection.Input;
				// Same 1/0 encoding as create, so a value read by SelectCompPers survives an
				// unchanged update.
				myPar03.Value = (obj.m_isActive?1:0);
				myCmd.Parameters.Add(myPar03);

				NpgsqlParameter myPar04 = new NpgsqlParameter();
				myPar04.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar04.ParameterName = "name";
				myPar04.Direction = ParameterDirection.Input;
				// Empty strings go as NULL and null strings end in the generic catch, as in
				// create.
				myPar04.Value = DBNull.Value;
				if (obj.m_name.Length > 0) myPar04.Value = obj.m_name;
				myCmd.Parameters.Add(myPar04);

				NpgsqlParameter myPar05 = new NpgsqlParameter();
				myPar05.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar05.ParameterName = "email";
				myPar05.Direction = ParameterDirection.Input;
				myPar05.Value = DBNull.Value;
				if (obj.m_email.Length > 0) myPar05.Value = obj.m_email;
				myCmd.Parameters.Add(myPar05);

				NpgsqlParameter myPar06 = new NpgsqlParameter();
				myPar06.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar06.ParameterName = "url";
				myPar06.Direction = ParameterDirection.Input;
				myPar06.Value = DBNull.Value;
				if (obj.m_url.Length > 0) myPar06.Value = obj.m_url;
				myCmd.Parameters.Add(myPar06);

				NpgsqlParameter myPar07 = new NpgsqlParameter();
				myPar07.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar07.ParameterName = "phone_no";
				myPar07.Direction = ParameterDirection.Input;
				myPar07.Value = DBNull.Value;
				if (obj.m_phoneNo.Length > 0) myPar07.Value = obj.m_phoneNo;
				myCmd.Parameters.Add(myPar07);

				NpgsqlParameter myPar08 = new NpgsqlParameter();
				myPar08.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar08.ParameterName = "fax_no";
				myPar08.Direction = ParameterDirection.Input;
				myPar08.Value = DBNull.Value;
				if (obj.m_faxNo.Length > 0) myPar08.Value = obj.m_faxNo;
				myCmd.Parameters.Add(myPar08);

				NpgsqlParameter myPar09 = new NpgsqlParameter();
				myPar09.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar09.ParameterName = "country_id";
				myPar09.Direction = ParameterDirection.Input;
				// Unlike SelectCompPers, which can leave an id untouched when it reads NULL, this
				// sends whatever obj holds, including a value left over from an earlier record.
				myPar09.Value = obj.m_countryId;
				myCmd.Parameters.Add(myPar09);

				NpgsqlParameter myPar10 = new NpgsqlParameter();
				myPar10.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar10.ParameterName = "region_id";
				myPar10.Direction = ParameterDirection.Input;
				myPar10.Value = obj.m_regionId;
				myCmd.Parameters.Add(myPar10);

				NpgsqlParameter myPar11 = new NpgsqlParameter();
				myPar11.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar11.ParameterName = "town_id";
				myPar11.Direction = ParameterDirection.Input;
				myPar11.Value = obj.m_townId;
				myCmd.Parameters.Add(myPar11);

				NpgsqlParameter myPar12 = new NpgsqlParameter();
				myPar12.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar12.ParameterName = "addr";
				myPar12.Direction = ParameterDirection.Input;
				myPar12.Value = DBNull.Value;
				if (obj.m_addr.Length > 0) myPar12.Value = obj.m_addr;
				myCmd.Parameters.Add(myPar12);

				NpgsqlParameter myPar13 = new NpgsqlParameter();
				myPar13.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar13.ParameterName = "industry_std_id";
				myPar13.Direction = ParameterDirection.Input;
				// 0 again means "no industry standard" and is sent as NULL; country,
				// region and town above are always sent.
				myPar13.Value = DBNull.Value;
				if (obj.m_industryStdId != 0) myPar13.Value = obj.m_industryStdId;
				myCmd.Parameters.Add(myPar13);

				NpgsqlParameter myPar14 = new NpgsqlParameter();
				myPar14.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar14.ParameterName = "industry_id";
				myPar14.Direction = ParameterDirection.Input;
				myPar14.Value = DBNull.Value;
				if (obj.m_industryId != 0) myPar14.Value = obj.m_industryId;
				myCmd.Parameters.Add(myPar14);

				NpgsqlParameter myPar15 = new NpgsqlParameter();
				myPar15.NpgsqlDbType = NpgsqlDbType.Text;
				myPar15.ParameterName = "text";
				myPar15.Direction = ParameterDirection.Input;
				myPar15.Value = DBNull.Value;
				if (obj.m_text.Length > 0) myPar15.Value = obj.m_text;
				myCmd.Parameters.Add(myPar15);

				NpgsqlParameter myPar16 = new NpgsqlParameter();
				myPar16.NpgsqlDbType = NpgsqlDbType.Varchar;
				myPar16.ParameterName = "keywords";
				myPar16.Direction = ParameterDirection.Input;
				myPar16.Value = DBNull.Value;
				if (obj.m_keywords.Length > 0) myPar16.Value = obj.m_keywords;
				myCmd.Parameters.Add(myPar16);

				NpgsqlParameter myPar17 = new NpgsqlParameter();
				myPar17.NpgsqlDbType = NpgsqlDbType.Bytea;
				myPar17.ParameterName = "image";
				myPar17.Direction = ParameterDirection.Input;
				myPar17.Value = DBNull.Value;
				// A null m_image sends NULL. Update has no way to leave the stored image
				// unchanged: obj must carry the image read by SelectCompPers for it to be kept.
				if (obj.m_image != null) myPar17.Value = obj.m_image;
				myCmd.Parameters.Add(myPar17);

				// The scalar is handled as in create. A null result gives 0 and false, values too
				// big for a short throw, and only 1 is success.
				int res = Convert.ToInt16(myCmd.ExecuteScalar());

				// Here -2 means a duplicate name, while in select and delete -2 means a locked
				// record. The meaning of -2 depends on the procedure.
				if (res == -2)
					throw (new System.Exception("Such name already exists"));
		
				ret = (res == 1) ? true : false;
			}
			catch (NpgsqlException excpt)
			{
				MessageBox.Show("CompPersDataMod::UpdateCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excpt)
			{
				MessageBox.Show("CompPersDataMod::UpdateCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}

		// DELETE =====================================================================================
		public bool DeleteCompPers(int id, bool trans, int connNo)
		{
			bool ret = false;

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Takes the record id directly, not a CompPers object. Only the id goes to the
				// procedure.
				myCmd.CommandText = m_workSchema + "\"Doc_DeleteCompPers\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				myCmd.Connection = m_connMgr.GetConnection(trans, connNo);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "id";
				myPar01.Direction = ParameterDirection.Input;
				myPar01.Value = id;
				myCmd.Parameters.Add(myPar01);

				// Same scalar handling as create and update: null gives 0 and false, only 1 is
				// success.
				int res = Convert.ToInt16(myCmd.ExecuteScalar());
			
				// -2 is rethrown so that the generic catch shows "Record is locked"; ret stays
				// false.
				if (res == -2)
					throw (new System.Exception("Record is locked"));

				ret = (res == 1) ? true : false;
			}
			catch (PostgresException excpt)
			{
				// PostgresException carries the server's SQLSTATE, and 23503 is
				// foreign_key_violation, raised when other rows still reference this record. The
				// user then gets a short hint instead of the server text.
				if (excpt.Code == "23503")
				{
					MessageBox.Show("Child records?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// Any other server error shows its full message, prefixed by the method name.
					MessageBox.Show("CompPersDataMod::DeleteCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception excpt)
			{
				// Errors not raised by the server end here, among them connection and conversion
				// errors and the -2 thrown above.
				MessageBox.Show("CompPersDataMod::DeleteCompPers\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}

		// GET WORLD MSG ID LIST BY PARENT ID  ===============================================================
		public string GetWorldMsgIdListByParentId(int compPersId)
		{
			// The empty string is returned both on error and when the procedure yields NULL.
			string ret = "";

			try
			{
				NpgsqlCommand myCmd = new NpgsqlCommand();
				// Takes only the record id and returns the procedure's single scalar as text. It
				// does not touch m_dsData or any CompPers object.
				myCmd.CommandText = m_workSchema + "\"Doc_GetWorldMsgIdListByParentId\"";
				myCmd.CommandType = CommandType.StoredProcedure;
				// trans is hard-coded to false and connNo to -1, so unlike the other methods the
				// caller cannot choose which connection this runs on.
				myCmd.Connection = m_connMgr.GetConnection(false, -1);

				NpgsqlParameter myPar01 = new NpgsqlParameter();
				myPar01.NpgsqlDbType = NpgsqlDbType.Integer;
				myPar01.ParameterName = "comp_pers_id";
				myPar01.Direction = ParameterDirection.Input;
				myPar01.Value = compPersId;
				myCmd.Parameters.Add(myPar01);

				// ExecuteScalar returns null when there is no row, so ToString throws, the generic
				// catch runs and the result stays "". A DBNull scalar turns into "" without error.
				ret = myCmd.ExecuteScalar().ToString();
			}
			catch (NpgsqlException excpt)
			{
				MessageBox.Show("CompPersDataMod::GetWorldMsgIdListByParentId\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excpt)
			{
				// Shows the method name and message. The caller receives "" and cannot tell an
				// error from an empty result.
				MessageBox.Show("CompPersDataMod::GetWorldMsgIdListByParentId\n\n" + excpt.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return ret;
		}
	}
}
