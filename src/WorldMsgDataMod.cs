/*
 * Calls PostgreSQL stored procedures in one quoted schema through Npgsql to list, read, create,
 * update and delete world messages and their images, and to fetch offer/look-for lists. Each
 * method builds a stored-procedure command, adds named parameters and gets its connection from the
 * shared ConnectionMgr. The three list queries clear and refill the public m_dsData, so its first
 * table holds only the latest list. For a transaction, call BeginTrans, pass the returned number
 * as connNo, then call Commit or Rollback with it. Most methods show errors in a message box and
 * return 0, false or defaults instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Npgsql;
using NpgsqlTypes;
using System.Data.Common;

namespace lorvimex
{
    /// <summary>
    /// Keeps two pieces of state, the connection manager and the shared m_dsData; each data method
    /// builds its own command and parameters, so no command object is reused between calls.
    /// </summary>
    public class WorldMsgDataMod
    {
        //-----------------------------------------------
        const string m_workSchema = "\"DATA-KATALOG\".";

        //-----------------------------------------------
        private ConnectionMgr m_connMgr;
        
        //-----------------------------------------------
        public DataSet m_dsData = new DataSet();

        //-----------------------------------------------
        public WorldMsgDataMod(ConnectionMgr connMgr)
        {
            // Every command built later gets its connection from this manager, and the constructor
            // is the only place it is set.
            m_connMgr = connMgr;       
        }
       
        //-----------------------------------------------   
        public int BeginTrans()
        {
            // Returns whatever number the manager's BeginTrans2 gives; that number is what Commit
            // and Rollback take and what the data methods accept as connNo.
            return m_connMgr.BeginTrans2();
        }
        //-----------------------------------------------   
        public void Commit(int connNo)
        {
            // Hands the number from BeginTrans back to the manager; there is no try/catch here, so
            // any exception from the manager reaches the caller.
            m_connMgr.Commit(connNo);
        }
        //-----------------------------------------------   
        public void Rollback(int connNo)
        {
            // Like Commit, this passes the number straight through and lets exceptions from the
            // manager propagate.
            m_connMgr.Rollback(connNo);
        }
       
        //-----------------------------------------------
        public ConnectionMgr GetConnMgr() 
        { 
            // Gives other code the same manager instance, so its commands can run on the same
            // connections as this class.
            return m_connMgr;
        }
       
        //-----------------------------------------------
      
        //-----------------------------------------------   
        public int SelectWorldMsgList(
            int userId,
            int fltIsActive, 
            bool trans, int connNo)
        {
            // Stays 0 when any step fails, so a 0 return means either no matching rows or an error
            // that has already been shown to the user.
            int result = 0;

            try
            {
                // The command and adapter are local and never disposed here; each call builds new
                // ones.
                NpgsqlCommand cmd = new NpgsqlCommand();

                // m_workSchema already ends in a dot, and both parts are double-quoted, so
                // PostgreSQL keeps the mixed-case schema and procedure names instead of folding
                // them to lower case.
                cmd.CommandText = m_workSchema + "\"Doc_SelectWorldMsgList\"";
                cmd.CommandType = CommandType.StoredProcedure;
                // trans and connNo are handed to the manager unchanged; which connection comes
                // back is decided there.
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                // Parameters are bound by name and typed explicitly, so their order of addition
                // does not carry meaning for the values.
                NpgsqlParameter param = new NpgsqlParameter();

                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "user_id";
                param.Direction = ParameterDirection.Input;
                param.Value = userId;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_is_active";
                param.Direction = ParameterDirection.Input;
                param.Value = fltIsActive;
                cmd.Parameters.Add(param);
              
                // The adapter runs the command itself when Fill is called, opening nothing extra
                // in this method.
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                // Clear removes the rows left by the previous list call, so the count below covers
                // only this call; the other two list methods write to the same m_dsData.
                m_dsData.Clear();
                da.Fill(m_dsData);

                // If the procedure returns no result set, Tables is empty, indexing throws, the
                // general catch shows it and 0 is returned.
                result = m_dsData.Tables[0].Rows.Count;
            }
            // database exception
            catch (NpgsqlException e)
            {
                // The message starts with the class and method name, then a blank line, then the
                // driver's text; every other method in the class uses this layout.
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsgList\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsgList\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached on both success and failure; the message box has already been shown and
            // closed by the time the caller gets 0.
            return result;
        }
        //-----------------------------------------------   
        public int CreateNewWorldMsg(WorldMsg obj, bool trans, int connNo)
        {
            // Holds the procedure's scalar result and stays 0 if anything fails before
            // ExecuteScalar returns.
            int result = 0;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_CreateNewWorldMsg\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter param = new NpgsqlParameter();

                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "is_active";
                param.Direction = ParameterDirection.Input;
                // The bool is sent as an integer, true as 1 and false as 0, which is the same
                // encoding SelectWorldMsg reads back with == 1.
                param.Value = obj.m_isActive ? 1 : 0;
                cmd.Parameters.Add(param);
                    
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "user_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_userId;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "customer_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_customerId;
                cmd.Parameters.Add(param);
               
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "offer_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_offerId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "offer";
                param.Direction = ParameterDirection.Input;
                // An empty string is not sent as text; the parameter is sent as NULL. A
                // null m_offer throws here, and the general catch reports it, so the result stays
                // 0.
                param.Value = DBNull.Value;
                if (obj.m_offer.Length > 0)
                {
                    param.Value = obj.m_offer;
                }
                cmd.Parameters.Add(param);
               
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "look_for_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_lookForId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "look_for";
                param.Direction = ParameterDirection.Input;
                param.Value = DBNull.Value;
                // Same empty-to-NULL rule as for offer, so a blank look-for text is stored as NULL
                // and, when read back, turns into an empty string again.
                if (obj.m_lookFor.Length > 0)
                {
                    param.Value = obj.m_lookFor;
                }
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Text;
                param.ParameterName = "text";
                param.Direction = ParameterDirection.Input;
                param.Value = DBNull.Value;
                // The free text follows the same rule but is typed Text rather than Varchar, so it
                // is not bound to a declared length on the client side.
                if (obj.m_text.Length > 0)
                {
                    param.Value = obj.m_text;
                }
                cmd.Parameters.Add(param);

                // The single value returned by the procedure is converted to int; a NULL value
                // makes Convert throw, the general catch shows it and result is still 0.
                result = Convert.ToInt32(cmd.ExecuteScalar());

                // result already holds -2 when the exception is thrown, so after the message box
                // the method returns -2, not 0; any other value is returned exactly as received.
                if (result == -2)   //check uniqueness
                {
                    throw new Exception("Such name already exists");
                }

                
            }
            // database exception
            catch (NpgsqlException e)
            {
                // Server and driver errors land here; the uniqueness exception thrown above is a
                // plain Exception and goes to the next catch instead.
                MessageBox.Show("WorldMsgDataMod::CreateNewWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::CreateNewWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result; 
        }
        //-----------------------------------------------   
        public bool SelectWorldMsg(WorldMsg obj,
            bool lockRec,
            bool trans, int connNo) 
        {
            // False unless the procedure reports 1; it also stays false when an exception is
            // caught part way through reading the outputs.
            bool result = false;

            try
            {

                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_SelectWorldMsg\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter param = new NpgsqlParameter();

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "wr_msg_id";
                param.Direction = ParameterDirection.Input;
                // The message id is the only key sent; everything else in obj is overwritten from
                // outputs rather than sent.
                param.Value = obj.m_wrMsgId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Boolean;
                param.ParameterName = "lock_rec";
                param.Direction = ParameterDirection.Input;
                // lockRec is passed straight through as a boolean, and a -2 result is raised below
                // as a "Record is locked" error.
                param.Value = lockRec;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "is_active";
                // From here on every parameter is an output; Npgsql fills their Value after the
                // call, and the code below reads each one back by name.
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "creator_id";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Timestamp;
                param.ParameterName = "created";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "customer_id";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "customer_name";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "customer_email";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "customer_phone_no";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "offer_id";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "offer";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "look_for_id";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "look_for";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Text;
                param.ParameterName = "text";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "image_id";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                // The image arrives as raw bytes in a Bytea output, next to its id and the image
                // count.
                param.NpgsqlDbType = NpgsqlDbType.Bytea;
                param.ParameterName = "image";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "image_qnt";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "result";
                param.Direction = ParameterDirection.Output;
                // The status output added last drives the whole read-back below.
                cmd.Parameters.Add(param);
            

                // Runs the procedure once; all results come back through the output parameters
                // rather than a result set.
                cmd.ExecuteNonQuery();

                // The status code decides what follows: -2 throws, 1 copies the outputs into obj,
                // and any other value leaves obj untouched and returns false.
                int r = Convert.ToInt16(cmd.Parameters["result"].Value);

                if (r == -2)
                {
                    throw new Exception("Record is locked");
                }

                if (r == 1)
                {
                    // The integer flag becomes a bool again: only 1 counts as active, so 0 or any
                    // other value reads as inactive.
                    obj.m_isActive = Convert.ToInt32(cmd.Parameters["is_active"].Value) == 1;
                    obj.m_userId = Convert.ToInt32(cmd.Parameters["creator_id"].Value);
   
                    // The direct cast has no guard: a NULL created value throws here, the outer
                    // catch shows it, and obj keeps the two fields already set above while the
                    // method returns false.
                    DateTime ts = (DateTime)cmd.Parameters["created"].Value;
                    // Rebuilding the DateTime from its parts drops fractions of a second; for
                    // example a time of 14:05:37.250 becomes 14:05:37, and the format below then
                    // shows only 14:05.
                    DateTime dt = new DateTime(ts.Year, ts.Month, ts.Day, ts.Hour, ts.Minute, ts.Second);
                    // In a .NET custom format the slashes are replaced by the current culture's
                    // date separator, so the stored text can look different on machines with
                    // different culture settings.
                    obj.m_created = dt.ToString("dd/MM/yyyy HH:mm");
                    
                    // ToString on DBNull gives an empty string, so NULL text columns arrive as
                    // empty strings, matching the write methods, which send empty strings as NULL.
                    obj.m_customerName = cmd.Parameters["customer_name"].Value.ToString();
                    obj.m_customerEmail = cmd.Parameters["customer_email"].Value.ToString();
                    obj.m_customerPhoneNo = cmd.Parameters["customer_phone_no"].Value.ToString();

                    // Each numeric output is converted in its own try, so a NULL value, which
                    // Convert.ToInt32 rejects, leaves only that field at its previous value
                    // instead of abandoning the rest of the read.
                    try
                    {
                        obj.m_customerId = Convert.ToInt32(cmd.Parameters["customer_id"].Value);                    
                    }
                    catch (Exception) { }                   

                    obj.m_offer = cmd.Parameters["offer"].Value.ToString();
                    obj.m_lookFor = cmd.Parameters["look_for"].Value.ToString();
                    obj.m_text = cmd.Parameters["text"].Value.ToString();
                    try
                    {
                        obj.m_offerId = Convert.ToInt32(cmd.Parameters["offer_id"].Value);
                    }
                    catch (Exception) { }

                    try
                    {
                        obj.m_lookForId = Convert.ToInt32(cmd.Parameters["look_for_id"].Value);
                    }
                    catch (Exception) { }

                    try
                    {
                        // The image count is read even though the image itself is a single value;
                        // a NULL count leaves m_imageQnt unchanged.
                        obj.m_imageQnt = Convert.ToInt32(cmd.Parameters["image_qnt"].Value);
                    }
                    catch (Exception) { }

                    try
                    {
                        // A NULL image fails the cast and the empty catch keeps the old m_image;
                        // otherwise the bytes are copied into a new array of the same length
                        // before being stored.
                        byte[] bytes = (byte[])cmd.Parameters["image"].Value;
                        if (bytes != null)
                        {
                            obj.m_image = new byte[bytes.Length];
                            bytes.CopyTo(obj.m_image, 0);
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        obj.m_imageId = Convert.ToInt32(cmd.Parameters["image_id"].Value);
                    }
                    catch (Exception) { }
                }

                // Evaluated only after every unguarded read above has succeeded, so true means obj
                // now holds the record's values.
                result = r == 1;
            }
            // database exception
            catch (NpgsqlException e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Callers cannot tell a missing record from a caught error by the return value alone;
            // both give false.
            return result;
        }
        //-----------------------------------------------   
        public bool UpdateWorldMsg(WorldMsg obj, bool trans, int connNo)
        {
            // True only when the procedure's returned code is 1.
            bool result = false;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_UpdateWorldMsg\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter param = new NpgsqlParameter();

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "wr_msg_id";
                param.Direction = ParameterDirection.Input;
                // The message id selects the row; all the following inputs carry the new values
                // from obj.
                param.Value = obj.m_wrMsgId;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "is_active";
                param.Direction = ParameterDirection.Input;
                // Same 1/0 encoding as on insert, so SelectWorldMsg reads the flag back with == 1.
                param.Value = obj.m_isActive ? 1 : 0;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "user_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_userId;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "customer_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_customerId;
                cmd.Parameters.Add(param);
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "offer_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_offerId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "offer";
                param.Direction = ParameterDirection.Input;
                // Empty strings are sent as NULL here exactly as on insert. A null string
                // field stops the update with an error.
                param.Value = DBNull.Value;
                if (obj.m_offer.Length > 0)
                {
                    param.Value = obj.m_offer;
                }
                cmd.Parameters.Add(param);
               
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "look_for_id";
                param.Direction = ParameterDirection.Input;
                param.Value = obj.m_lookForId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "look_for";
                param.Direction = ParameterDirection.Input;
                param.Value = DBNull.Value;
                if (obj.m_lookFor.Length > 0)
                {
                    param.Value = obj.m_lookFor;
                }
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Text;
                param.ParameterName = "text";
                param.Direction = ParameterDirection.Input;
                param.Value = DBNull.Value;
                if (obj.m_text.Length > 0)
                {
                    param.Value = obj.m_text;
                }
                cmd.Parameters.Add(param);

                // The scalar code is narrowed with Convert.ToInt16, so it must fit in a short; a
                // NULL value would throw and leave result false.
                int r = Convert.ToInt16(cmd.ExecuteScalar());

                if (r == -2) //uniqueness violation
                {
                    // Unlike the insert, r is a local here, so after this exception is shown the
                    // method returns false rather than -2.
                    throw new Exception("Such name already exists");
                }

          

                result = r == 1;
            }
            // database exception
            catch (NpgsqlException e)
            {
                MessageBox.Show("WorldMsgDataMod::UpdateWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::UpdateWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }
        //-----------------------------------------------   
        public bool DeleteWorldMsg(int id, bool trans, int connNo)
        {
            bool result = false;

            // execute delete
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_DeleteWorldMsg\"";
                cmd.CommandType = CommandType.StoredProcedure;
                // Deletes can run inside a caller's transaction, so a failure here can be undone
                // by Rollback on the same connNo.
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter param = new NpgsqlParameter();

                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "id";
                param.Direction = ParameterDirection.Input;
                param.Value = id;
                cmd.Parameters.Add(param);

                // Only a code of 1 makes the result true; -2 is raised as a lock error, and any
                // other code returns false without a message.
                int r = Convert.ToInt16(cmd.ExecuteScalar());

                if (r == -2)
                {
                    throw new Exception("Record is locked");
                }

                result = r == 1;
            }
            // catch database exceptions
            catch (PostgresException e)
            {
                // foreign key violation => child records exist
                if (e.Code == "23503")
                {
                    // Only this SQLSTATE gets the short text; every other server error shows its
                    // full message. NpgsqlException instances that are not PostgresException, such
                    // as connection failures, skip this catch and reach the general one.
                    MessageBox.Show("Child records?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("WorldMsgDataMod::DeleteWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // catch other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::DeleteWorldMsg\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }
        //-----------------------------------------------   
        public DataSet GetOfferLookData(int type)
        {
            // This method has no try/catch, so database errors reach the caller, and its rows go
            // into a new DataSet rather than m_dsData, leaving the shared list data untouched.
            DataSet ds = new DataSet();

            NpgsqlCommand cmd = new NpgsqlCommand();

            cmd.CommandText = m_workSchema + "\"Ref_SelectOfferLookForList2\"";
            cmd.CommandType = CommandType.StoredProcedure;
            // Always uses the connection the manager gives for false and -1, regardless of any
            // transaction the caller has open.
            cmd.Connection = m_connMgr.GetConnection(false, -1);

            NpgsqlParameter param = new NpgsqlParameter();

            param.NpgsqlDbType = NpgsqlDbType.Integer;
            param.ParameterName = "type";
            param.Direction = ParameterDirection.Input;
            param.Value = type;
            cmd.Parameters.Add(param);

            NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
            ds.Clear();
            // Fill creates one table per result set returned; callers read them from the DataSet
            // returned below.
            da.Fill(ds);

            return ds;
        }
        //-----------------------------------------------   
        public bool CreateNewWorldMsgImage(
            int wrMsgId, byte[] image,            
            bool trans, int connNo)
        {
            // Set only from the procedure's returned code; the image bytes are not read back here.
            bool result = false;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_CreateNewWorldMsgImage\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter param = new NpgsqlParameter();

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "wr_msg_id";
                param.Direction = ParameterDirection.Input;
                param.Value = wrMsgId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Bytea;
                param.ParameterName = "image";
                param.Direction = ParameterDirection.Input;
                // A null array is sent as SQL NULL, while any non-null array, even an empty one,
                // is sent as bytes.
                param.Value = DBNull.Value;
                if (image != null)
                {
                    param.Value = image;
                }
                cmd.Parameters.Add(param);

                // Only 1 counts as success; there is no -2 check here, so such a code just returns
                // false without a message.
                int r = Convert.ToInt16(cmd.ExecuteScalar());
               
                result = r == 1;
            }
            // database exception
            catch (PostgresException e)
            {
                // foreign key violation => child records exist
                if (e.Code == "23503")
                {
                    // The same SQLSTATE check and short message as in the delete methods, applied
                    // here to an insert.
                    MessageBox.Show("Child records?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("WorldMsgDataMod::CreateNewWorldMsgImage\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::CreateNewWorldMsgImage\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }
        //-----------------------------------------------     
        public bool DeleteWorldMsgImage(
            int imageId,
            bool trans, int connNo)
        {
            bool result = false;

            // execute delete
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_DeleteWorldMsgImage\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter param = new NpgsqlParameter();

                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "image_id";
                param.Direction = ParameterDirection.Input;
                param.Value = imageId;
                cmd.Parameters.Add(param);

                // 1 gives true, -2 becomes a lock error shown by the general catch, and anything
                // else returns false.
                int r = Convert.ToInt16(cmd.ExecuteScalar());

                if (r == -2)
                {
                    throw new Exception("Record is locked");
                }

                result = r == 1;
            }
            // catch database exceptions
            catch (PostgresException e)
            {
                // foreign key violation => child records exist
                if (e.Code == "23503")
                {
                    MessageBox.Show("Child records?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("WorldMsgDataMod::DeleteWorldMsgImage\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // catch other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::DeleteWorldMsgImage\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // False both for a code other than 1 and for any caught error.
            return result;
        }
        //-----------------------------------------------   
        public bool SelectWorldMsgImage(
            int imageNo, int wrMsgId, 
            out int imageId, out byte[] image)
        {
            // Becomes true once the procedure has run, even when it returns no image, so callers
            // check image for null and imageId for 0.
            bool result = false;

            // The out values are set before the try so they are defined on every path, including
            // failures.
            imageId = 0;
            image = null;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_SelectWorldMsgImage\"";
                cmd.CommandType = CommandType.StoredProcedure;
                // This method takes no trans or connNo; the connection is always the one the
                // manager returns for false and -1.
                cmd.Connection = m_connMgr.GetConnection(false, -1);

                NpgsqlParameter param = new NpgsqlParameter();
              
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "image_no";
                param.Direction = ParameterDirection.Input;
                // The image number and message id together select one image of a message.
                param.Value = imageNo;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "wr_msg_id";
                param.Direction = ParameterDirection.Input;
                param.Value = wrMsgId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "image_id";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Bytea;
                param.ParameterName = "image";
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);


                cmd.ExecuteNonQuery();

                try
                {
                    // A NULL id makes Convert throw, and the empty catch keeps imageId at 0.
                    imageId = Convert.ToInt32(cmd.Parameters["image_id"].Value);
                }
                catch (Exception) { }

                try
                {
                    // A NULL image fails the cast and leaves image null; otherwise it is copied
                    // into a new array of the same length.
                    byte[] bytes = (byte[])cmd.Parameters["image"].Value;
                    if (bytes != null)
                    {
                        image = new byte[bytes.Length];
                        bytes.CopyTo(image, 0);
                    }
                }
                catch (Exception) { }

                
                result = true;
            }
            // database exception
            catch (NpgsqlException e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsgImage\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsgImage\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        //-----------------------------------------------

        #region Offer/look-for list

      public int SelectOfferLookForList(
            int fltType,
            int fltCountryId,
            int fltRegionId,
            int fltTownId,
            bool trans, int connNo)
        {
            // Same contract as SelectWorldMsgList: the row count on success and 0 on any error.
            int result = 0;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
            
                cmd.CommandText = m_workSchema + "\"Ref_SelectOfferLookForList\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);
                
                NpgsqlParameter param = new NpgsqlParameter();
                
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_type";
                param.Direction = ParameterDirection.Input;
                param.Value = fltType;
                cmd.Parameters.Add(param);
    
                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_country_id";
                param.Direction = ParameterDirection.Input;
                param.Value = fltCountryId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_region_id";
                param.Direction = ParameterDirection.Input;
                param.Value = fltRegionId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_town_id";
                param.Direction = ParameterDirection.Input;
                param.Value = fltTownId;
                cmd.Parameters.Add(param);            
              
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                
                // Overwrites rows that SelectWorldMsgList or SelectWorldMsgListGeo left in
                // m_dsData, so one list must be read before another is fetched.
                m_dsData.Clear();
                da.Fill(m_dsData);

                result = m_dsData.Tables[0].Rows.Count;
            }
            // database exception
            catch (NpgsqlException e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectOfferLookForList\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectOfferLookForList\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        #endregion
        //--------------------------------------------------

        public int SelectWorldMsgListGeo(
            int fltOfferLookForId,
            int fltIsActive,
            int fltCountryId,
            int fltRegionId,
            int fltTownId,
            bool trans, int connNo)
        {
            // The returned count and the refilled m_dsData are the two results; on failure the
            // count is 0, and m_dsData may already be empty if Clear ran before the error.
            int result = 0;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"Doc_SelectWorldMsgListGeo\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter param = new NpgsqlParameter();

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_offer_look_for_id";
                param.Direction = ParameterDirection.Input;
                // Five integer filters are sent as given; how each value narrows the list is
                // decided inside the procedure.
                param.Value = fltOfferLookForId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_is_active";
                param.Direction = ParameterDirection.Input;
                param.Value = fltIsActive;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_country_id";
                param.Direction = ParameterDirection.Input;
                param.Value = fltCountryId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_region_id";
                param.Direction = ParameterDirection.Input;
                param.Value = fltRegionId;
                cmd.Parameters.Add(param);

                param = new NpgsqlParameter();
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "flt_town_id";
                param.Direction = ParameterDirection.Input;
                param.Value = fltTownId;
                cmd.Parameters.Add(param);  

                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                m_dsData.Clear();
                da.Fill(m_dsData);

                // Counts the first table only; any further result sets are filled into m_dsData
                // but not counted.
                result = m_dsData.Tables[0].Rows.Count;
            }
            // database exception
            catch (NpgsqlException e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsgListGeo\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // other exceptions
            catch (Exception e)
            {
                MessageBox.Show("WorldMsgDataMod::SelectWorldMsgListGeo\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        //-------------------------------------------------------

        public bool GetMaxUploadImageSize(out int maxSize)
        {
            // maxSize is set before the try, so it is 0 on every failure path.
            maxSize = 0;

            bool result = false;

            try
            {

                NpgsqlCommand cmd = new NpgsqlCommand();

                cmd.CommandText = m_workSchema + "\"App_GetMaxUploadImageSize\"";
                cmd.CommandType = CommandType.StoredProcedure;
                // Takes no parameters and always uses the false, -1 connection.
                cmd.Connection = m_connMgr.GetConnection(false, -1);

                // ExecuteScalar returns null when the procedure yields no row, and Convert.ToInt32
                // turns null into 0, so that case reports success with 0; a NULL value instead
                // throws and returns false.
                maxSize = Convert.ToInt32(cmd.ExecuteScalar());

               
                result = true;
            }

            // other exceptions
            catch (Exception e)
            {
                // This method has only the general catch, so database errors show the same kind of
                // message as any other failure.
                MessageBox.Show("WorldMsgDataMod::GetMaxUploadImageSize\n\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }
        
        //-----------------------------------------------
    }
}
