/*
 * Loads the standard industries reference list from a PostgreSQL stored procedure into a shared
 * DataSet, using a ConnectionMgr for connections and transactions. A caller may take a number from
 * BeginTrans, pass it with trans set, then end with Commit or Rollback on that number; errors are
 * shown in a message box, not thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using NpgsqlTypes;


namespace lorvimex
{
    class RefIndustriesStdDataMod
    {
        /// <summary>
        /// The schema name holds a hyphen, so it must stay double-quoted in PostgreSQL, and the
        /// trailing dot lets procedure names be appended directly.
        /// </summary>
        private const string m_workSchema = "\"DATA-KATALOG\".";
        private ConnectionMgr m_connMgr;

        /// <summary>
        /// Each select clears and refills this public DataSet, so callers read the rows from here
        /// after a call.
        /// </summary>
        public DataSet m_dsData = new DataSet();

        //---------------------------------------------------------------------

        public RefIndustriesStdDataMod(ConnectionMgr connMgr)
        {
            m_connMgr = connMgr;
        }

        //---------------------------------------------------------------------

        public int BeginTrans()
        {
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
            return m_connMgr;
        }

        //---------------------------------------------------------------------

        public int SelectIndustriesStd(bool trans, int connNo)
        {
            int result = 0;

            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_SelectIndustriesStd\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                // Clear removes rows but keeps tables, so Fill loads into the existing first table
                // instead of adding another.
                m_dsData.Clear();
                da.Fill(m_dsData);
                // On any error result stays 0, the same as an empty list.
                result = m_dsData.Tables[0].Rows.Count;

            }
            catch (NpgsqlException exp)
            {
                MessageBox.Show("RefIndustriesStdDataMod::SelectIndustriesStd\n\n" + exp.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show("RefIndustriesStdDataMod::SelectIndustriesStd\n\n" + e.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

    }

}
