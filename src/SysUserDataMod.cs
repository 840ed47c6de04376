/*
 * Wraps PostgreSQL stored procedures for system users over Npgsql: creating, checking
 * availability, reading, updating, changing passwords, recovery and counting. Each method builds a
 * stored-procedure command on a connection from the shared ConnectionMgr and reads a status code,
 * where 1 means success. Most string inputs are sent as NULL when empty. No method lets an
 * exception out: each catches it, shows a message box naming the method, and returns false or 0.
 * For a transaction, call BeginTrans, pass its number with trans true to the data methods, then
 * Commit or Rollback with that same number.
 */
using System;
using NpgsqlTypes;
using Npgsql;
using System.Data;
using System.Windows.Forms;

namespace lorvimex
{
    public class SysUserDataMod
    {
        /// <summary>
        /// Prepended to every procedure name. Schema and procedure are double-quoted so PostgreSQL
        /// keeps their case and the hyphen, and the trailing dot joins the two.
        /// </summary>
        private const string m_workSchema = "\"DATA-KATALOG\".";

        /// <summary>
        /// Supplies the connection for every command and holds the transactions; this class stores
        /// no connection of its own.
        /// </summary>
        private ConnectionMgr m_connMgr;


        public DataSet m_dsUsers = new DataSet();
        public DataSet m_dsRoles = new DataSet();


        // ===============
        // Constructor
        // ===============
        public SysUserDataMod( ConnectionMgr connMgr )
        {
            // Keeps the manager passed in; nothing is opened here.
            m_connMgr = connMgr; 
        }

        /// <summary>
        /// Returns the number from BeginTrans2 that names the transaction's connection; it is the
        /// connNo the data methods and Commit or Rollback expect.
        /// </summary>
        public int  BeginTrans()
        {
            return( m_connMgr.BeginTrans2() );   
        }

        /// <summary>
        /// Ends the transaction named by connNo, the number BeginTrans returned.
        /// </summary>
        public void  Commit( int connNo )
        {
            m_connMgr.Commit( connNo );  
        }

        /// <summary>
        /// Discards the work done under connNo, the number BeginTrans returned.
        /// </summary>
        public void  Rollback( int connNo )
        {
            m_connMgr.Rollback( connNo );
        }


        /// <summary>
        /// Gives callers the same manager this instance uses, so they can work with the connections
        /// it hands out.
        /// </summary>
        public ConnectionMgr  GetConnMgr()
        {
            return( m_connMgr );
        }



