/*
 * Loads the country reference list by calling a stored procedure through a shared ConnectionMgr
 * and fills a public DataSet with the rows. Transaction calls pass through to the manager:
 * BeginTrans returns a connection number, which the caller passes to SelectCountries with trans
 * set to true and later to Commit or Rollback.
 */
using System.Windows.Forms;
using Npgsql;
using System.Data;

namespace lorvimex
{
    class RefCountriesDataMod
    {
        private ConnectionMgr   m_connMgr;
        /// <summary>
        /// The quotes keep the hyphenated schema name intact, and the trailing dot lets a quoted
        /// procedure name be appended directly.
        /// </summary>
        private const string    m_workSchema = "\"DATA-KATALOG\".";
        /// <summary>
        /// Each select clears and refills this set.
        /// </summary>
        public DataSet          m_dsData = new DataSet();

        public RefCountriesDataMod(ConnectionMgr connMgr)
        {
            m_connMgr = connMgr;
        }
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
        public ConnectionMgr GetConnMgr()
        {
            return m_connMgr;
        }


        //===== Отправка в БД запросов Select справочника стран  =====
        //============================================================
        //============================================================
        public int SelectCountries(bool trans, int connNo)
        {
            int nRet = 0;

            try
            {
                NpgsqlCommand selectCommand = new NpgsqlCommand();
                selectCommand.CommandText = m_workSchema + "\"Ref_SelectCountries\"";
                selectCommand.CommandType = CommandType.StoredProcedure;
                selectCommand.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(selectCommand);
                // Clearing first stops rows from earlier calls piling up in the same table.
                m_dsData.Clear();

                adapter.Fill(m_dsData);
                // If the procedure returns no result set, Tables[0] throws and the method returns
                // 0.
                nRet = m_dsData.Tables[0].Rows.Count;
            }
            catch (NpgsqlException ex)
            {
                // Errors are shown and swallowed, so a failure also returns 0, like an empty list.
                MessageBox.Show("RefCountriesDataMod::SelectCountries\n\n" + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("RefCountriesDataMod::SelectCountries\n\n" + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
                return nRet;
        }
        //============================================================
        //============================================================
        //============================================================
    }
}