        // ====================
        // CreateNewUser
        // ====================
        public bool CreateNewUser( SysUser user, bool trans, int connNo )
        {
            // Stays false unless Sys_CreateNewUser returns 1, so duplicates, other codes and every
            // caught error all reach the final return as false.
            bool        retValue = false;   

            try
            {             
                NpgsqlCommand   cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Sys_CreateNewUser\"";
                cmd.CommandType = CommandType.StoredProcedure;  
                // trans and connNo go straight to the manager; a caller inside a transaction
                // passes true and the number BeginTrans returned.
                cmd.Connection  = m_connMgr.GetConnection( trans, connNo );
    
                // The type is set explicitly, so a parameter holding DBNull.Value still has a
                // declared type.
                NpgsqlParameter param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "user_name";
                param.Direction = ParameterDirection.Input;              
                
                // An empty string is sent as NULL, so the procedure receives no value rather
                // than ''. The fields must not be null, or Length throws before the command runs.
                param.Value = DBNull.Value;
                if( user.m_userName.Length > 0 )
                    param.Value = user.m_userName;

                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "pwd";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( user.m_pwd.Length > 0 )
                    param.Value = user.m_pwd;

                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "email";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( user.m_email.Length > 0 )
                    param.Value = user.m_email;

                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "note";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( user.m_note.Length > 0 )
                    param.Value = user.m_note;

                cmd.Parameters.Add( param ); 
    
                // Convert.ToInt16 throws OverflowException on results outside -32768..32767 and
                // InvalidCastException on a DBNull scalar; a null scalar gives 0.
                int result = Convert.ToInt16( cmd.ExecuteScalar() );
                
                // The -2 code is turned into an exception so the user sees the reason. This
                // method's own Exception handler catches it, shows the text and leaves retValue
                // false.
                if( result == -2 )
                {
                    throw new Exception( "Such username or email already exists" );
                }             
            
                retValue = (result == 1) ? true : false ;
            }

            catch( NpgsqlException ex ) 
            {
                // Failures are reported here and not rethrown, so the caller learns of them only
                // through the false return.
                MessageBox.Show( "SysUserDataMod::CreateNewUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }
            catch( Exception ex ) 
            {
                MessageBox.Show( "SysUserDataMod::CreateNewUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }  

            return( retValue ) ;  
        }



        // ====================
        // CheckUserAvail
        // ====================
        public bool CheckUserAvail( string userName )
        {
            // Returns true only for a scalar of 1; what 1 says about the name is decided by
            // Sys_CheckUserAvail. Errors also give false, so false cannot tell a taken name from a
            // failed call.
            bool        retValue = false;   

            try
            {             
                NpgsqlCommand   cmd = new NpgsqlCommand();
                
                cmd.CommandText = m_workSchema + "\"Sys_CheckUserAvail\"";
                cmd.CommandType = CommandType.StoredProcedure;  
                // Runs outside any transaction: the manager is asked with false and -1, the same
                // pair GetRegUsersNo uses.
                cmd.Connection  = m_connMgr.GetConnection( false, -1 );
    
                NpgsqlParameter param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "user_name";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                // A null userName throws here; the handler below catches it and the method returns
                // false.
                if( userName.Length > 0 )
                    param.Value = userName;

                cmd.Parameters.Add( param );

                int result = Convert.ToInt16( cmd.ExecuteScalar() );

                retValue = (result == 1) ? true : false ;
            }
            catch( NpgsqlException ex ) 
            {
                MessageBox.Show( "SysUserDataMod::CheckUserAvail\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }
            catch( Exception ex ) 
            {
                MessageBox.Show( "SysUserDataMod::CheckUserAvail\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }  

            return( retValue ) ;  
        }



        // ====================
        // SelectUser
        // ====================
        public bool SelectUser( SysUser user, bool lockRec, bool trans, int connNo )
        {
            // Loads the row for user.m_userId into the same SysUser object and passes lockRec to
            // the procedure as lock_rec. The status comes back in the "result" output parameter
            // rather than as a scalar.
            bool        retValue = false;   

            try
            {             
                NpgsqlCommand   cmd = new NpgsqlCommand();
 
                cmd.CommandText = m_workSchema + "\"Sys_SelectUser\"";
                cmd.CommandType = CommandType.StoredProcedure;  
                cmd.Connection  = m_connMgr.GetConnection( trans, connNo );
    
                NpgsqlParameter param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "user_id";
                param.Direction = ParameterDirection.Input;              
                param.Value = user.m_userId;
                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Boolean;
                param.ParameterName = "lock_rec";
                param.Direction = ParameterDirection.Input;              
                param.Value = lockRec;
                cmd.Parameters.Add( param );

                // Output parameters are added without values; each is read back by name after
                // ExecuteNonQuery.
                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "user_name";
                param.Direction = ParameterDirection.Output;           
                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "pwd";
                param.Direction = ParameterDirection.Output;           
                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "email";
                param.Direction = ParameterDirection.Output;           
                cmd.Parameters.Add( param );
             
                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "note";
                param.Direction = ParameterDirection.Output;           
                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Boolean;
                param.ParameterName = "is_locked";
                param.Direction = ParameterDirection.Output;           
                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Real;
                param.ParameterName = "scores";
                param.Direction = ParameterDirection.Output;           
                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "result";
                param.Direction = ParameterDirection.Output;           
                cmd.Parameters.Add( param );
                
                // ExecuteNonQuery is enough because every value, the status included, arrives in
                // output parameters.
                cmd.ExecuteNonQuery();

                // The status is read before any other output, so -2 or any code other than 1
                // leaves the user object untouched.
                int result = Convert.ToInt16( cmd.Parameters[ "result" ].Value );
                
                if( result == -2 )
                {
                    // The handler in this method catches this, shows "Record is locked" and
                    // returns false with the user unchanged.
                    throw new Exception( "Record is locked" );
                }
    
                if( result == 1 )
                {
                    user.m_userName = cmd.Parameters[ "user_name" ].Value.ToString();
                    user.m_pwd      = cmd.Parameters[ "pwd" ].Value.ToString();
                    user.m_isLocked = Convert.ToBoolean( cmd.Parameters[ "is_locked" ].Value );
                    user.m_email    = cmd.Parameters[ "email" ].Value.ToString();
                    user.m_note     = cmd.Parameters[ "note" ].Value.ToString();
                    // scores arrives as a real, is widened to double and cast back to float; the
                    // round trip loses nothing, so 2.5 stays 2.5.
                    user.m_scores   = ( float ) Convert.ToDouble( cmd.Parameters[ "scores" ].Value );
                }                             
    
                retValue = (result == 1) ? true : false ;
            }

            catch( NpgsqlException ex ) 
            {
                MessageBox.Show( "SysUserDataMod::SelectUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }
            catch( Exception ex ) 
            {
                MessageBox.Show( "SysUserDataMod::SelectUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }  

            return( retValue ) ;  
        }



        // ====================
        // UpdateUser
        // ====================
        public bool UpdateUser( SysUser user, bool trans, int connNo )
        {
            // Sends id, name, email and note but no password; the password is changed only through
            // ChangeUserPwd. Returns true for a scalar of 1, and -2 becomes the same duplicate
            // message as in CreateNewUser.
            bool        retValue = false;   

            try
            {             
                NpgsqlCommand   cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Sys_UpdateUser\"";
                cmd.CommandType = CommandType.StoredProcedure;  
                cmd.Connection  = m_connMgr.GetConnection( trans, connNo );
    
                NpgsqlParameter param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "user_id";
                param.Direction = ParameterDirection.Input;              
                // m_userId is sent as given, with no NULL conversion, and picks the row the
                // procedure updates.
                param.Value = user.m_userId;
                cmd.Parameters.Add( param ); 

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "user_name";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( user.m_userName.Length > 0 )
                    param.Value = user.m_userName;

                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "email";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( user.m_email.Length > 0 )
                    param.Value = user.m_email;

                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "note";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( user.m_note.Length > 0 )
                    param.Value = user.m_note;

                cmd.Parameters.Add( param ); 
    
                int result = Convert.ToInt16( cmd.ExecuteScalar() );
                
                if( result == -2 )
                {
                    throw new Exception( "Such username or email already exists" );
                }             
            
                retValue = (result == 1) ? true : false ;
            }

            catch( NpgsqlException ex ) 
            {
                MessageBox.Show( "SysUserDataMod::UpdateUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }
            catch( Exception ex ) 
            {
                MessageBox.Show( "SysUserDataMod::UpdateUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }  

            return( retValue ) ;  
        }



        // ====================
        // ChangeUserPwd
        // ====================
        public bool ChangeUserPwd( string userName, string oldPwd, string newPwd, bool trans, int connNo )
        {
            // Passes all three strings to Sys_ChangeUserPwd, each empty one as NULL, and returns
            // true only for a scalar of 1. Whether the old password must match is left to the
            // procedure.
            bool        retValue = false;   

            try
            {             
                NpgsqlCommand   cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Sys_ChangeUserPwd\"";
                cmd.CommandType = CommandType.StoredProcedure;  
                cmd.Connection  = m_connMgr.GetConnection( trans, connNo );
    
                NpgsqlParameter param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "user_name";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( userName.Length > 0 )
                    param.Value = userName;

                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "old_pwd";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( oldPwd.Length > 0 )
                    param.Value = oldPwd;

                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "new_pwd";
                param.Direction = ParameterDirection.Input;              
                
                param.Value = DBNull.Value;
                if( newPwd.Length > 0 )
                    param.Value = newPwd;

                cmd.Parameters.Add( param );
    
                int result = Convert.ToInt16( cmd.ExecuteScalar() );

                retValue = (result == 1) ? true : false ;
            }

            catch( Exception ex ) 
            {
                // This method has only one handler; NpgsqlException derives from Exception and
                // lands here too. ex.ToString() puts the exception type and stack trace in the
                // box, not only the message.
                MessageBox.Show( "SysUserDataMod::ChangeUserPwd\n\n" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }  

            return( retValue ) ;  
        }



        // ==========================
        // RecoverUser
        // ==========================
        public bool RecoverUser( string userName, string email, bool trans, int connNo )
        {
            // Calls Sys_RecoverUser with the name, the email and a match mode, and returns true
            // only for a scalar of 1.
            bool        retValue = false;   

            try
            {             
                NpgsqlCommand   cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Sys_RecoverUser\"";
                cmd.CommandType = CommandType.StoredProcedure;  
                cmd.Connection  = m_connMgr.GetConnection( trans, connNo );
    
                NpgsqlParameter param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "user_name";
                param.Direction = ParameterDirection.Input;              
                // Unlike the other methods, the strings go in as given, so an empty name or email
                // is sent as '' and not NULL. A null string is accepted here but throws at the
                // Length checks below.
                param.Value = userName;
                cmd.Parameters.Add( param );

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Varchar;
                param.ParameterName = "email";
                param.Direction = ParameterDirection.Input;              
                param.Value = email;
                cmd.Parameters.Add( param );



                // The mode depends on which strings are filled. Both non-empty gives 1, e.g.
                // ("ann", "a@x") gives 1. An empty name with an email gives 2, e.g. ("", "a@x")
                // gives 2. A name without an email, or both empty, keeps 0.
                int matchMode = 0;

                if( userName.Length > 0 && email.Length > 0 )
                    matchMode = 1;
 
                if( userName.Length == 0 && email.Length > 0 )
                    matchMode = 2;

                param = new NpgsqlParameter();            
                param.NpgsqlDbType = NpgsqlDbType.Integer;
                param.ParameterName = "i";
                param.Direction = ParameterDirection.Input;              
                param.Value = matchMode;
                cmd.Parameters.Add( param );

                // The scalar goes through Convert.ToInt16 like the other status reads, so the same
                // conversion limits apply.
                int result = Convert.ToInt16( cmd.ExecuteScalar() );

                retValue = (result == 1) ? true : false ;
            }
            catch( NpgsqlException ex ) 
            {
                MessageBox.Show( "SysUserDataMod::RecoverUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }
            catch( Exception ex ) 
            {
                MessageBox.Show( "SysUserDataMod::RecoverUser\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }  

            return( retValue ) ;  
        }



        // =======================
        // GetRegUsersNo
        // =======================
        public int GetRegUsersNo()
        {
            // Counts users through App_GetRegUsersNo outside any transaction. It stays 0 on error,
            // so a failed call returns the same value as zero registered users.
            int     noOfUsers = 0;

            try
            {  
                NpgsqlCommand   cmd = new NpgsqlCommand();               
                cmd.CommandText = m_workSchema + "\"App_GetRegUsersNo\"";
                cmd.CommandType = CommandType.StoredProcedure;  
                cmd.Connection  = m_connMgr.GetConnection( false, -1 );
     
                // Uses Convert.ToInt32 rather than Int16, so counts up to 2,147,483,647 convert; a
                // null scalar gives 0.
                noOfUsers = Convert.ToInt32( cmd.ExecuteScalar() );
            }
            catch( NpgsqlException ex ) 
            {
                MessageBox.Show( "SysUserDataMod::GetRegUsersNo\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }
            catch( Exception ex ) 
            {
                MessageBox.Show( "SysUserDataMod::GetRegUsersNo\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error ) ;  
            }  

            return( noOfUsers ) ;  
        }

    }
}
